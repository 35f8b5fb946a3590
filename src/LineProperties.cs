/*
 * A user control for editing a line's color, width (1 to 10) and dash style, each kept in a field
 * and exposed as a property. The two owner-drawn combo boxes preview lines: each weight item is
 * drawn at its width in the current color and style, and each style item in its own style at the
 * current color and width. A change in one editor updates its field and repaints the previews that
 * depend on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace GUILib
{
	public class LineProperties : UserControl
	{
		private int m_width = 1;
		private System.Drawing.Color m_color = Color.Black;
		private DashStyle m_style;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ultraColorPicker;
		private System.Windows.Forms.ComboBox comboBoxWeight;
		private System.Windows.Forms.ComboBox comboBoxStyle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public LineProperties()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ultraColorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.comboBoxWeight = new System.Windows.Forms.ComboBox();
			this.comboBoxStyle = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraColorPicker
            // 
            this.ultraColorPicker.Color = System.Drawing.Color.Black;
            this.ultraColorPicker.Location = new System.Drawing.Point(107, 15);
            this.ultraColorPicker.Name = "ultraColorPicker";
            this.ultraColorPicker.Size = new System.Drawing.Size(144, 21);
            this.ultraColorPicker.TabIndex = 1;
            this.ultraColorPicker.Text = "Black";
            this.ultraColorPicker.ColorChanged += new System.EventHandler(this.ultraColorPicker_ColorChanged);
            // 
            // comboBoxWeight
            // 
            this.comboBoxWeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeight.FormattingEnabled = true;
            this.comboBoxWeight.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxWeight.Location = new System.Drawing.Point(108, 50);
            this.comboBoxWeight.Name = "comboBoxWeight";
            this.comboBoxWeight.Size = new System.Drawing.Size(144, 21);
            this.comboBoxWeight.TabIndex = 3;
            this.comboBoxWeight.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxWeight_DrawItem);
            this.comboBoxWeight.SelectedIndexChanged += new System.EventHandler(this.comboBoxWeight_SelectedIndexChanged);
            // 
            // comboBoxStyle
            // 
            this.comboBoxStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStyle.FormattingEnabled = true;
            this.comboBoxStyle.Items.AddRange(new object[] {
            "Dash",
            "DashDot",
            "DashDotDot",
            "Dot",
            "Solid"});
            this.comboBoxStyle.Location = new System.Drawing.Point(107, 86);
            this.comboBoxStyle.Name = "comboBoxStyle";
            this.comboBoxStyle.Size = new System.Drawing.Size(144, 21);
            this.comboBoxStyle.TabIndex = 5;
            this.comboBoxStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxStyle_DrawItem);
            this.comboBoxStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxStyle_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Color:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Weight:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Style:";
            // 
            // LineProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxStyle);
            this.Controls.Add(this.comboBoxWeight);
            this.Controls.Add(this.ultraColorPicker);
            this.Name = "LineProperties";
            this.Size = new System.Drawing.Size(273, 122);
            ((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public void HideStyle()
		{
			label3.Visible = false;
			comboBoxStyle.Visible = false;
		}
		/// <summary>
		/// Unlike HideStyle, keeps the style row visible but greyed out.
		/// </summary>
		public void DisableStyle()
		{
			label3.Enabled = false;
			comboBoxStyle.Enabled = false;
		}
		public int LineWidth
		{
			get
			{
				return m_width;
			}
			set
			{
				// Values outside 1 to 10 are ignored; selecting the matching item text also raises
				// SelectedIndexChanged, which stores the same width again.
				if (value >= 1 && value <= 10)
				{
					m_width = value;
					comboBoxWeight.SelectedItem = value.ToString();
				}
			}
		}
		public Color LineColor
		{
			set
			{
				// Any exception from the picker is swallowed; m_color has already been set by
				// then.
				try
				{
					m_color = value;
					ultraColorPicker.Color = value;
				}
				catch {}
			}
			get
			{
				return m_color;
			}
		}
		public DashStyle LineStyle
		{
			set
			{
				try
				{
					m_style = value;
					comboBoxStyle.SelectedItem = value.ToString();
				}
				catch {}
			}
			get
			{
				return m_style;
			}
		}

		/// <summary>
		/// Color appears in both previews, so both combos are repainted.
		/// </summary>
		private void ultraColorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			m_color = ultraColorPicker.Color;
			comboBoxStyle.Invalidate(true);
			comboBoxStyle.Update();
			comboBoxWeight.Invalidate(true);
			comboBoxWeight.Update();
		}
		private void comboBoxWeight_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Items are the strings "1" to "10", so the conversion gives the width directly; only
            // the style previews draw at m_width, so only they are repainted.
            m_width = Convert.ToInt32(comboBoxWeight.SelectedItem.ToString());
			comboBoxStyle.Invalidate(true);
			comboBoxStyle.Update();
		}
		private void comboBoxStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Case-insensitive parse of the item text, e.g. "DashDot" gives DashStyle.DashDot.
			m_style = (DashStyle) Enum.Parse(typeof(DashStyle),comboBoxStyle.SelectedItem.ToString(),true);
			comboBoxWeight.Invalidate(true);
			comboBoxWeight.Update();
		}

		private void comboBoxWeight_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			comboBoxWeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			// Index is -1 when there is no item to draw, and disabled items are left unpainted.
			if (e.Index >= 0)
			{
				if ((e.State & System.Windows.Forms.DrawItemState.Disabled) == 0)
				{
					e.DrawBackground();
					int width = Convert.ToInt32(comboBoxWeight.Items[e.Index]);
					Pen pen = new Pen(m_color,width);
					pen.DashStyle = m_style;
                    e.Graphics.DrawString(width.ToString(), comboBoxWeight.Font, Brushes.Black, e.Bounds.X, e.Bounds.Y);
					// The number is written at the left and the line starts 20 pixels in, centered
					// vertically in the item.
					e.Graphics.DrawLine(pen,e.Bounds.Left+20,e.Bounds.Top+e.Bounds.Height/2,e.Bounds.Right-10,e.Bounds.Top+e.Bounds.Height/2);
					pen.Dispose();

					if ((e.State & System.Windows.Forms.DrawItemState.Disabled) == 0)
					{
						e.DrawFocusRectangle();
					}
				}
			}	
		}

		private void comboBoxStyle_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			comboBoxStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			if (e.Index >= 0)
			{
				if ((e.State & System.Windows.Forms.DrawItemState.Disabled) == 0)
				{
					e.DrawBackground();
					System.Drawing.Pen pen = new Pen(m_color,m_width);
					pen.DashStyle = m_style;
					// Each row previews its own style, so the item's parsed style replaces the
					// stored one on the pen.
					pen.DashStyle = (DashStyle) Enum.Parse(typeof(DashStyle),comboBoxStyle.Items[e.Index].ToString(),true);
					e.Graphics.DrawLine(pen,e.Bounds.Left+5,e.Bounds.Top+e.Bounds.Height/2,e.Bounds.Right-5,e.Bounds.Top+e.Bounds.Height/2);
					pen.Dispose();

					if ((e.State & System.Windows.Forms.DrawItemState.Disabled) == 0)
					{
						e.DrawFocusRectangle();
					}
				}
			}
		}
	}
}
