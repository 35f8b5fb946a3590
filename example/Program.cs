/*
 * Runs each GUILib dialog and control in turn over the direct subfolders of the folder named as
 * the first argument, and prints each result to the console. The two folder dialogs get the same
 * folders, a header text for each column, a help file with map ids 1 and 2, and their own
 * FileSetting, so each window's place is kept between runs in a .place file beside the program.
 * The line and number controls sit in a plain form and are read only after it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GUILib;

/// <summary>Shows GUILib's dialogs and controls over the folder named on the command line and
/// prints what each returned.</summary>
static class Program
{
    /// <summary>Keeps a window's place in a small file beside the program.</summary>
    class FileSetting : ICanSupportLocationSizeSetting
    {
        readonly string m_file;

        public FileSetting(string name) { m_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".place"); }

        /// <summary>
        /// Replaces the file with the four numbers separated by spaces, for example "10 20 640 480"
        /// for location (10,20) and size 640x480.
        /// </summary>
        public void Save(Point pt, Size sz) { File.WriteAllText(m_file, String.Join(" ", pt.X, pt.Y, sz.Width, sz.Height)); }

        public void Load(out Point pt, out Size sz)
        {
            // A missing file gives four zeros, that is Point(0,0) and Size(0,0). A file must hold
            // four integers as Save writes them, or int.Parse or the indexing throws.
            int[] v = File.Exists(m_file) ? File.ReadAllText(m_file).Split(' ').Select(int.Parse).ToArray() : new int[4];
            pt = new Point(v[0], v[1]);
            sz = new Size(v[2], v[3]);
        }
    }

    [STAThread]
    static void Main(string[] args)
    {
        // Needs a folder path as the first argument, and lists only that folder's direct
        // subfolders.
        List<DirectoryInfo> folders = new DirectoryInfo(args[0]).GetDirectories().ToList();

        Dictionary<FoldersDlg.FOLDER_COLUMNS, string> columns = new Dictionary<FoldersDlg.FOLDER_COLUMNS, string>
        {
            { FoldersDlg.FOLDER_COLUMNS.NAME, "Folder" },
            { FoldersDlg.FOLDER_COLUMNS.LASTWRITETIME, "Last written" },
        };
        using (FoldersDlg dialog = new FoldersDlg(folders, columns, "Pick a folder", null, null, "example.chm", 1, new FileSetting("FoldersDlg")))
            Console.WriteLine("FoldersDlg: {0} {1}", dialog.ShowDialog(), dialog.SelectedFolder);

        Dictionary<ListViewDialog.LISTVIEW_COLUMNS, string> listColumns = new Dictionary<ListViewDialog.LISTVIEW_COLUMNS, string>
        {
            { ListViewDialog.LISTVIEW_COLUMNS.NAME, "Folder" },
            { ListViewDialog.LISTVIEW_COLUMNS.DATETIME, "Last written" },
        };
        // A 16x16 goldenrod square drawn here becomes the icon that ListViewDialog shows for each
        // row. It is disposed once that dialog has closed.
        using (Bitmap image = new Bitmap(16, 16))
        {
            using (Graphics graphics = Graphics.FromImage(image))
                graphics.FillRectangle(Brushes.Goldenrod, 1, 3, 14, 11);
            // Pairs each folder with its last write time, which the dialog shows under the
            // DATETIME column.
            using (ListViewDialog dialog = new ListViewDialog(folders.ToDictionary(d => d, d => d.LastWriteTime), listColumns, image,
                "Pick a folder again", null, null, "example.chm", 2, new FileSetting("ListViewDialog")))
                Console.WriteLine("ListViewDialog: {0} {1}", dialog.ShowDialog(), dialog.SelectedFolder);
        }

        using (Form form = new Form { Text = "Line and numbers", ClientSize = new Size(300, 220) })
        {
            LineProperties line = new LineProperties();
            NumericalEditorInt whole = new NumericalEditorInt { MinValue = 0, MaxValue = 100, Location = new Point(20, 130) };
            NumericalEditorDouble fraction = new NumericalEditorDouble { MinValue = 0, MaxValue = 1, Location = new Point(20, 160) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(200, 185) };
            form.Controls.AddRange(new Control[] { line, whole, fraction, ok });
            form.AcceptButton = ok;
            // The values below are printed after the form closes, however it was closed.
            form.ShowDialog();
            Console.WriteLine("LineProperties: {0} {1} {2}", line.LineColor.Name, line.LineWidth, line.LineStyle);
            Console.WriteLine("NumericalEditorInt: {0}", whole.CurrentValue);
            Console.WriteLine("NumericalEditorDouble: {0}", fraction.CurrentValue);
        }

        // The result shows which button was pressed. The tests give Yes, OK for Yes to All, No,
        // and Cancel for No to All.
        using (YesToAllNoToAllMessageBox box = new YesToAllNoToAllMessageBox("Replace every file?", "GUILib example"))
            Console.WriteLine("YesToAllNoToAllMessageBox: {0}", box.ShowDialog());
    }
}
