/*
 * Turns the layout of an UltraGrid's first band into an XML string and loads such a string back,
 * so a layout can be stored and applied again later. GetLayout saves the layout into a memory
 * stream and reads it as text, and SetLayout writes the text into a stream and loads it. Both do
 * nothing when the grid has no band 0.
 */
using System;
using Infragistics.Win.UltraWinGrid;
using System.IO;

namespace GUILib
{
    public class UltraGridUtil
    {
        public UltraGridUtil()
        {
        }
        
        #region Layout

        /// <summary>
        /// Returns null when band 0 is absent. The stream is rewound after saving, because
        /// ReadToEnd starts at the current position and would otherwise return an empty string.
        /// </summary>
        public static string GetLayout(UltraGrid grid)
        {
            string data = null;

            // call this before ReadOnly = true which clears the layout
            UltraGridLayout layout = null;
            if (grid.DisplayLayout != null && grid.DisplayLayout.Bands != null && grid.DisplayLayout.Bands.Count > 0 && grid.DisplayLayout.Bands[0] != null)
            {
                layout = grid.DisplayLayout.Bands[0].Layout;
            }

            // save the layout so we can reset after it is made readonly
            if (layout != null)
            {
                MemoryStream memStream = new MemoryStream();
                layout.SaveAsXml(memStream);
                memStream.Position = 0;

                System.IO.StreamReader reader = new System.IO.StreamReader(memStream);
                data = reader.ReadToEnd();
                reader.Close();
                memStream.Close();
            }

            return data;
        }

        /// <summary>
        /// A null or empty string, or a grid with no band 0, leaves the grid's layout as it is.
        /// </summary>
        public static void SetLayout(UltraGrid grid, string layout)
        {
            UltraGridLayout gridLayout = null;
            if (grid.DisplayLayout != null && grid.DisplayLayout.Bands != null && grid.DisplayLayout.Bands.Count > 0 && grid.DisplayLayout.Bands[0] != null)
            {
                gridLayout = grid.DisplayLayout.Bands[0].Layout;
            }

            if (!String.IsNullOrEmpty(layout) && gridLayout != null)
            {
                MemoryStream memStreamLayout = new MemoryStream();
                System.IO.StreamWriter writer = new System.IO.StreamWriter(memStreamLayout);
                writer.Write(layout);
                // Flush pushes the buffered text into the stream before it is rewound and loaded;
                // without it LoadFromXml could read an incomplete document.
                writer.Flush();
                memStreamLayout.Position = 0;

                gridLayout.LoadFromXml(memStreamLayout);
                writer.Close();
                memStreamLayout.Close();
            }

        }        

      #endregion //Layout
    }

}
