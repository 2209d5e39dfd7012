/*
 * Roller-door wall-opening geometry is drawn as CAD command objects appended to a caller's list,
 * for one of four views. Draw moves the coordinate system to location, adds the view's entities in
 * local coordinates, then moves back by the negated location so later commands in the list see the
 * original origin. Fills and masonry lines are drawn in color index 9, and color is reset to 256,
 * which means ByLayer, before dimensions are added. The Mirror option flips the sign of offsets
 * through the xmirror and ymirror factors.
 */
using Newtonsoft.Json;
using Telderel.CAD.Drafting;
using SystemVariables = Telderel.CAD.Drafting.SystemVariables;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
    [Serializable]
    public class RollerDoorConstruction : Construction
    {
        public RollerDoorConstruction() : base()
        {
            // These defaults are set after the base constructor runs, so they override any values
            // it sets for these members.
            WallOpeningHeight = 2000.0;
            WallOpeningWidth = 2500.0;
        }

        /// <summary>
        /// Any view other than the four cases below gets only the two UCS moves.
        /// </summary>
        public override void Draw(List<Command> commands, Cabinet.Views views, XY location, dynamic data)
        {
            // Draw calls
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });
            // This holds a character code for the section label, cast to char when the label is
            // drawn: 65 gives "A" and 66 gives "B".
            int sectionLetter;
            // Both factors come from the same Mirror flag: -1 when it is set, 1 otherwise. xmirror
            // flips horizontal offsets in section AA, and ymirror flips vertical offsets in
            // section BB.
            double ymirror = ((Options & DraftingOptions.Mirror) == DraftingOptions.Mirror) ? -1.0 : 1.0;
            double xmirror = ((Options & DraftingOptions.Mirror) == DraftingOptions.Mirror) ? -1.0 : 1.0;

            // Front Elevation
            switch (views)
            {
                case Cabinet.Views.FrontElevation:
                    // Unless a continuous linetype is requested, the outline is drawn dashed in
                    // color 9. The reset after the outline runs in both cases, so the next entity
                    // goes back to ByLayer color and linetype.
                    if ((Options & DraftingOptions.ContinousLinetype) != DraftingOptions.ContinousLinetype)
                    {
                        commands.Add(new SystemVariables.Cecolor { ColorIndex = 9 });
                        commands.Add(new SystemVariables.Celtype { LineTypeName = "DASHED" });
                    }
                    // This is a closed rectangle from the origin to (WallOpeningWidth,
                    // WallOpeningHeight), which is 2500 by 2000 with the defaults.
                    commands.Add(new Pline { Flags = (int)PlineFlags.Closed, Vertices = new List<Vertex>() {
                        new Vertex() { X = 0, Y = 0, Bulge = 0 },
                        new Vertex() { X = 0, Y = WallOpeningHeight, Bulge = 0 },
                        new Vertex() { X = WallOpeningWidth, Y = WallOpeningHeight, Bulge = 0 },
                        new Vertex() { X = WallOpeningWidth, Y = 0, Bulge = 0 }
                    } });
                    commands.Add(new SystemVariables.Cecolor { ColorIndex = 256 });
                    commands.Add(new SystemVariables.Celtype { LineTypeName = "ByLayer" });
                    break;
                // Cross-Section AA
                case Cabinet.Views.CrossSectionAA:
                    commands.Add(new SystemVariables.Cecolor { ColorIndex = 9 });
                    // The floor slab is a strip FloorThickness deep below y = 0. When mirrored,
                    // its left end is fixed at x = -350; otherwise it is at -WallThickness. The
                    // right end is at WallThickness + 150 in both cases. The points run top-left,
                    // bottom-left, top-right, bottom-right, which is the zig-zag order a SOLID
                    // needs to fill a rectangle rather than a bow tie.
                    if ((Options & DraftingOptions.Mirror) == DraftingOptions.Mirror)
                    {
                        commands.Add(new Solid { Point1 = new XY() { X = -350, Y = 0 }, Point2 = new XY() { X = -350, Y = -FloorThickness }, Point3 = new XY() { X = WallThickness + 150, Y = 0 }, Point4 = new XY() { X = WallThickness + 150, Y = -FloorThickness } });
                    }
                    else
                    {
                        commands.Add(new Solid { Point1 = new XY() { X = -WallThickness, Y = 0 }, Point2 = new XY() { X = -WallThickness, Y = -FloorThickness }, Point3 = new XY() { X = WallThickness + 150, Y = 0 }, Point4 = new XY() { X = WallThickness + 150, Y = -FloorThickness } });
                    }
                    // The two wall faces, at x = -WallThickness*xmirror and x = 0, are left out
                    // when HideProjection is set. The solid above the opening is drawn either way.
                    if ((Options & DraftingOptions.HideProjection) != DraftingOptions.HideProjection)
                    {
                        commands.Add(new Pline { Flags = 0, Vertices = new List<Vertex>() {
                        new Vertex() { X = -(WallThickness * xmirror), Y = 0, Bulge = 0 },
                        new Vertex() { X = -(WallThickness * xmirror), Y = WallOpeningHeight, Bulge = 0 },
                        } });
                        commands.Add(new Pline { Flags = 0, Vertices = new List<Vertex>
                    {
                        new Vertex() { X = 0, Y = 0, Bulge = 0 },
                        new Vertex() { X = 0, Y = WallOpeningHeight, Bulge = 0 }
                    } });
                    }
                    // This fills the wall 500 high above the opening, between the two wall faces.
                    commands.Add(new Solid { Point1 = new XY() { X = -(WallThickness * xmirror), Y = WallOpeningHeight }, Point2 = new XY() { X = -(WallThickness * xmirror), Y = WallOpeningHeight + 500 }, Point3 = new XY() { X = 0, Y = WallOpeningHeight }, Point4 = new XY() { X = 0, Y = WallOpeningHeight + 500 } });
                    commands.Add(new SystemVariables.Cecolor { ColorIndex = 256 });
                    // The opening-height dimension is placed 250 beyond the outer wall face, on
                    // whichever side mirroring puts it. The "<>" in the override is replaced by
                    // the measured value.
                    commands.Add(new Dimvertical { StartPoint = new XY() { X = -(WallThickness * xmirror), Y = 0 }, EndPoint = new XY() { X = -(WallThickness * xmirror), Y = WallOpeningHeight }, Location = new XY() { X = -((WallThickness + 250) * xmirror), Y = 0 }, TextOverride = string.Concat(Properties.Resources.WallOpeningDimensionAbbr, " <>") });
                    // These ordinate dimensions measure along Y and mark the floor level and the
                    // head of the opening, with leaders running 300 out from the wall face.
                    commands.Add(new Dimordinate { UseXAxis = false, StartPoint = new XY() { X = -(WallThickness * xmirror), Y = 0 }, EndPoint = new XY() { X = -((WallThickness + 300) * xmirror), Y = 0 }, TextOverride = string.Concat(Properties.Resources.Level, "=<>") });
                    commands.Add(new Dimordinate { UseXAxis = false, StartPoint = new XY() { X = -(WallThickness * xmirror), Y = WallOpeningHeight }, EndPoint = new XY() { X = -((WallThickness + 300) * xmirror), Y = WallOpeningHeight }, TextOverride = "+<>" });
                    sectionLetter = 65;
                    // The "A - A" label is centred at (75, -400). These coordinates are not
                    // multiplied by xmirror.
                    commands.Add(new Text { Justify = "mc", Position = new XY() { X = 75, Y = -400 }, Height = 90.0, Rotation = 0.0, Contents = string.Format("{0} - {0}", (char)sectionLetter) });
                    break;
                // Cross-Section BB
                case Cabinet.Views.CrossSectionBB:
                    commands.Add(new SystemVariables.Cecolor { ColorIndex = 9 });
                    // Section BB is a plan view. Wall pieces 450 long flank the opening on each
                    // side and are WallThickness deep: they lie below y = 0, or above it when
                    // ymirror is -1.
                    commands.Add(new Solid { Point1 = new XY() { X = 0, Y = 0 }, Point2 = new XY() { X = 0, Y = -WallThickness * ymirror }, Point3 = new XY() { X = -450, Y = 0 }, Point4 = new XY() { X = -450, Y = -WallThickness * ymirror } });
                    // This line spans the opening along the far wall face.
                    commands.Add(new Pline { Flags = 0, Vertices = new List<Vertex>
                    {
                        new Vertex { X=0,Y=-WallThickness*ymirror,Bulge=0 },
                        new Vertex { X=WallOpeningWidth,Y=-WallThickness*ymirror,Bulge=0 }
                    }
                    });
                    commands.Add(new Solid { Point1 = new XY() { X = WallOpeningWidth, Y = 0 }, Point2 = new XY() { X = WallOpeningWidth, Y = -WallThickness * ymirror }, Point3 = new XY() { X = WallOpeningWidth + 450, Y = 0 }, Point4 = new XY() { X = WallOpeningWidth + 450, Y = -WallThickness * ymirror } });
                    commands.Add(new SystemVariables.Cecolor { ColorIndex = 256 });
                    // The width dimension sits 200 beyond that face, on the same mirrored side.
                    commands.Add(new Dimhorizontal { StartPoint = new XY { X = 0, Y = -WallThickness * ymirror }, EndPoint = new XY { X = WallOpeningWidth, Y = -WallThickness * ymirror }, Location = new XY { X = 0, Y = -((WallThickness + 200) * ymirror) }, TextOverride = Properties.Resources.WallOpeningDimensionAbbr + " <>" });
                    sectionLetter = 66;
                    // The label is centred on the opening, at x = 1250 with the default width. Its
                    // Y uses -(WallThickness + 300) without ymirror.
                    commands.Add(new Text { Justify = "mc", Position = new XY() { X = WallOpeningWidth / 2, Y = -(WallThickness + 300) }, Height = 90.0, Rotation = 0.0, Contents = string.Format("{0} - {0}", (char)sectionLetter) });
                    break;
                case Cabinet.Views.CrossSectionCC:
                    commands.Add(new SystemVariables.Cecolor { ColorIndex = 9 });
                    // Section CC has no mirror handling. Its slab runs from -WallThickness to
                    // WallOpeningHeight + 620 along x, so its length follows the opening height:
                    // with the default, the far end is at 2620.
                    commands.Add(new Solid { Point1 = new XY() { X = -WallThickness, Y = 0 }, Point2 = new XY() { X = -WallThickness, Y = -FloorThickness }, Point3 = new XY() { X = WallOpeningHeight + 620, Y = 0 }, Point4 = new XY() { X = WallOpeningHeight + 620, Y = -FloorThickness } });
                    commands.Add(new Pline { Flags = 0, Vertices = new List<Vertex>() {
                        new Vertex() { X = -WallThickness, Y = 0, Bulge = 0 },
                        new Vertex() { X = -WallThickness, Y = WallOpeningHeight, Bulge = 0 },
                    } });
                    commands.Add(new Pline { Flags = 0, Vertices = new List<Vertex>() {
                        new Vertex() { X = 0, Y = 0, Bulge = 0 },
                        new Vertex() { X = 0, Y = WallOpeningHeight, Bulge = 0 },
                    }
                    });
                    // This is the same 500-high wall piece above the opening as in section AA.
                    commands.Add(new Solid { Point1 = new XY() { X = -WallThickness, Y = WallOpeningHeight }, Point2 = new XY() { X = -WallThickness, Y = WallOpeningHeight + 500 }, Point3 = new XY() { X = 0, Y = WallOpeningHeight }, Point4 = new XY() { X = 0, Y = WallOpeningHeight + 500 } });
                    commands.Add(new SystemVariables.Cecolor { ColorIndex = 256 });
                    // The endpoints differ in both X and Y, but a vertical dimension measures only
                    // the Y difference, so it reads WallOpeningHeight.
                    commands.Add(new Dimvertical
                    {
                        StartPoint = new XY { X = 0, Y = 0 },
                        EndPoint = new XY { X = -WallThickness, Y = WallOpeningHeight },
                        Location = new XY { X = -(WallThickness + 300), Y = 0 },
                        TextOverride = Telderel.CAD.Properties.Resources.WallOpeningHeight + " <>"
                    });
                    sectionLetter = 65;
                    // This label also reads "A - A". It is centred at half the opening height
                    // along x, which is 1000 with the default.
                    commands.Add(new Text { Justify = "mc", Position = new XY() { X = WallOpeningHeight / 2, Y = -400 }, Height = 90.0, Rotation = 0.0, Contents = string.Format("{0} - {0}", (char)sectionLetter) });
                    break;
            }
            // Draw calls
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }
    }
}
