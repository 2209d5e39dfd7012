/*
 * Builds the horizontal section through one side jamb of a tubular frame grid panel as a list of
 * drafting commands: UCS moves, block inserts, polylines, colour and layer switches and dimension
 * settings. DrawJamb moves the UCS to the given location and then lays the parts out along X,
 * starting at the margin. It draws the optional widening, then the optional stiffener tube, then
 * either a fixed glazed frame or a door frame with leaf, hinge, handles and exit device. Each X
 * offset is the previous part's end plus a width read from instance fields, so the order of these
 * offsets matters. At the end the UCS is moved back by the same amount, leaving the coordinate
 * system where the list found it.
 */
using Telderel.CAD.Drafting;
using System;
using System.Collections.Generic;
using Telderel.CAD.Cabinet;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Model
{
    public partial class TubularFrameGridPanel
    {
		/// <summary>
		/// Draws the horizontal section of one jamb as CAD commands appended to the list, in
		/// coordinates relative to location. The right jamb is the mirror image of the left one:
		/// every X offset is multiplied by xFactor and every block is inserted with ScaleX =
		/// mirrorScaleX, both -1 for JointDetail.Right.
		/// </summary>
		internal void DrawJamb(JointDetail detail, List<Command> commands, Views views, XY location, object data)
	    {
		    // data is expected to be a TubularFrameGrid; any other object leaves grid null and the
		    // next line throws.
		    TubularFrameGrid grid = data as TubularFrameGrid;
			// The prefix and frame depth are stored in fields before any block name or Y
			// coordinate is built. Every block name below starts with _prefix, and the second face
			// line of frame and glass sits at Y = _frameDepth.
			_prefix = grid.GetPrefix();
			_frameDepth = grid.GetFrameDepth();
			SetProfileValues(grid);

		    // For the stiffener, hinge, handle set and exit device, an empty name means the part
		    // is skipped, because each of those inserts checks for string.Empty.
		    string widening = string.Empty;
			string stiffner = string.Empty;
			// Casting to int drops any fractional part of the glass thickness before it goes into
			// the bead block name.
			string glazingBead = $"{_prefix}-HS-GLASLEISTE-{(int)this.GlassThickness}MM";
			string frame = string.Empty;
			string flap = string.Empty;
			string doorHinge = string.Empty;
			string doorHandle = string.Empty;
			string emergencyExitDevice = string.Empty;
			// barStartX, barEndX, barY and barBackY stay 0 unless an emergency exit device is
			// selected; they place the bar outline relative to the lock point.
			double barStartX = 0;
			double barEndX = 0;
			double barY = 0;
			double barBackY = 0;

		    // stiffenerTube keeps Ohne, so no stiffener is drawn, when detail is neither Left nor
		    // Right.
		    TubularFrameJambStiffnerTube stiffenerTube = TubularFrameJambStiffnerTube.Ohne;
		    DoorPanelOperation doorPanelOperation = DoorPanelOperation.Unbekannt;

		    // margin plus wideningWidth is the running X origin: every later part starts at margin
		    // + wideningWidth. The distance is measured along +X on the left jamb and along -X on
		    // the right jamb.
		    double margin = 0;
		    double wideningWidth = 0;

		    double xFactor = 1;
		    double mirrorScaleX = 1;

		    double doorProfileX = 0;
		    double glazingBeadX = 0;

		    double frameX = 0;

		    // Both are overwritten in each Part case that reads them, so the initial 1 is never
		    // used in a drawn coordinate.
		    double v_XAlu = 1;
		    double frameProfileEndX = 1;

			// Festsetzung des xFactors und Offset der -> Seite anhand der Args übersteuern
			switch (detail)
		    {
				// A JointDetail other than Left or Right keeps xFactor 1, zero margin and
				// widening, and no stiffener, so it draws like an unpadded left jamb.
				case JointDetail.Left:
					xFactor = 1;
					mirrorScaleX = 1;
					margin = LeftMargin;
					wideningWidth = LeftJambWidening;
					stiffenerTube = LeftJambStiffnerTube;
					break;
				case JointDetail.Right:
					xFactor = -1;
					mirrorScaleX = -1;
					margin = RightMargin;
					wideningWidth = RightJambWidening;
					stiffenerTube = RightJambStiffnerTube;
					break;
		    }
            // Horizontal Schnitt

            commands.Add(new Ucs
            {
                Option = "move",
                Origin = new XY
                {
                    X = location.X,
                    Y = location.Y
                }
            });



            // Verbreiterung
            if (wideningWidth > 0)
			{
			    // A frame variant not listed here draws no widening block, yet wideningWidth still
			    // shifts everything after it.
			    switch (grid.FrameVariant)
			    {
		            // Aluminium RS and T0 insert a block named after the widening itself, e.g. a
		            // width of 40 gives the name ending -HS-VERBREITERUNG-40MM.
		            case TubularFrameVariant.AluRS:
			        case TubularFrameVariant.AluT0:
                        widening = $"{_prefix}-HS-VERBREITERUNG-{wideningWidth}MM";
                        commands.Add(new Insert
                        {
                            Name = widening,
                            Position = new XY { X = margin * xFactor, Y = 0 },
                            Rotation = 0,
                            ScaleX = mirrorScaleX,
                            ScaleY = 1
                        });
                        break;
					case TubularFrameVariant.AluT30:
					case TubularFrameVariant.AluT90:
					    // For T30 and T90 only a 52 widening has its own block; any other width
					    // uses the one-unit generic block stretched below.
					    if (wideningWidth == 52)
					    {
					        widening = $"{_prefix}-HS-VERBREITERUNG-52MM";
					        commands.Add(new Insert
					        {
					            Name = widening,
					            Position = new XY { X = margin * xFactor, Y = 0 },
					            Rotation = 0,
					            ScaleX = mirrorScaleX,
					            ScaleY = 1
					        });
					    }
					    else
					    {
					        // The generic block is scaled in X by the widening itself, so it must
					        // be drawn one unit wide; wideningWidth * xFactor also mirrors it on the
					        // right jamb.
					        widening = $"{_prefix}-HS-VERBREITERUNG";
					        commands.Add(new Insert
					        {
					            Name = widening,
					            Position = new XY { X = margin * xFactor, Y = 0 },
					            Rotation = 0,
					            ScaleX = wideningWidth * xFactor,
					            ScaleY = 1
					        });
					    }
					        break;
					case TubularFrameVariant.StlRS:
					case TubularFrameVariant.StlT30:
                        // For steel variants both branches build the same name, since wideningWidth
                        // is 53 in the first one.
                        if (wideningWidth == 53)
					    {
					        widening = $"{_prefix}-HS-VERBREITERUNG-53MM";
					        commands.Add(new Insert
					        {
					            Name = widening,
					            Position = new XY { X = margin * xFactor, Y = 0 },
					            Rotation = 0,
					            ScaleX = mirrorScaleX,
					            ScaleY = 1
					        });
					    }
					    else
					    {
					        widening = $"{_prefix}-HS-VERBREITERUNG-{wideningWidth}MM";
					        commands.Add(new Insert
					        {
					            Name = widening,
					            Position = new XY { X = margin * xFactor, Y = 0 },
					            Rotation = 0,
					            ScaleX = mirrorScaleX,
					            ScaleY = 1
					        });
					    }
					        break;
			    }

				// The widening is dimensioned only in DetailB and DetailD. Dimscale goes to 10 and
				// Dimtix on for this one dimension, then Dimtix goes off and Dimscale back to 20.
				// Example: margin 10 and width 52 on the right jamb give a dimension from X -10 to
				// X -62, placed at Y -200.
				if (views == Views.DetailB || views == Views.DetailD)
				{
					commands.Add(new Dimscale
					{
						Scale = 10
					});
					commands.Add(new Dimtix
					{
						BetweenOn = true
					});
					commands.Add(new Dimhorizontal
					{
						StartPoint = new XY { X = margin * xFactor, Y = 0 },
						EndPoint = new XY { X = (margin + wideningWidth) * xFactor, Y = 0 },
						Location = new XY { X = margin * xFactor, Y = -200 },
						TextOverride = "<>"
					});
					commands.Add(new Dimtix
					{
						BetweenOn = false
					});
					commands.Add(new Dimscale
					{
						Scale = 20
					});
				}

			}

		    // Only the three 50x4 tube sizes map to a block; any other value, including Ohne,
		    // leaves stiffner empty and skips the insert.
		    switch (stiffenerTube)
			{
				case TubularFrameJambStiffnerTube._80x50x4:
					stiffner = $"{_prefix}-HS-80X50X4MM";
					break;
				case TubularFrameJambStiffnerTube._100x50x4:
					stiffner = $"{_prefix}-HS-100X50X4MM";
					break;
				case TubularFrameJambStiffnerTube._120x50x4:
					stiffner = $"{_prefix}-HS-120X50X4MM";
					break;
				default:
					stiffner = string.Empty;
					break;
			}
			// The stiffener starts where the widening ends, so with no widening it sits right at
			// the margin.
			if (stiffner != string.Empty)
			{
				// Stiffner
				commands.Add(new Insert
				{
					Name = stiffner,
					Position = new XY { X = (margin + wideningWidth) * xFactor, Y = 0 },
					Rotation = 0,
					ScaleX = mirrorScaleX,
					ScaleY = 1
				});
			}

		    
			// Festelement, Seitenteil, Oberlicht and Grundelement draw a fixed glazed frame, while
			// Einzeltür and Doppeltür draw a door frame with leaf. Any other part draws nothing
			// between the stiffener and the final UCS move.
			switch (this.Part)
		    {
				// Festanlage
				case TubularFramePart.Festelement:
				case TubularFramePart.Seitenteil:
				case TubularFramePart.Oberlicht:
				case TubularFramePart.Grundelement:
					doorPanelOperation = DoorPanelOperation.Unbekannt;

					// Abschöpfung
					v_XAlu = (margin + wideningWidth);
					// frameProfileEndX is the far edge of the fixed frame profile, and the bead,
					// seal and glass are all placed back from it. Example: margin 10, no widening
					// and a profile width of 60 give v_XAlu 10 and frameProfileEndX 70.
					frameProfileEndX = v_XAlu + _frameProfileWidth;

					// Colour 9 marks two 100-unit lines that continue past the profile end on both
					// faces, Y 0 and Y _frameDepth. Colour 256, ByLayer, is restored right after
					// them.
					commands.Add(new Cecolor
					{
						ColorIndex = 9
					});
                    commands.Add(new Pline
                    {
                        Flags = 0,
                        Vertices =
                            new List<Vertex>
                            {
                                new Vertex { X = frameProfileEndX * xFactor, Y = 0, Bulge = 0 },
                                new Vertex { X = (frameProfileEndX + 100) * xFactor, Y = 0, Bulge = 0 }
                            }
                    });

                    commands.Add(new Pline
                    {
                        Flags = 0,
                        Vertices =
                            new List<Vertex>
                            {
                                new Vertex { X = frameProfileEndX * xFactor, Y = _frameDepth, Bulge = 0 },
                                new Vertex { X = (frameProfileEndX + 100) * xFactor, Y = _frameDepth, Bulge = 0 }
                            }
                    });
					commands.Add(new Cecolor
					{
						ColorIndex = 256
					});

                    // Festanlagenrahmen
					commands.Add(new Insert
					{
						Name = $"{_prefix}-HS-RAHMEN-FEST",
						Position = new XY { X = v_XAlu * xFactor, Y = 0 },
						Rotation = 0,
						ScaleX = mirrorScaleX,
						ScaleY = 1
					});
                    // Glasleiste Scheibe Fest Innen
					commands.Add(new Insert
					{
						Name = glazingBead,
						Position = new XY { X = (frameProfileEndX - this._glazingBeadHeight) * xFactor, Y = 0 },
						Rotation = 0,
						ScaleX = mirrorScaleX,
						ScaleY = 1
					});

					
					// Dichtgummi
					if (grid.FrameVariant == TubularFrameVariant.AluT90)
					{
						// Only AluT90 gets a seal outline, drawn on layer Core, after which the
						// layer is switched back to 0. The single open polyline traces a 15-wide,
						// 5-deep strip on each face of the glass, between frameProfileEndX - 23
						// and - 8. The two strips are joined by a segment along X =
						// frameProfileEndX - 23 that spans the glass thickness.
						commands.Add(new Clayer
						{
							LayerName = "Core"
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices =
								new List<Vertex>
								{
									new Vertex { X = (frameProfileEndX - 23) * xFactor, Y = this._glazingOutsideRevealDepth, Bulge = 0 },
									new Vertex { X = (frameProfileEndX - 8) * xFactor, Y = this._glazingOutsideRevealDepth, Bulge = 0 },
									new Vertex { X = (frameProfileEndX - 8) * xFactor, Y = this._glazingOutsideRevealDepth - 5, Bulge = 0 },
									new Vertex { X = (frameProfileEndX - 23) * xFactor, Y = this._glazingOutsideRevealDepth - 5, Bulge = 0 },
									new Vertex { X = (frameProfileEndX - 23) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness + 5, Bulge = 0 },
									new Vertex { X = (frameProfileEndX - 8) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness + 5, Bulge = 0 },
									new Vertex { X = (frameProfileEndX - 8) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness, Bulge = 0 },
									new Vertex { X = (frameProfileEndX - 23) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness, Bulge = 0 }
								}
						});
						commands.Add(new Clayer
						{
							LayerName = "0"
						});
					}
					// Colour 8 is used for the pane, and the polyline is open, tracing three
					// sides. It comes in at Y = _glazingOutsideRevealDepth from 100 beyond the
					// profile end and stops _glazingOffsetInProfile inside the profile. It then
					// crosses the glass thickness and runs back out, so with a thickness of 10 the
					// two faces are 10 apart.
					commands.Add(new Cecolor
					{
						ColorIndex = 8
					});
                    // Scheibe Fest Außen
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices =
							new List<Vertex>
							{
								new Vertex { X = (frameProfileEndX + 100) * xFactor, Y = this._glazingOutsideRevealDepth, Bulge = 0 },
								new Vertex { X = (frameProfileEndX - this._glazingOffsetInProfile) * xFactor, Y = this._glazingOutsideRevealDepth, Bulge = 0 },
								new Vertex { X = (frameProfileEndX - this._glazingOffsetInProfile) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness, Bulge = 0 },
								new Vertex { X = (frameProfileEndX + 100) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness, Bulge = 0 }
							}
					});
					commands.Add(new Cecolor
					{
						ColorIndex = 256
					});

					// Uses the same bracket as the widening dimension, with Dimscale 10 and Dimtix
					// on, then Dimtix off and Dimscale 20.
					if (views == Views.DetailB || views == Views.DetailD)
					{
						commands.Add(new Dimscale
						{
							Scale = 10
						});
						commands.Add(new Dimtix
						{
							BetweenOn = true
						});
						// Dimensions the fixed frame profile width, from v_XAlu to frameProfileEndX.
						commands.Add(new Dimhorizontal
						{
							StartPoint = new XY { X = v_XAlu * xFactor, Y = 0 },
							EndPoint = new XY { X = frameProfileEndX * xFactor, Y = 0 },
							Location = new XY { X = v_XAlu * xFactor, Y = -200 },
							TextOverride = "<>"
						});
						commands.Add(new Dimtix
						{
							BetweenOn = false
						});
						commands.Add(new Dimscale
						{
							Scale = 20
						});
					}

					break;
                // Türrahmen
				case TubularFramePart.Einzeltür:
				case TubularFramePart.Doppeltür:
					// All door offsets derive from frameX = margin + wideningWidth. The door
					// profile starts _jambProfileWidth further on. glazingBeadX lies
					// _offsetDoorFromFrame further on and also anchors the lock point. v_XAlu, the
					// leaf end, adds _doorProfileWidth to glazingBeadX. doorPanelOperation stays
					// Unbekannt unless the Doppeltür branches below change it.
					doorPanelOperation = DoorPanelOperation.Unbekannt;

					// X Versatz des Flügel-Anfangspunkts
					frameX = margin + wideningWidth;

					// X Versatz des Türrahmenprofil-Anfangspunkts
					doorProfileX = frameX + this._jambProfileWidth;

					// X Versatz des Creppsteg-Anfangspunkts
					glazingBeadX = frameX + this._offsetDoorFromFrame;

					// X Versatz des Flügel-Endpunkts
					v_XAlu = glazingBeadX + this._doorProfileWidth;
                    
					// Handleset values not listed here leave doorHandle empty, so no handle set
					// block is inserted; the Drücker block is inserted separately by its fixed
					// name.
					switch (this.DoorHandleset)
					{
						case DoorHandleset.Drückergarnitur:
							doorHandle = $"{_prefix}-HS-DRUCKER";
							break;
						case DoorHandleset.Wechselgarnitur:
							doorHandle = $"{_prefix}-HS-WECHSEL";
							break;
						case DoorHandleset.WechselgarniturGekröpft:
							doorHandle = $"{_prefix}-HS-GEKROPFT";
							break;
					}

					// Only Druckstange and Panikstange set a device name and bar geometry; other
					// values keep the name empty and the bar values at zero.
					switch (this.EmergencyExitDevice)
					{
						case EmergencyExitDevice.Druckstange:
							emergencyExitDevice = $"{_prefix}-HS-DRUCKSTANGE";
							// Länge 113
							barStartX = 34;
							barEndX = barStartX + 113;
							barY = 100;
							barBackY = 54;
							break;
						case EmergencyExitDevice.Panikstange:
							emergencyExitDevice = $"{_prefix}-HS-PANIKSTANGE";
							// Länge 54
							barStartX = 89;
							// The Panikstange bar runs from lock + 89 to lock + 143, with the
							// front line at depth 134 and a back line at 106.
							barEndX = barStartX + 54;
							barY = 134;
							barBackY = 106;
							break;
					}

					// OpeningDirection chooses the frame, leaf and hinge blocks; a value other
					// than Einwärt or Auswärt leaves doorHinge empty and skips all hinge and
					// handle suppression.
					switch (this.OpeningDirection)
					{
						case OpeningDirection.Einwärt:
							frame = $"{_prefix}-HS-RAHMEN-FLUGEL-EIN";
							flap = $"{_prefix}-HS-FLUGEL-EIN";
							switch (this.DoorHingeModel)
							{
								case DoorHingeModel.Anschraubband2tlg:
								case DoorHingeModel.Anschraubband3tlg:
									// The pivot point picks one of two block sizes per hinge
									// model, and any value other than the first one checked falls
									// back to the second. For example, a pivot of 25 on a screw-on
									// hinge still gives 20MM.
									doorHinge = $"{_prefix}-HS-EIN-BAND-{(DoorHingePivotPoint == 36 ? "36MM" : "20MM")}";
									break;
								case DoorHingeModel.Rollenband3tlg:
									doorHinge = $"{_prefix}-HS-EIN-BAND-{(DoorHingePivotPoint == 13 ? "13MM" : "14MM")}";
									break;
								case DoorHingeModel.Anschweissband2D:
								case DoorHingeModel.Anschweissband3D:
									doorHinge = $"{_prefix}-HS-EIN-BAND-{(DoorHingePivotPoint == 17 ? "17MM" : "15MM")}";
									break;
							}

							switch (this.Part)
							{
								case TubularFramePart.Einzeltür:
									// On a single inward door the left jamb drops the hinge when
									// HingeSide is Links and the handle when it is Rechts; the
									// right jamb does the reverse. So for Links or Rechts each
									// jamb carries either the hinge or the handle, never both.
									switch (detail)
									{
										// Links
										case JointDetail.Left:
											if (this.HingeSide == HingeSide.Links)
											{
												// Kein Band
												doorHinge = string.Empty;
											}
											if (this.HingeSide == HingeSide.Rechts)
											{
												// Kein Drücker
												doorHandle = string.Empty;
											}
											break;
										// Rechts
										case JointDetail.Right:
											if (this.HingeSide == HingeSide.Rechts)
											{
												// Kein Band
												doorHinge = string.Empty;
											}
											if (this.HingeSide == HingeSide.Links)
											{
												// Kein Drücker
												doorHandle = string.Empty;
											}
											break;
									}
									break;
								case TubularFramePart.Doppeltür:
									switch (detail)
									{
										case JointDetail.Left:
											// For an inward double door the left leaf is
											// Standflügel when HingeSide is Rechts, and the right
											// leaf when it is Links; every other case yields
											// Gangflügel.
											doorPanelOperation = (this.HingeSide == HingeSide.Rechts) ? DoorPanelOperation.Standflügel : DoorPanelOperation.Gangflügel;
											break;
										case JointDetail.Right:
											doorPanelOperation = (this.HingeSide == HingeSide.Links) ? DoorPanelOperation.Standflügel : DoorPanelOperation.Gangflügel;
											break;
									}
									// Double doors never draw the handle set. The Standflügel also
									// loses the exit device unless EmergencyExitDevicePassivePanel
									// is true.
									doorHandle = string.Empty;
									// Druckstange Standflügel
									if (doorPanelOperation == DoorPanelOperation.Standflügel && !EmergencyExitDevicePassivePanel)
									{
										emergencyExitDevice = string.Empty;
									}
									break;
							}
							break;

						case OpeningDirection.Auswärt:
							frame = $"{_prefix}-HS-RAHMEN-FLUGEL-AUS";
							flap = $"{_prefix}-HS-FLUGEL-AUS";
							switch (this.DoorHingeModel)
							{
								case DoorHingeModel.Anschraubband2tlg:
								case DoorHingeModel.Anschraubband3tlg:
									doorHinge = $"{_prefix}-HS-AUS-BAND-{(DoorHingePivotPoint == 36 ? "36MM" : "20MM")}";
									break;
								case DoorHingeModel.Rollenband3tlg:
									doorHinge = $"{_prefix}-HS-AUS-BAND-{(DoorHingePivotPoint == 13 ? "13MM" : "14MM")}";
									break;
								case DoorHingeModel.Anschweissband2D:
								case DoorHingeModel.Anschweissband3D:
									doorHinge = $"{_prefix}-HS-AUS-BAND-{(DoorHingePivotPoint == 17 ? "17MM" : "15MM")}";
									break;
							}

							switch (this.Part)
							{
								case TubularFramePart.Einzeltür:
									// The outward single door reverses the inward rule: the left
									// jamb drops the hinge for Rechts and the handle for Links,
									// and the right jamb does the reverse.
									switch (detail)
									{
										// Links
										case JointDetail.Left:
											if (this.HingeSide == HingeSide.Rechts)
											{
												// Kein Band
												doorHinge = string.Empty;
											}
											if (this.HingeSide == HingeSide.Links)
											{
												doorHandle = string.Empty;
											}
											break;
										// Rechts
										case JointDetail.Right:
											if (this.HingeSide == HingeSide.Links)
											{
												// Kein Band
												doorHinge = string.Empty;
											}
											if (this.HingeSide == HingeSide.Rechts)
											{
												// Kein Drücker
												doorHandle = string.Empty;
											}
											break;
									}
									break;
								case TubularFramePart.Doppeltür:
									switch (detail)
									{
										case JointDetail.Left:
											// Outward double doors also invert the inward choice:
											// the left leaf is Standflügel for Links, and the
											// right one for Rechts.
											doorPanelOperation = (this.HingeSide == HingeSide.Links) ? DoorPanelOperation.Standflügel : DoorPanelOperation.Gangflügel;
											break;
										case JointDetail.Right:
											doorPanelOperation = (this.HingeSide == HingeSide.Rechts) ? DoorPanelOperation.Standflügel : DoorPanelOperation.Gangflügel;
											break;
									}
									doorHandle = string.Empty;
									// Druckstange Standflügel
									if (doorPanelOperation == DoorPanelOperation.Standflügel && !EmergencyExitDevicePassivePanel)
									{
										emergencyExitDevice = string.Empty;
									}
									break;
							}
							break;
					}

					// Band
					if (doorHinge != string.Empty)
					{
						// The hinge sits at frameX, the start of the door frame, and only a jamb
						// that keeps its hinge gets the opening projection. The array passes the
						// hinge X already mirrored, the mirror factor, the frame depth, a zero and
						// the frame variant as a number.
						commands.Add(new Insert
						{
							Name = doorHinge,
							Position = new XY { X = frameX * xFactor, Y = 0 },
							Rotation = 0,
							ScaleX = mirrorScaleX,
							ScaleY = 1
						});

						XY clearOpening;
						// Öffnungsriss
						DrawOpenedDoorProjection(commands, views, doorPanelOperation, new[] { frameX * xFactor, mirrorScaleX, _frameDepth, 0, (int)grid.FrameVariant }, out clearOpening);
					}
					// Türrahmen
					commands.Add(new Insert
					{
						Name = frame,
						Position = new XY { X = frameX * xFactor, Y = 0 },
						Rotation = 0,
						ScaleX = mirrorScaleX,
						ScaleY = 1
					});
                    // Scheibe Flügel Innen
                    commands.Add(new Cecolor { ColorIndex = 9 });
                    // The leaf break lines start at v_XAlu, the leaf end, rather than at
                    // frameProfileEndX as in the fixed case. They are again 100 long on both faces
                    // and drawn in colour 9.
                    commands.Add(new Pline
					{
						Flags = 0,
						Vertices =
							new List<Vertex>
							{
								new Vertex { X = (v_XAlu) * xFactor, Y = 0, Bulge = 0 },
								new Vertex { X = (v_XAlu + 100) * xFactor, Y = 0, Bulge = 0 }
							}
					});
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices =
							new List<Vertex>
							{
								new Vertex { X = (v_XAlu) * xFactor, Y = _frameDepth, Bulge = 0 },
								new Vertex { X = (v_XAlu + 100) * xFactor, Y = _frameDepth, Bulge = 0 }
							}
					});
					commands.Add(new Cecolor
					{
						ColorIndex = 256
					});
                    // Türrahmenprofil
					commands.Add(new Insert
					{
						Name = flap,
						Position = new XY { X = doorProfileX * xFactor, Y = 0 },
						Rotation = 0,
						ScaleX = mirrorScaleX,
						ScaleY = 1
					});
                    // Glasleiste Scheibe Flügel Innen
                    commands.Add(new Insert
					{
						Name = glazingBead,
						Position = new XY { X = (v_XAlu - this._glazingBeadHeight) * xFactor, Y = 0 },
						Rotation = 0,
						ScaleX = mirrorScaleX,
						ScaleY = 1
					});
					// Dichtgummi
					if (grid.FrameVariant == TubularFrameVariant.AluT90)
					{
						// Draws the same AluT90 seal outline as the fixed frame, measured back
						// from the leaf end v_XAlu instead of frameProfileEndX.
						commands.Add(new Clayer
						{
							LayerName = "Core"
						});
						commands.Add(new Pline
						{
							Flags = 0,
							Vertices =
								new List<Vertex>
								{
									new Vertex { X = (v_XAlu - 23) * xFactor, Y = this._glazingOutsideRevealDepth, Bulge = 0 },
									new Vertex { X = (v_XAlu - 8) * xFactor, Y = this._glazingOutsideRevealDepth, Bulge = 0 },
									new Vertex { X = (v_XAlu - 8) * xFactor, Y = this._glazingOutsideRevealDepth - 5, Bulge = 0 },
									new Vertex { X = (v_XAlu - 23) * xFactor, Y = this._glazingOutsideRevealDepth - 5, Bulge = 0 },
									new Vertex { X = (v_XAlu - 23) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness + 5, Bulge = 0 },
									new Vertex { X = (v_XAlu - 8) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness + 5, Bulge = 0 },
									new Vertex { X = (v_XAlu - 8) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness, Bulge = 0 },
									new Vertex { X = (v_XAlu - 23) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness, Bulge = 0 }
								}
						});
						commands.Add(new Clayer
						{
							LayerName = "0"
						});
					}
                    // Scheibe Flügel Außen
                    commands.Add(new Cecolor
					{
						ColorIndex = 8
					});
					// The leaf pane follows the fixed pane's outline, with its inner edge at
					// v_XAlu - _glazingOffsetInProfile.
					commands.Add(new Pline
					{
						Flags = 0,
						Vertices =
							new List<Vertex>
							{
								new Vertex { X = (v_XAlu + 100) * xFactor, Y = this._glazingOutsideRevealDepth, Bulge = 0 },
								new Vertex { X = (v_XAlu - this._glazingOffsetInProfile) * xFactor, Y = this._glazingOutsideRevealDepth, Bulge = 0 },
								new Vertex { X = (v_XAlu - this._glazingOffsetInProfile) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness, Bulge = 0 },
								new Vertex { X = (v_XAlu + 100) * xFactor, Y = this._glazingOutsideRevealDepth + this.GlassThickness, Bulge = 0 }
							}
					});
					commands.Add(new Cecolor
					{
						ColorIndex = 256
					});
                    // Schlösser inkl. Fallenfalle
					switch (this.OpeningDirection)
					{
						// All hardware shares the lock point glazingBeadX +
						// _profileToFaceplateLock + BacksetLock, e.g. 80 + 30 + 65 = 175 from the
						// origin, negated on the right jamb. When opening inward, the Drücker goes
						// at Y = _frameDepth, flipped in Y, whenever doorHandle is set. The handle
						// set at Y 0 is drawn only when there is no exit device.
						case OpeningDirection.Einwärt:
							if (doorHandle != string.Empty)
							{
								// Drücker 
								commands.Add(new Insert
								{
									Name = $"{_prefix}-HS-DRUCKER",
									Position = new XY { X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock)) * xFactor, Y = this._frameDepth },
									Rotation = 0,
									ScaleX = mirrorScaleX,
									ScaleY = -1
								});
								
								if (emergencyExitDevice == string.Empty)
								{
									// Drückerwechselgarnitur
									commands.Add(new Insert
									{
										Name = doorHandle,
										Position = new XY { X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock)) * xFactor, Y = 0 },
										Rotation = 0,
										ScaleX = mirrorScaleX,
										ScaleY = 1
									});
								}
							}

							// The exit device block is inserted at Y 0, flipped in Y, so it and
							// its bar line lie on the negative-Y side.
							if (emergencyExitDevice != string.Empty)
							{
								// Panikstange
								commands.Add(new Insert
								{
									Name = emergencyExitDevice,
									Position = new XY { X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock)) * xFactor, Y = 0 },
									Rotation = 0,
									ScaleX = mirrorScaleX,
									ScaleY = -1
								});

								// The bar line lies on the near side, at Y = -barY, so with
								// Druckstange it runs from lock + 34 to lock + 147 at Y = -100.
								commands.Add(new Pline
								{
									Flags = 0,
									Vertices =
										new List<Vertex>
										{
											new Vertex
											{
												X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock) + barStartX) * xFactor,
												Y = -barY,
												Bulge = 0
											},
											new Vertex
											{
												X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock) + barEndX) * xFactor,
												Y = -barY,
												Bulge = 0
											}
										}
								});
								// Only Panikstange gets the second line at -barBackY; Druckstange
								// draws only the line at -barY.
								if (this.EmergencyExitDevice == EmergencyExitDevice.Panikstange)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices =
											new List<Vertex>
											{
												new Vertex
												{
													X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock) + barStartX) * xFactor,
													Y = -barBackY,
													Bulge = 0
												},
												new Vertex
												{
													X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock) + barEndX) * xFactor,
													Y = -barBackY,
													Bulge = 0
												}
											}
									});
								}
							}
							break;

						// Opening outward swaps the faces: the exit device goes unflipped at Y =
						// _frameDepth, and its bar at _frameDepth + barY. For Panikstange this
						// puts the lines at _frameDepth + 134 and _frameDepth + 106.
						case OpeningDirection.Auswärt:
							if (emergencyExitDevice != string.Empty)
							{
								// Panikstange
								commands.Add(new Insert
								{
									Name = emergencyExitDevice,
									Position = new XY { X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock)) * xFactor, Y = this._frameDepth },
									Rotation = 0,
									ScaleX = mirrorScaleX,
									ScaleY = 1
								});

								commands.Add(new Pline
								{
									Flags = 0,
									Vertices =
										new List<Vertex>
										{
											new Vertex {
												X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock) + barStartX ) * xFactor,
												Y = this._frameDepth + barY,
												Bulge = 0
											},
											new Vertex
											{
												X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock) + barEndX) * xFactor,
												Y = this._frameDepth + barY,
                                                Bulge = 0
                                            }
                        }
								});
								if (this.EmergencyExitDevice == EmergencyExitDevice.Panikstange)
								{
									commands.Add(new Pline
									{
										Flags = 0,
										Vertices =
											new List<Vertex>
											{
												new Vertex {
													X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock) + barStartX ) * xFactor,
													Y = this._frameDepth + barBackY,
													Bulge = 0
												},
												new Vertex
												{
													X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock) + barEndX) * xFactor,
													Y = this._frameDepth + barBackY,
                                            Bulge = 0
                                        }
                            }
									});
								}
							}
							
							// Opening outward, the Drücker at Y = _frameDepth is drawn only when
							// there is no exit device, while the handle set at Y 0 is drawn
							// whenever doorHandle is set. For double doors doorHandle is empty, so
							// neither is drawn.
							if (doorHandle != string.Empty)
							{
								if (emergencyExitDevice == string.Empty)
								{
									// Drücker 
									commands.Add(new Insert
									{
										Name = $"{_prefix}-HS-DRUCKER",
										Position = new XY { X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock)) * xFactor, Y = this._frameDepth },
										Rotation = 0,
										ScaleX = mirrorScaleX,
										ScaleY = -1
									});
								}
								
								// Drückerwechselgarnitur
								commands.Add(new Insert
								{
									Name = doorHandle,
									Position = new XY { X = (glazingBeadX + (this._profileToFaceplateLock + this.BacksetLock)) * xFactor, Y = 0 },
									Rotation = 0,
									ScaleX = mirrorScaleX,
									ScaleY = 1
								});
							}
							break;
					}
				    
					// The door dimension spans the door frame and leaf, from frameX to v_XAlu,
					// using the same 10/20 scale bracket. For example, frameX 10 and v_XAlu 10 +
					// 20 + 60 = 90 on the left jamb give a dimension of 80.
					if (views == Views.DetailB || views == Views.DetailD)
					{
						commands.Add(new Dimscale
						{
							Scale = 10
						});
						commands.Add(new Dimtix
						{
							BetweenOn = true
						});
						commands.Add(new Dimhorizontal
						{
							StartPoint = new XY { X = frameX * xFactor, Y = 0 },
							EndPoint = new XY { X = v_XAlu * xFactor, Y = 0 },
							Location = new XY { X = frameX * xFactor, Y = -200 },
							TextOverride = "<>"
						});
						commands.Add(new Dimtix
						{
							BetweenOn = false
						});
						commands.Add(new Dimscale
						{
							Scale = 20
						});
					}
					break;
		    }
            // Horizontal Schnitt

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
}
