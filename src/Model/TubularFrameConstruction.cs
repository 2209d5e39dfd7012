using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Properties;

namespace Telderel.CAD.Model;

/// <summary>
/// Serializable construction type whose own properties describe the wall around the frame: how each
/// side meets it, where the frame sits in its depth, the wall kind and three plaster thicknesses.
/// Draw combines them with the opening and wall sizes set in the constructor and with the grid of
/// the TubularFrame passed in as data.
/// </summary>
[Serializable]
public class TubularFrameConstruction : Construction
{
	/// <summary>
	/// Seeds the opening width and height, wall thickness and floor thickness with defaults; none
	/// of these four are declared in this class. Every coordinate in the drawing methods is derived
	/// from them. For example, the elevation outline is 2720 wide and 1220 high until they are
	/// changed.
	/// </summary>
	public TubularFrameConstruction()
	{
		WallOpeningHeight = 1220;
		WallOpeningWidth = 2720;
		WallThickness = 120;
		FloorThickness = 180;
	}

	/// <summary>
	/// Shape of the wall at the left jamb, read by DrawWall for the left joint. StringEnumConverter
	/// stores the member name in JSON, so renaming a member stops saved data from reading back. The
	/// fixing placement in DrawWall also checks this property, including when it draws the right
	/// joint.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public TubularFrameToWallDirection FrameToLeftWallDirection { get; set; } = TubularFrameToWallDirection.Wandscheibe;

	/// <summary>
	/// Shape of the wall at the right jamb; read only by DrawWall when it draws the right joint. It
	/// is serialised by name like the left one.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public TubularFrameToWallDirection FrameToRightWallDirection { get; set; } = TubularFrameToWallDirection.Wandscheibe;

	/// <summary>
	/// Where the frame sits within the wall depth. One value applies to both side walls and the
	/// header, and it selects wallOffset, the plaster outlines, the returned corner Y and the
	/// fixing height.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public TubularFrameToWallPosition FrameToWallPosition { get; set; } = TubularFrameToWallPosition.Mittig;

	/// <summary>
	/// Wall material. Only MauerwerkBeton and Porenbeton let the plaster thicknesses count in
	/// DrawWall and DrawHeader. Porenbeton is outlined without hatching, and the two Ständerwand
	/// kinds are drawn as layered stud walls instead of solid sections.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public WallKind WallKind { get; set; } = WallKind.SichtmauerwerkSichtbeton;

	/// <summary>
	/// DrawWall and DrawHeader copy these into local values that stay zero unless the wall kind is
	/// MauerwerkBeton or Porenbeton. Several dimension end points and fixing heights read these
	/// properties directly, though, so a value set here can still move those for other wall kinds.
	/// </summary>
	public double PlasterThicknessInside { get; set; }
	public double PlasterThicknessOutside { get; set; }
	public double PlasterThicknessReveal { get; set; }

