/*
 * Shows a dialog that lists folders with their timestamps in an Infragistics list view and reports
 * the folder the user picks. The constructor builds the columns from the caller's column
 * dictionary, making the first key the main column and the others sub-item columns. It then adds
 * one item per folder and keeps the DirectoryInfo in the item's Tag. OK, or a left double-click on
 * the selected item, copies that Tag into m_di. FormClosing keeps the dialog open if OK was
 * pressed with nothing selected. An optional settings object restores location and size on Load
 * and saves them on each FormClosing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using ManagedWinUtil;
using Infragistics.Win.UltraWinListView;
using System.ComponentModel;
using System.Resources;

namespace GUILib
{
	public class ListViewDialog : System.Windows.Forms.Form
	{

        /// <summary>
        /// Each column's Tag holds one of these values, and the item-filling code switches on it;
        /// DATETIME columns get a DateTime data type and the DateFormat pattern.
        /// </summary>
        public enum LISTVIEW_COLUMNS { FULLNAME = 0, NAME, DATETIME};
        /// <summary>
        /// Set only by the OK handler, read and then cleared in FormClosing, so only an OK-driven
        /// close is checked for a selection.
        /// </summary>
        bool m_bOKClicked = false;
        /// <summary>
        /// Stays null unless the OK handler ran while an item was selected.
        /// </summary>
        DirectoryInfo m_di = null;
        /// <summary>
        /// A clone owned by this dialog and disposed in Dispose, so the caller keeps sole ownership
        /// of the image it passed; it is null when that image is not a Bitmap.
        /// </summary>
        Bitmap m_dataBitmap = null;

        string m_errorcaption = "Error";
        string m_errortext = "Please select a folder.";

        private string helpfile;
		private long helpid;
        private ICanSupportLocationSizeSetting m_setting = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraButton m_btnHelp;
        private Infragistics.Win.Misc.UltraButton m_btnCancel;
        private Infragistics.Win.Misc.UltraButton m_btnOK;
        protected UltraListView m_ultraListView;

        public ListViewDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Stores the settings object after the chained constructor has run; it is first read in
        /// the Load handler, which runs later.
        /// </summary>
        public ListViewDialog(Dictionary<DirectoryInfo, DateTime> list, Dictionary<LISTVIEW_COLUMNS, string> columns, Image aImage, string dlgtitle, string errorCaption, string errorText, string helpfile, long helpid, ICanSupportLocationSizeSetting setting) :
            this (list, columns, aImage, dlgtitle, errorCaption, errorText, helpfile, helpid)
        {
            this.m_setting = setting;
        }

        public ListViewDialog(Dictionary<DirectoryInfo, DateTime> list, Dictionary<LISTVIEW_COLUMNS, string> columns, Image aImage, string dlgtitle, string errorCaption, string errorText, string helpfile, long helpid)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.helpfile = helpfile;
			this.helpid = helpid;

            // A null image throws here, before any column or item is built.
            m_dataBitmap = (aImage.Clone() as Bitmap);

            if (!String.IsNullOrEmpty(dlgtitle))
            {
                this.Text = dlgtitle;                
            }

            if (!String.IsNullOrEmpty(errorCaption))
            {
                m_errorcaption = errorCaption;
            }

            if (!String.IsNullOrEmpty(errorText))
            {
                m_errortext = errorText;
            }

            #region List View

            m_ultraListView.SubItemColumns.Clear();
            m_ultraListView.ItemSettings.Appearance.Image = m_dataBitmap;

            int i = 0;
            // The first key enumerated becomes the main column. For example {NAME:"Folder",
            // DATETIME:"Modified"} gives a string main column "Folder" and one DateTime sub column
            // "Modified".
            foreach (LISTVIEW_COLUMNS column in columns.Keys)
            {
                if (i == 0) // Main Column
                {
                    m_ultraListView.MainColumn.Text = columns[column];
                    m_ultraListView.MainColumn.Tag = column;
                    if (column == LISTVIEW_COLUMNS.DATETIME)
                    {
                        m_ultraListView.MainColumn.DataType = typeof(System.DateTime);                        
                        m_ultraListView.MainColumn.Format = DateFormat;
                    }
                    else
                        m_ultraListView.MainColumn.DataType = typeof(string);
                }
                else // Sub Column
                {
                    UltraListViewSubItemColumn subColumn = m_ultraListView.SubItemColumns.Add(columns[column]);
                    subColumn.Tag = column;
                    // Any column other than FULLNAME or NAME, meaning DATETIME, is typed and
                    // formatted as a date.
                    if (column != LISTVIEW_COLUMNS.FULLNAME && column != LISTVIEW_COLUMNS.NAME)
                    {                        
                        subColumn.DataType = typeof(System.DateTime);                        
                        subColumn.Format = DateFormat;
                    }
                    else
                        subColumn.DataType = typeof(string);
                }
                i++;
            }

            // With no columns, no items are added; otherwise the array size below would be -1.
            if (columns.Count > 0)
            {
                foreach (DirectoryInfo di in list.Keys)
                {
                    // One sub item per sub column; index j lines up with SubItemColumns because
                    // each value is chosen from the Tag that column got above.
                    UltraListViewSubItem[] subItems = new UltraListViewSubItem[columns.Count - 1];
                    for (int j = 0; j < columns.Count - 1; j++)
                    {
                        subItems[j] = new UltraListViewSubItem();
                        LISTVIEW_COLUMNS column = (LISTVIEW_COLUMNS) m_ultraListView.SubItemColumns[j].Tag;
                        switch (column)
                        {
                            case LISTVIEW_COLUMNS.NAME: subItems[j].Value = di.Name;
                                break;
                            case LISTVIEW_COLUMNS.FULLNAME: subItems[j].Value = di.FullName;
                                break;
                            case LISTVIEW_COLUMNS.DATETIME: subItems[j].Value = list[di];
                                break;
                            default: subItems[j].Value = list[di];
                                break;
                        }
                    }

                    // The item text starts as the folder name; its Value is then set to match the
                    // main column's type.
                    UltraListViewItem item = new UltraListViewItem(di.Name, subItems);
                    switch ((LISTVIEW_COLUMNS) m_ultraListView.MainColumn.Tag)
                    {
                        case LISTVIEW_COLUMNS.NAME: item.Value = di.Name;
                            break;
                        case LISTVIEW_COLUMNS.FULLNAME: item.Value = di.FullName;
                            break;
                        case LISTVIEW_COLUMNS.DATETIME: item.Value = list[di];
                            break;
                        default: item.Value = list[di];
                            break;
                    }
                    // Tag is what the OK handler reads back as the selected folder.
                    item.Key = di.FullName;
                    item.Tag = di;

                    m_ultraListView.Items.Add(item);
                }
            }

            #endregion
            
        }

        /// <summary>
        /// Joins the current culture's short date and short time patterns with a space; under en-US
        /// this gives "M/d/yyyy h:mm tt".
        /// </summary>
        private string DateFormat
        {
            get { return String.Format("{0} {1}", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern); }
        }

        /// <summary>
        /// Confirms only when the pointer lies inside the selected item's UI element, so
        /// double-clicking empty space does nothing. It runs the OK handler to set the flag and
        /// capture the folder, and then closes the form.
        /// </summary>
        private void ultraListView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks >= 2 && m_ultraListView.SelectedItems.Count > 0)
                {
                    UltraListViewItem aItem = m_ultraListView.SelectedItems[0];

                    if (aItem.UIElement.Rect.Contains(e.Location))
                    {
                        this.DialogResult = DialogResult.OK;
                        m_btnOK_Click(this, new EventArgs());
                        this.Close();
                    }
                }
            }
	}

        private void ultraListView_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            HelpExt.LaunchHelpMapID(this.helpfile, this.helpid);
        }

        /// <summary>
        /// Reuses the help handler; the point passed is not used there.
        /// </summary>
        private void m_btnHelp_Click(object sender, System.EventArgs e)
        {
            ultraListView_HelpRequested(sender, new HelpEventArgs(new Point(0, 0)));
        }

        /// <summary>
        /// The designer gives the OK button DialogResult.OK, so the modal form starts closing after
        /// this handler; the flag lets FormClosing check the selection first.
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            m_bOKClicked = true;

            if (m_ultraListView.SelectedItems.Count > 0)
            {
                m_di = m_ultraListView.SelectedItems[0].Tag as DirectoryInfo;
            }
        }

        private void ListViewDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK was pressed with no selection: the error is shown and the close is cancelled, so
            // the dialog stays open.
            if (m_bOKClicked && m_ultraListView.SelectedItems.Count == 0)
            {
                MessageBox.Show(m_errortext, m_errorcaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }

            // Cleared so that a later Cancel or close-box close, after a refused OK, is not
            // checked as an OK.
            m_bOKClicked = false; // reset flag

            // The save also runs when the close above was cancelled.
            if (this.m_setting != null)
            {
                m_setting.Save(this.Location, this.Size);
            }
        }

        private void ListViewDialog_Load(object sender, EventArgs e)
        {
            if (this.m_setting != null)
            {
                Point location;
                Size size;
                m_setting.Load(out location, out size);
                // An empty point or size means nothing is stored, and the designer values stay.
                if (!location.IsEmpty)
                    this.Location = location;
                if (!size.IsEmpty)
                    this.Size = size;
            }
        }

        /// <summary>
        /// Null if the dialog closed through Cancel or without an OK selection.
        /// </summary>
        public DirectoryInfo SelectedFolder
        {
            get { return m_di; }
        }       

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Releases the bitmap cloned in the constructor.
            if (disposing)
            {
                if (m_dataBitmap != null)
                {
                    m_dataBitmap.Dispose();
                }
                m_dataBitmap = null;
            }

            if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewDialog));
            this.m_btnHelp = new Infragistics.Win.Misc.UltraButton();
            this.m_btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.m_btnOK = new Infragistics.Win.Misc.UltraButton();
            this.m_ultraListView = new Infragistics.Win.UltraWinListView.UltraListView();
            ((System.ComponentModel.ISupportInitialize)(this.m_ultraListView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnHelp
            // 
            this.m_btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnHelp.Location = new System.Drawing.Point(571, 376);
            this.m_btnHelp.Name = "m_btnHelp";
            this.m_btnHelp.Size = new System.Drawing.Size(102, 28);
            this.m_btnHelp.TabIndex = 5;
            this.m_btnHelp.Text = "Help";
            this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(463, 376);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(102, 28);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "Cancel";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(355, 376);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(102, 28);
            this.m_btnOK.TabIndex = 3;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_ultraListView
            // 
            this.m_ultraListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ultraListView.Location = new System.Drawing.Point(13, 13);
            this.m_ultraListView.Name = "m_ultraListView";
            this.m_ultraListView.Size = new System.Drawing.Size(660, 347);
            this.m_ultraListView.TabIndex = 6;
            this.m_ultraListView.Text = "ultraListView";
            this.m_ultraListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.m_ultraListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ultraListView_MouseDoubleClick);
            this.m_ultraListView.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ultraListView_HelpRequested);
            this.m_ultraListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            // 
            // ListViewDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 416);
            this.Controls.Add(this.m_ultraListView);
            this.Controls.Add(this.m_btnHelp);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListViewDialog";
            this.Text = "ListViewDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ListViewDialog_FormClosing);
            this.Load += new System.EventHandler(this.ListViewDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_ultraListView)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

    }
}
