using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GUILib;
using Xunit;
using static Driver;

public class DialogTests : IDisposable
{
    /// <summary>
    /// A random name under the temporary folder, so tests never share folders.
    /// </summary>
    readonly DirectoryInfo m_root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
    readonly List<DirectoryInfo> m_folders;

    public DialogTests()
    {
        // "alpha/beta" makes a second folder named beta inside alpha. The list order (alpha, beta,
        // alpha/beta) is what the row indexes in the tests rely on.
        m_folders = new[] { "alpha", "beta", "alpha/beta" }.Select(name => m_root.CreateSubdirectory(name)).ToList();
    }

    /// <summary>
    /// Deletes the whole tree recursively after each test.
    /// </summary>
    public void Dispose() { m_root.Delete(true); }

    /// <summary>
    /// The dialogs show dates as the culture's short date and short time joined by a space. This
    /// builds the same text for comparison.
    /// </summary>
    static string DateText(DateTime date)
    {
        DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
        return date.ToString(format.ShortDatePattern + " " + format.ShortTimePattern);
    }

    /// <summary>Keeps what the dialog saves; hands back a stored place on Load.</summary>
    class Setting : ICanSupportLocationSizeSetting
    {
        /// <summary>
        /// The default place that Load hands back. The tests expect the shown dialog to have
        /// exactly these bounds, (40,30) and 500x300.
        /// </summary>
        public Point Location = new Point(40, 30);
        public Size Size = new Size(500, 300);
        public int Saves;
        /// <summary>
        /// Saves counts how many times the dialog stored its place.
        /// </summary>
        public void Save(Point pt, Size sz) { Location = pt; Size = sz; Saves++; }
        public void Load(out Point pt, out Size sz) { pt = Location; sz = Size; }
    }

    FoldersDlg NewFoldersDlg(ICanSupportLocationSizeSetting setting)
    {
        Dictionary<FoldersDlg.FOLDER_COLUMNS, string> columns = new Dictionary<FoldersDlg.FOLDER_COLUMNS, string>
        {
            { FoldersDlg.FOLDER_COLUMNS.NAME, "Folder" },
            { FoldersDlg.FOLDER_COLUMNS.LASTWRITETIME, "Written" },
            { FoldersDlg.FOLDER_COLUMNS.FULLNAME, "Path" },
        };
        // The error caption "No folder" and its message are shown when OK is pressed with no row
        // selected, and the help topic is map id 42 in guide.chm.
        return new FoldersDlg(m_folders, columns, "Pick a folder", "No folder", "Choose one first.", "guide.chm", 42, setting);
    }

    ListViewDialog NewListViewDialog(ICanSupportLocationSizeSetting setting)
    {
        Dictionary<ListViewDialog.LISTVIEW_COLUMNS, string> columns = new Dictionary<ListViewDialog.LISTVIEW_COLUMNS, string>
        {
            { ListViewDialog.LISTVIEW_COLUMNS.DATETIME, "Changed" },
            { ListViewDialog.LISTVIEW_COLUMNS.NAME, "Folder" },
        };
        // Dates by index: alpha gets 2 January 2020 13:45, beta gets the 3rd and alpha/beta the
        // 4th.
        Dictionary<DirectoryInfo, DateTime> list = m_folders.ToDictionary(d => d, d => new DateTime(2020, 1, 2 + m_folders.IndexOf(d), 13, 45, 0));
        using (Bitmap image = new Bitmap(16, 16))
            return new ListViewDialog(list, columns, image, null, null, null, "list.chm", 7, setting);
    }

