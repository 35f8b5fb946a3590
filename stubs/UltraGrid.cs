// Stand-in for the Infragistics grid and dock manager (Infragistics.Win.UltraWinGrid and
// .UltraWinDock), which no registry serves: each layout is kept as XML, saved and loaded whole.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid
    {
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
    }

    public class UltraGridLayout
    {
        private XElement m_state = new XElement("Layout");

        public UltraGridLayout() { Bands.Add(new UltraGridBand(this)); }

        public List<UltraGridBand> Bands { get; } = new List<UltraGridBand>();

        public void SaveAsXml(Stream stream) { m_state.Save(stream); }

        /// <summary>Throws XmlException on text that is not XML, leaving the layout as it was.</summary>
        public void LoadFromXml(Stream stream) { m_state = XElement.Load(stream); }
    }

    public class UltraGridBand
    {
        public UltraGridBand(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; }
    }
}

namespace Infragistics.Win.UltraWinDock
{
    public class UltraDockManager
    {
        private XElement m_state = new XElement("DockManager");

        public void SaveAsXML(Stream stream) { m_state.Save(stream); }

        public void LoadFromXML(Stream stream) { m_state = XElement.Load(stream); }
    }
}
