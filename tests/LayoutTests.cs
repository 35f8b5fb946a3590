/*
 * Tests that grid layout and dock-manager docking can be written to text and restored on a fresh
 * control to give identical text, that null or empty layout text and a null dock manager are
 * ignored, and that the draw filter claims one phase and handles it. Each test builds its own
 * source and target controls, so no state is shared.
 */
using System.Xml;
using GUILib;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Xunit;

public class LayoutTests
{
    [Fact]
    public void GridLayoutRoundTripsAndNullOrEmptyTextLeavesItAlone()
    {
        UltraGrid source = new UltraGrid();
        // Seeding a one-column layout gives the source a width the default grid lacks, which is
        // why the target's text differs before restore.
        UltraGridUtil.SetLayout(source, "<Layout><Column Key=\"Name\" Width=\"120\" /></Layout>");
        string text = UltraGridUtil.GetLayout(source);
        Assert.Contains("Width=\"120\"", text);

        UltraGrid target = new UltraGrid();
        Assert.NotEqual(text, UltraGridUtil.GetLayout(target));
        UltraGridUtil.SetLayout(target, text);
        Assert.Equal(text, UltraGridUtil.GetLayout(target));

        // Null and empty text both leave the restored layout unchanged, while malformed text
        // throws.
        UltraGridUtil.SetLayout(target, null);
        UltraGridUtil.SetLayout(target, "");
        Assert.Equal(text, UltraGridUtil.GetLayout(target));
        Assert.Throws<XmlException>(() => UltraGridUtil.SetLayout(target, "not xml"));
    }

    [Fact]
    public void DockingRoundTripsAndANullManagerIsLeftOut()
    {
        UltraDockManager source = new UltraDockManager();
        UltraDockManagerUtil.SetDocking(source, "<DockManager><Pane Key=\"Tools\" Docked=\"Left\" /></DockManager>");
        string text = UltraDockManagerUtil.GetDocking(source);

        UltraDockManager target = new UltraDockManager();
        UltraDockManagerUtil.SetDocking(target, text);
        Assert.Equal(text, UltraDockManagerUtil.GetDocking(target));
        Assert.Contains("Tools", text);

        // A null manager yields null text, and setting docking onto null must not throw.
        Assert.Null(UltraDockManagerUtil.GetDocking(null));
        UltraDockManagerUtil.SetDocking(null, text);
    }

    [Fact]
    public void DrawFilterTakesOverTheActiveCellFocusPhase()
    {
        IUIElementDrawFilter filter = new InfragisticsRemoveFocusRectangleDrawFilter();
        UIElementDrawParams drawParams = new UIElementDrawParams();
        DrawPhase phases = filter.GetPhasesToFilter(ref drawParams);
        Assert.Equal((DrawPhase)32768, phases);
        // True means the filter handled this phase itself, so default drawing is skipped.
        Assert.True(filter.DrawElement(phases, ref drawParams));
    }
}
