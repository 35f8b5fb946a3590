/*
 * Lets the user pick one folder from a supplied list of DirectoryInfo objects shown in a details
 * list, with caller-chosen columns for name, full path and timestamps. The constructor builds the
 * columns from the dictionary and adds one row per folder, keeping each DirectoryInfo in its row's
 * Tag. OK, or a double-click on the selected row, copies that Tag into SelectedFolder. FormClosing
 * refuses a close started by OK when nothing is selected. When a setting object is given, Load
 * restores the saved bounds and every close attempt saves them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using System.IO;
using Infragistics.Win.Misc;

namespace GUILib
{
    public class FoldersDlg : Form
    {
        private IContainer components;
        private Panel panel1;
        private UltraListView m_ultraListView;
        private Panel panel2;
        private UltraButton m_btnCancel;
        private UltraButton m_btnOK;
        private UltraButton m_btnHelp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FoldersDlg));
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_ultraListView = new Infragistics.Win.UltraWinListView.UltraListView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.m_btnOK = new Infragistics.Win.Misc.UltraButton();
            this.m_btnHelp = new Infragistics.Win.Misc.UltraButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ultraListView)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.m_ultraListView);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(629, 392);
            this.panel1.TabIndex = 0;
            // 
            // m_ultraListView
            // 
            this.m_ultraListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ultraListView.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.m_ultraListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.m_ultraListView.Location = new System.Drawing.Point(0, 0);
            this.m_ultraListView.Name = "m_ultraListView";
            this.m_ultraListView.Size = new System.Drawing.Size(629, 354);
            this.m_ultraListView.TabIndex = 1;
            this.m_ultraListView.Text = "ultraListView";
            this.m_ultraListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.m_ultraListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_ultraListView_MouseDoubleClick);
            this.m_ultraListView.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FoldersDlg_HelpRequested);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_btnHelp);
            this.panel2.Controls.Add(this.m_btnCancel);
            this.panel2.Controls.Add(this.m_btnOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 354);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(629, 38);
            this.panel2.TabIndex = 0;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(416, 10);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(102, 28);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FoldersDlg_HelpRequested);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(308, 10);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(102, 28);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FoldersDlg_HelpRequested);
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnHelp
            // 
            this.m_btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnHelp.Location = new System.Drawing.Point(524, 10);
            this.m_btnHelp.Name = "m_btnHelp";
            this.m_btnHelp.Size = new System.Drawing.Size(102, 28);
            this.m_btnHelp.TabIndex = 2;
            this.m_btnHelp.Text = "Help";
            this.m_btnHelp.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FoldersDlg_HelpRequested);
            this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click);
            // 
            // FoldersDlg
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(653, 416);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FoldersDlg";
            this.Text = "GridDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FoldersDlg_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FoldersDlg_HelpRequested);
            this.Load += new System.EventHandler(this.FoldersDlg_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ultraListView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Names the DirectoryInfo property a column shows; it is stored in each column's Tag so
        /// row filling can look it up. NAME and FULLNAME make string columns, and the other three
        /// make DateTime columns.
        /// </summary>
        public enum FOLDER_COLUMNS
        {
            LASTWRITETIME,
            CREATIONTIME,
            FULLNAME,
            NAME,
            LASTACCESSTIME
        }

        /// <summary>
        /// Same as the other constructor, plus a setting object that Load and FormClosing use to
        /// restore and save location and size; without it, both skip that step.
        /// </summary>
        public FoldersDlg(List<DirectoryInfo> list,
            Dictionary<FOLDER_COLUMNS, String> columns,
            String dlgtitle, String errorCaption, String errorText,
            String helpfile, Int64 helpid, ICanSupportLocationSizeSetting setting)
            : this(list, columns, dlgtitle, errorCaption, errorText, helpfile, helpid)
        {
            m_setting = setting;
        }

        /// <summary>
        /// Defaults for the message shown when OK is pressed with no row selected; the constructor
        /// replaces each one only when given a non-empty argument.
        /// </summary>
        String m_errorcaption = "Error";
        String m_errortext = "Please select a folder.";
        public FoldersDlg(List<DirectoryInfo> list,
            Dictionary<FOLDER_COLUMNS, String> columns,
            String dlgtitle, String errorCaption, String errorText,
            String helpfile, Int64 helpid)
        {
            InitializeComponent();
            this.helpfile = helpfile;
            this.helpid = helpid;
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

            m_ultraListView.SubItemColumns.Clear();
            int i = 0;
            UltraListViewSubItemColumn col;
            // Keys are taken in the dictionary's enumeration order: the first becomes the main
            // column and each later key a sub-item column, so 3 keys give the main column plus
            // SubItemColumns[0] and [1].
            foreach (FOLDER_COLUMNS key in columns.Keys)
            {
                if (i == 0)
                {
                    m_ultraListView.MainColumn.Text = columns[key];
                    m_ultraListView.MainColumn.Tag = key;
                    if (key != FOLDER_COLUMNS.FULLNAME && key != FOLDER_COLUMNS.NAME)
                    {
                        m_ultraListView.MainColumn.DataType = typeof(DateTime);
                        m_ultraListView.MainColumn.Format = DateFormat;
                    }
                    else
                    {
                        m_ultraListView.MainColumn.DataType = typeof(string);
                    }
                }
                else
                {
                    col = m_ultraListView.SubItemColumns.Add(columns[key]);
                    col.Tag = key;
                    if (key != FOLDER_COLUMNS.FULLNAME && key != FOLDER_COLUMNS.NAME)
                    {
                        col.DataType = typeof(DateTime);
                        col.Format = DateFormat;
                    }
                    else
                    {
                        col.DataType = typeof(string);
                    }
                }
                i++;
            }
            // With no column no rows are added.
            if (columns.Count > 0)
            {
                foreach (DirectoryInfo di in list)
                {
                    // One sub-item per non-main column; position x matches SubItemColumns[x],
                    // whose Tag says which property to read.
                    UltraListViewSubItem[] sub = new UltraListViewSubItem[columns.Count - 1];
                    for (int x = 0; x < columns.Count - 1; x++)
                    {
                        sub[x] = new UltraListViewSubItem();
                        FOLDER_COLUMNS column = (FOLDER_COLUMNS)m_ultraListView.SubItemColumns[x].Tag;
                        switch (column)
                        {
                            case FOLDER_COLUMNS.CREATIONTIME:
                                sub[x].Value = di.CreationTime;
                                break;
                            case FOLDER_COLUMNS.FULLNAME:
                                sub[x].Value = di.FullName;
                                break;
                            case FOLDER_COLUMNS.LASTACCESSTIME:
                                sub[x].Value = di.LastAccessTime;
                                break;
                            case FOLDER_COLUMNS.LASTWRITETIME:
                                sub[x].Value = di.LastWriteTime;
                                break;
                            default:
                                sub[x].Value = di.Name;
                                break;
                        }
                    }
                    // The item is created with the folder name, then its Value is replaced by
                    // whichever property the main column shows.
                    UltraListViewItem item = new UltraListViewItem(di.Name, sub);
                    switch ((FOLDER_COLUMNS)m_ultraListView.MainColumn.Tag)
                    {
                        case FOLDER_COLUMNS.CREATIONTIME:
                            item.Value = di.CreationTime;
                            break;
                        case FOLDER_COLUMNS.FULLNAME:
                            item.Value = di.FullName;
                            break;
                        case FOLDER_COLUMNS.LASTACCESSTIME:
                            item.Value = di.LastAccessTime;
                            break;
                        case FOLDER_COLUMNS.LASTWRITETIME:
                            item.Value = di.LastWriteTime;
                            break;
                        default:
                            item.Value = di.Name;
                            break;
                    }
                    // Key is the full path; Tag keeps the DirectoryInfo itself, which the OK
                    // handler reads back.
                    item.Key = di.FullName;
                    item.Tag = di;
                    m_ultraListView.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Joins the current culture's short date and short time patterns with a space; for example
        /// "M/d/yyyy" and "h:mm tt" give "M/d/yyyy h:mm tt".
        /// </summary>
        private String DateFormat
        {
            get
            {
                return String.Format("{0} {1}",
                    System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
                    System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
            }
        }

        /// <summary>
        /// Set by the OK handler and read by FormClosing, so the selection check runs only for a
        /// close started by OK, not by Cancel or the title bar.
        /// </summary>
        private bool m_bOKClicked = false;
        /// <summary>
        /// OK has DialogResult.OK, so the form starts closing after this returns; the selection is
        /// captured here and FormClosing blocks the close if there is none.
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            m_bOKClicked = true;
            if (m_ultraListView.SelectedItems.Count > 0)
            {
                m_di = m_ultraListView.SelectedItems[0].Tag as DirectoryInfo;
            }
        }

        DirectoryInfo m_di = null;
        public DirectoryInfo SelectedFolder
        {
            get
            {
                return m_di;
            }
        }

        private void FoldersDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.m_bOKClicked)
            {
                // Shows the error text and cancels the close, leaving the dialog open for another
                // choice.
                if (m_ultraListView.SelectedItems.Count == 0) 
                {
                    MessageBox.Show(m_errortext, m_errorcaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    e.Cancel = true;
                }
            }
            // Cleared on every close attempt, so a Cancel after a refused OK is not checked again.
            this.m_bOKClicked = false;
            // Bounds are saved on every close attempt, including one cancelled above.
            if (m_setting != null)
            {
                m_setting.Save(this.Location, this.Size);
            }
        }

        String helpfile;
        Int64 helpid;
        ICanSupportLocationSizeSetting m_setting;
        private void m_ultraListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks >= 2)
                {
                    if (m_ultraListView.SelectedItems.Count > 0)
                    {
                        UltraListViewItem item = m_ultraListView.SelectedItems[0];
                        // Accepts only when the double-click point lies inside the selected row's
                        // drawn area, so double-clicking empty space does nothing.
                        if (item.UIElement.Rect.Contains(e.Location))
                        {
                            // Runs the OK handler to capture the selection before closing; since a
                            // row is selected, FormClosing lets the close go ahead.
                            this.DialogResult = DialogResult.OK;
                            m_btnOK_Click(this, new EventArgs());
                            this.Close();
                        }
                    }
                }
            }
        }

        private void FoldersDlg_Load(object sender, EventArgs e)
        {
            if (m_setting != null)
            {
                Point location = Point.Empty;
                Size size = Size.Empty;
                m_setting.Load(out location, out size);
                // An empty value means nothing was saved, so the designer bounds stay; a saved
                // location of exactly (0,0) also counts as empty.
                if (!location.IsEmpty)
                {
                    this.Location = location;
                }
                if (!size.IsEmpty)
                {
                    this.Size = size;
                }
            }
        }

        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            // The Help button routes through the same handler as F1 on the form, list and buttons.
            FoldersDlg_HelpRequested(sender, new HelpEventArgs(Point.Empty));
        }

        private void FoldersDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ManagedWinUtil.HelpExt.LaunchHelpMapID(helpfile, helpid);
        }

    }
}
