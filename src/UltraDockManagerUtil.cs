/*
 * Converts an UltraDockManager's layout to an XML string and back through an in-memory stream, so
 * the layout can be stored as text.
 */
using System;
using System.IO;
using Infragistics.Win.UltraWinDock;

namespace GUILib
{
    public class UltraDockManagerUtil
    {
        public static String GetDocking(UltraDockManager dockManager)
        {
            String str = null;
            if (dockManager != null)
            {
                MemoryStream ms = new MemoryStream();
                dockManager.SaveAsXML(ms);
                // Rewinds so the reader starts at the saved XML; a null manager gives null.
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);
                str = sr.ReadToEnd();
                sr.Close();
                ms.Close();
            }
            return str;
        }
        public static void SetDocking(UltraDockManager dockManager, String dockxml)
        {
            if ((!String.IsNullOrEmpty(dockxml)) && dockManager != null)
            {
                MemoryStream ms = new MemoryStream();
                StreamWriter sw = new StreamWriter(ms);
                sw.Write(dockxml);
                // Flush moves the written text into the stream before it is rewound for
                // LoadFromXML; a null manager or an empty string does nothing.
                sw.Flush();
                ms.Position = 0;
                dockManager.LoadFromXML(ms);
                sw.Close();
                ms.Close();
            }
        }
    }
}
