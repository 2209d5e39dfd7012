/*
 * Builds the drawing commands for the building construction around a sectional door: the wall
 * opening outline, the filled wall, floor and lintel solids, the opening dimensions and the
 * section label, for one requested view. Draw reads the installation type and top frame cover
 * profile from the door's track system to pick the geometry, while the opening sizes, the wall and
 * floor thickness and the drafting Options come from the inherited Construction members. Every
 * coordinate is relative to a UCS moved to the given location, and the closing move back by the
 * negated location must stay paired with the opening move. Construction solids are drawn in colour
 * index 9, and the colour is reset to 256 (ByLayer) before the dimensions are added.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting.SystemVariables;
using System;
using System.Collections.Generic;
using Telderel.CAD.Drafting;
using Telderel.CAD.Properties;


namespace Telderel.CAD.Model
{
    /// <summary>
    /// Construction information for Sectional door
    /// </summary>
    [Serializable]
    public class SectionalDoorConstruction : Construction
    {
        public SectionalDoorConstruction() { }

        /// <summary>
        /// Draws the construction in the list of commands
        /// </summary>
        /// <param name="commands">the list of commands</param>
        /// <param name="views">the view to draw</param>
        /// <param name="location">the location to draw</param>
        /// <param name="data">the catalog data</param>
        public override void Draw(List<Command> commands, Views views, XY location, object data)
        {
            // The data argument must be a SectionalDoor. The as-cast turns any other object, or
            // null, into null, and reading TrackSystem from it then throws a
            // NullReferenceException before any command is added.
            SectionalDoorTrackSystem trackSystem = (data as SectionalDoor).TrackSystem;

            //move the UCS 
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = location.X, Y = location.Y } });
            // Holds the character code of the section label, which is cast to Char for the text.
            // 65 gives "A - A", 66 gives "B - B" and 67 gives "C - C".
            int countChar = 65;
            // Sign multiplier used to flip chosen coordinates to the other side when the Mirror
            // option is set. With a WallThickness of 300, the AA projection line lies at X = -300
            // normally and at X = 300 when mirrored.
            double projectionThickness = Options.HasFlag(DraftingOptions.Mirror) ? -1 : 1;
            // A views value that matches none of the cases adds nothing here, so only the two UCS
            // moves are emitted.
            switch (views)
            {
                //draws the door view
                case Views.FrontElevation:
                    {
                        // The opening outline is drawn dashed in colour 9 unless continuous
                        // linetype is requested, in which case it uses whatever colour and
                        // linetype are current.
                        if (!Options.HasFlag(DraftingOptions.ContinousLinetype))
                        {
                            commands.Add(new Cecolor() { ColorIndex = 9 });
                            commands.Add(new Celtype() { LineTypeName = "DASHED" });
                        }
                        //draws the drawing lines
                        commands.Add(new Pline()
                        {
                            Flags = (int)PlineFlags.Closed,
                            Vertices = new List<Vertex>() {
                                    new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                    new Vertex() { X = 0, Y = WallOpeningHeight, Bulge = 0 },
                                    new Vertex() { X = WallOpeningWidth, Y = WallOpeningHeight, Bulge = 0 },
                                    new Vertex() { X = WallOpeningWidth, Y = 0, Bulge = 0 }
                                }
                        });

                        // Colour and linetype are reset to ByLayer after the outline, even when
                        // they were not changed, so commands added later by other drawers do not
                        // inherit the dashed style.
                        commands.Add(new Cecolor() { ColorIndex = 256 });
                        commands.Add(new Celtype() { LineTypeName = "ByLayer" });
                        break;
                    }
                // Vertical section through the opening: floor slab, wall face, lintel above the
                // opening, height dimension, level markers and the "A - A" label.
                case Views.CrossSectionAA:
                    {
                        commands.Add(new Cecolor() { ColorIndex = 9 });
                        if (Options.HasFlag(DraftingOptions.Mirror))
                        {
                            // The floor slab lies from level 0 down to -FloorThickness. Its points
                            // are given as left-top, left-bottom, right-top, right-bottom, which
                            // is the crossed order a SOLID needs to fill a rectangle. When
                            // mirrored, the slab starts at a fixed X = -350 instead of at the
                            // wall.
                            commands.Add(new Solid() { Point1 = new XY() { X = -350, Y = 0 }, Point2 = new XY() { X = -350, Y = -FloorThickness }, Point3 = new XY() { X = WallThickness + 150, Y = 0 }, Point4 = new XY() { X = WallThickness + 150, Y = -FloorThickness } });
                        }
                        else
                        {
                            // Not mirrored, the slab runs from the back of the wall to 150 past
                            // its thickness. For example, a WallThickness of 300 gives X from -300
                            // to 450.
                            commands.Add(new Solid() { Point1 = new XY() { X = -WallThickness, Y = 0 }, Point2 = new XY() { X = -WallThickness, Y = -FloorThickness }, Point3 = new XY() { X = WallThickness + 150, Y = 0 }, Point4 = new XY() { X = WallThickness + 150, Y = -FloorThickness } });
                        }

                        // The projection lines are skipped entirely when the HideProjection option
                        // is set.
                        if (!Options.HasFlag(DraftingOptions.HideProjection))
                        {
                            // Vertical line for the wall face, from the floor up to the opening
                            // height, on the side chosen by projectionThickness.
                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>() {
                                new Vertex() { X = -WallThickness*projectionThickness, Y = 0, Bulge = 0 },
                                new Vertex() { X = -WallThickness*projectionThickness, Y = WallOpeningHeight, Bulge = 0 },
                            }
                            });
                            // For the HinterÖffnung installation, a second vertical line at X = 0
                            // marks the other edge of the opening.
                            if (trackSystem.Installation == DoorInstallation.HinterÖffnung)
                            {
                                commands.Add(new Pline()
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>() {
                                new Vertex() { X = 0, Y = 0, Bulge = 0 },
                                new Vertex() { X = 0, Y = WallOpeningHeight, Bulge = 0 },
                            }
                                });
                            }
                        }
                        // Draws the lintel as a solid 500 high directly above the opening. For
                        // example, a WallOpeningHeight of 2500 gives a solid from Y = 2500 to
                        // 3000.
                        if (trackSystem.Installation == DoorInstallation.InÖffnung)
                        {
                            // With InÖffnung and the Angle45Deb top profile, the lintel is 100
                            // wide and sits just beyond the wall, from -(WallThickness + 100) to
                            // -WallThickness. Every other case uses the full wall width from
                            // -WallThickness to 0.
                            if (trackSystem.FrameCoverTopProfile == FrameCoverTopProfile.Angle45Deb)
                            {
                                commands.Add(new Solid() { Point1 = new XY() { X = -(WallThickness + 100), Y = WallOpeningHeight }, Point2 = new XY() { X = -(WallThickness + 100), Y = WallOpeningHeight + 500 }, Point3 = new XY() { X = -(WallThickness), Y = WallOpeningHeight }, Point4 = new XY() { X = -(WallThickness), Y = WallOpeningHeight + 500 } });
                            }
                            else
                            {
                                commands.Add(new Solid() { Point1 = new XY() { X = -(WallThickness), Y = WallOpeningHeight }, Point2 = new XY() { X = -(WallThickness), Y = WallOpeningHeight + 500 }, Point3 = new XY() { X = 0, Y = WallOpeningHeight }, Point4 = new XY() { X = 0, Y = WallOpeningHeight + 500 } });
                            }
                        }
                        else
                        {
                            commands.Add(new Solid() { Point1 = new XY() { X = -(WallThickness), Y = WallOpeningHeight }, Point2 = new XY() { X = -(WallThickness), Y = WallOpeningHeight + 500 }, Point3 = new XY() { X = 0, Y = WallOpeningHeight }, Point4 = new XY() { X = 0, Y = WallOpeningHeight + 500 } });
                        }
                        commands.Add(new Cecolor() { ColorIndex = 256 });
                        // Opening height dimension placed 450 beyond the wall and mirrored with
                        // projectionThickness. The "<>" in the text override is replaced by the
                        // measured value.
                        commands.Add(new Dimvertical() { StartPoint = new XY() { X = - WallThickness * projectionThickness, Y = 0 }, EndPoint = new XY() { X = -WallThickness * projectionThickness, Y = WallOpeningHeight }, Location = new XY() { X = -(WallThickness + 450) * projectionThickness, Y = 0 }, TextOverride = Resources.WallOpeningDimensionAbbr + " <>" });
                        // Ordinate level markers at the floor and at the top of the opening, both
                        // offset 500 outward and flipped with the mirror sign.
                        commands.Add(new Dimordinate() { UseXAxis = false, StartPoint = new XY() {  X = -WallThickness * projectionThickness, Y = 0 }, EndPoint = new XY() { X = -(WallThickness + 500) * projectionThickness, Y = 0}, TextOverride = Resources.Level + "=<>" });
                        commands.Add(new Dimordinate() { UseXAxis = false, StartPoint = new XY() { X = -WallThickness * projectionThickness, Y = WallOpeningHeight }, EndPoint = new XY() { X = -(WallThickness + 500) * projectionThickness, Y = WallOpeningHeight }, TextOverride = "+<>" });
                        countChar = 65;

                        // The "A - A" label is placed at a fixed point below the floor,
                        // independent of the wall and opening sizes.
                        commands.Add(new Text() { Justify = "mc", Position = new XY() { X = 75, Y = -400 }, Height = 90, Rotation = 0, Contents = string.Format("{0} - {0}", (Char)countChar) });
                        break;
                    }
                // Plain BB and BB combined with the Combination flag share this code. The combined
                // flag value is matched as its own case label.
                case Views.CrossSectionBB:
                case Views.CrossSectionBB | Views.Combination:
                    {
                        commands.Add(new Cecolor() { ColorIndex = 9 });

                        //draw the construction for track system in opening
                        if (trackSystem.Installation == DoorInstallation.InÖffnung)
                        {
                            // For InÖffnung, the wall pieces at each jamb are drawn 450 deep along
                            // Y (negated when mirrored) and WallThickness wide outside the
                            // opening. For example, a WallOpeningWidth of 3000 and a WallThickness
                            // of 300 give pieces spanning X from -300 to 0 and from 3000 to 3300.
                            commands.Add(new Solid() { Point1 = new XY() { X = 0, Y = 0 }, Point2 = new XY() { X = -WallThickness, Y = 0 }, Point3 = new XY() { X = 0, Y = 450 * projectionThickness }, Point4 = new XY() { X = -WallThickness, Y = 450 * projectionThickness } });
                            commands.Add(new Solid() { Point1 = new XY() { X = WallOpeningWidth, Y = 0 }, Point2 = new XY() { X = WallOpeningWidth + WallThickness, Y = 0 }, Point3 = new XY() { X = WallOpeningWidth, Y = 450 *projectionThickness }, Point4 = new XY() { X = WallOpeningWidth + WallThickness, Y = 450 *projectionThickness } });

                            commands.Add(new Cecolor() { ColorIndex = 256 });
                            // Width dimension along the opening edge at Y = 0, placed 200 away on
                            // the side chosen by the mirror sign.
                            commands.Add(new Dimhorizontal() { StartPoint = new XY() { X = 0,  Y = 0 }, EndPoint = new XY() { X = WallOpeningWidth, Y = 0 }, Location = new XY() { X = 0, Y = -200*projectionThickness }, TextOverride = Resources.WallOpeningDimensionAbbr + " <>" });

                            // A combined view is labelled "C - C" with text height 70, and a plain
                            // BB view is labelled "B - B" with height 90.
                            countChar = (views & Views.Combination) == Views.Combination? 67: 66;

                            commands.Add(new Text() { Justify = "mc", Position = new XY() { X = WallOpeningWidth / 2, Y = -325 }, Height = (views & Views.Combination ) == Views.Combination? 70: 90, Rotation = 0, Contents = string.Format("{0} - {0}", (Char)countChar) });

                        }
                        else
                        {
                            // For other installations, the wall runs along X: solids 450 long
                            // extend outward from each jamb with a depth of WallThickness, and a
                            // line joins the two at the wall's back face across the opening.
                            commands.Add(new Solid() { Point1 = new XY() { X = 0, Y = 0 }, Point2 = new XY() { X = 0, Y = -WallThickness * projectionThickness }, Point3 = new XY() { X = -450, Y = 0 }, Point4 = new XY() { X = -450, Y = -WallThickness * projectionThickness } });
                            commands.Add(new Pline()
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>() {
                                    new Vertex() { X = 0, Y = -WallThickness * projectionThickness, Bulge = 0 },
                                    new Vertex() { X = WallOpeningWidth, Y = -WallThickness * projectionThickness, Bulge = 0 },
                                }
                            });
                            commands.Add(new Solid() { Point1 = new XY() { X = WallOpeningWidth, Y = 0 }, Point2 = new XY() { X = WallOpeningWidth, Y = -WallThickness * projectionThickness }, Point3 = new XY() { X = WallOpeningWidth + 450, Y = 0 }, Point4 = new XY() { X = WallOpeningWidth + 450, Y = -WallThickness * projectionThickness } });

                            commands.Add(new Cecolor() { ColorIndex = 256 });
                            // The width is measured along the back face of the wall, and the
                            // dimension line is placed 200 beyond it.
                            commands.Add(new Dimhorizontal() { StartPoint = new XY() { X = 0,Y = -WallThickness * projectionThickness }, EndPoint = new XY() { X = WallOpeningWidth, Y = -WallThickness * projectionThickness }, Location = new XY() { X = 0, Y = -(WallThickness + 200) * projectionThickness }, TextOverride = Resources.WallOpeningDimensionAbbr + " <>" });

                            countChar = (views & Views.Combination) == Views.Combination ? 67 : 66;

                            // The label Y uses -(WallThickness + 325) without the mirror sign, so
                            // it stays below the origin even when mirrored.
                            commands.Add(new Text() { Justify = "mc", Position = new XY() { X = WallOpeningWidth / 2, Y = -(WallThickness + 325) }, Height = (views & Views.Combination) == Views.Combination ? 70 : 90, Rotation = 0, Contents = string.Format("{0} - {0}", (Char)countChar) });

                        }

                        break;
                    }
                // Section along the door's run: floor slab, wall line, lintel, height dimension
                // and the "A - A" label. Here X runs along the floor, so the slab length is
                // derived from WallOpeningHeight + 620.
                case Views.CrossSectionCC:
                    {
                        commands.Add(new Cecolor() { ColorIndex = 9 });
                        commands.Add(new Solid() { Point1 = new XY() { X = -WallThickness, Y = 0 }, Point2 = new XY() { X = -WallThickness, Y = -FloorThickness }, Point3 = new XY() { X = WallOpeningHeight + 620, Y = 0 }, Point4 = new XY() { X = WallOpeningHeight + 620, Y = -FloorThickness } });
                        // In this view the wall line always sits at -WallThickness and is not
                        // flipped by the mirror sign.
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>() {
                                    new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                                    new Vertex() { X = -WallThickness, Y = WallOpeningHeight, Bulge = 0 }
                                }
                        });

                        //draw the construction for track system in opening
                        if (trackSystem.Installation == DoorInstallation.InÖffnung)
                        {
                            // Same lintel choice as in the AA view: Angle45Deb with InÖffnung
                            // moves the 100-wide solid beyond the wall, and every other case spans
                            // the wall from -WallThickness to 0.
                            if (trackSystem.FrameCoverTopProfile == FrameCoverTopProfile.Angle45Deb)
                            {
                                commands.Add(new Solid() { Point1 = new XY() { X = -(WallThickness + 100), Y = WallOpeningHeight }, Point2 = new XY() { X = -(WallThickness + 100), Y = WallOpeningHeight + 500 }, Point3 = new XY() { X = -(WallThickness), Y = WallOpeningHeight }, Point4 = new XY() { X = -(WallThickness), Y = WallOpeningHeight + 500 } });
                            }
                            else
                            {
                                commands.Add(new Solid() { Point1 = new XY() { X = -(WallThickness), Y = WallOpeningHeight }, Point2 = new XY() { X = -(WallThickness), Y = WallOpeningHeight + 500 }, Point3 = new XY() { X = 0, Y = WallOpeningHeight }, Point4 = new XY() { X = 0, Y = WallOpeningHeight + 500 } });
                            }
                        }
                        else
                        {
                            commands.Add(new Solid() { Point1 = new XY() { X = -(WallThickness), Y = WallOpeningHeight }, Point2 = new XY() { X = -(WallThickness), Y = WallOpeningHeight + 500 }, Point3 = new XY() { X = 0, Y = WallOpeningHeight }, Point4 = new XY() { X = 0, Y = WallOpeningHeight + 500 } });
                        }
                        commands.Add(new Cecolor() { ColorIndex = 256 });
                        // The two points differ in X, but a vertical dimension measures only the Y
                        // difference, so the value shown is WallOpeningHeight.
                        commands.Add(new Dimvertical() { StartPoint = new XY() { X = 0, Y = 0 }, EndPoint = new XY() { X = -WallThickness, Y = WallOpeningHeight }, Location = new XY() { X = -(WallThickness + 450), Y = 0 }, TextOverride = Resources.WallOpeningDimensionAbbr + " <>" }) ;
                        countChar = 65;
                        // The label is centred at half the opening height along X, 400 below the
                        // floor.
                        commands.Add(new Text() { Justify = "mc", Position = new XY() { X = WallOpeningHeight / 2, Y = -400 }, Height = (views & Views.Combination) == Views.Combination ? 70 : 90, Rotation = 0, Contents = string.Format("{0} - {0}", (Char)countChar) });

                        break;
                    }
            }
            //move the UCS back to its original place
            commands.Add(new Ucs() { Option = "move", Origin = new XY() { X = -location.X, Y = -location.Y } });
        }
    }
}
