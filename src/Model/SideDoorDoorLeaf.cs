/*
 * Models one side-door leaf and turns it into drafting commands for one chosen view. Draw reads
 * the frame settings from the SideDoor passed as data and first derives shared values: the joint
 * and sill clearances, the hinge heights lowerY, middleY and upperY, and the top cut. It then
 * gives each section its role and the top one its Cut, and emits that view's polylines, block
 * inserts, dimensions and texts. Sections draw themselves through SideDoorDoorLeafSection.Draw,
 * stacked upward from a base set by the first section's Cut. Two matching UCS moves wrap the
 * output, so every coordinate inside is relative to the leaf's location.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Properties;

namespace Telderel.CAD.Model;

/// <summary>
/// Holds the leaf's size, hinge, handle and section settings. Every property simply reads and
/// writes its backing field without validation, so the range rules below are kept only by how Draw
/// uses the values.
/// </summary>
[Serializable]
public class SideDoorDoorLeaf
{
	private enum Detail
	{
		Unbekannt,
		Links,
		Rechts,
		Top,
		Bottom
	}

	/// <summary>
	/// Equals the length _sections is created with and the number of sections the constructor
	/// fills.
	/// </summary>
	private const int MaxSections = 6;

	/// <summary>
	/// When true, Draw puts the third hinge midway between the lower and upper hinge; when false,
	/// 250 below the upper hinge.
	/// </summary>
	private bool _middleHingeCentered;

	/// <summary>
	/// Leaf width. The front elevation insets every outline from 0 and from this width, and the
	/// top-view texts are derived from it. The default is 1000.
	/// </summary>
	private double _coordinatingSizeWidth = 1000.0;

	/// <summary>
	/// Leaf height. upperY and all top outline edges are measured down from it, while topCut uses
	/// the frame's own CoordinatingSizeHeight instead.
	/// </summary>
	private double _coordinatingSizeHeight = 2100.0;

	private OpeningDirection _openingDirection = OpeningDirection.Auswärt;

	private HingeSide _hingeSide = HingeSide.Links;

	/// <summary>
	/// Only the value 3 adds a middle hinge, in every view; any other value, including 0 or 1,
	/// draws exactly the lower and upper hinge.
	/// </summary>
	private int _hingeCount = 2;

	/// <summary>
	/// Handle height above the sill. Draw places the handle at DoorHandleHeight minus the frame's
	/// sill clearance, e.g. 1050 - 5 = 1045 when that clearance is 5.
	/// </summary>
	private double _doorHandleHeight = 1050.0;

	/// <summary>
	/// Number of sections drawn, counted from Sections[0]. Draw indexes Sections up to SectionCount
	/// - 1, so the value must not exceed the array length, six by default.
	/// </summary>
	private int _sectionCount = 4;

	private DoorleafVariant _doorleafVariant = DoorleafVariant.Iso45;

	/// <summary>
	/// The setter can replace this array. Draw reads Sections[0].Cut in every view and may fall
	/// back to Sections[1], so the first two entries must be non-null.
	/// </summary>
	private SideDoorDoorLeafSection[] _sections = new SideDoorDoorLeafSection[6];

	/// <summary>
	/// Reference point for the two cut lines in the front elevation: X is the leaf's horizontal
	/// middle and Y the height of the horizontal cut. Draw writes into this object on each
	/// front-elevation call.
	/// </summary>
	private XY _crossSection = new XY
	{
		X = 0.0,
		Y = 0.0
	};

	public double CoordinatingSizeWidth
	{
		get
		{
			return _coordinatingSizeWidth;
		}
		set
		{
			_coordinatingSizeWidth = value;
		}
	}

	public double CoordinatingSizeHeight
	{
		get
		{
			return _coordinatingSizeHeight;
		}
		set
		{
			_coordinatingSizeHeight = value;
		}
	}

	/// <summary>
	/// Serialized to JSON as the enum name rather than its number; HingeSide and DoorleafVariant do
	/// the same.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public OpeningDirection OpeningDirection
	{
		get
		{
			return _openingDirection;
		}
		set
		{
			_openingDirection = value;
		}
	}

	[JsonConverter(typeof(StringEnumConverter))]
	public HingeSide HingeSide
	{
		get
		{
			return _hingeSide;
		}
		set
		{
			_hingeSide = value;
		}
	}

	public int HingeCount
	{
		get
		{
			return _hingeCount;
		}
		set
		{
			_hingeCount = value;
		}
	}

	/// <summary>
	/// Read by Draw only when HingeCount is 3.
	/// </summary>
	public bool MiddleHingeCentered
	{
		get
		{
			return _middleHingeCentered;
		}
		set
		{
			_middleHingeCentered = value;
		}
	}

	public double DoorHandleHeight
	{
		get
		{
			return _doorHandleHeight;
		}
		set
		{
			_doorHandleHeight = value;
		}
	}

	public int SectionCount
	{
		get
		{
			return _sectionCount;
		}
		set
		{
			_sectionCount = value;
		}
	}

	[JsonConverter(typeof(StringEnumConverter))]
	public DoorleafVariant DoorleafVariant
	{
		get
		{
			return _doorleafVariant;
		}
		set
		{
			_doorleafVariant = value;
		}
	}

	public SideDoorDoorLeafSection[] Sections
	{
		get
		{
			return _sections;
		}
		set
		{
			_sections = value;
		}
	}

	/// <summary>
	/// Kept out of JSON and XML because Draw recomputes it. After loading it keeps the (0, 0) from
	/// the field initializer until a front elevation is drawn.
	/// </summary>
	[JsonIgnore]
	[XmlIgnore]
	public XY CrossSection
	{
		get
		{
			return this._crossSection;
		}
		set
		{
			this._crossSection = value;
		}
	}

	/// <summary>
	/// Creates all six sections, numbered 1 to 6, and gives the first a Cut of 47. That puts the
	/// bottom of the section stack at 67 - 47 + 2 = 22 for a four-sided frame, or 72 - 47 + 2 = 27
	/// otherwise.
	/// </summary>
	public SideDoorDoorLeaf()
	{
		for (int i = 0; i < 6; i++)
		{
			_sections[i] = new SideDoorDoorLeafSection();
			_sections[i].Number = i + 1;
		}
		_sections[0].Cut = 47.0;
	}

	/// <summary>
	/// Appends the commands for one view, with location as the leaf's lower-left origin. views
	/// selects the branch: FrontElevation alone or with Combination, Combination alone,
	/// CrossSectionAA or CrossSectionBB; any other value emits only the two UCS moves. Besides
	/// drawing, it sets SectionModel on every drawn section and Cut on the top one, and a front
	/// elevation updates CrossSection.
	/// </summary>
	public void Draw(List<Command> commands, Views views, XY location, object data)
	{
		// data must be a SideDoor with a DoorFrame. Any other object makes the cast yield null,
		// and the next line then throws NullReferenceException.
		SideDoor sideDoor = data as SideDoor;
		SideDoorFrame doorFrame = sideDoor.DoorFrame;
		// Several locals take different meanings in different branches; lowerY and upperY, for
		// example, hold hinge heights until the CrossSectionBB branch reuses them as dimension end
		// points.
		double dimensionX = 0.0;
		double offsetY = 0.0;
		double startX = 0.0;
		double lowerY = 0.0;
		double endX = 0.0;
		double upperY = 0.0;
		double middleY = 0.0;
		double jointClearance = 0.0;
		double sillClearance = 0.0;
		double locationX = 0.0;
		double locationY = 0.0;
		string blockName = string.Empty;
		string leftBlockName = string.Empty;
		string rightBlockName = string.Empty;
		double scaleX = 1.0;
		double direction = 1.0;
		// Set to 1 to 4 from opening direction and hinge side; it decides on which edge the hinge
		// and handle blocks are placed.
		int variant = 0;
		string dimensionText = string.Empty;
		// Character code of the first cut label; 65 is 'A'.
		int sectionLetter = 65;
		double sectionY = 0.0;
		double topCut = 0.0;
		double sectionBottom = 0.0;
		double sectionOffsetX = 0.0;
		// Picks one of the frame's two side clearances for the dimensions below. Eck- and
		// Klemmzarge take the hinge-side value for Links and the lock-side value for Rechts.
		// Blockzarge does the same for Auswärt but swaps the two for Einwärt. Any other FrameKind
		// leaves the value at 0.
		switch (doorFrame.FrameKind)
		{
		case FrameKind.Eckzarge:
		case FrameKind.Klemmzarge:
			if (HingeSide == HingeSide.Links)
			{
				jointClearance = doorFrame.JointClearanceHingeSide;
			}
			else
			{
				jointClearance = doorFrame.JointClearanceLockSide;
			}
			break;
		case FrameKind.Blockzarge:
			if (OpeningDirection == OpeningDirection.Einwärt)
			{
				if (HingeSide == HingeSide.Links)
				{
					jointClearance = doorFrame.JointClearanceLockSide;
				}
				else
				{
					jointClearance = doorFrame.JointClearanceHingeSide;
				}
			}
			else if (HingeSide == HingeSide.Links)
			{
				jointClearance = doorFrame.JointClearanceHingeSide;
			}
			else
			{
				jointClearance = doorFrame.JointClearanceLockSide;
			}
			break;
		}
		// Lowers the base of the handle and handle-height dimension below Y = 0.
		sillClearance = doorFrame.JointClearanceSill;
		// Each hinge sits 250 inside the leaf outline drawn below. A four-sided Eck- or Klemmzarge
		// gives 8.5 + 250 = 258.5 and, at height 2100, 2100 - 16.5 - 250 = 1833.5; without four
		// sides the edges are 14 and 19. Blockzarge uses 14 and 10.
		switch (doorFrame.FrameKind)
		{
		case FrameKind.Eckzarge:
		case FrameKind.Klemmzarge:
			lowerY = (doorFrame.FrameFourSided ? 258.5 : 264.0);
			upperY = CoordinatingSizeHeight - (doorFrame.FrameFourSided ? 16.5 : 19.0) - 250.0;
			break;
		case FrameKind.Blockzarge:
			lowerY = 264.0;
			upperY = CoordinatingSizeHeight - 10.0 - 250.0;
			break;
		}
		// Middle hinge, used only for three hinges. With the four-sided values above, centred
		// gives (258.5 + 1833.5) / 2 = 1046; otherwise it is 1833.5 - 250 = 1583.5.
		if (MiddleHingeCentered)
		{
			middleY = (lowerY + upperY) * 0.5;
		}
		else
		{
			middleY = upperY - 250.0;
		}
		// Top of the section stack, taken from the frame's height. A 2100 frame gives 2100 - 76.5
		// = 2023.5 when four-sided, 2021 otherwise, and 2030 for Blockzarge.
		switch (doorFrame.FrameKind)
		{
		case FrameKind.Eckzarge:
		case FrameKind.Klemmzarge:
			topCut = doorFrame.CoordinatingSizeHeight - ((doorFrame.FrameFourSided ? 74.5 : 77.0) + 2.0);
			break;
		case FrameKind.Blockzarge:
			topCut = doorFrame.CoordinatingSizeHeight - 70.0;
			break;
		}
		// Bottom of the first section, the same base the drawing loops use. A larger first-section
		// Cut moves the whole stack down. FrameFourSided is read here for Blockzarge too.
		sectionBottom = (doorFrame.FrameFourSided ? (67.0 - Sections[0].Cut) : (72.0 - Sections[0].Cut));
		sectionBottom += 2.0;
		// Gives each drawn section its role by position and sizes the top one to reach topCut.
		// Example: four sections, default Cut 47, a four-sided 2100 Eckzarge and lower sections
		// 500 high. The top section then starts at 22 + 1500 = 1522 and gets Cut 2023.5 - 1522 =
		// 501.5. With SectionCount 1, the only section stays Bodensektion and no Cut is written.
		for (int number = 1; number <= SectionCount; number++)
		{
			SideDoorDoorLeafSection sideDoorDoorLeafSection = Sections[number - 1];
			if (number == 1)
			{
				sideDoorDoorLeafSection.SectionModel = SectionModel.Bodensektion;
			}
			else if (number == SectionCount)
			{
				sideDoorDoorLeafSection.SectionModel = SectionModel.Kopfsektion;
				sideDoorDoorLeafSection.Cut = topCut - sectionBottom;
			}
			else
			{
				sideDoorDoorLeafSection.SectionModel = SectionModel.Mittelsektion;
			}
			// Must run after the role is set, so the next iteration sees the bottom of the
			// following section.
			sectionBottom += sideDoorDoorLeafSection.Height;
		}
		// Moves the UCS origin to location so all coordinates below are relative to the leaf. The
		// negative move at the end restores it, so no path may leave the method between the two
		// moves.
		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = location.X,
				Y = location.Y
			}
		});
		// Views is handled as flags: FrontElevation combined with Combination shares the
		// front-elevation branch, while Combination alone draws only the floor-level dimension.
		switch (views)
		{
		case Views.FrontElevation:
		case Views.FrontElevation | Views.Combination:
		{
			// Outer leaf outline. For Auswärt it is left open on the hinge edge, with a 100-unit
			// gap centred on each hinge height (lowerY, upperY and, for three hinges, middleY)
			// where the hinge blocks are inserted later.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
			case FrameKind.Klemmzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Auswärt:
					// Four-sided frames inset the outline 16.5 at the sides and top and 8.5 at the
					// bottom, the same edges the hinge heights were measured from.
					if (doorFrame.FrameFourSided)
					{
						switch (HingeSide)
						{
						case HingeSide.Links:
							// With three hinges, the run between the lower and upper hinge is
							// split so the middle hinge gets its gap too. lowerY 258.5 and middleY
							// 1046 give a line from 308.5 to 996.
							if (HingeCount == 3)
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = 16.5, Y = lowerY + 50.0, Bulge = 0.0 },
										new Vertex { X = 16.5, Y = middleY - 50.0, Bulge = 0.0 }
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = 16.5, Y = middleY + 50.0, Bulge = 0.0 },
										new Vertex { X = 16.5, Y = upperY - 50.0, Bulge = 0.0 }
									}
								});
							}
							else
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = 16.5, Y = lowerY + 50.0, Bulge = 0.0 },
										new Vertex { X = 16.5, Y = upperY - 50.0, Bulge = 0.0 }
									}
								});
							}
							// Rest of the outline: from just above the upper hinge, round the top,
							// the right side and the bottom, back to just below the lower hinge.
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = 16.5, Y = upperY + 50.0, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = CoordinatingSizeHeight - 16.5, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = CoordinatingSizeHeight - 16.5, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = 8.5, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = 8.5, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = lowerY - 50.0, Bulge = 0.0 }
								}
							});
							break;
						case HingeSide.Rechts:
							// Mirror of the Links case. The open edge is X = CoordinatingSizeWidth
							// - 16.5, and the long run is drawn first, starting just below the
							// lower hinge.
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = lowerY - 50.0, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = 8.5, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = 8.5, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = CoordinatingSizeHeight - 16.5, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = CoordinatingSizeHeight - 16.5, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = upperY + 50.0, Bulge = 0.0 }
								}
							});
							if (HingeCount == 3)
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = upperY - 50.0, Bulge = 0.0 },
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = middleY + 50.0, Bulge = 0.0 }
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = middleY - 50.0, Bulge = 0.0 },
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = lowerY + 50.0, Bulge = 0.0 }
									}
								});
							}
							else
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = upperY - 50.0, Bulge = 0.0 },
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = lowerY + 50.0, Bulge = 0.0 }
									}
								});
							}
							break;
						}
					}
					else
					{
						// Same layout as the four-sided branch, but with the top edge at height -
						// 19 and the bottom at 14.
						switch (HingeSide)
						{
						case HingeSide.Links:
							if (HingeCount == 3)
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = 16.5, Y = lowerY + 50.0, Bulge = 0.0 },
										new Vertex { X = 16.5, Y = middleY - 50.0, Bulge = 0.0 }
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = 16.5, Y = middleY + 50.0, Bulge = 0.0 },
										new Vertex { X = 16.5, Y = upperY - 50.0, Bulge = 0.0 }
									}
								});
							}
							else
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = 16.5, Y = lowerY + 50.0, Bulge = 0.0 },
										new Vertex { X = 16.5, Y = upperY - 50.0, Bulge = 0.0 }
									}
								});
							}
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = 16.5, Y = upperY + 50.0, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = CoordinatingSizeHeight - 19.0, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = CoordinatingSizeHeight - 19.0, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = 14.0, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = 14.0, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = lowerY - 50.0, Bulge = 0.0 }
								}
							});
							break;
						case HingeSide.Rechts:
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = lowerY - 50.0, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = 14.0, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = 14.0, Bulge = 0.0 },
									new Vertex { X = 16.5, Y = CoordinatingSizeHeight - 19.0, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = CoordinatingSizeHeight - 19.0, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 16.5, Y = upperY + 50.0, Bulge = 0.0 }
								}
							});
							if (HingeCount == 3)
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = upperY - 50.0, Bulge = 0.0 },
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = middleY + 50.0, Bulge = 0.0 }
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = middleY - 50.0, Bulge = 0.0 },
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = lowerY + 50.0, Bulge = 0.0 }
									}
								});
							}
							else
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = upperY - 50.0, Bulge = 0.0 },
										new Vertex { X = CoordinatingSizeWidth - 16.5, Y = lowerY + 50.0, Bulge = 0.0 }
									}
								});
							}
							break;
						}
					}
					break;
				case OpeningDirection.Einwärt:
					// Einwärt draws one closed outline with no hinge gaps, inset 39.5 at the
					// sides, 37 at the bottom and 42 at the top, whatever the hinge side and
					// FrameFourSided.
					commands.Add(new Pline
					{
						Flags = (int)PlineFlags.Closed,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 39.5, Y = 37.0, Bulge = 0.0 },
							new Vertex { X = 39.5, Y = CoordinatingSizeHeight - 42.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 39.5, Y = CoordinatingSizeHeight - 42.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 39.5, Y = 37.0, Bulge = 0.0 }
						}
					});
					// Open strip from the outline's bottom edge down to Y = 14, across the same
					// width.
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 39.5, Y = 37.0, Bulge = 0.0 },
							new Vertex { X = 39.5, Y = 14.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 39.5, Y = 14.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 39.5, Y = 37.0, Bulge = 0.0 }
						}
					});
					break;
				}
				break;
			// Blockzarge uses an inset of 10 at the sides and top and 14 at the bottom, matching
			// its hinge base of 264 = 14 + 250. FrameFourSided plays no part here.
			case FrameKind.Blockzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						if (HingeCount == 3)
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = 10.0, Y = lowerY + 50.0, Bulge = 0.0 },
									new Vertex { X = 10.0, Y = middleY - 50.0, Bulge = 0.0 }
								}
							});
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = 10.0, Y = middleY + 50.0, Bulge = 0.0 },
									new Vertex { X = 10.0, Y = upperY - 50.0, Bulge = 0.0 }
								}
							});
						}
						else
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = 10.0, Y = lowerY + 50.0, Bulge = 0.0 },
									new Vertex { X = 10.0, Y = upperY - 50.0, Bulge = 0.0 }
								}
							});
						}
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = 10.0, Y = upperY + 50.0, Bulge = 0.0 },
								new Vertex { X = 10.0, Y = CoordinatingSizeHeight - 10.0, Bulge = 0.0 },
								new Vertex { X = CoordinatingSizeWidth - 10.0, Y = CoordinatingSizeHeight - 10.0, Bulge = 0.0 },
								new Vertex { X = CoordinatingSizeWidth - 10.0, Y = 14.0, Bulge = 0.0 },
								new Vertex { X = 10.0, Y = 14.0, Bulge = 0.0 },
								new Vertex { X = 10.0, Y = lowerY - 50.0, Bulge = 0.0 }
							}
						});
						break;
					case HingeSide.Rechts:
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = CoordinatingSizeWidth - 10.0, Y = lowerY - 50.0, Bulge = 0.0 },
								new Vertex { X = CoordinatingSizeWidth - 10.0, Y = 14.0, Bulge = 0.0 },
								new Vertex { X = 10.0, Y = 14.0, Bulge = 0.0 },
								new Vertex { X = 10.0, Y = CoordinatingSizeHeight - 10.0, Bulge = 0.0 },
								new Vertex { X = CoordinatingSizeWidth - 10.0, Y = CoordinatingSizeHeight - 10.0, Bulge = 0.0 },
								new Vertex { X = CoordinatingSizeWidth - 10.0, Y = upperY + 50.0, Bulge = 0.0 }
							}
						});
						if (HingeCount == 3)
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = CoordinatingSizeWidth - 10.0, Y = upperY - 50.0, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 10.0, Y = middleY + 50.0, Bulge = 0.0 }
								}
							});
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = CoordinatingSizeWidth - 10.0, Y = middleY - 50.0, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 10.0, Y = lowerY + 50.0, Bulge = 0.0 }
								}
							});
						}
						else
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex { X = CoordinatingSizeWidth - 10.0, Y = upperY - 50.0, Bulge = 0.0 },
									new Vertex { X = CoordinatingSizeWidth - 10.0, Y = lowerY + 50.0, Bulge = 0.0 }
								}
							});
						}
						break;
					}
					break;
				case OpeningDirection.Einwärt:
					// Einwärt Blockzarge: one closed outline inset 33, with its bottom on Y = 14.
					commands.Add(new Pline
					{
						Flags = (int)PlineFlags.Closed,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 33.0, Y = 14.0, Bulge = 0.0 },
							new Vertex { X = 33.0, Y = CoordinatingSizeHeight - 33.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 33.0, Y = CoordinatingSizeHeight - 33.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 33.0, Y = 14.0, Bulge = 0.0 }
						}
					});
					break;
				}
				break;
			}
			// Same base as sectionBottom above, so sections are drawn where their roles and the
			// top Cut were worked out. Each section receives its own lower-left point and the
			// SideDoor.
			sectionY = (doorFrame.FrameFourSided ? (67.0 - Sections[0].Cut) : (72.0 - Sections[0].Cut));
			sectionY += 2.0;
			for (int i = 0; i < SectionCount; i++)
			{
				SideDoorDoorLeafSection sideDoorDoorLeafSection = Sections[i];
				sideDoorDoorLeafSection.Draw(commands, views, new XY
				{
					X = 0.0,
					Y = sectionY
				}, sideDoor);
				sectionY += sideDoorDoorLeafSection.Height;
			}
			// Inner closed rectangle, 70 inside the Auswärt outline: four-sided 86.5/78.5 against
			// 16.5/8.5, otherwise 86.5/84 against 16.5/14, and Blockzarge 80/84 against 10/14.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
			case FrameKind.Klemmzarge:
				if (doorFrame.FrameFourSided)
				{
					commands.Add(new Pline
					{
						Flags = (int)PlineFlags.Closed,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 86.5, Y = 78.5, Bulge = 0.0 },
							new Vertex { X = 86.5, Y = CoordinatingSizeHeight - 86.5, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 86.5, Y = CoordinatingSizeHeight - 86.5, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 86.5, Y = 78.5, Bulge = 0.0 }
						}
					});
				}
				else
				{
					commands.Add(new Pline
					{
						Flags = (int)PlineFlags.Closed,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 86.5, Y = 84.0, Bulge = 0.0 },
							new Vertex { X = 86.5, Y = CoordinatingSizeHeight - 89.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 86.5, Y = CoordinatingSizeHeight - 89.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 86.5, Y = 84.0, Bulge = 0.0 }
						}
					});
				}
				break;
			case FrameKind.Blockzarge:
				commands.Add(new Pline
				{
					Flags = (int)PlineFlags.Closed,
					Vertices = new List<Vertex>
					{
						new Vertex { X = 80.0, Y = 84.0, Bulge = 0.0 },
						new Vertex { X = 80.0, Y = CoordinatingSizeHeight - 80.0, Bulge = 0.0 },
						new Vertex { X = CoordinatingSizeWidth - 80.0, Y = CoordinatingSizeHeight - 80.0, Bulge = 0.0 },
						new Vertex { X = CoordinatingSizeWidth - 80.0, Y = 84.0, Bulge = 0.0 }
					}
				});
				break;
			}
			// Diagonals join each corner of the inner rectangle to the matching corner of the
			// outer outline. Their end points repeat both sets of insets, so all three must change
			// together.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
			case FrameKind.Klemmzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Auswärt:
					if (doorFrame.FrameFourSided)
					{
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = 86.5, Y = 78.5, Bulge = 0.0 },
								new Vertex { X = 16.5, Y = 8.5, Bulge = 0.0 }
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = 86.5, Y = CoordinatingSizeHeight - 86.5, Bulge = 0.0 },
								new Vertex { X = 16.5, Y = CoordinatingSizeHeight - 16.5, Bulge = 0.0 }
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = CoordinatingSizeWidth - 86.5, Y = CoordinatingSizeHeight - 86.5, Bulge = 0.0 },
								new Vertex { X = CoordinatingSizeWidth - 16.5, Y = CoordinatingSizeHeight - 16.5, Bulge = 0.0 }
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = CoordinatingSizeWidth - 86.5, Y = 78.5, Bulge = 0.0 },
								new Vertex { X = CoordinatingSizeWidth - 16.5, Y = 8.5, Bulge = 0.0 }
							}
						});
					}
					else
					{
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = 86.5, Y = 84.0, Bulge = 0.0 },
								new Vertex { X = 16.5, Y = 14.0, Bulge = 0.0 }
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = 86.5, Y = CoordinatingSizeHeight - 89.0, Bulge = 0.0 },
								new Vertex { X = 16.5, Y = CoordinatingSizeHeight - 19.0, Bulge = 0.0 }
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = CoordinatingSizeWidth - 86.5, Y = CoordinatingSizeHeight - 89.0, Bulge = 0.0 },
								new Vertex { X = CoordinatingSizeWidth - 16.5, Y = CoordinatingSizeHeight - 19.0, Bulge = 0.0 }
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex { X = CoordinatingSizeWidth - 86.5, Y = 84.0, Bulge = 0.0 },
								new Vertex { X = CoordinatingSizeWidth - 16.5, Y = 14.0, Bulge = 0.0 }
							}
						});
					}
					break;
				// For Einwärt the diagonals end on the corners of the 39.5-inset outline, e.g.
				// (86.5, 84) to (39.5, 37), a 47 step in both X and Y.
				case OpeningDirection.Einwärt:
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 86.5, Y = 84.0, Bulge = 0.0 },
							new Vertex { X = 39.5, Y = 37.0, Bulge = 0.0 }
						}
					});
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 86.5, Y = CoordinatingSizeHeight - 89.0, Bulge = 0.0 },
							new Vertex { X = 39.5, Y = CoordinatingSizeHeight - 42.0, Bulge = 0.0 }
						}
					});
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = CoordinatingSizeWidth - 86.5, Y = CoordinatingSizeHeight - 89.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 39.5, Y = CoordinatingSizeHeight - 42.0, Bulge = 0.0 }
						}
					});
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = CoordinatingSizeWidth - 86.5, Y = 84.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 39.5, Y = 37.0, Bulge = 0.0 }
						}
					});
					break;
				}
				break;
			case FrameKind.Blockzarge:
				// Blockzarge diagonals run from the 80-inset rectangle to the outline's corners.
				switch (OpeningDirection)
				{
				case OpeningDirection.Auswärt:
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 80.0, Y = CoordinatingSizeHeight - 80.0, Bulge = 0.0 },
							new Vertex { X = 10.0, Y = CoordinatingSizeHeight - 10.0, Bulge = 0.0 }
						}
					});
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = CoordinatingSizeWidth - 80.0, Y = CoordinatingSizeHeight - 80.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 10.0, Y = CoordinatingSizeHeight - 10.0, Bulge = 0.0 }
						}
					});
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 80.0, Y = 84.0, Bulge = 0.0 },
							new Vertex { X = 10.0, Y = 14.0, Bulge = 0.0 }
						}
					});
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = CoordinatingSizeWidth - 80.0, Y = 84.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 10.0, Y = 10.0, Bulge = 0.0 }
						}
					});
					break;
				case OpeningDirection.Einwärt:
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 80.0, Y = CoordinatingSizeHeight - 80.0, Bulge = 0.0 },
							new Vertex { X = 33.0, Y = CoordinatingSizeHeight - 33.0, Bulge = 0.0 }
						}
					});
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = CoordinatingSizeWidth - 80.0, Y = CoordinatingSizeHeight - 80.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 33.0, Y = CoordinatingSizeHeight - 33.0, Bulge = 0.0 }
						}
					});
					// For Einwärt the two lower diagonals and the line between their ends at Y =
					// 37 form a single polyline.
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex { X = 80.0, Y = 84.0, Bulge = 0.0 },
							new Vertex { X = 33.0, Y = 37.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 33.0, Y = 37.0, Bulge = 0.0 },
							new Vertex { X = CoordinatingSizeWidth - 80.0, Y = 84.0, Bulge = 0.0 }
						}
					});
					break;
				}
				break;
			}
			// Chooses the pair of blocks for the front view and the variant that places them;
			// scaleX -1 mirrors both blocks horizontally. Klemmzarge ignores OpeningDirection and
			// always takes variants 3 and 4.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						leftBlockName = "DE-GNT45-VA-EZG-EIN-DRUCKER";
						rightBlockName = "DE-GNT45-VA-EZG-EIN-BAND";
						scaleX = 1.0;
						variant = 1;
						break;
					case HingeSide.Rechts:
						leftBlockName = "DE-GNT45-VA-EZG-EIN-BAND";
						rightBlockName = "DE-GNT45-VA-EZG-EIN-DRUCKER";
						scaleX = -1.0;
						variant = 2;
						break;
					}
					break;
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						leftBlockName = "DE-GNT45-VA-EZG-AUS-BAND";
						rightBlockName = "DE-GNT45-VA-EZG-AUS-DRUCKER";
						scaleX = 1.0;
						variant = 3;
						break;
					case HingeSide.Rechts:
						leftBlockName = "DE-GNT45-VA-EZG-AUS-DRUCKER";
						rightBlockName = "DE-GNT45-VA-EZG-AUS-BAND";
						scaleX = -1.0;
						variant = 4;
						break;
					}
					break;
				}
				break;
			case FrameKind.Klemmzarge:
				switch (HingeSide)
				{
				case HingeSide.Links:
					leftBlockName = "DE-GNT45-VA-KZG-AUS-BAND";
					rightBlockName = "DE-GNT45-VA-KZG-DRUCKER";
					scaleX = 1.0;
					variant = 3;
					break;
				case HingeSide.Rechts:
					leftBlockName = "DE-GNT45-VA-KZG-DRUCKER";
					rightBlockName = "DE-GNT45-VA-KZG-AUS-BAND";
					scaleX = -1.0;
					variant = 4;
					break;
				}
				break;
			case FrameKind.Blockzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						leftBlockName = "DE-GNT45-VA-BLZ-DRUCKER";
						rightBlockName = "DE-GNT45-VA-BLZ-EIN-BAND";
						scaleX = -1.0;
						variant = 1;
						break;
					case HingeSide.Rechts:
						leftBlockName = "DE-GNT45-VA-BLZ-EIN-BAND";
						rightBlockName = "DE-GNT45-VA-BLZ-DRUCKER";
						scaleX = 1.0;
						variant = 2;
						break;
					}
					break;
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						leftBlockName = "DE-GNT45-VA-BLZ-AUS-BAND";
						rightBlockName = "DE-GNT45-VA-BLZ-DRUCKER";
						scaleX = 1.0;
						variant = 3;
						break;
					case HingeSide.Rechts:
						leftBlockName = "DE-GNT45-VA-BLZ-DRUCKER";
						rightBlockName = "DE-GNT45-VA-BLZ-AUS-BAND";
						scaleX = -1.0;
						variant = 4;
						break;
					}
					break;
				}
				break;
			}
			// Variants 1 and 4 put leftBlockName once at handle height on X = 0 and rightBlockName
			// at each hinge height on the right edge; variants 2 and 3 do the reverse. With
			// variant 0, as for an unmatched FrameKind, nothing is inserted.
			switch (variant)
			{
			case 1:
			case 4:
				// Handle block at DoorHandleHeight above the sill line Y = -sillClearance.
				commands.Add(new Insert
				{
					Name = leftBlockName,
					Position = new XY
					{
						X = 0.0,
						Y = 0.0 - sillClearance + DoorHandleHeight
					},
					Rotation = 0.0,
					ScaleX = scaleX,
					ScaleY = 1.0
				});
				// Handle-height dimension from the sill line up to the handle, shifted left by the
				// joint clearance and placed at X = -350. In the text override, <> stands for the
				// measured value, which equals DoorHandleHeight.
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 0.0 - jointClearance,
						Y = 0.0 - sillClearance
					},
					EndPoint = new XY
					{
						X = 0.0 - jointClearance,
						Y = 0.0 - sillClearance + DoorHandleHeight
					},
					Location = new XY
					{
						X = -350.0,
						Y = 0.0 - sillClearance
					},
					TextOverride = Resources.DoorHandleHeightAbbr + " <>"
				});
				// For Einwärt the hinge blocks are drawn in colour 8; the switch back to 256 after
				// them happens in both directions.
				if (OpeningDirection == OpeningDirection.Einwärt)
				{
					commands.Add(new Cecolor
					{
						ColorIndex = 8
					});
				}
				// Hinge blocks on the right edge at the lower and upper hinge heights, plus
				// middleY for three hinges.
				commands.Add(new Insert
				{
					Name = rightBlockName,
					Position = new XY
					{
						X = CoordinatingSizeWidth,
						Y = lowerY
					},
					Rotation = 0.0,
					ScaleX = scaleX,
					ScaleY = 1.0
				});
				commands.Add(new Insert
				{
					Name = rightBlockName,
					Position = new XY
					{
						X = CoordinatingSizeWidth,
						Y = upperY
					},
					Rotation = 0.0,
					ScaleX = scaleX,
					ScaleY = 1.0
				});
				if (HingeCount == 3)
				{
					commands.Add(new Insert
					{
						Name = rightBlockName,
						Position = new XY
						{
							X = CoordinatingSizeWidth,
							Y = middleY
						},
						Rotation = 0.0,
						ScaleX = scaleX,
						ScaleY = 1.0
					});
				}
				commands.Add(new Cecolor
				{
					ColorIndex = 256
				});
				break;
			case 2:
			case 3:
				// Here the hinges come first, on X = 0, so the colour change wraps them before the
				// handle.
				if (OpeningDirection == OpeningDirection.Einwärt)
				{
					commands.Add(new Cecolor
					{
						ColorIndex = 8
					});
				}
				commands.Add(new Insert
				{
					Name = leftBlockName,
					Position = new XY
					{
						X = 0.0,
						Y = lowerY
					},
					Rotation = 0.0,
					ScaleX = scaleX,
					ScaleY = 1.0
				});
				commands.Add(new Insert
				{
					Name = leftBlockName,
					Position = new XY
					{
						X = 0.0,
						Y = upperY
					},
					Rotation = 0.0,
					ScaleX = scaleX,
					ScaleY = 1.0
				});
				if (HingeCount == 3)
				{
					commands.Add(new Insert
					{
						Name = leftBlockName,
						Position = new XY
						{
							X = 0.0,
							Y = middleY
						},
						Rotation = 0.0,
						ScaleX = scaleX,
						ScaleY = 1.0
					});
				}
				commands.Add(new Cecolor
				{
					ColorIndex = 256
				});
				// Handle on the right edge, dimensioned at CoordinatingSizeWidth + 350.
				commands.Add(new Insert
				{
					Name = rightBlockName,
					Position = new XY
					{
						X = CoordinatingSizeWidth,
						Y = 0.0 - sillClearance + DoorHandleHeight
					},
					Rotation = 0.0,
					ScaleX = scaleX,
					ScaleY = 1.0
				});
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = CoordinatingSizeWidth - jointClearance,
						Y = 0.0 - sillClearance
					},
					EndPoint = new XY
					{
						X = CoordinatingSizeWidth - jointClearance,
						Y = 0.0 - sillClearance + DoorHandleHeight
					},
					Location = new XY
					{
						X = CoordinatingSizeWidth + 350.0,
						Y = 0.0 - sillClearance
					},
					TextOverride = Resources.DoorHandleHeightAbbr + " <>"
				});
				break;
			}
			// Finds where the horizontal cut crosses the leaf. It starts at the middle of the
			// third section and is overwritten by every section with an Opening, so the last such
			// section wins. With fewer than three sections and no opening, Y stays 0.
			CrossSection.X = CoordinatingSizeWidth * 0.5;
			CrossSection.Y = 0.0;
			sectionY = (doorFrame.FrameFourSided ? (67.0 - Sections[0].Cut) : (72.0 - Sections[0].Cut));
			for (int number = 1; number <= SectionCount; number++)
			{
				SideDoorDoorLeafSection sideDoorDoorLeafSection = Sections[number - 1];
				if (number == 3)
				{
					CrossSection.Y = sectionY + sideDoorDoorLeafSection.Height * 0.5;
				}
				if (sideDoorDoorLeafSection.Opening != 0)
				{
					// For a Sicke motif, the cut sits at a fixed offset chosen by the section's
					// whole-number height: 181 for 500, 162.25 for 450, 190.375 for 525. Other
					// heights keep the previous Y. The cast truncates, so 500.9 counts as 500.
					if (sideDoorDoorLeafSection.SectionMotif == SectionMotif.Sicke)
					{
						switch ((int)sideDoorDoorLeafSection.Height)
						{
						case 500:
							CrossSection.Y = sectionY + 181.0;
							break;
						case 450:
							CrossSection.Y = sectionY + 162.25;
							break;
						case 525:
							CrossSection.Y = sectionY + 190.375;
							break;
						}
					}
					else
					{
						// Any other motif cuts through the section's middle; a 500-high section
						// starting at 520 gives 770.
						CrossSection.Y = sectionY + sideDoorDoorLeafSection.Height * 0.5;
					}
				}
				sectionY += sideDoorDoorLeafSection.Height;
			}
			// Labels start at 'A' (65), or at 'C' (67) when the Combination flag is set.
			sectionLetter = (((views & Views.Combination) == Views.Combination) ? 67 : 65);
			// Only the plain front elevation draws the vertical cut, at half the width, and then
			// moves on to the next letter. Plain views therefore label A and B, and combined views
			// only C.
			if (views == Views.FrontElevation)
			{
				// Centre-line style in colour 8 for the cut line, reset to the ByLayer line type
				// and colour 256 once it is drawn.
				commands.Add(new Cecolor
				{
					ColorIndex = 8
				});
				commands.Add(new Celtype
				{
					LineTypeName = "CENTER"
				});
				// Runs 200 beyond the leaf at the bottom and top. The markers sit 150 beyond,
				// rotated 270 and scaled by 20, with the letter 150 to their right at text height
				// 70.
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex { X = CrossSection.X, Y = -200.0, Bulge = 0.0 },
						new Vertex { X = CrossSection.X, Y = CoordinatingSizeHeight + 200.0, Bulge = 0.0 }
					}
				});
				commands.Add(new Celtype
				{
					LineTypeName = "ByLayer"
				});
				commands.Add(new Cecolor
				{
					ColorIndex = 256
				});
				commands.Add(new Insert
				{
					Name = Resources.ANNCROSSSECTION,
					Position = new XY
					{
						X = CrossSection.X,
						Y = -150.0
					},
					Rotation = 270.0,
					ScaleX = 20.0,
					ScaleY = 20.0
				});
				commands.Add(new Insert
				{
					Name = Resources.ANNCROSSSECTION,
					Position = new XY
					{
						X = CrossSection.X,
						Y = CoordinatingSizeHeight + 150.0
					},
					Rotation = 270.0,
					ScaleX = 20.0,
					ScaleY = 20.0
				});
				commands.Add(new Text
				{
					Justify = "mc",
					Position = new XY
					{
						X = CrossSection.X + 150.0,
						Y = -150.0
					},
					Height = 70.0,
					Rotation = 0.0,
					Contents = new string((char)sectionLetter, 1)
				});
				commands.Add(new Text
				{
					Justify = "mc",
					Position = new XY
					{
						X = CrossSection.X + 150.0,
						Y = CoordinatingSizeHeight + 150.0
					},
					Height = 70.0,
					Rotation = 0.0,
					Contents = new string((char)sectionLetter, 1)
				});
				sectionLetter++;
			}
			// Horizontal cut line at CrossSection.Y, drawn in every front elevation, 200 past each
			// side, with markers and letters 150 out.
			commands.Add(new Cecolor
			{
				ColorIndex = 8
			});
			commands.Add(new Celtype
			{
				LineTypeName = "CENTER"
			});
			commands.Add(new Pline
			{
				Flags = 0,
				Vertices = new List<Vertex>
				{
					new Vertex { X = -200.0, Y = CrossSection.Y, Bulge = 0.0 },
					new Vertex { X = CoordinatingSizeWidth + 200.0, Y = CrossSection.Y, Bulge = 0.0 }
				}
			});
			commands.Add(new Celtype
			{
				LineTypeName = "ByLayer"
			});
			commands.Add(new Cecolor
			{
				ColorIndex = 256
			});
			commands.Add(new Insert
			{
				Name = Resources.ANNCROSSSECTION,
				Position = new XY
				{
					X = -150.0,
					Y = CrossSection.Y
				},
				Rotation = 0.0,
				ScaleX = 20.0,
				ScaleY = 20.0
			});
			commands.Add(new Insert
			{
				Name = Resources.ANNCROSSSECTION,
				Position = new XY
				{
					X = CoordinatingSizeWidth + 150.0,
					Y = CrossSection.Y
				},
				Rotation = 0.0,
				ScaleX = 20.0,
				ScaleY = 20.0
			});
			commands.Add(new Text
			{
				Justify = "mc",
				Position = new XY
				{
					X = -150.0,
					Y = CrossSection.Y + 150.0
				},
				Height = 70.0,
				Rotation = 0.0,
				Contents = new string((char)sectionLetter, 1)
			});
			commands.Add(new Text
			{
				Justify = "mc",
				Position = new XY
				{
					X = CoordinatingSizeWidth + 150.0,
					Y = CrossSection.Y + 150.0
				},
				Height = 70.0,
				Rotation = 0.0,
				Contents = new string((char)sectionLetter, 1)
			});
			break;
		}
		// Floor-level mark only. Here variant depends on OpeningDirection and HingeSide alone, for
		// every FrameKind, so Klemmzarge Einwärt gets 1 or 2 where the front view uses 3 or 4.
		case Views.Combination:
		{
			switch (OpeningDirection)
			{
			case OpeningDirection.Einwärt:
				switch (HingeSide)
				{
				case HingeSide.Links:
					variant = 1;
					break;
				case HingeSide.Rechts:
					variant = 2;
					break;
				}
				break;
			case OpeningDirection.Auswärt:
				switch (HingeSide)
				{
				case HingeSide.Links:
					variant = 3;
					break;
				case HingeSide.Rechts:
					variant = 4;
					break;
				}
				break;
			}
			switch (variant)
			{
			case 1:
			case 4:
				// Y ordinate at HeightDifferenceFloors on the right edge for variants 1 and 4 and
				// on the left for 2 and 3, offset by the joint clearance and reaching 250 out.
				// Non-negative values get a '+' before the measured value <>.
				commands.Add(new Dimordinate
				{
					UseXAxis = false,
					StartPoint = new XY
					{
						X = CoordinatingSizeWidth - jointClearance,
						Y = sideDoor.HeightDifferenceFloors
					},
					EndPoint = new XY
					{
						X = CoordinatingSizeWidth + 250.0,
						Y = sideDoor.HeightDifferenceFloors
					},
					TextOverride = ((sideDoor.HeightDifferenceFloors >= 0.0) ? "+<>" : "<>")
				});
				break;
			case 2:
			case 3:
				commands.Add(new Dimordinate
				{
					UseXAxis = false,
					StartPoint = new XY
					{
						X = 0.0 - jointClearance,
						Y = sideDoor.HeightDifferenceFloors
					},
					EndPoint = new XY
					{
						X = -250.0,
						Y = sideDoor.HeightDifferenceFloors
					},
					TextOverride = ((sideDoor.HeightDifferenceFloors >= 0.0) ? "+<>" : "<>")
				});
				break;
			}
			break;
		}
		// Side section. For Links and Rechts exactly one flag becomes true: Einwärt/Links and
		// Auswärt/Rechts draw the handle, the other two combinations the hinges.
		case Views.CrossSectionAA:
		{
			bool drawHinges = false;
			bool drawHandle = false;
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
			case FrameKind.Klemmzarge:
			case FrameKind.Blockzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						drawHandle = true;
						break;
					case HingeSide.Rechts:
						drawHinges = true;
						break;
					}
					break;
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						drawHinges = true;
						break;
					case HingeSide.Rechts:
						drawHandle = true;
						break;
					}
					break;
				}
				break;
			}
			// Leaf height dimension. Blockzarge measures 14 up to frame height - 10, at X 55 for
			// Einwärt or 0 for Auswärt, with the dimension line at X 300 or -300.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Blockzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					dimensionX = 55.0;
					locationX = 300.0;
					break;
				case OpeningDirection.Auswärt:
					dimensionX = 0.0;
					locationX = -300.0;
					break;
				}
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = dimensionX,
						Y = 14.0
					},
					EndPoint = new XY
					{
						X = dimensionX,
						Y = doorFrame.CoordinatingSizeHeight - 10.0
					},
					Location = new XY
					{
						X = locationX,
						Y = 14.0
					},
					TextOverride = Resources.DoorLeafDimensionHeight + " <>"
				});
				break;
			case FrameKind.Eckzarge:
			case FrameKind.Klemmzarge:
				// For Eck- and Klemmzarge, scaleX flips the dimension side: Auswärt gives X -14
				// and the line at -300, Einwärt X 14 and the line at 300. The ends repeat the
				// front-view outline insets, e.g. 8.5 and height - 16.5 when four-sided.
				scaleX = ((OpeningDirection == OpeningDirection.Auswärt) ? 1.0 : (-1.0));
				dimensionX = -14.0 * scaleX;
				locationX = -300.0 * scaleX;
				if (doorFrame.FrameFourSided)
				{
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = dimensionX,
							Y = 8.5
						},
						EndPoint = new XY
						{
							X = dimensionX,
							Y = doorFrame.CoordinatingSizeHeight - 16.5
						},
						Location = new XY
						{
							X = locationX,
							Y = 8.5
						},
						TextOverride = Resources.DoorLeafDimensionHeight + " <>"
					});
				}
				else
				{
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = dimensionX,
							Y = 14.0
						},
						EndPoint = new XY
						{
							X = dimensionX,
							Y = doorFrame.CoordinatingSizeHeight - 19.0
						},
						Location = new XY
						{
							X = locationX,
							Y = 14.0
						},
						TextOverride = Resources.DoorLeafDimensionHeight + " <>"
					});
				}
				break;
			}
			// Hinge blocks at the same heights as in the front view, drawn in colour 8; every
			// hinge case here uses scaleX 1.
			if (drawHinges)
			{
				switch (doorFrame.FrameKind)
				{
				case FrameKind.Eckzarge:
					switch (OpeningDirection)
					{
					case OpeningDirection.Einwärt:
						blockName = "DE-GNT45-VS-EZG-EIN-BAND";
						scaleX = 1.0;
						break;
					case OpeningDirection.Auswärt:
						blockName = "DE-GNT45-VS-EZG-AUS-BAND";
						scaleX = 1.0;
						break;
					}
					break;
				case FrameKind.Klemmzarge:
					blockName = "DE-GNT45-VS-KZG-AUS-BAND";
					scaleX = 1.0;
					break;
				case FrameKind.Blockzarge:
					blockName = ((OpeningDirection == OpeningDirection.Auswärt) ? "DE-GNT45-VS-BLZ-AUS-BAND" : "DE-GNT45-VS-BLZ-EIN-BAND");
					scaleX = 1.0;
					break;
				}
				commands.Add(new Cecolor
				{
					ColorIndex = 8
				});
				commands.Add(new Insert
				{
					Name = blockName,
					Position = new XY
					{
						X = 0.0,
						Y = lowerY
					},
					Rotation = 0.0,
					ScaleX = scaleX,
					ScaleY = 1.0
				});
				commands.Add(new Insert
				{
					Name = blockName,
					Position = new XY
					{
						X = 0.0,
						Y = upperY
					},
					Rotation = 0.0,
					ScaleX = scaleX,
					ScaleY = 1.0
				});
				if (HingeCount == 3)
				{
					commands.Add(new Insert
					{
						Name = blockName,
						Position = new XY
						{
							X = 0.0,
							Y = middleY
						},
						Rotation = 0.0,
						ScaleX = scaleX,
						ScaleY = 1.0
					});
				}
				commands.Add(new Cecolor
				{
					ColorIndex = 256
				});
			}
			if (drawHandle)
			{
				switch (doorFrame.FrameKind)
				{
				case FrameKind.Eckzarge:
					switch (OpeningDirection)
					{
					case OpeningDirection.Einwärt:
						blockName = "DE-GNT45-VS-EZG-EIN-DRUCKER";
						scaleX = 1.0;
						break;
					case OpeningDirection.Auswärt:
						blockName = "DE-GNT45-VS-EZG-AUS-DRUCKER";
						scaleX = 1.0;
						break;
					}
					break;
				// The Klemmzarge and Blockzarge handle cases keep scaleX from above: plus or minus
				// 1 from the Klemmzarge dimension step, and the initial 1.0 for Blockzarge.
				case FrameKind.Klemmzarge:
					blockName = "DE-GNT45-VS-KZG-DRUCKER";
					break;
				case FrameKind.Blockzarge:
					blockName = "DE-GNT45-VS-BLZ-DRUCKER";
					break;
				}
				// Same handle height as in the front view: DoorHandleHeight above the sill line.
				offsetY = 0.0 - doorFrame.JointClearanceSill + DoorHandleHeight;
				commands.Add(new Cecolor
				{
					ColorIndex = 8
				});
				commands.Add(new Insert
				{
					Name = blockName,
					Position = new XY
					{
						X = 0.0,
						Y = offsetY
					},
					Rotation = 0.0,
					ScaleX = scaleX,
					ScaleY = 1.0
				});
				commands.Add(new Cecolor
				{
					ColorIndex = 256
				});
			}
			// Resets the colour after whichever block was drawn.
			commands.Add(new Cecolor
			{
				ColorIndex = 256
			});
			// Horizontal shift of the section profiles: Eckzarge -36 for Einwärt and -9 for
			// Auswärt, Blockzarge 5, and -9 for every other FrameKind including Klemmzarge.
			// CrossSectionBB repeats this table.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					sectionOffsetX = -36.0;
					break;
				case OpeningDirection.Auswärt:
					sectionOffsetX = -9.0;
					break;
				}
				break;
			case FrameKind.Blockzarge:
				sectionOffsetX = 5.0;
				break;
			default:
				sectionOffsetX = -9.0;
				break;
			}
			// Stacks the sections from the same base, +2 included, as the front view, so the two
			// views match in height.
			sectionY = (doorFrame.FrameFourSided ? (67.0 - Sections[0].Cut) : (72.0 - Sections[0].Cut));
			sectionY += 2.0;
			for (int i = 0; i < SectionCount; i++)
			{
				SideDoorDoorLeafSection sideDoorDoorLeafSection = Sections[i];
				sideDoorDoorLeafSection.Draw(commands, views, new XY
				{
					X = sectionOffsetX,
					Y = sectionY
				}, sideDoor);
				sectionY += sideDoorDoorLeafSection.Height;
			}
			break;
		}
		// Top section through the leaf: an overall width dimension, two colour-253 detail
		// dimensions, the edge blocks on both sides and the profile of one section.
		case Views.CrossSectionBB:
		{
			// direction moves the width dimension to the other side for Einwärt Eck- and
			// Klemmzarge; Blockzarge always uses 1.
			direction = 1.0;
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
			case FrameKind.Klemmzarge:
				locationX = 16.5;
				direction = ((OpeningDirection == OpeningDirection.Auswärt) ? 1.0 : (-1.0));
				offsetY = -14.0 * direction;
				break;
			case FrameKind.Blockzarge:
				locationX = 10.0;
				offsetY = 0.0;
				break;
			}
			locationY = -350.0 * direction;
			// Width dimension between the outline insets. A 1000 Eckzarge leaf spans 16.5 to
			// 983.5, so it reads 967. The line sits at Y -350 for direction 1 and +350 for -1.
			commands.Add(new Dimhorizontal
			{
				StartPoint = new XY
				{
					X = locationX,
					Y = offsetY
				},
				EndPoint = new XY
				{
					X = CoordinatingSizeWidth - locationX,
					Y = offsetY
				},
				Location = new XY
				{
					X = locationX,
					Y = locationY
				},
				TextOverride = Resources.DoorLeafDimensionWidth + " <>"
			});
			commands.Add(new Cecolor
			{
				ColorIndex = 253
			});
			// Detail dimension at one edge; lowerY and upperY are reused as its Y ends, so the
			// hinge heights are gone from here on. Dimhorizontal measures along X: Einwärt spans
			// 133 - 78 = 55, or 126.5 - 71.5 for Blockzarge, and Auswärt spans 75. Einwärt/Links
			// and Auswärt/Rechts measure at the right edge.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
			case FrameKind.Klemmzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						startX = CoordinatingSizeWidth - 78.0;
						endX = CoordinatingSizeWidth - 133.0;
						break;
					case HingeSide.Rechts:
						startX = 78.0;
						endX = 133.0;
						break;
					}
					lowerY = 95.5;
					upperY = 595.5;
					locationY = 225.0;
					break;
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						startX = 78.0;
						endX = 153.0;
						break;
					case HingeSide.Rechts:
						startX = CoordinatingSizeWidth - 78.0;
						endX = CoordinatingSizeWidth - 153.0;
						break;
					}
					lowerY = -95.5;
					upperY = -595.5;
					locationY = -225.0;
					break;
				}
				break;
			case FrameKind.Blockzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						startX = CoordinatingSizeWidth - 71.5;
						endX = CoordinatingSizeWidth - 126.5;
						break;
					case HingeSide.Rechts:
						startX = 71.5;
						endX = 126.5;
						break;
					}
					lowerY = 136.5;
					upperY = 661.5;
					locationY = 175.0;
					break;
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						startX = 71.5;
						endX = 146.5;
						break;
					case HingeSide.Rechts:
						startX = CoordinatingSizeWidth - 71.5;
						endX = CoordinatingSizeWidth - 146.5;
						break;
					}
					lowerY = -81.5;
					upperY = -581.5;
					locationY = -225.0;
					break;
				}
				break;
			}
			commands.Add(new Dimhorizontal
			{
				StartPoint = new XY
				{
					X = startX,
					Y = lowerY
				},
				EndPoint = new XY
				{
					X = endX,
					Y = upperY
				},
				Location = new XY
				{
					X = startX,
					Y = locationY
				},
				TextOverride = "<>"
			});
			// Vertical detail dimension whose text is replaced by a bracketed figure rather than
			// the measured value. Eck- and Klemmzarge show width - 7 (1000 gives [993]);
			// Blockzarge shows width + 47 for Einwärt ([1047]) and width - 8 for Auswärt ([992]).
			// Interpolation formats the number in the current culture.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
			case FrameKind.Klemmzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						// Starts 150 outside the leaf edge plus the joint clearance, with the
						// dimension line placed 350 beyond the edge.
						startX = CoordinatingSizeWidth + jointClearance + 150.0;
						endX = CoordinatingSizeWidth - 23.0;
						locationX = CoordinatingSizeWidth + 350.0;
						break;
					case HingeSide.Rechts:
						startX = 0.0 - (jointClearance + 150.0);
						endX = 16.5;
						locationX = -350.0;
						break;
					}
					lowerY = 0.0;
					upperY = 730.5;
					break;
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						startX = 0.0 - (jointClearance + 150.0);
						endX = 16.5;
						locationX = -350.0;
						break;
					case HingeSide.Rechts:
						startX = CoordinatingSizeWidth + jointClearance + 150.0;
						endX = CoordinatingSizeWidth - 23.0;
						locationX = CoordinatingSizeWidth + 350.0;
						break;
					}
					lowerY = 0.0;
					upperY = -730.5;
					break;
				}
				dimensionText = $"[{CoordinatingSizeWidth - 7.0}]";
				break;
			case FrameKind.Blockzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						startX = CoordinatingSizeWidth + jointClearance + 150.0;
						endX = CoordinatingSizeWidth - 16.5;
						// For Blockzarge the line distance depends on installation: HinterÖffnung
						// gives 350 for Einwärt/Links and 450 for Auswärt/Rechts, and other
						// installations the reverse.
						locationX = CoordinatingSizeWidth + ((doorFrame.Installation == DoorInstallation.HinterÖffnung) ? 350.0 : 450.0);
						break;
					case HingeSide.Rechts:
						startX = 0.0 - (jointClearance + 150.0);
						endX = 16.5;
						locationX = -350.0;
						break;
					}
					lowerY = 0.0;
					upperY = 796.5;
					dimensionText = $"[{CoordinatingSizeWidth + 47.0}]";
					break;
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						startX = 0.0 - (jointClearance + 150.0);
						endX = 16.5;
						locationX = -350.0;
						break;
					case HingeSide.Rechts:
						startX = CoordinatingSizeWidth + jointClearance + 150.0;
						endX = CoordinatingSizeWidth - 16.5;
						locationX = CoordinatingSizeWidth + ((doorFrame.Installation == DoorInstallation.HinterÖffnung) ? 450.0 : 350.0);
						break;
					}
					lowerY = 0.0;
					upperY = -716.5;
					dimensionText = $"[{CoordinatingSizeWidth - 8.0}]";
					break;
				}
				break;
			}
			commands.Add(new Dimvertical
			{
				StartPoint = new XY
				{
					X = startX,
					Y = lowerY
				},
				EndPoint = new XY
				{
					X = endX,
					Y = upperY
				},
				Location = new XY
				{
					X = locationX,
					Y = lowerY
				},
				TextOverride = dimensionText
			});
			commands.Add(new Cecolor
			{
				ColorIndex = 256
			});
			// Top-view block pair: leftBlockName at X = 0 and rightBlockName at X =
			// CoordinatingSizeWidth, both with the same scaleX. The mapping follows the front
			// view, including Klemmzarge ignoring OpeningDirection.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						leftBlockName = "DE-GNT45-HS-EZG-EIN-DRUCKER";
						rightBlockName = "DE-GNT45-HS-EZG-EIN-BAND";
						scaleX = 1.0;
						break;
					case HingeSide.Rechts:
						leftBlockName = "DE-GNT45-HS-EZG-EIN-BAND";
						rightBlockName = "DE-GNT45-HS-EZG-EIN-DRUCKER";
						scaleX = -1.0;
						break;
					}
					break;
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						leftBlockName = "DE-GNT45-HS-EZG-AUS-BAND";
						rightBlockName = "DE-GNT45-HS-EZG-AUS-DRUCKER";
						scaleX = 1.0;
						break;
					case HingeSide.Rechts:
						leftBlockName = "DE-GNT45-HS-EZG-AUS-DRUCKER";
						rightBlockName = "DE-GNT45-HS-EZG-AUS-BAND";
						scaleX = -1.0;
						break;
					}
					break;
				}
				break;
			case FrameKind.Klemmzarge:
				switch (HingeSide)
				{
				case HingeSide.Links:
					leftBlockName = "DE-GNT45-HS-KZG-AUS-BAND";
					rightBlockName = "DE-GNT45-HS-KZG-DRUCKER";
					scaleX = 1.0;
					break;
				case HingeSide.Rechts:
					leftBlockName = "DE-GNT45-HS-KZG-DRUCKER";
					rightBlockName = "DE-GNT45-HS-KZG-AUS-BAND";
					scaleX = -1.0;
					break;
				}
				break;
			case FrameKind.Blockzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						leftBlockName = "DE-GNT45-HS-BLZ-DRUCKER";
						rightBlockName = "DE-GNT45-HS-BLZ-EIN-BAND";
						scaleX = -1.0;
						break;
					case HingeSide.Rechts:
						leftBlockName = "DE-GNT45-HS-BLZ-EIN-BAND";
						rightBlockName = "DE-GNT45-HS-BLZ-DRUCKER";
						scaleX = 1.0;
						break;
					}
					break;
				case OpeningDirection.Auswärt:
					switch (HingeSide)
					{
					case HingeSide.Links:
						leftBlockName = "DE-GNT45-HS-BLZ-AUS-BAND";
						rightBlockName = "DE-GNT45-HS-BLZ-DRUCKER";
						scaleX = 1.0;
						break;
					case HingeSide.Rechts:
						leftBlockName = "DE-GNT45-HS-BLZ-DRUCKER";
						rightBlockName = "DE-GNT45-HS-BLZ-AUS-BAND";
						scaleX = -1.0;
						break;
					}
					break;
				}
				break;
			}
			commands.Add(new Insert
			{
				Name = leftBlockName,
				Position = new XY
				{
					X = 0.0,
					Y = 0.0
				},
				Rotation = 0.0,
				ScaleX = scaleX,
				ScaleY = 1.0
			});
			commands.Add(new Insert
			{
				Name = rightBlockName,
				Position = new XY
				{
					X = CoordinatingSizeWidth,
					Y = 0.0
				},
				Rotation = 0.0,
				ScaleX = scaleX,
				ScaleY = 1.0
			});
			commands.Add(new Cecolor
			{
				ColorIndex = 256
			});
			// Same shift table as in CrossSectionAA.
			switch (doorFrame.FrameKind)
			{
			case FrameKind.Eckzarge:
				switch (OpeningDirection)
				{
				case OpeningDirection.Einwärt:
					sectionOffsetX = -36.0;
					break;
				case OpeningDirection.Auswärt:
					sectionOffsetX = -9.0;
					break;
				}
				break;
			case FrameKind.Blockzarge:
				sectionOffsetX = 5.0;
				break;
			default:
				sectionOffsetX = -9.0;
				break;
			}
			// Picks the section to show: the last one below SectionCount with a non-zero Opening.
			// If none has one, index 1, the second section, is used.
			int sectionIndex = 1;
			for (int i = 0; i < SectionCount; i++)
			{
				if (Sections[i].Opening != 0)
				{
					sectionIndex = i;
				}
			}
			SideDoorDoorLeafSection openingSection = Sections[sectionIndex];
			// Only that single section is drawn in this view, with sectionOffsetX in its location.
			openingSection.Draw(commands, views, new XY
			{
				X = 0.0,
				Y = sectionOffsetX
			}, sideDoor);
			break;
		}
		}
		// Undoes the opening UCS move with the negated location, so commands added after this
		// method use the earlier origin.
		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = 0.0 - location.X,
				Y = 0.0 - location.Y
			}
		});
	}
}
