namespace GUILib
{
	using Infragistics.Win;

	/// <summary>
	/// Removes the focus rectangle surrounding the current cell in an 
	/// Infragistics UltraWinGrid
	/// </summary>
	public class	InfragisticsRemoveFocusRectangleDrawFilter : IUIElementDrawFilter
	{
		private const DrawPhase ActiveCellAppearancePhase = (DrawPhase)32768;

		/// <summary>
		/// Every element asks to filter the same single phase; drawParams is not inspected.
		/// </summary>
		DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			return ActiveCellAppearancePhase;
		}

		/// <summary>
		/// Returning true reports the phase as drawn, so the grid skips its default drawing for it.
		/// </summary>
		bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, 
        ref UIElementDrawParams drawParams)
    {
      // prevents drawing special border around active cell
      return true;
		}
	}
}
