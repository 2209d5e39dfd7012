/*
 * Holds the door-leaf settings of a sectional door and turns them into a list of drafting
 * commands. These settings are the section count, the leaf variant, the floor seal height, up to
 * six section definitions and the pass-door options. Draw first tags each section with its role,
 * based on its position and the pass-door settings. It then emits the view selected by views: a
 * front elevation with floor seal, stacked sections, dimension chains and cut marks; a side
 * cross-section with height dimensions; or one representative section. Sections draw themselves
 * through their own Draw, and each call is given the bottom corner where that section starts. The
 * cut position is kept in CrossSection, which is excluded from JSON and XML serialization and is
 * filled during a front-elevation Draw.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Properties;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
	[Serializable]
	public class SectionalDoorDoorLeaf
	{
		private const int MaxSections = 6;

		private bool _passDoor;

		/// <summary>
		/// Default of four sections; Draw uses this count as the loop bound for tagging, drawing
		/// and dimensioning the sections.
		/// </summary>
		private int _sectionCount = 4;

		private DoorleafVariant _doorleafVariant = DoorleafVariant.Iso20;

		/// <summary>
		/// Default floor seal height in drawing units; in the elevation and the A-A/C-C
		/// cross-sections the section stack starts at this height.
		/// </summary>
		private double _floorSealHeight = 25.0;

		/// <summary>
		/// Fixed storage of six sections. Draw reads indexes 0 to SectionCount - 1, so SectionCount
		/// must not exceed the array length. An array set through Sections must be at least that
		/// long, with no null entries below SectionCount.
		/// </summary>
		private SectionalDoorDoorLeafSection[] _sections = new SectionalDoorDoorLeafSection[6];

		private HingeSide _passDoorHingeSide = HingeSide.Rechts;

		/// <summary>
		/// Number of sections, counted from the bottom, that the pass door spans. The section with
		/// this number gets the pass-door head flag, and sections above it get no pass-door flag.
		/// </summary>
		private int _passDoorSectionCount = 4;

		/// <summary>
		/// Position of the pass-door lock section, counted from 1 at the bottom and compared with
		/// the 1-based section number in Draw.
		/// </summary>
		private int _passDoorLockSection = 2;

		/// <summary>
		/// Selects which of FieldDistance1 to FieldDistance8 gives the vertical cut X when a pass
		/// door exists; values outside 1 to 8 leave X unchanged.
		/// </summary>
		private int _passDoorField = 2;

		/// <summary>
		/// Upper corners of the pass door. Draw only reads them, after the sections have been
		/// drawn, to place the pass-door dimensions.
		/// </summary>
		private XY _passDoorUpperLeft = new XY
		{
			X = 0.0,
			Y = 0.0
		};

		private XY _passDoorUpperRight = new XY
		{
			X = 0.0,
			Y = 0.0
		};

		/// <summary>
		/// Cut position computed by the front elevation: X for the vertical cut line and Y for the
		/// horizontal one. Draw sets X and Y on this same object instead of replacing it.
		/// </summary>
		private XY _crossSection = new XY
		{
			X = 0.0,
			Y = 0.0
		};

		/// <summary>
		/// Anzahl der Sektionen
		/// </summary>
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

		/// <summary>
		/// Torblattausführung
		/// </summary>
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

		/// <summary>
		/// Höhe der Bodendichtung
		/// </summary>
		public double FloorSealHeight
		{
			get
			{
				return _floorSealHeight;
			}
			set
			{
				_floorSealHeight = value;
			}
		}

		/// <summary>
		/// Sektionsdefinitionen
		/// </summary>
		public SectionalDoorDoorLeafSection[] Sections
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
		/// Schlupftür
		/// </summary>
		public bool PassDoor
		{
			get
			{
				return _passDoor;
			}
			set
			{
				_passDoor = value;
			}
		}

		/// <summary>
		/// Schlupftürblatt Anschlag
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public HingeSide PassDoorHingeSide
		{
			get
			{
				return _passDoorHingeSide;
			}
			set
			{
				_passDoorHingeSide = value;
			}
		}

		/// <summary>
		/// Schlupftürblatt Sektionsanzahl
		/// </summary>
		public int PassDoorSectionCount
		{
			get
			{
				return _passDoorSectionCount;
			}
			set
			{
				_passDoorSectionCount = value;
			}
		}

		/// <summary>
		/// Schlupftürblatt Schlosssektion
		/// </summary>
		public int PassDoorLockSection
		{
			get
			{
				return _passDoorLockSection;
			}
			set
			{
				_passDoorLockSection = value;
			}
		}

		/// <summary>
		/// Schlupftürblatt Feld
		/// </summary>
		public int PassDoorField
		{
			get
			{
				return _passDoorField;
			}
			set
			{
				_passDoorField = value;
			}
		}

		/// <summary>
		/// Schlupftürblatt obere linke Ecke
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		public XY PassDoorUpperLeft
		{
			get
			{
				return _passDoorUpperLeft;
			}
			set
			{
				_passDoorUpperLeft = value;
			}
		}

		/// <summary>
		/// Schlupftürblatt obere rechte Ecke
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		public XY PassDoorUpperRight
		{
			get
			{
				return _passDoorUpperRight;
			}
			set
			{
				_passDoorUpperRight = value;
			}
		}

		/// <summary>
		/// Schnitthöhe
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		public XY CrossSection
		{
			get
			{
				return _crossSection;
			}
			set
			{
				_crossSection = value;
			}
		}

		/// <summary>
		/// Creates all six sections and numbers them 1 to 6, so every slot holds an object whatever
		/// SectionCount is later set to.
		/// </summary>
		public SectionalDoorDoorLeaf()
		{
			for (int i = 0; i < 6; i++)
			{
				_sections[i] = new SectionalDoorDoorLeafSection();
				_sections[i].Number = i + 1;
			}
		}

		/// <summary>
		/// Appends to commands the drawing commands for this leaf in one view. data must be a
		/// SectionalDoor, since its construction, track system and specifications are read. Views
		/// not handled by the switch still get the section tagging and the two UCS moves, but no
		/// geometry.
		/// </summary>
		public void Draw(List<Command> commands, Views views, XY location, object data)
		{
			// The as cast yields null for any other type, and the next line then throws a
			// NullReferenceException.
			SectionalDoor sectionalDoor = data as SectionalDoor;
			SectionalDoorConstruction construction = sectionalDoor.Construction;
			SectionalDoorTrackSystem trackSystem = sectionalDoor.TrackSystem;
			// Moves the origin to location so everything below is drawn relative to 0,0; the
			// matching reverse move must come after all other commands.
			commands.Add(new Ucs
			{
				Option = "move",
				Origin = new XY
				{
					X = location.X,
					Y = location.Y
				}
			});
			double orderWidth = sectionalDoor.Specifications.OrderWidth;
			double orderHeight = sectionalDoor.Specifications.OrderHeight;
			// The floor seal and several dimensions reach 15 units past each side of the order
			// width.
			double sealOverhang = 15.0;
			double sectionBottom = 0.0;
			// Character code of the first cut-mark letter: 65 is 'A'. The elevation may change it
			// to 67, which is 'C'.
			int sectionLetter = 65;
			double x = 0.0;
			double y = 0.0;
			double dimensionX = 0.0;
			double frameHeight = 0.0;
			// Tags every section with its role before any view is drawn, because section.Draw
			// receives the section with this model set. Example with SectionCount 4, PassDoor set,
			// PassDoorSectionCount 4 and PassDoorLockSection 2: section 1 becomes bottom plus
			// pass-door bottom, 2 becomes lock plus pass-door lock, 3 becomes middle plus
			// pass-door middle, and 4 becomes head plus pass-door head.
			for (int i = 1; i <= SectionCount; i++)
			{
				SectionalDoorDoorLeafSection section = Sections[i - 1];
				if (i == 1)
				{
					section.SectionModel = SectionModel.Bodensektion;
					if (PassDoor)
					{
						section.SectionModel |= SectionModel.Schlupftürbodensektion;
					}
				}
				else if (i == 2)
				{
					// The second section is tested before the top one, so with only two sections
					// the top section is tagged as lock, not head. Here the pass-door flag is
					// added regardless of PassDoorSectionCount.
					section.SectionModel = SectionModel.Schlosssektion;
					if (PassDoor)
					{
						if (i == PassDoorLockSection)
						{
							section.SectionModel |= SectionModel.Schlupftürschlosssektion;
						}
						else
						{
							section.SectionModel |= SectionModel.Schlupftürmiddelsektion;
						}
					}
				}
				else if (i == SectionCount)
				{
					// Reached only when SectionCount is at least 3, so the top section is neither
					// the first nor the second.
					section.SectionModel = SectionModel.Kopfsektion;
					if (PassDoor && i == PassDoorSectionCount)
					{
						section.SectionModel |= SectionModel.Schlupftürkopfsektion;
					}
				}
				else
				{
					section.SectionModel = SectionModel.Mittelsektion;
					// Middle sections below PassDoorSectionCount get the pass-door lock or middle
					// flag, the one at PassDoorSectionCount gets the pass-door head flag, and
					// those above get neither.
					if (PassDoor && i < PassDoorSectionCount)
					{
						if (i == PassDoorLockSection)
						{
							section.SectionModel |= SectionModel.Schlupftürschlosssektion;
						}
						else
						{
							section.SectionModel |= SectionModel.Schlupftürmiddelsektion;
						}
					}
					else if (PassDoor && i == PassDoorSectionCount)
					{
						section.SectionModel |= SectionModel.Schlupftürkopfsektion;
					}
				}
			}
			// Only the exact flag values listed match; any other combination of views goes
			// straight to the closing UCS move.
			switch (views)
			{
			case Views.FrontElevation:
			case Views.FrontElevation | Views.Combination:
				if (!PassDoor)
				{
					// Without a pass door the seal is a band filled in colour 9, from -15 to
					// orderWidth + 15 and FloorSealHeight high. The points run bottom-left,
					// top-left, bottom-right, top-right, the order a SOLID needs to fill a
					// rectangle instead of a bow tie.
					commands.Add(new Cecolor
					{
						ColorIndex = 9
					});
					commands.Add(new Solid
					{
						Point1 = new XY
						{
							X = 0.0 - sealOverhang,
							Y = 0.0
						},
						Point2 = new XY
						{
							X = 0.0 - sealOverhang,
							Y = FloorSealHeight
						},
						Point3 = new XY
						{
							X = orderWidth + sealOverhang,
							Y = 0.0
						},
						Point4 = new XY
						{
							X = orderWidth + sealOverhang,
							Y = FloorSealHeight
						}
					});
					// Switches back to colour 256, ByLayer, so the outlines that follow are not
					// drawn in the fill colour.
					commands.Add(new Cecolor
					{
						ColorIndex = 256
					});
					// In-opening installation draws only two lines across the order width, at Y 1
					// and at the seal height. Other installations get a closed outline widened by
					// the overhang on both sides.
					if (trackSystem.Installation == DoorInstallation.InÖffnung)
					{
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices = new List<Vertex>
							{
								new Vertex
								{
									X = 0.0,
									Y = 1.0,
									Bulge = 0.0
								},
								new Vertex
								{
									X = orderWidth,
									Y = 1.0,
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
									X = 0.0,
									Y = FloorSealHeight,
									Bulge = 0.0
								},
								new Vertex
								{
									X = orderWidth,
									Y = FloorSealHeight,
									Bulge = 0.0
								}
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
								new Vertex
								{
									X = 0.0 - sealOverhang,
									Y = 1.0,
									Bulge = 0.0
								},
								new Vertex
								{
									X = 0.0 - sealOverhang,
									Y = FloorSealHeight,
									Bulge = 0.0
								},
								new Vertex
								{
									X = orderWidth + sealOverhang,
									Y = FloorSealHeight,
									Bulge = 0.0
								},
								new Vertex
								{
									X = orderWidth + sealOverhang,
									Y = 1.0,
									Bulge = 0.0
								}
							}
						});
					}
				}
				else
				{
					// With a pass door there is no fill, only a closed outline whose top is at the
					// literal 25 rather than at FloorSealHeight.
					commands.Add(new Cecolor
					{
						ColorIndex = 256
					});
					commands.Add(new Pline
					{
						Flags = (int)PlineFlags.Closed,
						Vertices = new List<Vertex>
						{
							new Vertex
							{
								X = 0.0 - sealOverhang,
								Y = 1.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = 0.0 - sealOverhang,
								Y = 25.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = orderWidth + sealOverhang,
								Y = 25.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = orderWidth + sealOverhang,
								Y = 1.0,
								Bulge = 0.0
							}
						}
					});
				}
				// Starts the dimension chain on the left, 450 units out: the seal height, then an
				// ordinate with a plus prefix at the seal top.
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 0.0 - sealOverhang,
						Y = FloorSealHeight
					},
					EndPoint = new XY
					{
						X = 0.0 - sealOverhang,
						Y = 0.0
					},
					Location = new XY
					{
						X = 0.0 - sealOverhang - 450.0,
						Y = FloorSealHeight
					},
					TextOverride = "<>"
				});
				commands.Add(new Dimordinate
				{
					UseXAxis = false,
					StartPoint = new XY
					{
						X = 0.0 - sealOverhang,
						Y = FloorSealHeight
					},
					EndPoint = new XY
					{
						X = 0.0 - sealOverhang - 600.0,
						Y = FloorSealHeight + 100.0
					},
					TextOverride = "+<>"
				});
				// Stacks the sections from the seal top. Example: FloorSealHeight 25 and four
				// sections 500 high give bottoms of 25, 525, 1025 and 1525, and y ends at 2025.
				y = FloorSealHeight;
				for (int j = 1; j <= SectionCount; j++)
				{
					SectionalDoorDoorLeafSection section = Sections[j - 1];
					sectionBottom = y;
					y = sectionBottom + section.Height;
					section.Draw(commands, views, new XY
					{
						X = 0.0,
						Y = sectionBottom
					}, sectionalDoor);
					// One vertical dimension per section height, on the same 450 offset as the
					// seal dimension so that they form one chain.
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = 0.0 - sealOverhang,
							Y = sectionBottom
						},
						EndPoint = new XY
						{
							X = 0.0 - sealOverhang,
							Y = y
						},
						Location = new XY
						{
							X = 0.0 - sealOverhang - 450.0,
							Y = sectionBottom
						},
						TextOverride = ""
					});
					// The top-most ordinate gets a leader rising 100 units; the others run
					// straight out at their own height.
					if (j == SectionCount)
					{
						commands.Add(new Dimordinate
						{
							UseXAxis = false,
							StartPoint = new XY
							{
								X = 0.0 - sealOverhang,
								Y = y
							},
							EndPoint = new XY
							{
								X = 0.0 - sealOverhang - 600.0,
								Y = y + 100.0
							},
							TextOverride = "+<>"
						});
					}
					else
					{
						commands.Add(new Dimordinate
						{
							UseXAxis = false,
							StartPoint = new XY
							{
								X = 0.0 - sealOverhang,
								Y = y
							},
							EndPoint = new XY
							{
								X = 0.0 - sealOverhang - 600.0,
								Y = y
							},
							TextOverride = "+<>"
						});
					}
				}
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 0.0 - sealOverhang,
						Y = 0.0
					},
					EndPoint = new XY
					{
						X = 0.0 - sealOverhang,
						Y = y
					},
					Location = new XY
					{
						X = 0.0 - sealOverhang - 1000.0,
						Y = 0.0
					},
					TextOverride = Resources.DoorLeaf + " <>"
				});
				// Overall width including both overhangs, placed 300 above the top, or 450 with a
				// pass door to leave room for the pass-door row at 250.
				commands.Add(new Dimhorizontal
				{
					StartPoint = new XY
					{
						X = 0.0 - sealOverhang,
						Y = y
					},
					EndPoint = new XY
					{
						X = orderWidth + sealOverhang,
						Y = y
					},
					Location = new XY
					{
						X = 0.0 - sealOverhang,
						Y = y + ((!PassDoor) ? 300.0 : 450.0)
					},
					TextOverride = Resources.DoorLeaf + " <>"
				});
				if (PassDoor)
				{
					// Pass-door dimensions are rounded to 0.1, and the rounding is set back to 1.0
					// once they are done.
					commands.Add(new Dimrnd
					{
						Nearest = 0.1
					});
					// Three horizontal dimensions split the width at the pass-door corners moved
					// 39 units inward, floored on the left and ceiled on the right. The middle
					// dimension is marked approximate with a tilde.
					commands.Add(new Dimhorizontal
					{
						StartPoint = new XY
						{
							X = 0.0 - sealOverhang,
							Y = y
						},
						EndPoint = new XY
						{
							X = Math.Floor(PassDoorUpperLeft.X + 39.0),
							Y = PassDoorUpperRight.Y
						},
						Location = new XY
						{
							X = 0.0 - sealOverhang,
							Y = y + 250.0
						},
						TextOverride = "<>"
					});
					commands.Add(new Dimhorizontal
					{
						StartPoint = new XY
						{
							X = Math.Floor(PassDoorUpperLeft.X + 39.0),
							Y = PassDoorUpperLeft.Y
						},
						EndPoint = new XY
						{
							X = Math.Ceiling(PassDoorUpperRight.X - 39.0),
							Y = PassDoorUpperRight.Y
						},
						Location = new XY
						{
							X = PassDoorUpperLeft.X + 39.0,
							Y = y + 250.0
						},
						TextOverride = "~<>"
					});
					commands.Add(new Dimhorizontal
					{
						StartPoint = new XY
						{
							X = Math.Ceiling(PassDoorUpperRight.X - 39.0),
							Y = PassDoorUpperLeft.Y
						},
						EndPoint = new XY
						{
							X = orderWidth + sealOverhang,
							Y = y
						},
						Location = new XY
						{
							X = PassDoorUpperLeft.X + 39.0,
							Y = y + 250.0
						},
						TextOverride = "<>"
					});
					commands.Add(new Dimrnd
					{
						Nearest = 1.0
					});
					// Pass-door height at its right corner. The label is a tilde followed by Y + 5
					// rounded up to a multiple of 5; for example, Y 2003 gives ceil(2008 / 5) * 5
					// = 2010, shown as ~2010.
					commands.Add(new Dimvertical
					{
						StartPoint = new XY
						{
							X = PassDoorUpperRight.X,
							Y = 0.0
						},
						EndPoint = new XY
						{
							X = PassDoorUpperRight.X,
							Y = PassDoorUpperRight.Y
						},
						Location = new XY
						{
							X = PassDoorUpperRight.X + 300.0,
							Y = 0.0
						},
						TextOverride = $"~{Math.Ceiling((PassDoorUpperRight.Y + 5.0) / 5.0) * 5.0}"
					});
				}
				// Clears the cut position before searching, so a value from an earlier Draw cannot
				// carry over.
				CrossSection.X = 0.0;
				CrossSection.Y = 0.0;
				// Tracks each section's bottom in step with the stacking above, starting at the
				// seal top.
				sectionBottom = FloorSealHeight;
				for (int k = 1; k <= SectionCount; k++)
				{
					SectionalDoorDoorLeafSection section = Sections[k - 1];
					// Sets the horizontal cut Y from the third section and from every section with
					// an opening; with a pass door, only pass-door sections count. Later matches
					// overwrite earlier ones, so the top-most match decides.
					if (k == 3 || (section.Opening != 0 && !PassDoor) || (section.Opening != 0 && PassDoor && k <= PassDoorSectionCount))
					{
						if (section.SectionMotif == SectionMotif.Sicke)
						{
							// For the Sicke motif the cut height depends on the section height
							// cast to int. Heights not listed leave Y as it was, which is either 0
							// or an earlier section's value.
							switch ((int)section.Height)
							{
							case 400:
							case 525:
								CrossSection.Y = sectionBottom + 189.375;
								break;
							case 350:
							case 375:
							case 425:
							case 500:
								CrossSection.Y = sectionBottom + 180.0;
								break;
							case 450:
								CrossSection.Y = sectionBottom + 217.5;
								break;
							default:
								break;
							}
						}
						else
						{
							// Otherwise the cut goes through the middle; for example, a section
							// 500 high with its bottom at 525 gives Y 775.
							CrossSection.Y = sectionBottom + section.Height * 0.5;
						}
					}
					// With a pass door, X is overwritten with the chosen field distance of each
					// section in turn, so the last section decides. Without one, X becomes the
					// largest opening distance over all sections.
					if (PassDoor)
					{
						switch (PassDoorField)
						{
						case 1:
							CrossSection.X = section.FieldDistance1;
							break;
						case 2:
							CrossSection.X = section.FieldDistance2;
							break;
						case 3:
							CrossSection.X = section.FieldDistance3;
							break;
						case 4:
							CrossSection.X = section.FieldDistance4;
							break;
						case 5:
							CrossSection.X = section.FieldDistance5;
							break;
						case 6:
							CrossSection.X = section.FieldDistance6;
							break;
						case 7:
							CrossSection.X = section.FieldDistance7;
							break;
						case 8:
							CrossSection.X = section.FieldDistance8;
							break;
						}
					}
					else
					{
						if (CrossSection.X < section.OpeningDistance1)
						{
							CrossSection.X = section.OpeningDistance1;
						}
						if (CrossSection.X < section.OpeningDistance2)
						{
							CrossSection.X = section.OpeningDistance2;
						}
						if (CrossSection.X < section.OpeningDistance3)
						{
							CrossSection.X = section.OpeningDistance3;
						}
						if (CrossSection.X < section.OpeningDistance4)
						{
							CrossSection.X = section.OpeningDistance4;
						}
						if (CrossSection.X < section.OpeningDistance5)
						{
							CrossSection.X = section.OpeningDistance5;
						}
						if (CrossSection.X < section.OpeningDistance6)
						{
							CrossSection.X = section.OpeningDistance6;
						}
						if (CrossSection.X < section.OpeningDistance7)
						{
							CrossSection.X = section.OpeningDistance7;
						}
						if (CrossSection.X < section.OpeningDistance8)
						{
							CrossSection.X = section.OpeningDistance8;
						}
					}
					sectionBottom += section.Height;
				}
				// If no section supplies a distance above 0, X falls back to a fixed 432.5.
				if (CrossSection.X == 0.0)
				{
					CrossSection.X = 432.5;
				}
				// In a combined view the lettering starts at 'C' instead of 'A'.
				sectionLetter = (((views & Views.Combination) == Views.Combination) ? 67 : 65);
				// The vertical cut line and its marks appear only in the plain front elevation.
				// The letter is then advanced, so the horizontal cut is 'B' here and 'C' in a
				// combined view.
				if (views == Views.FrontElevation)
				{
					commands.Add(new Cecolor
					{
						ColorIndex = 8
					});
					commands.Add(new Celtype
					{
						LineTypeName = "CENTER"
					});
					// The vertical cut line runs from 200 below the floor to 200 above the order
					// height.
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices = new List<Vertex>
						{
							new Vertex
							{
								X = CrossSection.X,
								Y = -200.0,
								Bulge = 0.0
							},
							new Vertex
							{
								X = CrossSection.X,
								Y = orderHeight + 200.0,
								Bulge = 0.0
							}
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
					// Inserts the cut annotation block at both ends, rotated 270 and scaled by 30,
					// with the letter 200 units to its right.
					commands.Add(new Insert
					{
						Name = Resources.ANNCROSSSECTION,
						Position = new XY
						{
							X = CrossSection.X,
							Y = -150.0
						},
						Rotation = 270.0,
						ScaleX = 30.0,
						ScaleY = 30.0
					});
					commands.Add(new Insert
					{
						Name = Resources.ANNCROSSSECTION,
						Position = new XY
						{
							X = CrossSection.X,
							Y = orderHeight + 150.0
						},
						Rotation = 270.0,
						ScaleX = 30.0,
						ScaleY = 30.0
					});
					// Text height is 70 in a combined view and 90 otherwise, the same rule used
					// for every cut letter.
					commands.Add(new Text
					{
						Justify = "mc",
						Position = new XY
						{
							X = CrossSection.X + 200.0,
							Y = -150.0
						},
						Height = (((views & Views.Combination) == Views.Combination) ? 70 : 90),
						Rotation = 0.0,
						Contents = new string((char)sectionLetter, 1)
					});
					commands.Add(new Text
					{
						Justify = "mc",
						Position = new XY
						{
							X = CrossSection.X + 200.0,
							Y = orderHeight + 150.0
						},
						Height = (((views & Views.Combination) == Views.Combination) ? 70 : 90),
						Rotation = 0.0,
						Contents = new string((char)sectionLetter, 1)
					});
					sectionLetter++;
				}
				// The horizontal cut line is drawn in both front-elevation variants at
				// CrossSection.Y, 300 units past each side.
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
						new Vertex
						{
							X = -300.0,
							Y = CrossSection.Y,
							Bulge = 0.0
						},
						new Vertex
						{
							X = orderWidth + 300.0,
							Y = CrossSection.Y,
							Bulge = 0.0
						}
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
				// The annotation blocks sit at -250 and orderWidth + 250, unrotated, with the
				// letters 200 units above them.
				commands.Add(new Insert
				{
					Name = Resources.ANNCROSSSECTION,
					Position = new XY
					{
						X = -250.0,
						Y = CrossSection.Y
					},
					Rotation = 0.0,
					ScaleX = 30.0,
					ScaleY = 30.0
				});
				commands.Add(new Insert
				{
					Name = Resources.ANNCROSSSECTION,
					Position = new XY
					{
						X = orderWidth + 250.0,
						Y = CrossSection.Y
					},
					Rotation = 0.0,
					ScaleX = 30.0,
					ScaleY = 30.0
				});
				commands.Add(new Text
				{
					Justify = "mc",
					Position = new XY
					{
						X = -250.0,
						Y = CrossSection.Y + 200.0
					},
					Height = (((views & Views.Combination) == Views.Combination) ? 70 : 90),
					Rotation = 0.0,
					Contents = new string((char)sectionLetter, 1)
				});
				commands.Add(new Text
				{
					Justify = "mc",
					Position = new XY
					{
						X = orderWidth + 250.0,
						Y = CrossSection.Y + 200.0
					},
					Height = (((views & Views.Combination) == Views.Combination) ? 70 : 90),
					Rotation = 0.0,
					Contents = new string((char)sectionLetter, 1)
				});
				break;
			// Side cross-section: all sections are stacked along Y, shifted 25 units in X for the
			// three Iso variants and left at X 0 otherwise.
			case Views.CrossSectionAA:
			case Views.CrossSectionCC:
			{
				commands.Add(new Cecolor
				{
					ColorIndex = 256
				});
				DoorleafVariant doorleafVariant = DoorleafVariant;
				if (doorleafVariant == DoorleafVariant.Iso20 || doorleafVariant == DoorleafVariant.Iso45 || doorleafVariant == DoorleafVariant.Iso70)
				{
					x = 25.0;
				}
				y = FloorSealHeight;
				for (int l = 0; l < SectionCount; l++)
				{
					SectionalDoorDoorLeafSection section = Sections[l];
					sectionBottom = y;
					y = sectionBottom + section.Height;
					section.Draw(commands, views, new XY
					{
						X = x,
						Y = sectionBottom
					}, sectionalDoor);
				}
				commands.Add(new Cecolor
				{
					ColorIndex = 256
				});
				// The coordinating-size dimension covers the order height. It sits at X 0 for
				// in-opening installation and at minus the wall thickness otherwise, and is placed
				// 250 further left.
				if (trackSystem.Installation == DoorInstallation.InÖffnung)
				{
					dimensionX = 0.0;
				}
				else
				{
					dimensionX = 0.0 - construction.WallThickness;
				}
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 0.0 + dimensionX,
						Y = 0.0
					},
					EndPoint = new XY
					{
						X = 0.0 + dimensionX,
						Y = sectionalDoor.Specifications.OrderHeight
					},
					Location = new XY
					{
						X = 0.0 + dimensionX - 250.0,
						Y = 0.0
					},
					TextOverride = Resources.CoordinatingSizeAbbr + " <>"
				});
				dimensionX = 0.0;
				// Frame height is the order height plus an allowance: 110 in general, 210 for
				// Iso45 and 245 for Iso70 with front-mounted torsion springs. Other variants leave
				// it at 0. Example: order height 2500, Iso45 with front torsion gives 2710.
				switch (DoorleafVariant)
				{
				case DoorleafVariant.Iso20:
					frameHeight = sectionalDoor.Specifications.OrderHeight + 110.0;
					break;
				case DoorleafVariant.Iso45:
					if (trackSystem.SpringTechnology == SpringTechnology.TorsionfederVorneliegend)
					{
						frameHeight = sectionalDoor.Specifications.OrderHeight + 210.0;
					}
					else
					{
						frameHeight = sectionalDoor.Specifications.OrderHeight + 110.0;
					}
					break;
				case DoorleafVariant.Iso70:
					if (trackSystem.SpringTechnology == SpringTechnology.TorsionfederVorneliegend)
					{
						frameHeight = sectionalDoor.Specifications.OrderHeight + 245.0;
					}
					else
					{
						frameHeight = sectionalDoor.Specifications.OrderHeight + 110.0;
					}
					break;
				}
				// The frame dimension runs from X 0 and is placed 300 units to the right.
				commands.Add(new Dimvertical
				{
					StartPoint = new XY
					{
						X = 0.0 + dimensionX,
						Y = 0.0
					},
					EndPoint = new XY
					{
						X = 0.0 + dimensionX,
						Y = frameHeight
					},
					Location = new XY
					{
						X = 0.0 + dimensionX + 300.0,
						Y = 0.0
					},
					TextOverride = Resources.FrameDimensionAbbr + " <>"
				});
				break;
			}
			// Section B-B draws one representative section instead of the stack, at Y 25 for the
			// Iso variants and at 0 otherwise.
			case Views.CrossSectionBB:
			{
				commands.Add(new Cecolor
				{
					ColorIndex = 256
				});
				// The variant is read from sectionalDoor.DoorLeaf, not from this instance's own
				// property.
				DoorleafVariant doorleafVariant = sectionalDoor.DoorLeaf.DoorleafVariant;
				if (doorleafVariant == DoorleafVariant.Iso20 || doorleafVariant == DoorleafVariant.Iso45 || doorleafVariant == DoorleafVariant.Iso70)
				{
					y = 25.0;
				}
				// index starts at 1, so the second section is drawn when nothing matches; with
				// three or more sections, the third always matches.
				int index = 1;
				for (int m = 0; m < SectionCount; m++)
				{
					SectionalDoorDoorLeafSection section = Sections[m];
					// Uses the same selection rule as the front elevation, but with a zero-based
					// index. Here m == 2 is the third section and m < PassDoorSectionCount
					// covers the same pass-door sections. The last matching index wins.
					if (m == 2 || (section.Opening != 0 && !PassDoor) || (section.Opening != 0 && PassDoor && m < PassDoorSectionCount))
					{
						index = m;
					}
				}
				// Drawn at X 0 with no stacking offset, so only this section's own geometry
				// appears.
				Sections[index].Draw(commands, views, new XY
				{
					X = 0.0,
					Y = y
				}, sectionalDoor);
				break;
			}
			}
			// Undoes the first origin shift by moving by minus location, which returns the caller
			// to its own coordinate system. Every case reaches this point, since none returns
			// early.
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
}