	/// <summary>
	/// Appends the commands for one view. location is where the drawing goes; the UCS move makes
	/// every following coordinate relative to it. data must be a TubularFrame, because any other
	/// object makes the as-cast null and the Grid access throws. A view value that no case handles
	/// still produces the two UCS moves and nothing between them.
	/// </summary>
	public override void Draw(List<Command> commands, Telderel.CAD.Cabinet.Views views, XY location, object data)
	{
		TubularFrameGrid grid = (data as TubularFrame).Grid;
		// Frame depth from the grid. It sets where the horizontal dimension rows sit in BB and DD
		// and the length of the depth dimensions.
		double frameDepth = grid.GetFrameDepth();
		// The corners default to the origin. Only the views that call DrawWall or DrawHeader
		// overwrite them through the out parameters, and they do so before the corners are read.
		XY cornerAA_JL = new XY { X = 0.0, Y = 0.0 };
		XY cornerAA_JR = new XY { X = 0.0, Y = 0.0 };
		XY cornerAA_JF = new XY { X = 0.0, Y = 0.0 };
		// Y of the row that the BB dimensions measure from; it stays 0 in every other view.
		double dimensionBaseY = 0.0;
		// Moves the UCS origin to location. The matching move by the negated location at the end
		// of the method must stay last, or every later command in the list would be drawn offset.
		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = location.X,
				Y = location.Y
			}
		});
		// Each view draws its own subset. The elevation gets the opening outline; AA and CC get
		// the floor and header joints with vertical dimensions; BB and DD get the side walls with
		// horizontal dimensions; the details get the bare joints.
		switch (views)
		{
			case Telderel.CAD.Cabinet.Views.FrontElevation:
			{
				// Colour index 9 for the opening outline. It is set back to 256, the ByLayer
				// value, at the end of this case.
				commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
				{
					ColorIndex = 9
				});
				// For the two plastered wall kinds the opening outline uses the HIDDEN linetype;
				// the other kinds keep the current linetype.
				if (WallKind == WallKind.MauerwerkBeton || WallKind == WallKind.Porenbeton)
				{
					commands.Add(new Celtype
					{
						LineTypeName = "HIDDEN"
					});
				}

				// Open polyline (Flags 0) that runs up the left jamb, across the head and down the
				// right jamb, leaving the bottom edge out. With the defaults the corners are
				// (0,0), (0,1220), (2720,1220) and (2720,0).
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = 0.0,
							Y = 0.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = 0.0,
							Y = WallOpeningHeight,
							Bulge = 0.0
						},
						new Vertex
						{
							X = WallOpeningWidth,
							Y = WallOpeningHeight,
							Bulge = 0.0
						},
						new Vertex
						{
							X = WallOpeningWidth,
							Y = 0.0,
							Bulge = 0.0
						}
					}
				});
				// The linetype goes back to ByLayer before the floor line, so the floor is drawn
				// continuous even after a HIDDEN outline.
				commands.Add(new Celtype
				{
					LineTypeName = "ByLayer"
				});
				// Floor line along Y 0 across the full opening width, under the open bottom of the
				// outline.
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = 0.0,
							Y = 0.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = WallOpeningWidth,
							Y = 0.0,
							Bulge = 0.0
						}
					}
				});
				// Colour back to 256, the ByLayer value.
				commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
				{
					ColorIndex = 256
				});
				break;
			}
			// Section AA: the floor joint at the origin and the header joint at the opening
			// height, so the two sit the real opening height apart. The header corner is returned
			// into cornerAA_JF.
			case Telderel.CAD.Cabinet.Views.CrossSectionAA:
			{
				DrawFloor(JointDetail.Bottom, commands, views, new XY
				{
					X = 0.0,
					Y = 0.0
				}, data);
				DrawHeader(JointDetail.Top, commands, views, new XY
				{
					X = 0.0,
					Y = WallOpeningHeight
				}, data, out cornerAA_JF);
				// Height dimensions are drawn only for a single-column grid. The bottom margin is
				// taken from the panel in the last row and first column.
				if (grid.ColumnCount == 1)
				{
					TubularFrameGridPanel panelAt = grid.GetPanelAt(grid.RowCount - 1, 0);
					// Skipped when the margin is zero or negative; with a zero margin this
					// dimension would run from Y 0 to Y 0.
					if (panelAt.BottomMargin > 0.0)
					{
						// Dimvertical measures the Y difference between StartPoint and EndPoint.
						// An end X of 625 only moves that extension line's origin, and Location at
						// X 500 places the dimension line. TextOverride "<>" shows the measured
						// value unchanged.
						commands.Add(new Dimvertical
						{
							StartPoint = new XY
							{
								X = 0.0,
								Y = panelAt.BottomMargin
							},
							EndPoint = new XY
							{
								X = 625.0,
								Y = 0.0
							},
							Location = new XY
							{
								X = 500.0,
								Y = panelAt.BottomMargin
							},
							TextOverride = "<>"
						});
					}

					// Middle link of the chain at X 500, from the bottom margin to the underside
					// of the header clearance. Example: height 1220, header clearance 10 and
					// margin 25 give 1185. The margin, this link and the header gap add up to
					// 1220.
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = 0.0,
							Y = panelAt.BottomMargin
						},
						EndPoint = new XY
						{
							X = 0.0,
							Y = WallOpeningHeight - grid.JointClearanceHeader
						},
						Location = new XY
						{
							X = 500.0,
							Y = panelAt.BottomMargin
						},
						TextOverride = "<>"
					});
					// Top link: the header clearance itself, from 1220 minus the clearance up to
					// 1220.
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = 0.0,
							Y = WallOpeningHeight - grid.JointClearanceHeader
						},
						EndPoint = new XY
						{
							X = 625.0,
							Y = WallOpeningHeight
						},
						Location = new XY
						{
							X = 500.0,
							Y = WallOpeningHeight - grid.JointClearanceHeader
						},
						TextOverride = "<>"
					});
					// Overall height on the outer row (line at X 625), with the
					// structural-dimension abbreviation from the resources in front of the
					// measured value.
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = 500.0,
							Y = 0.0
						},
						EndPoint = new XY
						{
							X = 500.0,
							Y = WallOpeningHeight
						},
						Location = new XY
						{
							X = 625.0,
							Y = 0.0
						},
						TextOverride = Resources.StructuralDimensionAbbr + " <>"
					});
				}

				break;
			}
			// Section BB: the left wall at X 0 and the right wall at the opening width. DrawWall
			// mirrors the right one and returns each wall corner.
			case Telderel.CAD.Cabinet.Views.CrossSectionBB:
			{
				DrawWall(JointDetail.Left, commands, views, new XY
				{
					X = 0.0,
					Y = 0.0
				}, data, out cornerAA_JL);
				DrawWall(JointDetail.Right, commands, views, new XY
				{
					X = WallOpeningWidth,
					Y = 0.0
				}, data, out cornerAA_JR);
				// A grid with more than one row gets the walls only and no dimensions.
				if (grid.RowCount != 1)
				{
					break;
				}

				// Dimensions go on the frame-depth side for Auswärt, with their rows above
				// frameDepth; otherwise they start at 0 with their rows below. Example: depth 60
				// with Auswärt gives the inner row at 560 and the outer row at 685; otherwise the
				// rows are at -500 and -625.
				dimensionBaseY = ((grid.GetOpeningDirection() != OpeningDirection.Auswärt) ? 0.0 : frameDepth);
				// Left clearance. Dimhorizontal measures the X difference from the clearance edge
				// to the left corner X, which DrawWall returns as 0 here, so it shows
				// JointClearanceLeftWall.
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = grid.JointClearanceLeftWall,
						Y = dimensionBaseY
					},
					EndPoint = new XY
					{
						X = cornerAA_JL.X,
						Y = ((dimensionBaseY > 0.0) ? (dimensionBaseY + 625.0) : (-625.0))
					},
					Location = new XY
					{
						X = grid.JointClearanceLeftWall,
						Y = ((dimensionBaseY > 0.0) ? (dimensionBaseY + 500.0) : (-500.0))
					},
					TextOverride = "<>"
				});
				// Frame width between the two clearances. Example: width 2720 with clearances of
				// 10 and 10 shows 2700.
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = grid.JointClearanceLeftWall,
						Y = dimensionBaseY
					},
					EndPoint = new XY
					{
						X = WallOpeningWidth - grid.JointClearanceRightWall,
						Y = dimensionBaseY
					},
					Location = new XY
					{
						X = grid.JointClearanceLeftWall,
						Y = ((dimensionBaseY > 0.0) ? (dimensionBaseY + 500.0) : (-500.0))
					},
					TextOverride = "<>"
				});
				// Right clearance, from the frame edge to the right wall corner at the opening
				// width.
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = WallOpeningWidth - grid.JointClearanceRightWall,
						Y = dimensionBaseY
					},
					EndPoint = new XY
					{
						X = cornerAA_JR.X,
						Y = ((dimensionBaseY > 0.0) ? (dimensionBaseY + 625.0) : (-625.0))
					},
					Location = new XY
					{
						X = WallOpeningWidth - grid.JointClearanceRightWall,
						Y = ((dimensionBaseY > 0.0) ? (dimensionBaseY + 500.0) : (-500.0))
					},
					TextOverride = "<>"
				});
				// Overall width from corner to corner on the outer row, prefixed with the
				// structural abbreviation. With the corners at 0 and at the opening width it shows
				// the full opening width, which the three links above sum to.
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = cornerAA_JL.X,
						Y = ((dimensionBaseY > 0.0) ? (dimensionBaseY + 500.0) : (-500.0))
					},
					EndPoint = new XY
					{
						X = cornerAA_JR.X,
						Y = ((dimensionBaseY > 0.0) ? (dimensionBaseY + 500.0) : (-500.0))
					},
					Location = new XY
					{
						X = cornerAA_JL.X,
						Y = ((dimensionBaseY > 0.0) ? (dimensionBaseY + 625.0) : (-625.0))
					},
					TextOverride = Resources.StructuralDimensionAbbr + " <>"
				});
				// Frame depth at the right jamb, placed 250 minus the right clearance beyond the
				// opening width. Start and end swap with the opening direction; Dimvertical
				// measures only the Y difference, so the value is frameDepth either way.
				if (grid.GetOpeningDirection() == OpeningDirection.Auswärt)
				{
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = WallOpeningWidth,
							Y = 0.0
						},
						EndPoint = new XY
						{
							X = WallOpeningWidth,
							Y = frameDepth
						},
						Location = new XY
						{
							X = WallOpeningWidth + (250.0 - grid.JointClearanceRightWall),
							Y = 0.0
						},
						TextOverride = "<>"
					});
				}
				else
				{
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = WallOpeningWidth,
							Y = frameDepth
						},
						EndPoint = new XY
						{
							X = WallOpeningWidth,
							Y = 0.0
						},
						Location = new XY
						{
							X = WallOpeningWidth + (250.0 - grid.JointClearanceRightWall),
							Y = 0.0
						},
						TextOverride = "<>"
					});
				}

				break;
			}
			// Section CC: the same floor and header joints as AA. The chain uses
			// JointClearanceFloor instead of a panel margin and is drawn for every grid, not only
			// single-column ones.
			case Telderel.CAD.Cabinet.Views.CrossSectionCC:
			{
				DrawFloor(JointDetail.Bottom, commands, views, new XY
				{
					X = 0.0,
					Y = 0.0
				}, data);
				DrawHeader(JointDetail.Top, commands, views, new XY
				{
					X = 0.0,
					Y = WallOpeningHeight
				}, data, out cornerAA_JF);
				// The floor-gap link is skipped for a zero or negative clearance, like the margin
				// link in AA.
				if (grid.JointClearanceFloor > 0.0)
				{
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = 0.0,
							Y = grid.JointClearanceFloor
						},
						EndPoint = new XY
						{
							X = 625.0,
							Y = 0.0
						},
						Location = new XY
						{
							X = 500.0,
							Y = grid.JointClearanceFloor
						},
						TextOverride = "<>"
					});
				}

				// Link from the floor clearance to the underside of the header clearance. Example:
				// height 1220 with floor and header clearances of 10 gives 1200.
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 0.0,
						Y = grid.JointClearanceFloor
					},
					EndPoint = new XY
					{
						X = 0.0,
						Y = WallOpeningHeight - grid.JointClearanceHeader
					},
					Location = new XY
					{
						X = 500.0,
						Y = grid.JointClearanceFloor
					},
					TextOverride = "<>"
				});
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 0.0,
						Y = WallOpeningHeight - grid.JointClearanceHeader
					},
					EndPoint = new XY
					{
						X = 625.0,
						Y = WallOpeningHeight
					},
					Location = new XY
					{
						X = 500.0,
						Y = WallOpeningHeight - grid.JointClearanceHeader
					},
					TextOverride = "<>"
				});
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 500.0,
						Y = 0.0
					},
					EndPoint = new XY
					{
						X = 500.0,
						Y = WallOpeningHeight
					},
					Location = new XY
					{
						X = 625.0,
						Y = 0.0
					},
					TextOverride = Resources.StructuralDimensionAbbr + " <>"
				});
				break;
			}
			// Section DD: the same walls as BB, but the dimensions always go above frameDepth, at
			// 375 and 500 beyond it, regardless of grid rows or opening direction.
			case Telderel.CAD.Cabinet.Views.CrossSectionDD:
			{
				DrawWall(JointDetail.Left, commands, views, new XY
				{
					X = 0.0,
					Y = 0.0
				}, data, out cornerAA_JL);
				DrawWall(JointDetail.Right, commands, views, new XY
				{
					X = WallOpeningWidth,
					Y = 0.0
				}, data, out cornerAA_JR);
				// Left clearance on the inner row. Example: depth 60 puts the dimension line at
				// 435 and the corner end point at 560.
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = grid.JointClearanceLeftWall,
						Y = frameDepth
					},
					EndPoint = new XY
					{
						X = cornerAA_JL.X,
						Y = frameDepth + 500.0
					},
					Location = new XY
					{
						X = grid.JointClearanceLeftWall,
						Y = frameDepth + 375.0
					},
					TextOverride = "<>"
				});
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = grid.JointClearanceLeftWall,
						Y = frameDepth
					},
					EndPoint = new XY
					{
						X = WallOpeningWidth - grid.JointClearanceRightWall,
						Y = frameDepth
					},
					Location = new XY
					{
						X = grid.JointClearanceLeftWall,
						Y = frameDepth + 375.0
					},
					TextOverride = "<>"
				});
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = WallOpeningWidth - grid.JointClearanceRightWall,
						Y = frameDepth
					},
					EndPoint = new XY
					{
						X = cornerAA_JR.X,
						Y = frameDepth + 500.0
					},
					Location = new XY
					{
						X = WallOpeningWidth - grid.JointClearanceRightWall,
						Y = frameDepth + 375.0
					},
					TextOverride = "<>"
				});
				// Overall width between the wall corners on the outer row, prefixed with the
				// structural abbreviation.
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = cornerAA_JL.X,
						Y = frameDepth + 375.0
					},
					EndPoint = new XY
					{
						X = cornerAA_JR.X,
						Y = frameDepth + 375.0
					},
					Location = new XY
					{
						X = cornerAA_JL.X,
						Y = frameDepth + 500.0
					},
					TextOverride = Resources.StructuralDimensionAbbr + " <>"
				});
				// Frame depth at the right jamb, 250 beyond the opening width. Unlike BB, the
				// right clearance does not shift it.
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = WallOpeningWidth,
						Y = 0.0
					},
					EndPoint = new XY
					{
						X = WallOpeningWidth,
						Y = frameDepth
					},
					Location = new XY
					{
						X = WallOpeningWidth + 250.0,
						Y = 0.0
					},
					TextOverride = "<>"
				});
				break;
			}
			// Details A and C draw only the floor and header joints. They are placed 575 below and
			// above the origin, so they sit 1150 apart whatever the opening height.
			case Telderel.CAD.Cabinet.Views.DetailA:
			case Telderel.CAD.Cabinet.Views.DetailC:
			{
				DrawFloor(JointDetail.Bottom, commands, views, new XY
				{
					X = 0.0,
					Y = -575.0
				}, data);
				DrawHeader(JointDetail.Top, commands, views, new XY
				{
					X = 0.0,
					Y = 575.0
				}, data, out cornerAA_JF);
				break;
			}
			// Details B and D draw both wall joints 575 left and right of the origin, 1150 apart
			// whatever the opening width. The dimensions in these views come from DrawWall itself.
			case Telderel.CAD.Cabinet.Views.DetailB:
			case Telderel.CAD.Cabinet.Views.DetailD:
			{
				DrawWall(JointDetail.Left, commands, views, new XY
				{
					X = -575.0,
					Y = 0.0
				}, data, out cornerAA_JL);
				DrawWall(JointDetail.Right, commands, views, new XY
				{
					X = 575.0,
					Y = 0.0
				}, data, out cornerAA_JR);
				break;
			}
		}

		// Undoes the UCS move made at the start. It runs for every view, because each case ends
		// with break.
		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = -location.X,
				Y = -location.Y
			}
		});
	}

	/// <summary>
	/// Draws one side wall joint in plan. Left is drawn as is; right is mirrored through mirrorSign = -1.
	/// corner returns the wall corner used by Draw for dimensions. Its X is always location.X, and
	/// its Y is only set for certain direction and view combinations, keeping frameDepth otherwise.
	/// </summary>
	private void DrawWall(JointDetail detail, List<Command> commands, Telderel.CAD.Cabinet.Views views, XY location, object data, out XY corner)
	{
		// Reads the grid from data, so data must be a TubularFrame here too. prefix starts every
		// block name inserted below, as in prefix + "-HS-ANSCHLUSS".
		TubularFrameGrid grid = (data as TubularFrame).Grid;
		string prefix = grid.GetPrefix();
		double frameDepth = grid.GetFrameDepth();
		// Extra height added to the joint clearance when the mineral wool block is scaled. Frame
		// variants AluT0, StlRS and StlT30 add nothing.
		double insulationAllowance = 4.0;
		TubularFrameVariant frameVariant = grid.FrameVariant;
		if (frameVariant == TubularFrameVariant.AluT0 || frameVariant == TubularFrameVariant.StlRS || frameVariant == TubularFrameVariant.StlT30)
		{
			insulationAllowance = 0.0;
		}

		corner = new XY
		{
			X = location.X,
			Y = frameDepth
		};
		// The UCS moves to location, so X 0 is the jamb line. The wall body is drawn at negative X
		// for the left side; mirrorSign -1 flips it to positive X for the right side, beyond the
		// opening width.
		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = location.X,
				Y = location.Y
			}
		});
		// wallOffset is a Y shift of the wall section in plan. It stays 0 unless a branch below
		// sets it, and the detail plaster marks near the end read it and may change it.
		double wallOffset = 0.0;
		// Plaster counts only for MauerwerkBeton and Porenbeton. Example: Sichtmauerwerk with
		// PlasterThicknessInside 15 still gets plasterInside 0, so no inside plaster line is
		// drawn.
		double plasterOutside = ((WallKind == WallKind.MauerwerkBeton || WallKind == WallKind.Porenbeton) ? PlasterThicknessOutside : 0.0);
		double plasterInside = ((WallKind == WallKind.MauerwerkBeton || WallKind == WallKind.Porenbeton) ? PlasterThicknessInside : 0.0);
		double plasterReveal = ((WallKind == WallKind.MauerwerkBeton || WallKind == WallKind.Porenbeton) ? PlasterThicknessReveal : 0.0);
		// mirrorSign is the mirror sign. Every X below is written for the left wall and multiplied by
		// it, so a right wall is drawn as the mirror image.
		double mirrorSign = 1.0;
		// These are the defaults for a detail value other than Left or Right. With Unbekannt
		// neither direction case matches, so no wall is drawn, and a clearance of 0 skips the
		// joint block, the insulation and the clearance dimension.
		TubularFrameToWallDirection tubularFrameToWallDirection = TubularFrameToWallDirection.Unbekannt;
		double jointClearance = 0.0;
		switch (detail)
		{
			case JointDetail.Left:
				mirrorSign = 1.0;
				tubularFrameToWallDirection = FrameToLeftWallDirection;
				jointClearance = grid.JointClearanceLeftWall;
				break;
			case JointDetail.Right:
				mirrorSign = -1.0;
				tubularFrameToWallDirection = FrameToRightWallDirection;
				jointClearance = grid.JointClearanceRightWall;
				break;
		}

		// DurchlaufendeWand draws the wall as a strip from -WallThickness to 0 in X (mirrored on
		// the right) running along Y. The strip is cut off 100 beyond the frame on its open sides.
		// A direction that matches neither case draws no wall and leaves corner.Y at frameDepth.
		switch (tubularFrameToWallDirection)
		{
			case TubularFrameToWallDirection.DurchlaufendeWand:
			{
				switch (WallKind)
				{
					case WallKind.MauerwerkBeton:
					case WallKind.Porenbeton:
					case WallKind.SichtmauerwerkSichtbeton:
					{
						commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
						{
							ColorIndex = 9
						});
						switch (FrameToWallPosition)
						{
							case TubularFrameToWallPosition.Außen:
							{
								// For the outside position the wall face starts after the reveal
								// plaster. wallOffset shifts the whole wall section by that amount.
								wallOffset = plasterReveal;
								// Porenbeton sections are outlined but not hatched. The other
								// masonry kinds get a 45° user hatch at spacing 40 over the same
								// rectangle as the outline.
								if (WallKind != WallKind.Porenbeton)
								{
									commands.Add(new Telderel.CAD.Drafting.Hatch
									{
										PatternType = PatternType.User,
										Angle = 45.0,
										Spacing = 40.0,
										Double = false,
										Flags = (int)Telderel.CAD.Drafting.HatchFlags.Associative,
										Boundary = new List<Vertex>
										{
											new Vertex
											{
												X = -(WallThickness * mirrorSign),
												Y = wallOffset + frameDepth + 100.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(WallThickness * mirrorSign),
												Y = wallOffset,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = wallOffset,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = wallOffset + frameDepth + 100.0,
												Bulge = 0.0
											}
										}
									});
								}

								// Wall outline as an open polyline: down the outer face, across at
								// wallOffset and up the jamb face, leaving the far cut edge
								// unclosed. Example: reveal 15 and depth 60 give Y from 15 to 175.
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = wallOffset + frameDepth + 100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = wallOffset,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = wallOffset,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = wallOffset + frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
								{
									ColorIndex = 9
								});
								// Inside plaster as a single line inside the opening at X
								// plasterInside, from the frame depth to the far cut. Example:
								// plaster 15 on the right side gives X -15 relative to the jamb.
								if (plasterInside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = plasterInside * mirrorSign,
												Y = frameDepth,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterInside * mirrorSign,
												Y = wallOffset + frameDepth + 100.0,
												Bulge = 0.0
											}
										}
									});
								}

								// Outside plaster runs from the wall face at wallOffset down the
								// jamb to Y 0, across to the outer plaster face and back up.
								// Example: wall 120 and plaster 15 put that face at X -135 on the
								// left.
								if (plasterOutside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = 0.0,
												Y = wallOffset,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = 0.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness + plasterOutside)) * mirrorSign,
												Y = 0.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness + plasterOutside)) * mirrorSign,
												Y = wallOffset + frameDepth + 100.0,
												Bulge = 0.0
											}
										}
									});
								}

								break;
							}
							// Mittig: the wall strip runs from -100 to frameDepth + 100, with the
							// frame depth inside it. The hatch boundary is closed, but the faces
							// are two separate lines, so no edge is drawn across the strip at
							// either cut.
							case TubularFrameToWallPosition.Mittig:
							{
								if (WallKind != WallKind.Porenbeton)
								{
									commands.Add(new Telderel.CAD.Drafting.Hatch
									{
										PatternType = PatternType.User,
										Angle = 45.0,
										Spacing = 40.0,
										Double = false,
										Flags = (int)Telderel.CAD.Drafting.HatchFlags.Associative,
										Boundary = new List<Vertex>
										{
											new Vertex
											{
												X = -(WallThickness * mirrorSign),
												Y = -100.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = -100.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = frameDepth + 100.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(WallThickness * mirrorSign),
												Y = frameDepth + 100.0,
												Bulge = 0.0
											}
										}
									});
								}

								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = 0.0,
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
								{
									ColorIndex = 9
								});
								// Inside plaster is drawn in two pieces, from -100 to 0 and from
								// frameDepth to frameDepth + 100, leaving the frame depth span
								// free.
								if (plasterInside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = plasterInside * mirrorSign,
												Y = -100.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterInside * mirrorSign,
												Y = 0.0,
												Bulge = 0.0
											}
										}
									});
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = plasterInside * mirrorSign,
												Y = frameDepth,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterInside * mirrorSign,
												Y = frameDepth + 100.0,
												Bulge = 0.0
											}
										}
									});
								}

								// Outside plaster as one line along the outer face at
								// -(WallThickness + plaster), over the full strip length.
								if (plasterOutside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = (0.0 - (WallThickness + plasterOutside)) * mirrorSign,
												Y = -100.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness + plasterOutside)) * mirrorSign,
												Y = frameDepth + 100.0,
												Bulge = 0.0
											}
										}
									});
								}

								break;
							}
							// Innen: the wall strip runs from -100 up to frameDepth minus the
							// reveal plaster. Example: depth 60 and reveal 10 stop it at 50, and
							// the outline closes across X at that height.
							case TubularFrameToWallPosition.Innen:
							{
								wallOffset = frameDepth - plasterReveal;
								if (WallKind != WallKind.Porenbeton)
								{
									commands.Add(new Telderel.CAD.Drafting.Hatch
									{
										PatternType = PatternType.User,
										Angle = 45.0,
										Spacing = 40.0,
										Double = false,
										Flags = (int)Telderel.CAD.Drafting.HatchFlags.Associative,
										Boundary = new List<Vertex>
										{
											new Vertex
											{
												X = -(WallThickness * mirrorSign),
												Y = -100.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(WallThickness * mirrorSign),
												Y = wallOffset,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = wallOffset,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = -100.0,
												Bulge = 0.0
											}
										}
									});
								}

								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = wallOffset,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = wallOffset,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = -100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
								{
									ColorIndex = 9
								});
								// Inside plaster only below the frame, from Y 0 down to the cut at
								// -100.
								if (plasterInside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = plasterInside * mirrorSign,
												Y = 0.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterInside * mirrorSign,
												Y = -100.0,
												Bulge = 0.0
											}
										}
									});
								}

								// Outside plaster turns around the wall end: from wallOffset up to
								// frameDepth along the jamb, across to the outer plaster face and
								// down to the cut.
								if (plasterOutside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = 0.0,
												Y = wallOffset,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = frameDepth,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness + plasterOutside)) * mirrorSign,
												Y = frameDepth,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness + plasterOutside)) * mirrorSign,
												Y = -100.0,
												Bulge = 0.0
											}
										}
									});
								}

								break;
							}
						}

						// Colour back to 256, the ByLayer value, after any of the masonry
						// positions.
						commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
						{
							ColorIndex = 256
						});
						break;
					}
					// Stud walls get an outline plus lines inset 12.5 and 25 from each wall face,
					// all in colour 9, and then the stud profile in the layer colour. No hatch and
					// no plaster are drawn for these kinds.
					case WallKind.StänderwandHolz:
					case WallKind.StänderwandStahl:
					{
						commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
						{
							ColorIndex = 9
						});
						switch (FrameToWallPosition)
						{
							case TubularFrameToWallPosition.Außen:
							{
								// Außen: outline from Y 0 to frameDepth + 100, open at the far
								// cut. The wall end sits at Y 0, since wallOffset is not used in
								// this branch.
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = frameDepth + 100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = 0.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = 0.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								// The 12.5 inset lines run down to the wall end at Y 0, and the 25
								// inset lines stop at 12.5. The two cross lines below join them at
								// 12.5 and at 25, so each layer is closed around the end.
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(12.5 * mirrorSign),
											Y = frameDepth + 100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(12.5 * mirrorSign),
											Y = 0.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(25.0 * mirrorSign),
											Y = frameDepth + 100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(25.0 * mirrorSign),
											Y = 12.5,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
											Y = frameDepth + 100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
											Y = 12.5,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = (0.0 - (WallThickness - 12.5)) * mirrorSign,
											Y = frameDepth + 100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 12.5)) * mirrorSign,
											Y = 0.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(12.5 * mirrorSign),
											Y = 12.5,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 12.5)) * mirrorSign,
											Y = 12.5,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(25.0 * mirrorSign),
											Y = 25.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
											Y = 25.0,
											Bulge = 0.0
										}
									}
								});
								// Colour goes back to 256 before the stud, so the stud is drawn in
								// the layer colour.
								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
								{
									ColorIndex = 256
								});
								// Stud profile 60 high, from Y 25 to 85. Holz is a closed
								// rectangle between the 25 insets; Stahl is an open polyline
								// between insets of 28. Example: wall 120 on the left gives X -95
								// to -25 for Holz and X -92 to -28 for Stahl.
								if (WallKind == WallKind.StänderwandHolz)
								{
									commands.Add(new Pline
									{
										Flags = (int)PlineFlags.Closed,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
												Y = 85.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
												Y = 25.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(25.0 * mirrorSign),
												Y = 25.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(25.0 * mirrorSign),
												Y = 85.0,
												Bulge = 0.0
											}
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
											new Vertex
											{
												X = (0.0 - (WallThickness - 28.0)) * mirrorSign,
												Y = 85.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness - 28.0)) * mirrorSign,
												Y = 25.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(28.0 * mirrorSign),
												Y = 25.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(28.0 * mirrorSign),
												Y = 85.0,
												Bulge = 0.0
											}
										}
									});
								}

								break;
							}
							// Mittig: all six lines run the full strip from -100 to frameDepth +
							// 100, with no closing end lines.
							case TubularFrameToWallPosition.Mittig:
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = 0.0,
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(12.5 * mirrorSign),
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(12.5 * mirrorSign),
											Y = frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(25.0 * mirrorSign),
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(25.0 * mirrorSign),
											Y = frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
											Y = frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = (0.0 - (WallThickness - 12.5)) * mirrorSign,
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 12.5)) * mirrorSign,
											Y = frameDepth + 100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
								{
									ColorIndex = 256
								});
								// Stud centred on the frame depth, 30 on either side of frameDepth
								// / 2. Example: depth 80 gives Y 10 to 70.
								if (WallKind == WallKind.StänderwandHolz)
								{
									commands.Add(new Pline
									{
										Flags = (int)PlineFlags.Closed,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
												Y = frameDepth / 2.0 - 30.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
												Y = frameDepth / 2.0 + 30.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(25.0 * mirrorSign),
												Y = frameDepth / 2.0 + 30.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(25.0 * mirrorSign),
												Y = frameDepth / 2.0 - 30.0,
												Bulge = 0.0
											}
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
											new Vertex
											{
												X = (0.0 - (WallThickness - 28.0)) * mirrorSign,
												Y = frameDepth / 2.0 - 30.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness - 28.0)) * mirrorSign,
												Y = frameDepth / 2.0 + 30.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(28.0 * mirrorSign),
												Y = frameDepth / 2.0 + 30.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(28.0 * mirrorSign),
												Y = frameDepth / 2.0 - 30.0,
												Bulge = 0.0
											}
										}
									});
								}

								break;
							}
							// Innen is the Außen layout flipped about the frame depth. The wall
							// end is at Y frameDepth, the cross lines are at frameDepth - 12.5 and
							// frameDepth - 25, and the outline runs down to the cut at -100.
							case TubularFrameToWallPosition.Innen:
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(WallThickness * mirrorSign),
											Y = frameDepth,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = frameDepth,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = -100.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(12.5 * mirrorSign),
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(12.5 * mirrorSign),
											Y = frameDepth,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(25.0 * mirrorSign),
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -(25.0 * mirrorSign),
											Y = frameDepth - 12.5,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
											Y = frameDepth - 12.5,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = (0.0 - (WallThickness - 12.5)) * mirrorSign,
											Y = -100.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 12.5)) * mirrorSign,
											Y = frameDepth,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(12.5 * mirrorSign),
											Y = frameDepth - 12.5,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 12.5)) * mirrorSign,
											Y = frameDepth - 12.5,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -(25.0 * mirrorSign),
											Y = frameDepth - 25.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
											Y = frameDepth - 25.0,
											Bulge = 0.0
										}
									}
								});
								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
								{
									ColorIndex = 256
								});
								// Stud 60 high just inside the wall end, from frameDepth - 85 to
								// frameDepth - 25, with the same Holz and Stahl insets as above.
								if (WallKind == WallKind.StänderwandHolz)
								{
									commands.Add(new Pline
									{
										Flags = (int)PlineFlags.Closed,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
												Y = frameDepth - 85.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness - 25.0)) * mirrorSign,
												Y = frameDepth - 25.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(25.0 * mirrorSign),
												Y = frameDepth - 25.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(25.0 * mirrorSign),
												Y = frameDepth - 85.0,
												Bulge = 0.0
											}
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
											new Vertex
											{
												X = (0.0 - (WallThickness - 28.0)) * mirrorSign,
												Y = frameDepth - 85.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = (0.0 - (WallThickness - 28.0)) * mirrorSign,
												Y = frameDepth - 25.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(28.0 * mirrorSign),
												Y = frameDepth - 25.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = -(28.0 * mirrorSign),
												Y = frameDepth - 85.0,
												Bulge = 0.0
											}
										}
									});
								}

								break;
							}
						}

						break;
					}
				}

				// corner.Y picks the wall edge on the side where Draw will place the dimensions.
				// This must match the dimensionBaseY choice in the BB section.
				switch (FrameToWallPosition)
				{
					case TubularFrameToWallPosition.Außen:
					{
						// wallOffset still holds the reveal offset set in the Außen branch above. For
						// the other wall kinds it is zero.
						corner.Y = ((grid.GetOpeningDirection() == OpeningDirection.Auswärt) ? (wallOffset + frameDepth + 100.0) : wallOffset);
						break;
					}
					// Mittig: the strip ends at frameDepth + 100 and at -100. Example: depth 60
					// gives 160 for Auswärt and -100 otherwise.
					case TubularFrameToWallPosition.Mittig:
					{
						corner.Y = ((grid.GetOpeningDirection() == OpeningDirection.Auswärt) ? (frameDepth + 100.0) : (-100.0));
						break;
					}
					// For the stud kinds the Innen drawing branch does not set wallOffset, so it
					// is still 0 when this case runs.
					case TubularFrameToWallPosition.Innen:
					{
						// wallOffset here is frameDepth minus reveal plaster, from the Innen branch
						// above.
						corner.Y = ((grid.GetOpeningDirection() == OpeningDirection.Auswärt) ? wallOffset : (-100.0));
						break;
					}
				}

				break;
			}
			// The wall ends at the opening: a 150-long wall stub is cut across its full thickness,
			// and wallOffset places the wall relative to the frame depth.
			case TubularFrameToWallDirection.Wandscheibe:
			{
				switch (FrameToWallPosition)
				{
					// Außen: the wall face sits at the outer plaster thickness, so the outside
					// plaster fills Y 0 to wallOffset.
					case TubularFrameToWallPosition.Außen:
						wallOffset = plasterOutside;
						break;
					case TubularFrameToWallPosition.Mittig:
						// Centres the wall thickness on the frame. Example: wall 120 with frame
						// depth 60 gives wallOffset = -30, so the wall spans -30 to 90.
						wallOffset = 0.0 - (WallThickness - frameDepth) / 2.0;
						break;
					case TubularFrameToWallPosition.Innen:
						// Inner wall face, plus inside plaster, aligned with the inner frame face.
						// Example: wall 120, depth 60 and plaster 15 gives wallOffset = -75.
						wallOffset = 0.0 - (plasterInside + WallThickness - frameDepth);
						break;
				}

				// Masonry wall stub: a 150-long rectangle from wallOffset to wallOffset +
				// WallThickness. Example: Mittig with wall 120 and depth 60 gives Y -30 to 90,
				// with X from -150 to 0 on the left.
				switch (WallKind)
				{
					case WallKind.MauerwerkBeton:
					case WallKind.Porenbeton:
					case WallKind.SichtmauerwerkSichtbeton:
					{
						commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
						{
							ColorIndex = 9
						});
						if (WallKind != WallKind.Porenbeton)
						{
							commands.Add(new Telderel.CAD.Drafting.Hatch
							{
								PatternType = PatternType.User,
								Angle = 45.0,
								Spacing = 40.0,
								Double = false,
								Flags = (int)Telderel.CAD.Drafting.HatchFlags.Associative,
								Boundary = new List<Vertex>
								{
									new Vertex
									{
										X = -(150.0 * mirrorSign),
										Y = wallOffset,
										Bulge = 0.0
									},
									new Vertex
									{
										X = 0.0,
										Y = wallOffset,
										Bulge = 0.0
									},
									new Vertex
									{
										X = 0.0,
										Y = wallOffset + WallThickness,
										Bulge = 0.0
									},
									new Vertex
									{
										X = -(150.0 * mirrorSign),
										Y = wallOffset + WallThickness,
										Bulge = 0.0
									}
								}
							});
						}

						// Outline along one face, across the jamb end and back along the other
						// face. The cut edge at X -150 is left open (Flags 0).
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = -(150.0 * mirrorSign),
									Y = wallOffset,
									Bulge = 0.0
								},
								new Vertex
								{
									X = 0.0,
									Y = wallOffset,
									Bulge = 0.0
								},
								new Vertex
								{
									X = 0.0,
									Y = wallOffset + WallThickness,
									Bulge = 0.0
								},
								new Vertex
								{
									X = -(150.0 * mirrorSign),
									Y = wallOffset + WallThickness,
									Bulge = 0.0
								}
							}
						});
						commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
						{
							ColorIndex = 9
						});
						switch (FrameToWallPosition)
						{
							// Außen: the outside plaster runs along Y 0 from the cut to the jamb,
							// then up the jamb to the wall face at plasterOutside.
							case TubularFrameToWallPosition.Außen:
							{
								if (plasterOutside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = -(150.0 * mirrorSign),
												Y = 0.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = 0.0,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = plasterOutside,
												Bulge = 0.0
											}
										}
									});
								}

								// The inside plaster face sits at wallOffset + WallThickness +
								// plasterInside and turns at X plasterReveal into the reveal,
								// running to the frame depth. Example: plaster 15 on each side,
								// wall 120 and reveal 10 put the face at 150, with the reveal line
								// at X 10 running from 150 down to the depth.
								if (plasterInside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = -(150.0 * mirrorSign),
												Y = wallOffset + WallThickness + plasterInside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterReveal * mirrorSign,
												Y = wallOffset + WallThickness + plasterInside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterReveal * mirrorSign,
												Y = frameDepth,
												Bulge = 0.0
											}
										}
									});
								}

								break;
							}
							// Mittig and Innen both draw outside plaster below the wall at
							// wallOffset - plasterOutside. It turns into the reveal at X
							// plasterReveal and ends at Y 0.
							case TubularFrameToWallPosition.Mittig:
							{
								if (plasterOutside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = -(150.0 * mirrorSign),
												Y = wallOffset - plasterOutside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterReveal * mirrorSign,
												Y = wallOffset - plasterOutside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterReveal * mirrorSign,
												Y = 0.0,
												Bulge = 0.0
											}
										}
									});
								}

								if (plasterInside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = -(150.0 * mirrorSign),
												Y = wallOffset + WallThickness + plasterInside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterReveal * mirrorSign,
												Y = wallOffset + WallThickness + plasterInside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterReveal * mirrorSign,
												Y = frameDepth,
												Bulge = 0.0
											}
										}
									});
								}

								break;
							}
							case TubularFrameToWallPosition.Innen:
							{
								if (plasterOutside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = -(150.0 * mirrorSign),
												Y = wallOffset - plasterOutside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterReveal * mirrorSign,
												Y = wallOffset - plasterOutside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = plasterReveal * mirrorSign,
												Y = 0.0,
												Bulge = 0.0
											}
										}
									});
								}

								// Innen: the inside plaster face wallOffset + WallThickness +
								// plasterInside equals frameDepth, so it only closes back to the
								// wall face at X 0, with no reveal line. Example: depth 60, wall
								// 120 and plaster 15 give wallOffset -75 and the face at 60.
								if (plasterInside > 0.0)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices = new List<Vertex>
										{
											new Vertex
											{
												X = -(150.0 * mirrorSign),
												Y = wallOffset + WallThickness + plasterInside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = wallOffset + WallThickness + plasterInside,
												Bulge = 0.0
											},
											new Vertex
											{
												X = 0.0,
												Y = wallOffset + WallThickness,
												Bulge = 0.0
											}
										}
									});
								}

								break;
							}
						}

						commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
						{
							ColorIndex = 256
						});
						break;
					}
					// Stud wall stub: an open outline like the masonry one, lines inset 12.5 and
					// 25 from both faces running along X from the cut, and short lines at X -12.5
					// and -25 that close the layers at the jamb.
					case WallKind.StänderwandHolz:
					case WallKind.StänderwandStahl:
					{
						commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
						{
							ColorIndex = 9
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = -(150.0 * mirrorSign),
									Y = wallOffset,
									Bulge = 0.0
								},
								new Vertex
								{
									X = 0.0,
									Y = wallOffset,
									Bulge = 0.0
								},
								new Vertex
								{
									X = 0.0,
									Y = wallOffset + WallThickness,
									Bulge = 0.0
								},
								new Vertex
								{
									X = -(150.0 * mirrorSign),
									Y = wallOffset + WallThickness,
									Bulge = 0.0
								}
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = -(12.5 * mirrorSign),
									Y = wallOffset + 12.5,
									Bulge = 0.0
								},
								new Vertex
								{
									X = -(12.5 * mirrorSign),
									Y = wallOffset + WallThickness - 12.5,
									Bulge = 0.0
								}
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = -(25.0 * mirrorSign),
									Y = wallOffset + 25.0,
									Bulge = 0.0
								},
								new Vertex
								{
									X = -(25.0 * mirrorSign),
									Y = wallOffset + WallThickness - 25.0,
									Bulge = 0.0
								}
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = -(150.0 * mirrorSign),
									Y = wallOffset + 12.5,
									Bulge = 0.0
								},
								new Vertex
								{
									X = 0.0,
									Y = wallOffset + 12.5,
									Bulge = 0.0
								}
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = -(150.0 * mirrorSign),
									Y = wallOffset + 25.0,
									Bulge = 0.0
								},
								new Vertex
								{
									X = -(12.5 * mirrorSign),
									Y = wallOffset + 25.0,
									Bulge = 0.0
								}
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = -(150.0 * mirrorSign),
									Y = wallOffset + WallThickness - 25.0,
									Bulge = 0.0
								},
								new Vertex
								{
									X = -(12.5 * mirrorSign),
									Y = wallOffset + WallThickness - 25.0,
									Bulge = 0.0
								}
							}
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = -(150.0 * mirrorSign),
									Y = wallOffset + WallThickness - 12.5,
									Bulge = 0.0
								},
								new Vertex
								{
									X = 0.0,
									Y = wallOffset + WallThickness - 12.5,
									Bulge = 0.0
								}
							}
						});
						commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
						{
							ColorIndex = 256
						});
						// Stud across the stub, between the 25 insets: X -85 to -25 for Holz
						// (closed) or -85 to -28 for Stahl (open). Example: wallOffset 0 and wall
						// 120 give Y 25 to 95.
						if (WallKind == WallKind.StänderwandHolz)
						{
							commands.Add(new Pline
							{
								Flags = (int)PlineFlags.Closed,
								Vertices = new List<Vertex>
								{
									new Vertex
									{
										X = -(85.0 * mirrorSign),
										Y = wallOffset + 25.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = -(25.0 * mirrorSign),
										Y = wallOffset + 25.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = -(25.0 * mirrorSign),
										Y = wallOffset + WallThickness - 25.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = -(85.0 * mirrorSign),
										Y = wallOffset + WallThickness - 25.0,
										Bulge = 0.0
									}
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
									new Vertex
									{
										X = -(85.0 * mirrorSign),
										Y = wallOffset + 25.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = -(28.0 * mirrorSign),
										Y = wallOffset + 25.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = -(28.0 * mirrorSign),
										Y = wallOffset + WallThickness - 25.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = -(85.0 * mirrorSign),
										Y = wallOffset + WallThickness - 25.0,
										Bulge = 0.0
									}
								}
							});
						}

						break;
					}
				}

				// corner.Y is set only for BB and DD; the other views keep frameDepth from the
				// start. BB picks wallOffset + WallThickness for Auswärt and wallOffset otherwise,
				// and DD always picks wallOffset + WallThickness. Example: Mittig with wall 120
				// and depth 60 gives 90 or -30.
				switch (views)
				{
					case Telderel.CAD.Cabinet.Views.CrossSectionBB:
					{
						corner.Y = ((grid.GetOpeningDirection() == OpeningDirection.Auswärt) ? (wallOffset + WallThickness) : wallOffset);
						break;
					}
					case Telderel.CAD.Cabinet.Views.CrossSectionDD:
					{
						corner.Y = wallOffset + WallThickness;
						break;
					}
				}

				break;
			}
		}

		// Joint clearance at this jamb. Zero or negative skips the joint block, its insulation and
		// the clearance dimension. The inserted blocks use colour 8.
		if (jointClearance > 0.0)
		{
			commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
			{
				ColorIndex = 8
			});
			// The joint block is stretched along X by the clearance value and mirrored for the
			// right side; ScaleY stays 1.
			commands.Add(new Insert
			{
				Name = prefix + "-HS-ANSCHLUSS",
				Position = new XY
				{
					X = 0.0,
					Y = 0.0
				},
				Rotation = 0.0,
				ScaleX = jointClearance * mirrorSign,
				ScaleY = 1.0
			});
			if (views == Telderel.CAD.Cabinet.Views.DetailB || views == Telderel.CAD.Cabinet.Views.DetailD)
			{
				// The empty name and scale 1 are the defaults. The three ranges below have
				// inclusive upper bounds, so a clearance of exactly 10 uses the 10MM block and
				// exactly 15 uses the 15MM block.
				string insulationBlockName = string.Empty;
				double scaleY = 1.0;
				// Picks the nearest insulation block that is not smaller than the gap and scales
				// it to gap plus insulationAllowance. Example: clearance 12 with insulationAllowance 4 uses the 15 mm block at
				// 16/15 ≈ 1.067. Clearances above 20 get no insulation block.
				if (jointClearance <= 10.0)
				{
					insulationBlockName = prefix + "-HS-MINERALWOLLE-10MM";
					scaleY = (jointClearance + insulationAllowance) / 10.0;
				}

				if (jointClearance > 10.0 && jointClearance <= 15.0)
				{
					insulationBlockName = prefix + "-HS-MINERALWOLLE-15MM";
					scaleY = (jointClearance + insulationAllowance) / 15.0;
				}

				if (jointClearance > 15.0 && jointClearance <= 20.0)
				{
					insulationBlockName = prefix + "-HS-MINERALWOLLE-20MM";
					scaleY = (jointClearance + insulationAllowance) / 20.0;
				}

				if (insulationBlockName != string.Empty)
				{
					// The computed factor goes into ScaleX, the direction the wall gap runs in
					// plan, mirrored like the joint block.
					commands.Add(new Insert
					{
						Name = insulationBlockName,
						Position = new XY
						{
							X = 0.0,
							Y = 0.0
						},
						Rotation = 0.0,
						ScaleX = scaleY * mirrorSign,
						ScaleY = 1.0
					});
				}
			}

			commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
			{
				ColorIndex = 256
			});
			// Clearance dimension in the details, drawn at dimension scale 10, after which the
			// scale is set to 20. It measures the X distance from the clearance edge to the jamb;
			// the end point Y only places the extension line.
			if (views == Telderel.CAD.Cabinet.Views.DetailB || views == Telderel.CAD.Cabinet.Views.DetailD)
			{
				commands.Add(new Dimscale
				{
					Scale = 10.0
				});
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = jointClearance * mirrorSign,
						Y = 0.0
					},
					EndPoint = new XY
					{
						X = 0.0,
						Y = wallOffset - PlasterThicknessOutside
					},
					Location = new XY
					{
						X = jointClearance * mirrorSign,
						Y = -200.0
					},
					TextOverride = "<>"
				});
				commands.Add(new Dimscale
				{
					Scale = 20.0
				});
			}
		}

		// The detail views get short plaster edge marks at the jamb. These are drawn only for
		// MauerwerkBeton and Porenbeton and only for Außen and Innen, so Mittig, Sichtmauerwerk
		// and stud walls get none.
		if (views == Telderel.CAD.Cabinet.Views.DetailB || views == Telderel.CAD.Cabinet.Views.DetailD)
		{
			switch (WallKind)
			{
				case WallKind.MauerwerkBeton:
				case WallKind.Porenbeton:
					switch (FrameToWallPosition)
					{
						// Außen mark: from X -30 along the plaster face at Y plasterOutside, down
						// the jamb to Y 0, with a tail 3 long back along Y 0, mirrored on the
						// right.
						case TubularFrameToWallPosition.Außen:
						{
							if (plasterOutside > 0.0)
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -30.0 * mirrorSign,
											Y = plasterOutside,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = plasterOutside,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = 0.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -3.0 * mirrorSign,
											Y = 0.0,
											Bulge = 0.0
										}
									}
								});
							}

							break;
						}
						// The Innen mark spans wallOffset to wallOffset + plasterInside. Example:
						// Wandscheibe with depth 60, wall 120 and plaster 15 turns wallOffset -75
						// into 45, so the mark runs from 45 to 60 and ends at the frame depth.
						case TubularFrameToWallPosition.Innen:
						{
							if (plasterInside > 0.0)
							{
								// wallOffset is changed here after corner was computed. For a wall that
								// ends at the opening it moves to the inner face. Moving this
								// earlier would shift the returned corner.
								wallOffset += ((tubularFrameToWallDirection == TubularFrameToWallDirection.Wandscheibe) ? WallThickness : 0.0);
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = -30.0 * mirrorSign,
											Y = wallOffset,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = wallOffset,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 0.0,
											Y = wallOffset + plasterInside,
											Bulge = 0.0
										},
										new Vertex
										{
											X = -3.0 * mirrorSign,
											Y = wallOffset + plasterInside,
											Bulge = 0.0
										}
									}
								});
							}

							break;
						}
					}

					break;
				case WallKind.StänderwandHolz:
				case WallKind.StänderwandStahl:
					break;
			}

			// Fixing block name and height. fixingY starts at mid depth, and only the
			// Anschweißmontage branch moves it.
			string fixingBlockName = string.Empty;
			double fixingY = frameDepth * 0.5;
			// Only Anschweißmontage and Durchsteckmontage insert a fixing; any other mounting
			// value leaves the detail without one.
			switch (grid.FrameMounting)
			{
				case FrameMounting.Anschweißmontage:
					switch (WallKind)
					{
						case WallKind.MauerwerkBeton:
						case WallKind.SichtmauerwerkSichtbeton:
						{
							fixingBlockName = prefix + "-HS-AN-MWB";
							// For a left Wandscheibe the weld fixing sits 50 in from the plaster
							// face on the positioned side, while Mittig keeps mid depth. Example:
							// PlasterThicknessOutside 15 with Außen gives 65; Innen with depth 100
							// and inside plaster 15 gives 35. Both read the raw plaster
							// properties.
							if (FrameToLeftWallDirection == TubularFrameToWallDirection.Wandscheibe)
							{
								switch (FrameToWallPosition)
								{
									case TubularFrameToWallPosition.Außen:
									{
										fixingY = PlasterThicknessOutside + 50.0;
										break;
									}
									case TubularFrameToWallPosition.Innen:
									{
										fixingY = frameDepth - (PlasterThicknessInside + 50.0);
										break;
									}
								}
							}

							break;
						}
						case WallKind.Porenbeton:
						{
							// Porenbeton uses its own block and a distance of 75 instead of 50.
							// Example: plaster 15 with Außen gives 90.
							fixingBlockName = prefix + "-HS-AN-PB";
							if (FrameToLeftWallDirection == TubularFrameToWallDirection.Wandscheibe)
							{
								switch (FrameToWallPosition)
								{
									case TubularFrameToWallPosition.Außen:
									{
										fixingY = PlasterThicknessOutside + 75.0;
										break;
									}
									case TubularFrameToWallPosition.Innen:
									{
										fixingY = frameDepth - (PlasterThicknessInside + 75.0);
										break;
									}
								}
							}

							break;
						}
						// Stud walls reuse the masonry weld block at mid depth.
						case WallKind.StänderwandHolz:
							fixingBlockName = prefix + "-HS-AN-MWB";
							break;
						case WallKind.StänderwandStahl:
							fixingBlockName = prefix + "-HS-AN-MWB";
							break;
					}

					// Fixing block at the jamb line, mirrored for the right side.
					commands.Add(new Insert
					{
						Name = fixingBlockName,
						Position = new XY
						{
							X = 0.0,
							Y = fixingY
						},
						Rotation = 0.0,
						ScaleX = 1.0 * mirrorSign,
						ScaleY = 1.0
					});
					// A line at X 4 from the jamb. For Porenbeton its extent follows the position:
					// Außen runs from 8 to PlasterThicknessOutside + 100, Innen from frameDepth -
					// 8 to frameDepth - (PlasterThicknessInside + 100), and anything else from 8
					// to frameDepth - 8.
					if (WallKind == WallKind.Porenbeton)
					{
						switch (FrameToWallPosition)
						{
							case TubularFrameToWallPosition.Außen:
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = 4.0 * mirrorSign,
											Y = 8.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 4.0 * mirrorSign,
											Y = PlasterThicknessOutside + 100.0,
											Bulge = 0.0
										}
									}
								});
								break;
							}
							case TubularFrameToWallPosition.Innen:
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = 4.0 * mirrorSign,
											Y = frameDepth - 8.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 4.0 * mirrorSign,
											Y = frameDepth - (PlasterThicknessInside + 100.0),
											Bulge = 0.0
										}
									}
								});
								break;
							}
							default:
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = 4.0 * mirrorSign,
											Y = 8.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = 4.0 * mirrorSign,
											Y = frameDepth - 8.0,
											Bulge = 0.0
										}
									}
								});
								break;
							}
						}
					}
					else
					{
						// For the other wall kinds the same line spans the whole depth, 8 in from
						// each frame face.
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = 4.0 * mirrorSign,
									Y = 8.0,
									Bulge = 0.0
								},
								new Vertex
								{
									X = 4.0 * mirrorSign,
									Y = frameDepth - 8.0,
									Bulge = 0.0
								}
							}
						});
					}

					// Minimum-distance dimension, drawn only for the left joint, only when the
					// left wall is a Wandscheibe and only for the masonry kinds. Mittig matches no
					// case in the inner switch, so it gets the scale and Dimtix commands but no
					// dimension.
					if ((views == Telderel.CAD.Cabinet.Views.DetailB || views == Telderel.CAD.Cabinet.Views.DetailD) && detail == JointDetail.Left && FrameToLeftWallDirection == TubularFrameToWallDirection.Wandscheibe)
					{
						switch (WallKind)
						{
							case WallKind.MauerwerkBeton:
							case WallKind.Porenbeton:
							case WallKind.SichtmauerwerkSichtbeton:
							{
								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Dimscale
								{
									Scale = 10.0
								});
								// Dimtix is switched on before the dimension and off again after
								// it, with dimension scale 10 around both.
								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Dimtix
								{
									BetweenOn = true
								});
								// Start X of the dimension: -80 for MauerwerkBeton and
								// Sichtmauerwerk, -55 for Porenbeton. Dimvertical ignores X for
								// the value, which is the Y distance only.
								double b = ((WallKind == WallKind.MauerwerkBeton || WallKind == WallKind.SichtmauerwerkSichtbeton) ? 80.0 : 55.0);
								switch (FrameToWallPosition)
								{
									case TubularFrameToWallPosition.Außen:
									{
										// Measures from fixingY to the outer plaster face and
										// prints the value with a ≥ prefix. Example: plaster 15
										// and fixingY 65 show ≥ 50; for Porenbeton it shows ≥ 75.
										commands.Add(new Dimvertical
										{
											StartPoint = new XY
											{
												X = -b,
												Y = fixingY
											},
											EndPoint = new XY
											{
												X = -150.0,
												Y = PlasterThicknessOutside
											},
											Location = new XY
											{
												X = -225.0,
												Y = fixingY
											},
											TextOverride = "≥ <>"
										});
										break;
									}
									case TubularFrameToWallPosition.Innen:
									{
										// Same distance on the inside, from fixingY to frameDepth
										// - PlasterThicknessInside, which comes to 50 or 75 by the
										// fixingY rule above.
										commands.Add(new Dimvertical
										{
											StartPoint = new XY
											{
												X = -b,
												Y = fixingY
											},
											EndPoint = new XY
											{
												X = -150.0,
												Y = frameDepth - PlasterThicknessInside
											},
											Location = new XY
											{
												X = -225.0,
												Y = fixingY
											},
											TextOverride = "≥ <>"
										});
										break;
									}
								}

								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Dimtix
								{
									BetweenOn = false
								});
								commands.Add(new Telderel.CAD.Drafting.SystemVariables.Dimscale
								{
									Scale = 20.0
								});
								break;
							}
						}
					}

					break;
				// Durchsteckmontage picks the block name by wall kind without position branches.
				// The block goes at the clearance edge (X = jointClearance, mirrored) and at mid
				// depth, since fixingY is only changed in the weld branch.
				case FrameMounting.Durchsteckmontage:
					switch (WallKind)
					{
						case WallKind.MauerwerkBeton:
						case WallKind.SichtmauerwerkSichtbeton:
						{
							fixingBlockName = prefix + "-HS-DS-MWB";
							break;
						}
						case WallKind.Porenbeton:
						{
							fixingBlockName = prefix + "-HS-DS-PB";
							break;
						}
						case WallKind.StänderwandHolz:
							fixingBlockName = prefix + "-HS-DS-MWB";
							break;
						case WallKind.StänderwandStahl:
							fixingBlockName = prefix + "-HS-DS-MWB";
							break;
					}

					commands.Add(new Insert
					{
						Name = fixingBlockName,
						Position = new XY
						{
							X = jointClearance * mirrorSign,
							Y = fixingY
						},
						Rotation = 0.0,
						ScaleX = 1.0 * mirrorSign,
						ScaleY = 1.0
					});
					break;
			}
		}

		// Right joint only: frame depth dimension 225 out from the jamb, at dimension scale 10,
		// after which the scale is set to 20.
		if ((views == Telderel.CAD.Cabinet.Views.DetailB || views == Telderel.CAD.Cabinet.Views.DetailD) && detail == JointDetail.Right)
		{
			commands.Add(new Dimscale
			{
				Scale = 10.0
			});
			commands.Add(new Dimvertical
			{
				StartPoint = new XY
				{
					X = 0.0,
					Y = 0.0
				},
				EndPoint = new XY
				{
					X = 0.0,
					Y = frameDepth
				},
				Location = new XY
				{
					X = 225.0,
					Y = 0.0
				},
				TextOverride = "<>"
			});
			commands.Add(new Dimscale
			{
				Scale = 20.0
			});
		}

		// Undoes this method's UCS move, returning to Draw's coordinate system.
		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = -location.X,
				Y = -location.Y
			}
		});
	}

	/// <summary>
	/// Draws the floor joint in section, with Y 0 at the floor top and the frame spanning X 0 to
	/// -frameDepth. It adds the floor solids and an optional recess under the frame, and for a
	/// positive JointClearanceFloor the joint block, insulation and clearance dimension.
	/// </summary>
	private void DrawFloor(JointDetail detail, List<Command> commands, Telderel.CAD.Cabinet.Views views, XY location, object data)
	{
		TubularFrameGrid grid = (data as TubularFrame).Grid;
		string prefix = grid.GetPrefix();
		double frameDepth = grid.GetFrameDepth();
		// insulationAllowance is 4 unless the variant is AluT0, StlRS or StlT30; the branches
		// below set it to 0 for those.
		double insulationAllowance = 4.0;
		double recessDepth = 0.0;
		TubularFrameVariant frameVariant = grid.FrameVariant;
		// recessDepth is the sill recess depth. AluT0 uses its sill profile height. StlRS and
		// StlT30 get 20 only for a Rohr bottom seal, and only in section AA or
		// detail A.
		if (frameVariant != TubularFrameVariant.AluT0)
		{
			if (frameVariant == TubularFrameVariant.StlRS || frameVariant == TubularFrameVariant.StlT30)
			{
				switch (views)
				{
					case Telderel.CAD.Cabinet.Views.DetailA:
					case Telderel.CAD.Cabinet.Views.CrossSectionAA:
					{
						// GetDoorPanel is read only here: in AA or detail A, for StlRS and StlT30.
						recessDepth = ((grid.GetDoorPanel().DoorBottomSeal == TubularFrameDoorBottomSeal.Rohr) ? 20.0 : 0.0);
						break;
					}
				}

				insulationAllowance = 0.0;
			}
		}
		else
		{
			insulationAllowance = 0.0;
			// AluT0 takes the sill profile height as the recess in every view.
			recessDepth = grid.GetSillProfileHeight();
		}

		// The UCS moves to location: (0,0) in the sections and (0,-575) in details A and C.
		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = location.X,
				Y = location.Y
			}
		});
		commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
		{
			ColorIndex = 9
		});
		// With a recess, the floor is built from three solids that leave the area under the frame
		// depth, recessDepth deep, unfilled.
		if (recessDepth > 0.0)
		{
			// Solid points are listed edge by edge (1-2 and 3-4 parallel), the order a SOLID needs
			// to fill a rectangle rather than a bow tie. This first one fills X 0 to 100 down to
			// the recess depth.
			commands.Add(new Solid
			{
				Point1 = new XY
				{
					X = 100.0,
					Y = 0.0
				},
				Point2 = new XY
				{
					X = 100.0,
					Y = 0.0 - recessDepth
				},
				Point3 = new XY
				{
					X = 0.0,
					Y = 0.0
				},
				Point4 = new XY
				{
					X = 0.0,
					Y = 0.0 - recessDepth
				}
			});
			// Second solid: the full floor thickness from -frameDepth to -(100 + frameDepth), on
			// the other side of the recess.
			commands.Add(new Solid
			{
				Point1 = new XY
				{
					X = 0.0 - frameDepth,
					Y = 0.0
				},
				Point2 = new XY
				{
					X = 0.0 - frameDepth,
					Y = 0.0 - FloorThickness
				},
				Point3 = new XY
				{
					X = 0.0 - (100.0 + frameDepth),
					Y = 0.0
				},
				Point4 = new XY
				{
					X = 0.0 - (100.0 + frameDepth),
					Y = 0.0 - FloorThickness
				}
			});
			// Third solid: everything below the recess across the whole width. Example: depth 60,
			// recess 20 and floor 180 leave an unfilled pocket at X 0 to -60, Y 0 to -20.
			commands.Add(new Solid
			{
				Point1 = new XY
				{
					X = 100.0,
					Y = 0.0 - recessDepth
				},
				Point2 = new XY
				{
					X = 100.0,
					Y = 0.0 - FloorThickness
				},
				Point3 = new XY
				{
					X = 0.0 - (100.0 + frameDepth),
					Y = 0.0 - recessDepth
				},
				Point4 = new XY
				{
					X = 0.0 - (100.0 + frameDepth),
					Y = 0.0 - FloorThickness
				}
			});
		}
		else
		{
			// Without a recess one solid covers X 100 to -(100 + frameDepth) over the full floor
			// thickness.
			commands.Add(new Solid
			{
				Point1 = new XY
				{
					X = 100.0,
					Y = 0.0
				},
				Point2 = new XY
				{
					X = 100.0,
					Y = 0.0 - FloorThickness
				},
				Point3 = new XY
				{
					X = 0.0 - (100.0 + frameDepth),
					Y = 0.0
				},
				Point4 = new XY
				{
					X = 0.0 - (100.0 + frameDepth),
					Y = 0.0 - FloorThickness
				}
			});
		}

		double jointClearanceFloor = grid.JointClearanceFloor;
		// A zero or negative floor clearance skips the block, the insulation and the dimension. In
		// AA and detail A only the colour commands run, since the block is limited to CC and
		// detail C.
		if (jointClearanceFloor > 0.0)
		{
			commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
			{
				ColorIndex = 8
			});
			if (views == Telderel.CAD.Cabinet.Views.CrossSectionCC || views == Telderel.CAD.Cabinet.Views.DetailC)
			{
				// Joint block stretched along Y by the clearance.
				commands.Add(new Insert
				{
					Name = prefix + "-VS-ANSCHLUSS",
					Position = new XY
					{
						X = 0.0,
						Y = 0.0
					},
					Rotation = 0.0,
					ScaleX = 1.0,
					ScaleY = jointClearanceFloor
				});
			}

			// Detail C adds the insulation block, stretched in ScaleY, and the clearance
			// dimension. Example: clearance 8 with allowance 4 uses the 10MM block at 1.2.
			if (views == Telderel.CAD.Cabinet.Views.DetailC)
			{
				string insulationBlockName = string.Empty;
				double scaleY = 1.0;
				// Same insulation choice as at the wall: nearest block of at least the clearance,
				// scaled to clearance plus insulationAllowance. Over 20 nothing is inserted.
				if (jointClearanceFloor <= 10.0)
				{
					insulationBlockName = prefix + "-VS-MINERALWOLLE-10MM";
					scaleY = (jointClearanceFloor + insulationAllowance) / 10.0;
				}

				if (jointClearanceFloor > 10.0 && jointClearanceFloor <= 15.0)
				{
					insulationBlockName = prefix + "-VS-MINERALWOLLE-15MM";
					scaleY = (jointClearanceFloor + insulationAllowance) / 15.0;
				}

				if (jointClearanceFloor > 15.0 && jointClearanceFloor <= 20.0)
				{
					insulationBlockName = prefix + "-VS-MINERALWOLLE-20MM";
					scaleY = (jointClearanceFloor + insulationAllowance) / 20.0;
				}

				if (insulationBlockName != string.Empty)
				{
					commands.Add(new Insert
					{
						Name = insulationBlockName,
						Position = new XY
						{
							X = 0.0,
							Y = 0.0
						},
						Rotation = 0.0,
						ScaleX = 1.0,
						ScaleY = scaleY
					});
				}

				commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
				{
					ColorIndex = 256
				});
				// Clearance dimension from Y clearance to Y 0 at X 200, drawn at dimension scale
				// 10, after which the scale is set to 20.
				commands.Add(new Dimscale
				{
					Scale = 10.0
				});
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 0.0,
						Y = jointClearanceFloor
					},
					EndPoint = new XY
					{
						X = 0.0,
						Y = 0.0
					},
					Location = new XY
					{
						X = 200.0,
						Y = jointClearanceFloor
					},
					TextOverride = "<>"
				});
				commands.Add(new Dimscale
				{
					Scale = 20.0
				});
			}

			// Colour reset to 256 again; in detail C it was already reset before the dimension.
			commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
			{
				ColorIndex = 256
			});
		}

		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = -location.X,
				Y = -location.Y
			}
		});
	}

	/// <summary>
	/// Draws the header (lintel) joint. The lintel is the wall seen in section, 150 high above the
	/// opening top. mirrorSign is always 1 here, as there is no mirrored side.
	/// </summary>
	private void DrawHeader(JointDetail detail, List<Command> commands, Telderel.CAD.Cabinet.Views views, XY location, object data, out XY corner)
	{
		TubularFrameGrid grid = (data as TubularFrame).Grid;
		string prefix = grid.GetPrefix();
		double frameDepth = grid.GetFrameDepth();
		// Same allowance rule as DrawWall: 4, or 0 for AluT0, StlRS and StlT30.
		double insulationAllowance = 4.0;
		TubularFrameVariant frameVariant = grid.FrameVariant;
		if (frameVariant == TubularFrameVariant.AluT0 || frameVariant == TubularFrameVariant.StlRS || frameVariant == TubularFrameVariant.StlT30)
		{
			insulationAllowance = 0.0;
		}

		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = location.X,
				Y = location.Y
			}
		});
		double wallOffset = 0.0;
		double plasterOutside = ((WallKind == WallKind.MauerwerkBeton || WallKind == WallKind.Porenbeton) ? PlasterThicknessOutside : 0.0);
		double plasterInside = ((WallKind == WallKind.MauerwerkBeton || WallKind == WallKind.Porenbeton) ? PlasterThicknessInside : 0.0);
		double plasterReveal = ((WallKind == WallKind.MauerwerkBeton || WallKind == WallKind.Porenbeton) ? PlasterThicknessReveal : 0.0);
		double mirrorSign = 1.0;
		// Same placement as the wall-end case in DrawWall, with the sign flipped because X here
		// runs the other way. Example: wall 120 with depth 60 and Mittig gives wallOffset = 30.
		switch (FrameToWallPosition)
		{
			// Außen: the wall face sits at -plasterOutside, so the outside plaster fills X 0 to
			// -plasterOutside.
			case TubularFrameToWallPosition.Außen:
				wallOffset = 0.0 - plasterOutside;
				break;
			case TubularFrameToWallPosition.Mittig:
				wallOffset = (WallThickness - frameDepth) / 2.0;
				break;
			case TubularFrameToWallPosition.Innen:
				wallOffset = plasterInside + WallThickness - frameDepth;
				break;
		}

		// corner X is the wall face at wallOffset. Y is location.Y, the header's height in Draw's
		// coordinates: the opening height in the sections and 575 in the details.
		corner = new XY
		{
			X = wallOffset,
			Y = location.Y
		};
		// Lintel from Y 0 to 150 and X wallOffset to wallOffset - WallThickness, with the frame at
		// X 0 to -frameDepth below it. Example: Mittig with wall 120 and depth 60 gives a lintel
		// from 30 to -90.
		switch (WallKind)
		{
			case WallKind.MauerwerkBeton:
			case WallKind.Porenbeton:
			case WallKind.SichtmauerwerkSichtbeton:
			{
				commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
				{
					ColorIndex = 9
				});
				if (WallKind != WallKind.Porenbeton)
				{
					commands.Add(new Telderel.CAD.Drafting.Hatch
					{
						PatternType = PatternType.User,
						Angle = 45.0,
						Spacing = 40.0,
						Double = false,
						Flags = (int)Telderel.CAD.Drafting.HatchFlags.Associative,
						Boundary = new List<Vertex>
						{
							new Vertex
							{
								X = wallOffset,
								Y = 150.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = wallOffset,
								Y = 0.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = wallOffset - WallThickness,
								Y = 0.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = wallOffset - WallThickness,
								Y = 150.0,
								Bulge = 0.0
							}
						}
					});
				}

				// Open outline that leaves the top edge at Y 150 unclosed.
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = wallOffset,
							Y = 150.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset,
							Y = 0.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - WallThickness,
							Y = 0.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - WallThickness,
							Y = 150.0,
							Bulge = 0.0
						}
					}
				});
				commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
				{
					ColorIndex = 9
				});
				switch (FrameToWallPosition)
				{
					// Außen: outside plaster up the face at X 0 and along the underside to
					// -plasterOutside.
					case TubularFrameToWallPosition.Außen:
					{
						if (plasterOutside > 0.0)
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex
									{
										X = 0.0,
										Y = 150.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = 0.0,
										Y = 0.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = 0.0 - plasterOutside,
										Y = 0.0,
										Bulge = 0.0
									}
								}
							});
						}

						// The inside plaster face sits at wallOffset - WallThickness -
						// plasterInside and continues as reveal plaster at Y -plasterReveal to the
						// frame face at -frameDepth.
						if (plasterInside > 0.0)
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex
									{
										X = wallOffset - WallThickness - plasterInside,
										Y = 150.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = wallOffset - WallThickness - plasterInside,
										Y = 0.0 - plasterReveal,
										Bulge = 0.0
									},
									new Vertex
									{
										X = 0.0 - frameDepth,
										Y = 0.0 - plasterReveal,
										Bulge = 0.0
									}
								}
							});
						}

						break;
					}
					// Mittig and Innen put the outside plaster face at wallOffset +
					// plasterOutside, with reveal plaster under the lintel back to X 0.
					case TubularFrameToWallPosition.Mittig:
					{
						if (plasterOutside > 0.0)
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex
									{
										// Multiplying by mirrorSign has no effect here, since mirrorSign is
										// always 1.
										X = wallOffset + plasterOutside,
										Y = 150.0 * mirrorSign,
										Bulge = 0.0
									},
									new Vertex
									{
										X = wallOffset + plasterOutside,
										Y = 0.0 - plasterReveal,
										Bulge = 0.0
									},
									new Vertex
									{
										X = 0.0,
										Y = 0.0 - plasterReveal,
										Bulge = 0.0
									}
								}
							});
						}

						if (plasterInside > 0.0)
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex
									{
										X = wallOffset - WallThickness - plasterInside,
										Y = 150.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = wallOffset - WallThickness - plasterInside,
										Y = 0.0 - plasterReveal,
										Bulge = 0.0
									},
									new Vertex
									{
										X = 0.0 - frameDepth,
										Y = 0.0 - plasterReveal,
										Bulge = 0.0
									}
								}
							});
						}

						break;
					}
					case TubularFrameToWallPosition.Innen:
					{
						if (plasterOutside > 0.0)
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex
									{
										X = wallOffset + plasterOutside,
										Y = 150.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = wallOffset + plasterOutside,
										Y = 0.0 - plasterReveal,
										Bulge = 0.0
									},
									new Vertex
									{
										X = 0.0,
										Y = 0.0 - plasterReveal,
										Bulge = 0.0
									}
								}
							});
						}

						// Innen: the inside plaster face, wallOffset - WallThickness -
						// plasterInside, works out to exactly -frameDepth, so it only closes back
						// to the wall face at Y 0.
						if (plasterInside > 0.0)
						{
							commands.Add(new Pline
							{
								Flags = 0,
								Vertices = new List<Vertex>
								{
									new Vertex
									{
										X = wallOffset - WallThickness - plasterInside,
										Y = 150.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = wallOffset - WallThickness - plasterInside,
										Y = 0.0,
										Bulge = 0.0
									},
									new Vertex
									{
										X = wallOffset - WallThickness,
										Y = 0.0,
										Bulge = 0.0
									}
								}
							});
						}

						break;
					}
				}

				commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
				{
					ColorIndex = 256
				});
				break;
			}
			case WallKind.StänderwandHolz:
			case WallKind.StänderwandStahl:
			{
				commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
				{
					ColorIndex = 9
				});
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = wallOffset,
							Y = 150.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset,
							Y = 0.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - WallThickness,
							Y = 0.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - WallThickness,
							Y = 150.0,
							Bulge = 0.0
						}
					}
				});
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = wallOffset - 12.5,
							Y = 12.5,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - WallThickness + 12.5,
							Y = 12.5,
							Bulge = 0.0
						}
					}
				});
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = wallOffset - 25.0,
							Y = 25.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - WallThickness + 25.0,
							Y = 25.0,
							Bulge = 0.0
						}
					}
				});
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = wallOffset - 12.5,
							Y = 150.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - 12.5,
							Y = 0.0,
							Bulge = 0.0
						}
					}
				});
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = wallOffset - 25.0,
							Y = 150.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - 25.0,
							Y = 12.5,
							Bulge = 0.0
						}
					}
				});
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = wallOffset - WallThickness + 25.0,
							Y = 150.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - WallThickness + 25.0,
							Y = 12.5,
							Bulge = 0.0
						}
					}
				});
				commands.Add(new Pline
				{
					Flags = 0,
					Vertices = new List<Vertex>
					{
						new Vertex
						{
							X = wallOffset - WallThickness + 12.5,
							Y = 150.0,
							Bulge = 0.0
						},
						new Vertex
						{
							X = wallOffset - WallThickness + 12.5,
							Y = 0.0,
							Bulge = 0.0
						}
					}
				});
				commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
				{
					ColorIndex = 256
				});
				// Stud 60 high (Y 25 to 85) between the 25 insets, closed for Holz and open for
				// Stahl. Here both kinds use the 25 insets.
				if (WallKind == WallKind.StänderwandHolz)
				{
					commands.Add(new Pline
					{
						Flags = (int)PlineFlags.Closed,
						Vertices = new List<Vertex>
						{
							new Vertex
							{
								X = wallOffset - 25.0,
								Y = 85.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = wallOffset - 25.0,
								Y = 25.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = wallOffset - WallThickness + 25.0,
								Y = 25.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = wallOffset - WallThickness + 25.0,
								Y = 85.0,
								Bulge = 0.0
							}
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
							new Vertex
							{
								X = wallOffset - 25.0,
								Y = 85.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = wallOffset - 25.0,
								Y = 25.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = wallOffset - WallThickness + 25.0,
								Y = 25.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = wallOffset - WallThickness + 25.0,
								Y = 85.0,
								Bulge = 0.0
							}
						}
					});
				}

				break;
			}
		}

		// A zero or negative header clearance skips the block, the insulation and the dimension.
		double jointClearanceHeader = grid.JointClearanceHeader;
		if (jointClearanceHeader > 0.0)
		{
			commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
			{
				ColorIndex = 8
			});
			// The header gap lies below Y 0, so the joint block gets a negative Y scale equal to
			// the clearance.
			commands.Add(new Insert
			{
				Name = prefix + "-VS-ANSCHLUSS",
				Position = new XY
				{
					X = 0.0,
					Y = 0.0
				},
				Rotation = 0.0,
				ScaleX = mirrorSign,
				ScaleY = 0.0 - jointClearanceHeader
			});
			// Details A and C add insulation with the same size ranges as the floor. Example:
			// AluT0 with clearance 18 and allowance 0 uses the 20MM block at 0.9, inserted with
			// ScaleY -0.9.
			if (views == Telderel.CAD.Cabinet.Views.DetailA || views == Telderel.CAD.Cabinet.Views.DetailC)
			{
				string insulationBlockName = string.Empty;
				double scaleY = 1.0;
				if (jointClearanceHeader <= 10.0)
				{
					insulationBlockName = prefix + "-VS-MINERALWOLLE-10MM";
					scaleY = (jointClearanceHeader + insulationAllowance) / 10.0;
				}

				if (jointClearanceHeader > 10.0 && jointClearanceHeader <= 15.0)
				{
					insulationBlockName = prefix + "-VS-MINERALWOLLE-15MM";
					scaleY = (jointClearanceHeader + insulationAllowance) / 15.0;
				}

				if (jointClearanceHeader > 15.0 && jointClearanceHeader <= 20.0)
				{
					insulationBlockName = prefix + "-VS-MINERALWOLLE-20MM";
					scaleY = (jointClearanceHeader + insulationAllowance) / 20.0;
				}

				if (insulationBlockName != string.Empty)
				{
					commands.Add(new Insert
					{
						Name = insulationBlockName,
						Position = new XY
						{
							X = 0.0,
							Y = 0.0
						},
						Rotation = 0.0,
						ScaleX = mirrorSign,
						ScaleY = 0.0 - scaleY
					});
				}
			}

			commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
			{
				ColorIndex = 256
			});
			if (views == Telderel.CAD.Cabinet.Views.DetailA || views == Telderel.CAD.Cabinet.Views.DetailC)
			{
				commands.Add(new Dimscale
				{
					Scale = 10.0
				});
				// Clearance dimension from Y -clearance to 0 at X 200, drawn at dimension scale
				// 10, after which the scale is set to 20.
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 0.0,
						Y = 0.0 - jointClearanceHeader
					},
					EndPoint = new XY
					{
						X = wallOffset + PlasterThicknessOutside,
						Y = 0.0
					},
					Location = new XY
					{
						X = 200.0,
						Y = 0.0 - jointClearanceHeader
					},
					TextOverride = "<>"
				});
				commands.Add(new Dimscale
				{
					Scale = 20.0
				});
			}
		}

		// Plaster edge marks at the lintel for MauerwerkBeton and Porenbeton in details A and C;
		// Mittig gets none.
		if (views == Telderel.CAD.Cabinet.Views.DetailA || views == Telderel.CAD.Cabinet.Views.DetailC)
		{
			switch (WallKind)
			{
				case WallKind.MauerwerkBeton:
				case WallKind.Porenbeton:
					switch (FrameToWallPosition)
					{
						// Außen: from Y 30 down the wall face at wallOffset, along Y 0 to
						// wallOffset + plasterOutside (X 0 for this position), then up a tail 3
						// long.
						case TubularFrameToWallPosition.Außen:
						{
							if (plasterOutside > 0.0)
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = wallOffset,
											Y = 30.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = wallOffset,
											Y = 0.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = wallOffset + plasterOutside,
											Y = 0.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = wallOffset + plasterOutside,
											Y = 3.0,
											Bulge = 0.0
										}
									}
								});
							}

							break;
						}
						// Innen: the same mark on the inside face, from wallOffset - WallThickness
						// to the plaster face at -frameDepth.
						case TubularFrameToWallPosition.Innen:
						{
							if (plasterInside > 0.0)
							{
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices = new List<Vertex>
									{
										new Vertex
										{
											X = wallOffset - WallThickness,
											Y = 30.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = wallOffset - WallThickness,
											Y = 0.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = wallOffset - WallThickness - plasterInside,
											Y = 0.0,
											Bulge = 0.0
										},
										new Vertex
										{
											X = wallOffset - WallThickness - plasterInside,
											Y = 3.0,
											Bulge = 0.0
										}
									}
								});
							}

							break;
						}
					}

					break;
				case WallKind.StänderwandHolz:
				case WallKind.StänderwandStahl:
					break;
			}
		}

		// Undoes the UCS move for the header.
		commands.Add(new Ucs
		{
			Option = "move",
			Origin = new XY
			{
				X = -location.X,
				Y = -location.Y
			}
		});
	}
}
