/*
 * Gathers the shared default sizes, clearances and color indices the model uses for each kind of
 * door, hatch and opening, giving each kind both an order size and a matching wall opening size.
 * It also exposes two static cross-section collections through read-only properties. Those
 * properties only return their backing fields, so the fields must be filled elsewhere in the
 * partial class before they are read; otherwise callers get null.
 */
using Telderel.CAD.Model.Parts;

namespace Telderel.CAD.Model
{
	public static partial class Constants
	{
		#region Consts

		public const short FadeLineColorIndex = 9; // text, dimension color: grey
		/// <summary>
		/// FadeLineColorIndex, GrayscaleColorIndex and PlasterColorIndex all share index 9, so
		/// changing one of them alone gives those elements different colors.
		/// </summary>
		public const short GrayscaleColorIndex = 9;
		public const short PlasterColorIndex = 9;
		public const short GlassColorIndex = 8;
		/// <summary>
		/// Sectional and roller doors use the same default size for the order and the wall opening,
		/// for example 2500 by 2125 for sectional doors.
		/// </summary>
		public const double DefaultSectionalDoorOrderWidth = 2500;
		public const double DefaultSectionalDoorOrderHeight = 2125;
		public const double DefaultRollerDoorOrderWidth = 2500;
		public const double DefaultRollerDoorOrderHeight = 2000;
		/// <summary>
		/// Steel swing doors and hatches default to a wall opening 10 wider than the order width,
		/// for example 1000 against 1010.
		/// </summary>
		public const double DefaultSteelDoorSingleSwingOrderWidth = 1000;
		public const double DefaultSteelDoorSingleSwingOrderHeight = 2125;
		public const double DefaultSteelDoorDoubleSwingOrderWidth = 2000;
		/// <summary>
		/// The two 978 panels add up to 1956, which is 44 less than the 2000 default order width.
		/// </summary>
		public const double DefaultSteelDoorDoubleSwingActiveDoorPanelWidth = 978;
		public const double DefaultSteelDoorDoubleSwingPassiveDoorPanelWidth = 978;
		public const double DefaultSteelDoorDoubleSwingOrderHeight = 2125;
		public const double DefaultSteelWallHatchOrderWidth = 1000;
		public const double DefaultSteelWallHatchOrderHeight = 1000;
		public const double DefaultHingedGarageDoorOrderWidth = 2400;
		/// <summary>
		/// The two 1163 panels add up to 2326, which is 74 less than the 2400 order width, and the
		/// 2450 default wall opening is another 50 wider.
		/// </summary>
		public const double DefaultHingedGarageDoorActiveDoorPanelWidth = 1163;
		public const double DefaultHingedGarageDoorPassiveDoorPanelWidth = 1163;
		/// <summary>
		/// Holds the same 838 as MinDefaultHingedGarageDoorActivePanelWidth.
		/// </summary>
		public const double MinimalHingedGarageDoorActiveDoorPanelWidth = 838;
		public const double DefaultHingedGarageDoorOrderHeight = 2100;
		public const double DefaultSideDoorOrderWidth = 1000;
		public const double DefaultSideDoorOrderHeight = 2100;
		public const bool DefaultStandardSize = true;
		public const double DefaultSectionalDoorWallOpeningWidth = 2500;
		public const double DefaultSectionalDoorWallOpeningHeight = 2125;
		public const double DefaultRollerDoorWallOpeningWidth = 2500;
		public const double DefaultRollerDoorWallOpeningHeight = 2000;
		public const double DefaultSteelDoorSingleSwingWallOpeningWidth = 1010;
		public const double DefaultSteelDoorSingleSwingWallOpeningHeight = 2130;
		public const double DefaultSteelDoorDoubleSwingWallOpeningWidth = 2010;
		public const double DefaultSteelDoorDoubleSwingWallOpeningHeight = 2130;
		public const double DefaultSteelWallHatchWallOpeningWidth = 1010;
		public const double DefaultSteelWallHatchWallOpeningHeight = 1010;
		public const double DefaultHingedGarageDoorWallOpeningWidth = 2450;
		public const double DefaultHingedGarageDoorWallOpeningHeight = 2125;
		/// <summary>
		/// Side door wall openings exceed the 1000 by 2100 order size by 90 in width and 45 in
		/// height.
		/// </summary>
		public const double DefaultSideDoorWallOpeningWidth = 1090;
		public const double DefaultSideDoorWallOpeningHeight = 2145;
		public const double FloorSealHeight = 25;
		public const double DefaultOperationHeight = 2240;
		public const double DefaultInstallationHeight = 2240;
		public const double DefaultInstallationDepth = 2745;
		public const double DefaultSideRoom = 80;
		public const double MinSideRoomFrameCoverSideProfile = 90;
		public const double SideProfileWidth = 83;
		public const double MullionWidth = 50;
		public const double EndSlatSealHeight = 21;
		public const double DefaultBoxHeight = 300;
		public const double DefaultBoxWidth = 300;
		public const double DefaultGuideProfileWidth = 90;
		public const double DefaultGuideProfileDepth = 34;
		public const double DefaultGuideProfileToWall = 90;
		/// <summary>
		/// Center distance minus width gives the gap between neighbours: 105 minus 80 leaves 25 for
		/// carboglass, and 100 minus 80 leaves 20 for vents.
		/// </summary>
		public const double DefaultCarboglassCenterDistance = 105;
		public const double DefaultCarboglassWidth = 80;
		public const double DefaultVentCenterDistance = 100;
		public const double DefaultVentWidth = 80;
		public const double DefaultClearOpeningFromBox = 100;
		public const double RabbetToSection = 2;
		public const double DefaultMinFrameToWallDistance = 5;
		public const double DefaultMinFrameToCeilingDistance = 5;
		public const double MinDefaultHingedGarageDoorActivePanelWidth = 838;
		public const double DefaultTubularFrameDoorWallOpeningHeight = 1220;
		public const double DefaultTubularFrameDoorWallOpeningWidth = 2720;
		#endregion
		#region Fields **************************
		private static IsoCrossSectionCollection _isoCrossSections;
		private static SteelCrossSectionCollection _steelCrossSections;
		#endregion
		#region Properties **********************
		/// <summary>
		/// Each getter returns the stored reference itself, so every caller works with the same
		/// collection instance.
		/// </summary>
		public static IsoCrossSectionCollection IsoCrossSections { get { return _isoCrossSections; } }
		public static SteelCrossSectionCollection SteelCrossSections { get { return _steelCrossSections; } }
		#endregion
	}
}
