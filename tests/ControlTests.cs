/*
 * Checks LineProperties, the two numeric editors and YesToAllNoToAllMessageBox by reaching their
 * inner controls, which Driver's Find picks out by type or contents. Anything that needs a shown
 * window runs inside ShowDriven. It shows the form, runs each step on the form's thread, and then
 * closes every window with Abort. The other checks use controls that are never shown, and
 * protected members such as OnDrawItem and ProcessDialogKey are called through reflection.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GUILib;
using Infragistics.Win.UltraWinEditors;
using Xunit;
using static Driver;

public class ControlTests
{
    /// <summary>
    /// The two lists are told apart only by their item counts: ten weights and five dash styles.
    /// </summary>
    static ComboBox WeightList(LineProperties line) { return Find<ComboBox>(line, c => c.Items.Count == 10); }
    static ComboBox StyleList(LineProperties line) { return Find<ComboBox>(line, c => c.Items.Count == 5); }

    [Fact]
    public void LinePropertiesFollowsTheChoicesAndIgnoresWeightsOutsideOneToTen()
    {
        using (Form form = new Form())
        {
            // Three controls in one form: one is driven, one has its style list hidden and one has
            // it disabled.
            LineProperties line = new LineProperties(), hidden = new LineProperties(), disabled = new LineProperties { Top = 130 };
            form.Controls.AddRange(new Control[] { line, hidden, disabled });
            ComboBox weight = WeightList(line), style = StyleList(line);
            bool[] styleShown = null;
            ShowDriven(form, () =>
            {
                Find<UltraColorPicker>(line).Color = Color.Red;
                // Index 4 is the fifth weight, so LineWidth reads 5 below.
                weight.SelectedIndex = 4;
                style.SelectedItem = "Dot";
                hidden.HideStyle();
                disabled.DisableStyle();
                // Read while the form is shown, because Visible reads false for every control of a
                // form that isn't showing. The expected result is that HideStyle hides the list,
                // while DisableStyle leaves it visible but disabled.
                styleShown = new[] { StyleList(hidden).Visible, StyleList(disabled).Visible, StyleList(disabled).Enabled };
            });
            Assert.Equal(Color.Red, line.LineColor);
            Assert.Equal(5, line.LineWidth);
            Assert.Equal(DashStyle.Dot, line.LineStyle);
            Assert.Equal(new[] { false, true, false }, styleShown);

            line.LineWidth = 7;
            // 0 and 11 lie outside 1 to 10 and are ignored, so the width stays 7 and the list
            // still shows "7".
            line.LineWidth = 0;
            line.LineWidth = 11;
            Assert.Equal(7, line.LineWidth);
            Assert.Equal("7", weight.SelectedItem);
            line.LineStyle = DashStyle.DashDot;
            Assert.Equal("DashDot", style.SelectedItem);
            line.LineColor = Color.Blue;
            Assert.Equal(Color.Blue, Find<UltraColorPicker>(line).Color);
        }
    }

    /// <summary>Has the list draw item index into a white 100 x 20 bitmap and returns the colour
    /// at x = 60, y.</summary>
    static int DrawnColour(ComboBox list, int index, int y)
    {
        using (Bitmap bitmap = new Bitmap(100, 20))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.Clear(Color.White);
            // Calls OnDrawItem directly, as the window system would for an owner-drawn list.
            Call(list, "OnDrawItem", new DrawItemEventArgs(graphics, list.Font, new Rectangle(0, 0, 100, 20), index, DrawItemState.None));
            return bitmap.GetPixel(60, y).ToArgb();
        }
    }

    [Fact]
    public void EachLineListDrawsItsPreviewWithTheOtherCurrentChoices()
    {
        LineProperties line = new LineProperties { LineColor = Color.Red, LineWidth = 9, LineStyle = DashStyle.Solid };
        // At width 9 in red, the weight preview for index 9 is red at row 14, while index 0's thin
        // line leaves that pixel unchanged.
        Assert.Equal(Color.Red.ToArgb(), DrawnColour(WeightList(line), 9, 14));
        Assert.NotEqual(Color.Red.ToArgb(), DrawnColour(WeightList(line), 0, 14));
        Assert.Equal(Color.Red.ToArgb(), DrawnColour(StyleList(line), 4, 14));
        line.LineWidth = 1;
        // After the width drops to 1, the style preview no longer reaches row 14, so style
        // previews draw at the current width.
        Assert.NotEqual(Color.Red.ToArgb(), DrawnColour(StyleList(line), 4, 14));
    }

    [Fact]
    public void NumericalEditorDoubleKeepsOnlyNumbersInRange()
    {
        NumericalEditorDouble editor = new NumericalEditorDouble { MinValue = -1, MaxValue = 10 };
        // ToString follows the current culture, so the decimal separator matches what the editor
        // parses.
        editor.Text = 5.5.ToString();
        Assert.Equal(5.5, editor.CurrentValue);
        foreach (string bad in new[] { "10.5", "-2", "abc", "" })
        {
            // Each rejected text (out of range, not a number, empty) puts back the last accepted
            // text.
            editor.Text = bad;
            Assert.Equal(5.5.ToString(), editor.Text);
        }
        // A value set outside the range is ignored, while one inside rewrites the text.
        editor.CurrentValue = 11;
        Assert.Equal(5.5, editor.CurrentValue);
        editor.CurrentValue = 2;
        Assert.Equal("2", editor.Text);
    }

    [Fact]
    public void NumericalEditorIntKeepsWholeNumbersInRangeAndTakesEmptyAsZeroOnlyInRange()
    {
        NumericalEditorInt editor = new NumericalEditorInt { MinValue = -5, MaxValue = 5 };
        editor.Text = "3";
        Assert.Equal(3, editor.CurrentValue);
        foreach (string bad in new[] { "6", "-6", "2.5", "x" })
        {
            editor.Text = bad;
            Assert.Equal("3", editor.Text);
        }
        // Empty text counts as 0 here because 0 lies in -5 to 5, and the box stays empty.
        editor.Text = "";
        Assert.Equal(0, editor.CurrentValue);
        Assert.Equal("", editor.Text);

        NumericalEditorInt positive = new NumericalEditorInt { MinValue = 1, MaxValue = 5 };
        positive.CurrentValue = 4;
        // In 1 to 5, zero is out of range, so empty text is refused and "4" comes back.
        positive.Text = "";
        Assert.Equal(4, positive.CurrentValue);
        Assert.Equal("4", positive.Text);
    }

    [Fact]
    public void YesToAllNoToAllMessageBoxGivesEachAnswerAndEnterYesEscapeNo()
    {
        // Enter answers Yes and Escape answers No through ProcessDialogKey, as a key press would.
        DialogResult Answer(Keys key)
        {
            using (YesToAllNoToAllMessageBox box = new YesToAllNoToAllMessageBox("Replace the file?", "Copy"))
                return ShowDriven(box, () => Call(box, "ProcessDialogKey", key));
        }
        Assert.Equal(DialogResult.Yes, Answer(Keys.Enter));
        Assert.Equal(DialogResult.No, Answer(Keys.Escape));

        string[] shown = null;
        // Button texts keep their & mnemonic markers, which Find matches exactly.
        DialogResult[] answers = new[] { "&Yes", "Yes to &All", "&No", "N&o to All" }.Select(text =>
        {
            using (YesToAllNoToAllMessageBox box = new YesToAllNoToAllMessageBox("Replace the file?", "Copy"))
                return ShowDriven(box, () =>
                {
                    // Captures the window caption and the label's message while the box is shown.
                    shown = new[] { box.Text, Find<Label>(box).Text };
                    Button(box, text).PerformClick();
                });
        }).ToArray();
        Assert.Equal(new[] { DialogResult.Yes, DialogResult.OK, DialogResult.No, DialogResult.Cancel }, answers);
        Assert.Equal(new[] { "Copy", "Replace the file?" }, shown);
    }
}
