/*
 * A four-button question dialog whose answer is read from DialogResult: Yes gives Yes, Yes to All
 * gives OK, No gives No and No to All gives Cancel. Enter picks Yes and Escape picks No.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GUILib
{
	public class YesToAllNoToAllMessageBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_labelQuestion;
		private System.Windows.Forms.Button buttonYes;
		private System.Windows.Forms.Button buttonYesToAll;
		private System.Windows.Forms.Button buttonNo;
		private System.Windows.Forms.Button buttonNoToAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Puts question in the label and title in the caption bar.
		/// </summary>
		public YesToAllNoToAllMessageBox(string question,string title)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            m_labelQuestion.Text = question;
			this.Text = title;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_labelQuestion = new System.Windows.Forms.Label();
			this.buttonYes = new System.Windows.Forms.Button();
			this.buttonYesToAll = new System.Windows.Forms.Button();
			this.buttonNo = new System.Windows.Forms.Button();
			this.buttonNoToAll = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_labelQuestion
			// 
			this.m_labelQuestion.Location = new System.Drawing.Point(8, 8);
			this.m_labelQuestion.Name = "m_labelQuestion";
			this.m_labelQuestion.Size = new System.Drawing.Size(392, 32);
			this.m_labelQuestion.TabIndex = 0;
			this.m_labelQuestion.Text = "question";
			// 
			// buttonYes
			// 
			this.buttonYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonYes.Location = new System.Drawing.Point(32, 48);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.TabIndex = 1;
			this.buttonYes.Text = "&Yes";
			// 
			// buttonYesToAll
			// 
			this.buttonYesToAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonYesToAll.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonYesToAll.Location = new System.Drawing.Point(120, 48);
			this.buttonYesToAll.Name = "buttonYesToAll";
			this.buttonYesToAll.TabIndex = 2;
			this.buttonYesToAll.Text = "Yes to &All";
			// 
			// buttonNo
			// 
			this.buttonNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(216, 48);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.TabIndex = 3;
			this.buttonNo.Text = "&No";
			// 
			// buttonNoToAll
			// 
			this.buttonNoToAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonNoToAll.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonNoToAll.Location = new System.Drawing.Point(304, 48);
			this.buttonNoToAll.Name = "buttonNoToAll";
			this.buttonNoToAll.TabIndex = 4;
			this.buttonNoToAll.Text = "N&o to All";
			// 
			// YesToAllNoToAllMessageBox
			// 
			this.AcceptButton = this.buttonYes;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonNo;
			this.ClientSize = new System.Drawing.Size(416, 77);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.buttonNoToAll,
                                                                          this.buttonNo,
                                                                          this.buttonYesToAll,
                                                                          this.buttonYes,
                                                                          this.m_labelQuestion});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "YesToAllNoToAllMessageBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

	}
}