    [Fact]
    public void FoldersDlgListsTheFoldersAndOKReturnsTheSelectedOne()
    {
        Setting setting = new Setting();
        using (FoldersDlg dialog = NewFoldersDlg(setting))
        {
            ListView list = Find<ListView>(dialog);
            string[] row = null;
            Rectangle bounds = Rectangle.Empty;
            DialogResult result = ShowDriven(dialog,
                () =>
                {
                    // Row 1 is beta. Its cells should read name, last write time and full path, in
                    // the order the columns were given.
                    row = list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
                    // Captured while shown, after the dialog has loaded its place from the
                    // setting.
                    bounds = dialog.Bounds;
                    list.Items[1].Selected = true;
                },
                () => Button(dialog, "OK").PerformClick());

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(m_folders[1].FullName, dialog.SelectedFolder.FullName);
            Assert.Equal(new[] { "Folder", "Written", "Path" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Equal(new[] { "beta", DateText(m_folders[1].LastWriteTime), m_folders[1].FullName }, row);
            Assert.Equal(new Rectangle(40, 30, 500, 300), bounds);
            // Closing with OK stores the place once.
            Assert.Equal(1, setting.Saves);
        }
    }

    [Fact]
    public void BothDialogsListEveryFolderUnderASingleColumnThoughTwoShareAName()
    {
        // Built without a setting argument, with a single NAME column.
        using (FoldersDlg folders = new FoldersDlg(m_folders, new Dictionary<FoldersDlg.FOLDER_COLUMNS, string> { { FoldersDlg.FOLDER_COLUMNS.NAME, "Folder" } },
            null, null, null, "guide.chm", 42))
        using (Bitmap image = new Bitmap(16, 16))
        using (ListViewDialog list = new ListViewDialog(m_folders.ToDictionary(d => d, d => d.CreationTime),
            new Dictionary<ListViewDialog.LISTVIEW_COLUMNS, string> { { ListViewDialog.LISTVIEW_COLUMNS.NAME, "Folder" } }, image, null, null, null, "list.chm", 7))
        {
            // Both folders named beta are listed, so equal names don't clash in either dialog.
            string[] names = { "alpha", "beta", "beta" };
            Assert.Equal(names, Find<ListView>(folders).Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(names, Find<ListView>(list).Items.Cast<ListViewItem>().Select(i => i.Text));
        }
    }

    /// <summary>Presses OK with no row selected, checks that the error box with the caption
    /// came up and the dialog stayed open, then closes it and checks it closed with Cancel.</summary>
    static void AssertOKWithNoSelectionShowsTheErrorAndStaysOpen(Form dialog, string caption, Action close)
    {
        string errorBox = null;
        bool openAfterError = false;
        DialogResult result = ShowDriven(dialog,
            () => Button(dialog, "OK").PerformClick(),
            () =>
            {
                // The most recently opened form is taken to be the error box raised by OK.
                Form box = Application.OpenForms.Cast<Form>().Last();
                errorBox = box.Text;
                box.Close();
            },
            () =>
            {
                // The dialog must still be visible after the error box closes. The close action
                // then has to end it with Cancel before ShowDriven's final Abort.
                openAfterError = dialog.Visible;
                close();
            });
        Assert.Equal(caption, errorBox);
        Assert.True(openAfterError);
        Assert.Equal(DialogResult.Cancel, result);
    }

    static void DoubleClick(ListView list, int row)
    {
        Rectangle bounds = list.Items[row].Bounds;
        // Double-clicks 5 pixels inside the row's top-left corner through OnMouseDoubleClick, so
        // the hit lands on that row.
        Call(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 5, bounds.Y + 5, 0));
    }

    [Fact]
    public void FoldersDlgOKWithNoSelectionShowsTheErrorAndStaysOpenUntilEscape()
    {
        Setting setting = new Setting();
        using (FoldersDlg dialog = NewFoldersDlg(setting))
        {
            AssertOKWithNoSelectionShowsTheErrorAndStaysOpen(dialog, "No folder", () =>
            {
                // Moved before Escape, so the last save must record (60,70).
                dialog.Location = new Point(60, 70);
                Call(dialog, "ProcessDialogKey", Keys.Escape);
            });
            Assert.Null(dialog.SelectedFolder);
            // By the time Escape closes the dialog, two saves have been stored, the last one with
            // the moved location.
            Assert.Equal(2, setting.Saves);
            Assert.Equal(new Point(60, 70), setting.Location);
        }
    }

    [Fact]
    public void FoldersDlgDoubleClickAcceptsTheSelectedRowOnly()
    {
        // A null setting is accepted.
        using (FoldersDlg dialog = NewFoldersDlg(null))
        {
            ListView list = Find<ListView>(dialog);
            bool openAfterMiss = false;
            DialogResult result = ShowDriven(dialog,
                () =>
                {
                    list.Items[0].Selected = true;
                    // The double-click hits row 1 while row 0 is selected, so the dialog stays
                    // open.
                    DoubleClick(list, 1);
                },
                () =>
                {
                    openAfterMiss = dialog.Visible;
                    // A double-click on the selected row closes the dialog with OK and alpha as
                    // the result.
                    DoubleClick(list, 0);
                });

            Assert.True(openAfterMiss);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("alpha", dialog.SelectedFolder.Name);
        }
    }

    [Fact]
    public void FoldersDlgHelpButtonAndF1OpenTheHelpAtTheMapId()
    {
        string log = NewHelpLog();
        using (FoldersDlg dialog = NewFoldersDlg(null))
        {
            ShowDriven(dialog,
                () => Button(dialog, "Help").PerformClick(),
                () => PressF1(Find<ListView>(dialog)),
                () => PressF1(Button(dialog, "OK")));
            // The Help button, F1 on the list and F1 on the OK button each log the same map id and
            // file.
            Assert.Equal(Enumerable.Repeat("-mapid 42 guide.chm", 3), HelpCalls(log, 3));
        }
    }

    [Fact]
    public void ListViewDialogListsTheFoldersWithTheImageAndOKReturnsTheSelectedOne()
    {
        Setting setting = new Setting();
        using (ListViewDialog dialog = NewListViewDialog(setting))
        {
            ListView list = Find<ListView>(dialog);
            string text = null;
            Rectangle bounds = Rectangle.Empty;
            DialogResult result = ShowDriven(dialog,
                () =>
                {
                    // DATETIME was given first, so the first cell shows beta's... no, alpha's
                    // date, the first row's.
                    text = list.Items[0].Text;
                    bounds = dialog.Bounds;
                    list.Items[0].Selected = true;
                    // Selecting row 0 and then row 1 leaves beta as the chosen folder.
                    list.Items[1].Selected = true;
                },
                () => Button(dialog, "OK").PerformClick());

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("beta", dialog.SelectedFolder.Name);
            Assert.Equal(DateText(new DateTime(2020, 1, 2, 13, 45, 0)), text);
            Assert.Equal(0, list.Items[0].ImageIndex);
            // Every row uses index 0 of a single-image list.
            Assert.Single(list.SmallImageList.Images);
            Assert.Equal(new Rectangle(40, 30, 500, 300), bounds);
            Assert.Equal(1, setting.Saves);
        }
    }

    [Fact]
    public void ListViewDialogOKWithNoSelectionShowsTheDefaultErrorAndStaysOpen()
    {
        using (ListViewDialog dialog = NewListViewDialog(null))
        {
            // With no caption given, the error box is titled "Error". Cancel ends the dialog.
            AssertOKWithNoSelectionShowsTheErrorAndStaysOpen(dialog, "Error", () => Button(dialog, "Cancel").PerformClick());
            Assert.Null(dialog.SelectedFolder);
        }
    }

    [Fact]
    public void ListViewDialogDoubleClickOnTheSelectedRowAccepts()
    {
        using (ListViewDialog dialog = NewListViewDialog(null))
        {
            ListView list = Find<ListView>(dialog);
            DialogResult result = ShowDriven(dialog, () =>
            {
                list.Items[1].Selected = true;
                // A double-click on the selected row accepts it at once.
                DoubleClick(list, 1);
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("beta", dialog.SelectedFolder.Name);
        }
    }

    [Fact]
    public void ListViewDialogHelpButtonAndF1OnTheListOpenTheHelpAtTheMapId()
    {
        string log = NewHelpLog();
        using (ListViewDialog dialog = NewListViewDialog(null))
        {
            ShowDriven(dialog,
                () => Button(dialog, "Help").PerformClick(),
                () => PressF1(Find<ListView>(dialog)));
            // Both the Help button and F1 on the list open map id 7 in list.chm.
            Assert.Equal(Enumerable.Repeat("-mapid 7 list.chm", 2), HelpCalls(log, 2));
        }
    }
}
