/*
 * Builds the list of CAD drawing commands for the head section of a tubular frame panel, drawn
 * downward from the panel's top edge in negative Y. DrawHeader first loads the prefix, frame depth
 * and profile dimensions from the grid into instance fields, which every later step reads. It then
 * shifts the UCS to the given location, adds an optional head widening, and draws either a door
 * build-up (frame, leaf, optional closer, glazing bead) or a plain fixed frame with bead. Both
 * branches then add the glass and a vertical dimension before the UCS shift is undone. Each layer,
 * colour or dimension-scale change is followed by a reset to a fixed value.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using System;
using System.Collections.Generic;

namespace Telderel.CAD.Model
{
    public partial class TubularFrameGridPanel
    {
        /// <summary>
        /// Appends commands to the caller's list and draws nothing itself. Only views and location
        /// steer the geometry; location becomes the local origin, so every coordinate below is
        /// relative to it.
        /// </summary>
        internal void DrawHeader(JointDetail detail, List<Drafting.Command> commands, Views views, XY location, object data)
        {
            // The data argument must be a TubularFrameGrid. With any other object, as yields null
            // and the next line throws.
            TubularFrameGrid grid = data as TubularFrameGrid;
            // These fields and the values loaded by SetProfileValues (offsets, profile widths,
            // bead height, reveal depth) are read by all later steps, so this loading must come
            // before any geometry is built.
            _prefix = grid.GetPrefix();
            _frameDepth = grid.GetFrameDepth();
            SetProfileValues(grid);
            
            string headerSymbol = string.Empty;
            string doorCloserSymbol = string.Empty;
            // The cast to int truncates the glass thickness for the block name, so a thickness of
            // 10.5 looks up the 10 mm bead block.
            string glazingProfileSymbol = string.Format(_prefix + "-VS-GLASLEISTE-{0}MM", (int)GlassThickness);
            double doorHeaderPosition = 0;
            double glazingPosition = 0;
            // Top edge of the frame proper, below the top margin and any widening. For example,
            // TopMargin 10 and HeadJambWidening 52 give -62. Without a widening it is just
            // -TopMargin.
            double fillerPosition = -(HeadJambWidening + TopMargin);

            // Moves the UCS origin to the panel location so the block inserts and polylines below
            // can use local coordinates. The move at the end of the method undoes it.
            commands.Add(new Ucs() { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });
            // A widening of zero or less adds neither a widening block nor its dimension, and
            // fillerPosition then equals -TopMargin.
            if (HeadJambWidening > 0)
            {
                // Each case inserts the widening block at the underside of the top margin. A frame
                // variant not named here adds no block, but the DetailA/DetailC dimension below is
                // still drawn.
                switch (grid.FrameVariant)
                {
                    case TubularFrameVariant.AluRS:
                        // The aluminium RS variant always uses a block sized by name, for example
                        // a 40 mm widening formats to the "-VERBREITERUNG-40MM" block.
                        commands.Add(new Insert() { Name = string.Format(_prefix + "-VS-VERBREITERUNG-{0}MM", HeadJambWidening), Position = new XY() { X = 0, Y = -TopMargin }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        break;
                    case TubularFrameVariant.AluT30:
                    case TubularFrameVariant.AluT90:
                        // For the T30/T90 aluminium variants, 52 mm has its own block; any other
                        // width uses the generic block.
                        if (HeadJambWidening == 52)
                        {
                            commands.Add(new Insert() { Name = _prefix + "-VS-VERBREITERUNG-52MM", Position = new XY() { X = 0, Y = -TopMargin }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        }
                        else
                        {
                            // The generic block is stretched in Y by the widening value, so its
                            // geometry must be one unit high. A widening of 30 yields a
                            // 30-unit-high insert.
                            commands.Add(new Insert() { Name = _prefix + "-VS-VERBREITERUNG", Position = new XY() { X = 0, Y = -TopMargin }, Rotation = 0, ScaleX = 1, ScaleY = HeadJambWidening });
                        }
                        break;
                    case TubularFrameVariant.StlRS:
                    case TubularFrameVariant.StlT30:
                        // For the steel variants both branches pick the block by millimetre name,
                        // so each widening size needs a matching block in the drawing.
                        if (HeadJambWidening == 53)
                        {
                            commands.Add(new Insert() { Name = _prefix + "-VS-VERBREITERUNG-53MM", Position = new XY() { X = 0, Y = -TopMargin }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        }
                        else
                        {
                            commands.Add(new Insert() { Name = string.Format(_prefix + "-VS-VERBREITERUNG-{0}MM", HeadJambWidening), Position = new XY() { X = 0, Y = -TopMargin }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        }
                        break;
                }
                // The widening is dimensioned only in detail views A and C.
                if (views == Views.DetailA || views == Views.DetailC)
                {
                    // The dimension scale drops to 10 and dimtix is switched on around this one
                    // dimension, then both are put back. Afterwards the scale is always 20 and
                    // dimtix off, whatever they were before.
                    commands.Add(new Dimscale() { Scale = 10 });
                    commands.Add(new Dimtix() { BetweenOn = true });
                    // Measures the widening from fillerPosition up to -TopMargin, placed 200 units
                    // to the right. "<>" shows the measured value.
                    commands.Add(new Dimvertical()
                    {
                        StartPoint = new XY { X = 0, Y = -(HeadJambWidening + TopMargin) },
                        EndPoint = new XY { X = 0, Y = -TopMargin },
                        Location = new XY { X = 200, Y = -(HeadJambWidening + TopMargin) },
                        TextOverride = "<>"
                    });
                    commands.Add(new Dimtix() { BetweenOn = false });
                    commands.Add(new Dimscale() { Scale = 20 });
                }
            }

            // Doors (single or double) get the leaf-in-frame build-up. Fixed fields, side lights
            // and transoms get the plain frame further down. Any other part draws only the
            // widening.
            if (Part == TubularFramePart.Einzeltür || Part == TubularFramePart.Doppeltür)
            {
                // Sets doorHeaderPosition and glazingPosition for the later glass and dimension
                // steps. Only the two listed directions compute them; otherwise both keep their
                // initial 0.
                switch (OpeningDirection)
                {
                    case OpeningDirection.Einwärt:

                        // The closer symbol is added only when the closer sits on this leaf. Its
                        // name depends on closer type, smoke switch (slide rail only) and mounting
                        // side.
                        if (DoorCloserActivePanel)
                        {
                            // A closer type not listed here leaves doorCloserSymbol unchanged from
                            // its initial value before the insert below.
                            switch (DoorCloser)
                            {
                                case DoorCloserType.Gestänge:
                                    if (this.DoorCloserMounting == DoorCloserMounting.SturzBandgegenseite)
                                    {
                                        doorCloserSymbol = _prefix + "-VS-GEZE_TS4000-EIN-BGS";
                                    }
                                    else
                                    {
                                        doorCloserSymbol = _prefix + "-VS-GEZE_TS4000-EIN-BS";
                                    }
                                    break;
                                // The slide-rail closer has separate blocks with and without the
                                // integrated smoke switch, each in two mounting variants.
                                case DoorCloserType.Gleitschiene:
                                    if (IntegratedSmokeSwitch)
                                    {
                                        if (this.DoorCloserMounting == DoorCloserMounting.SturzBandgegenseite)
                                        {
                                            doorCloserSymbol = _prefix + "-VS-GEZE_TS5000R-EIN-BGS";
                                        }
                                        else
                                        {
                                            doorCloserSymbol = _prefix + "-VS-GEZE_TS5000R-EIN-BS";
                                        }
                                    }
                                    else
                                    {
                                        if (this.DoorCloserMounting == DoorCloserMounting.SturzBandgegenseite)
                                        {
                                            doorCloserSymbol = _prefix + "-VS-GEZE_TS5000-EIN-BGS";
                                        }
                                        else
                                        {
                                            doorCloserSymbol = _prefix + "-VS-GEZE_TS5000-EIN-BS";
                                        }
                                    }
                                    break;
                                // The integrated closer uses one block regardless of mounting
                                // side.
                                case DoorCloserType.Integriert:
                                    doorCloserSymbol = _prefix + "-VS-GEZE_BOXER";
                                    break;
                            }
                            // The closer goes on the "Projection" layer, and the current layer is
                            // put back to "0" straight after, so later geometry is not drawn on
                            // it.
                            commands.Add(new Clayer() { LayerName = "Projection" });
                            commands.Add(new Insert() { Name = doorCloserSymbol, Position = new XY() { X = 0, Y = fillerPosition }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                            commands.Add(new Clayer() { LayerName = "0" });
                        }

                        // The frame-with-leaf block is anchored at the frame's top edge, the same
                        // point as the closer.
                        commands.Add(new Insert() { Name = _prefix + "-VS-RAHMEN-FLUGEL-EIN", Position = new XY() { X = 0, Y = fillerPosition }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        // The leaf top lies _offsetDoorFromFrame below the frame edge, and the
                        // glazing line one door-profile width below that. For example, filler -62,
                        // offset 5 and width 60 give door -67 and glazing -127.
                        doorHeaderPosition = fillerPosition - _offsetDoorFromFrame;
                        glazingPosition = doorHeaderPosition - _doorProfileWidth;
                        // Colour 9 is set only for the two edge lines, and colour 256 (ByLayer) is
                        // restored after them.
                        commands.Add(new Cecolor() { ColorIndex = 9 });
                        // Each of these two open polylines runs 200 units downward from
                        // glazingPosition, one on the front face at X 0 and one on the back face
                        // at X -_frameDepth.
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>()
                                {
                                    new Vertex {X = 0, Y = glazingPosition, Bulge = 0 },
                                    new Vertex {X = 0, Y = glazingPosition-200, Bulge = 0 }
                                }
                        });
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>()
                                {
                                    new Vertex {X = -_frameDepth, Y = glazingPosition, Bulge = 0 },
                                    new Vertex {X = -_frameDepth, Y = glazingPosition-200, Bulge = 0 }
                                }
                        });
                        commands.Add(new Cecolor() { ColorIndex = 256 });
                        // The leaf-top block is raised by the overlap depth, so it overlaps the
                        // frame block above it.
                        commands.Add(new Insert() { Name = _prefix + "-VS-FLUGEL-EIN-OBEN", Position = new XY() { X = 0, Y = doorHeaderPosition - _overlapDoorWithFrame }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        // The bead block is mirrored in Y. Its insertion point is lifted by the
                        // bead height to offset the flipped block from glazingPosition.
                        commands.Add(new Insert() { Name = glazingProfileSymbol, Position = new XY() { X = 0, Y = glazingPosition + _glazingBeadHeight }, Rotation = 0, ScaleX = 1, ScaleY = -1 });
                        break;
                    // Same sequence as the inward case, using outward-opening closer, frame and
                    // leaf blocks. The position arithmetic is identical.
                    case OpeningDirection.Auswärt:
                        // The closer choice mirrors the inward case, with AUS variants for each
                        // type and mounting side.
                        if (DoorCloserActivePanel)
                        {
                            switch (DoorCloser)
                            {
                                case DoorCloserType.Gestänge:
                                    if (this.DoorCloserMounting == DoorCloserMounting.SturzBandgegenseite)
                                    {
                                        doorCloserSymbol = _prefix + "-VS-GEZE_TS4000-AUS-BGS";
                                    }
                                    else
                                    {
                                        doorCloserSymbol = _prefix + "-VS-GEZE_TS4000-AUS-BS";
                                    }
                                    break;
                                case DoorCloserType.Gleitschiene:
                                    if (IntegratedSmokeSwitch)
                                    {
                                        if (this.DoorCloserMounting == DoorCloserMounting.SturzBandgegenseite)
                                        {
                                            doorCloserSymbol = _prefix + "-VS-GEZE_TS5000R-AUS-BGS";
                                        }
                                        else
                                        {
                                            doorCloserSymbol = _prefix + "-VS-GEZE_TS5000R-AUS-BS";
                                        }
                                    }
                                    else
                                    {
                                        if (this.DoorCloserMounting == DoorCloserMounting.SturzBandgegenseite)
                                        {
                                            doorCloserSymbol = _prefix + "-VS-GEZE_TS5000-AUS-BGS";
                                        }
                                        else
                                        {
                                            doorCloserSymbol = _prefix + "-VS-GEZE_TS5000-AUS-BS";
                                        }
                                    }
                                    break;
                                case DoorCloserType.Integriert:
                                    doorCloserSymbol = _prefix + "-VS-GEZE_BOXER";
                                    break;
                            }
                            commands.Add(new Clayer() { LayerName = "Projection" });
                            commands.Add(new Insert() { Name = doorCloserSymbol, Position = new XY() { X = 0, Y = fillerPosition }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                            commands.Add(new Clayer() { LayerName = "0" });
                        }

                        // Uses the same anchor and offsets as the inward frame block, so
                        // glazingPosition is computed the same way for both directions.
                        commands.Add(new Insert() { Name = _prefix + "-VS-RAHMEN-FLUGEL-AUS", Position = new XY() { X = 0, Y = fillerPosition }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        doorHeaderPosition = fillerPosition - _offsetDoorFromFrame;
                        glazingPosition = doorHeaderPosition - _doorProfileWidth;
                        // The same two 200-unit face lines as the inward case, again drawn in
                        // colour 9 and then reset to ByLayer.
                        commands.Add(new Cecolor() { ColorIndex = 9 });
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>()
                                {
                                    new Vertex {X = 0, Y = glazingPosition, Bulge = 0 },
                                    new Vertex {X = 0, Y = glazingPosition-200, Bulge = 0 }
                                }
                        });
                        commands.Add(new Pline()
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>()
                                {
                                    new Vertex {X = -_frameDepth, Y = glazingPosition, Bulge = 0 },
                                    new Vertex {X = -_frameDepth, Y = glazingPosition-200, Bulge = 0 }
                                }
                        });
                        commands.Add(new Cecolor() { ColorIndex = 256 });
                        // Inserted with the same overlap offset as the inward leaf top.
                        commands.Add(new Insert() { Name = _prefix + "-VS-FLUGEL-AUS-OBEN", Position = new XY() { X = 0, Y = doorHeaderPosition - _overlapDoorWithFrame }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        commands.Add(new Insert() { Name = glazingProfileSymbol, Position = new XY() { X = 0, Y = glazingPosition + _glazingBeadHeight }, Rotation = 0, ScaleX = 1, ScaleY = -1 });
                        break;
                }
                // Only the T90 aluminium variant gets the extra strips on the "Core" layer.
                if (grid.FrameVariant == TubularFrameVariant.AluT90)
                {
                    commands.Add(new Clayer() { LayerName = "Core" });
                    // Open polyline forming two 5-wide strips, one outside each glass face,
                    // spanning glazingPosition+8 to +23 and joined across the top. For example,
                    // reveal 20 and glass 10 put them at X -15..-20 and -30..-35.
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>()
                        {
                            new Vertex { X = -_glazingOutsideRevealDepth, Y = glazingPosition + 23, Bulge = 0 },
                            new Vertex { X = -_glazingOutsideRevealDepth, Y = glazingPosition + 8, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth-5), Y = glazingPosition+8, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth-5), Y = glazingPosition + 23, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth+GlassThickness+5), Y = glazingPosition + 23, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth+GlassThickness+5), Y = glazingPosition + 8, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth+GlassThickness), Y = glazingPosition+8, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth+GlassThickness), Y = glazingPosition + 23, Bulge = 0 }
                        }
                    });
                    // The layer goes back to "0" so the glass below is not drawn on "Core".
                    commands.Add(new Clayer() { LayerName = "0" });
                }
                // The glass is drawn in colour 8, then reset to ByLayer.
                commands.Add(new Cecolor() { ColorIndex = 8 });
                // Open three-sided outline of the glass: up one face from 200 below
                // glazingPosition to _glazingOffsetInProfile above it, across the thickness, and
                // back down the other face.
                commands.Add(new Pline()
                {
                    Flags = 0,
                    Vertices = new List<Vertex>()
                        {
                            new Vertex {X = -_glazingOutsideRevealDepth, Y = glazingPosition - 200, Bulge = 0 },
                            new Vertex {X = -_glazingOutsideRevealDepth, Y = glazingPosition + _glazingOffsetInProfile, Bulge = 0 },
                            new Vertex {X = -(_glazingOutsideRevealDepth + GlassThickness), Y = glazingPosition + _glazingOffsetInProfile, Bulge = 0 },
                            new Vertex {X = -(_glazingOutsideRevealDepth + GlassThickness), Y = glazingPosition - 200, Bulge = 0 }
                        }
                });
                commands.Add(new Cecolor() { ColorIndex = 256 });
                // Dimensions the head from the frame edge down to the glazing line at scale 10,
                // then restores scale 20. Dimtix is not changed here.
                commands.Add(new Dimscale() { Scale = 10 });
                // For the door example above, this spans -62 to -127 and reads 65.
                commands.Add(new Dimvertical()
                {
                    StartPoint = new XY { X = 0, Y = fillerPosition },
                    EndPoint = new XY { X = 0, Y = glazingPosition },
                    Location = new XY { X = 200, Y = fillerPosition },
                    TextOverride = "<>"
                });
                commands.Add(new Dimscale() { Scale = 20 });
            }
            else if (Part == TubularFramePart.Grundelement || Part == TubularFramePart.Seitenteil || Part == TubularFramePart.Festelement || Part == TubularFramePart.Oberlicht)
            {
                // The fixed frame has no leaf, so glazing starts one frame-profile width below the
                // frame edge. For example, filler -62 and width 50 give -112.
                glazingPosition = fillerPosition - _frameProfileWidth;
                // The same two 200-unit face lines as the door branch, in colour 9 and then
                // ByLayer.
                commands.Add(new Cecolor() { ColorIndex = 9 });
                commands.Add(new Pline()
                {
                    Flags = 0,
                    Vertices = new List<Vertex>()
                                {
                                    new Vertex {X = 0, Y = glazingPosition, Bulge = 0 },
                                    new Vertex {X = 0, Y = glazingPosition-200, Bulge = 0 }
                                }
                });
                commands.Add(new Pline()
                {
                    Flags = 0,
                    Vertices = new List<Vertex>()
                                {
                                    new Vertex {X = -_frameDepth, Y = glazingPosition, Bulge = 0 },
                                    new Vertex {X = -_frameDepth, Y = glazingPosition-200, Bulge = 0 }
                                }
                });
                commands.Add(new Cecolor() { ColorIndex = 256 });
                // Unlike the door frame blocks, the fixed-frame block is inserted mirrored in Y at
                // the frame edge.
                headerSymbol = _prefix + "-VS-RAHMEN-FEST";
                commands.Add(new Insert() { Name = headerSymbol, Position = new XY() { X = 0, Y = fillerPosition }, Rotation = 0, ScaleX = 1, ScaleY = -1 });
                // The bead block is placed with the same lifted, mirrored insert as in the door
                // branch.
                commands.Add(new Insert() { Name = glazingProfileSymbol, Position = new XY() { X = 0, Y = glazingPosition + _glazingBeadHeight }, Rotation = 0, ScaleX = 1, ScaleY = -1 });
                // The strips below are the T90 strips from the door branch again; 23-15 gives the
                // same +8 lower edge.
                if (grid.FrameVariant == TubularFrameVariant.AluT90)
                {
                    commands.Add(new Clayer() { LayerName = "Core" });
                    commands.Add(new Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Vertex>()
                        {
                            new Vertex { X = -_glazingOutsideRevealDepth, Y = glazingPosition + 23, Bulge = 0 },
                            new Vertex { X = -_glazingOutsideRevealDepth, Y = glazingPosition + 23-15, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth-5), Y = glazingPosition+23-15, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth-5), Y = glazingPosition + 23, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth+GlassThickness+5), Y = glazingPosition + 23, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth+GlassThickness+5), Y = glazingPosition + 23-15, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth+GlassThickness), Y = glazingPosition+23-15, Bulge = 0 },
                            new Vertex { X = -(_glazingOutsideRevealDepth+GlassThickness), Y = glazingPosition + 23, Bulge = 0 }
                        }
                    });
                    commands.Add(new Clayer() { LayerName = "0" });
                }
                // Glass outline as in the door branch, from the fixed-frame glazing line.
                commands.Add(new Cecolor() { ColorIndex = 8 });
                commands.Add(new Pline()
                {
                    Flags = 0,
                    Vertices = new List<Vertex>()
                        {
                            new Vertex {X = -_glazingOutsideRevealDepth, Y = glazingPosition - 200, Bulge = 0 },
                            new Vertex {X = -_glazingOutsideRevealDepth, Y = glazingPosition + _glazingOffsetInProfile, Bulge = 0 },
                            new Vertex {X = -(_glazingOutsideRevealDepth + GlassThickness), Y = glazingPosition + _glazingOffsetInProfile, Bulge = 0 },
                            new Vertex {X = -(_glazingOutsideRevealDepth + GlassThickness), Y = glazingPosition - 200, Bulge = 0 }
                        }
                });
                commands.Add(new Cecolor() { ColorIndex = 256 });
                // Dimensions frame edge to glazing line; with the example above it reads 50.
                commands.Add(new Dimscale() { Scale = 10 });
                commands.Add(new Dimvertical()
                {
                    StartPoint = new XY { X = 0, Y = fillerPosition },
                    EndPoint = new XY { X = 0, Y = glazingPosition },
                    Location = new XY { X = 200, Y = fillerPosition },
                    TextOverride = "<>"
                });
                commands.Add(new Dimscale() { Scale = 20 });
            }


            // Shifts the UCS back by the same offset, so the next drawing step starts from the
            // original origin. This line must stay paired with the move at the start.
            commands.Add(new Ucs() { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }
    }
}
