// Stand-in for the Infragistics library (Infragistics.Win, .Misc and .UltraWinEditors), which no
// registry serves: only the members GUILib calls, built on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { True, False }

    /// <summary>Draw phases are flags; a draw filter names the ones it wants by value.</summary>
    [Flags]
    public enum DrawPhase { }

    public struct UIElementDrawParams { }

    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    public class Appearance
    {
        public Image Image { get; set; }
    }

    /// <summary>The on-screen element of an item: its bounds in its control's client area.</summary>
    public class UIElement
    {
        public UIElement(Rectangle rect) { Rect = rect; }
        public Rectangle Rect { get; }
    }
}

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A button whose Click handlers run before the form gets its DialogResult, as on Windows:
    /// Mono's Button hands the form the result first, which closes a modal form at once.
    /// </summary>
    public class UltraButton : Button
    {
        protected override void OnClick(EventArgs e)
        {
            DialogResult result = DialogResult;
            DialogResult = DialogResult.None;
            base.OnClick(e);
            DialogResult = result;
            Form form = FindForm();
            if (form != null && result != DialogResult.None)
                form.DialogResult = result;
        }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>Shows the colour's name; a click opens the colour dialog to pick another.</summary>
    public class UltraColorPicker : Button, ISupportInitialize
    {
        private Color m_color = Color.Empty;

        public event EventHandler ColorChanged;

        public Color Color
        {
            get { return m_color; }
            set
            {
                if (value == m_color)
                    return;
                m_color = value;
                Text = value.Name;
                ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog { Color = m_color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Color = dialog.Color;
            }
        }

        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(); }
    }
}
