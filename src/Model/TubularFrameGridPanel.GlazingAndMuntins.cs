/*
 * Builds the drafting commands for the glass, glazing bars and beads of one panel in a single
 * view, and appends them to a list the caller supplies. It first works out every bar position from
 * the panel's counts, heights and the opening bounds in data, then branches on the view. The front
 * elevation adds open two-point polylines for the edges of each bar. The vertical sections add
 * closed glass outlines and block inserts stacked by height, and the horizontal sections do the
 * same across the width. Colour commands bracket the glass outlines in the sections, and no
 * instance state is written: only the command list grows.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;

namespace Telderel.CAD.Model;

public partial class TubularFrameGridPanel
{
    /// <summary>
    /// Reads data[0] to data[3] before it looks at the view, so data needs at least four entries
    /// even for a view that draws nothing. A shorter array throws IndexOutOfRangeException and a
    /// null one throws NullReferenceException. The operation argument only chooses which vertical
    /// bar count applies. Commands are appended in the order they are produced and none are
    /// removed, so any entries already in the list stay ahead of them.
    /// </summary>
    private void DrawGlazingAndMuntins(List<Command> commands, Views views, DoorPanelOperation operation, double[] data)
    {
        // Bar width used for every offset below. Glued-on bars use their face width, fixed bars
        // the mullion width. In the fixed-bar section branches GluedOnMuntins is false, so muntinWidth
        // there is always _doorMullionWidth. The glued section branches take
        // GluedOnMuntinFaceWidth directly as a scale and never read muntinWidth.
        double muntinWidth = (GluedOnMuntins ? GluedOnMuntinFaceWidth : _doorMullionWidth);
        // muntinIndex is the loop index, verticalAxisX the current vertical axis and horizontalAxisY the current horizontal
        // axis. Every position starts at 0.0 and keeps that value when its bar does not exist.
        int muntinIndex = 0;
        double verticalAxisX = 0.0;
        double horizontalAxisY = 0.0;
        // The three vertical axes are X positions in the same coordinate space as data[0] and
        // data[1]. The front elevation and the horizontal sections read them; the vertical
        // sections never do.
        double verticalMuntin1X = 0.0;
        double verticalMuntin2X = 0.0;
        double verticalMuntin3X = 0.0;
        // The four horizontal axes are heights in the coordinate space of data[2] and data[3]. The
        // front elevation and the vertical sections read them; the horizontal sections never do.
        double horizontalMuntin1Y = 0.0;
        double horizontalMuntin2Y = 0.0;
        double horizontalMuntin3Y = 0.0;
        double horizontalMuntin4Y = 0.0;
        // Starts at 0 and is replaced in every branch of the operation switch below, so by the
        // time positions are computed it holds one of the three configured vertical counts.
        int verticalMuntins = 0;
        // The horizontal count is read once from HorizontalMuntins and does not depend on the
        // operation, unlike the vertical count.
        int horizontalMuntins = HorizontalMuntins;
        // Unpacks the opening bounds: data[0] and data[1] bound X, and data[2] and data[3] bound
        // Y. The front elevation draws bar edges between these bounds, while the glass outlines in
        // the sections reach _glazingOffsetInProfile beyond them.
        double leftX = data[0];
        double rightX = data[1];
        // bottomY is read in two places only: the start of the vertical edge runs in the front
        // view, raised by RaisedBottomRail, and the bottom of the lowest glass pane in the
        // vertical sections, lowered by _glazingOffsetInProfile.
        double bottomY = data[2];
        // topY ends the uppermost vertical edge runs in the front view. Plus
        // _glazingOffsetInProfile, it also sets the top of the highest glass pane in the vertical
        // sections.
        double topY = data[3];
        // The three block names start empty and get values only inside the section cases. The
        // front elevation never reads them, and each section case sets all three before any insert
        // uses them.
        string glazingBeadBlock = string.Empty;
        string fixedMuntinBlock = string.Empty;
        string gluedMuntinBlock = string.Empty;
        // Only the vertical count varies with the operation. The horizontal count and all four
        // heights are the same whatever operation is passed.
        switch (operation)
        {
            case DoorPanelOperation.Gangflügel:
                verticalMuntins = VerticalMuntinsActivePanel;
                break;
            case DoorPanelOperation.Standflügel:
                verticalMuntins = VerticalMuntinsPassivePanel;
                break;
            // Any operation value other than Gangflügel and Standflügel falls back to
            // VerticalMuntins.
            default:
                verticalMuntins = VerticalMuntins;
                break;
        }
        // Only counts 1, 2 and 3 get positions. Any other count leaves verticalMuntin1X, verticalMuntin2X and verticalMuntin3X at 0.0,
        // and the later switches on verticalMuntins have no case for them. The formulas space the bars so
        // that every pane between frame edges and bar faces has the same clear width: (W − n ×
        // muntinWidth) / (n + 1), where W = |data[1] − data[0]|. Bar i's axis then sits i of those pane
        // widths plus (i − 0.5) bar widths from data[0].
        switch (verticalMuntins)
        {
            case 1:
                // With one bar the formula reduces to data[0] + W / 2, the middle of the opening.
                // Example: data[0] = 0, data[1] = 900 and muntinWidth = 30 give (900 − 30) × 0.5 + 15 =
                // 450. The bar is measured from data[0] toward data[1], so data[0] is taken as the
                // left edge.
                verticalMuntin1X = leftX + (Math.Abs(rightX - leftX) - muntinWidth * 1.0) * 0.5 + muntinWidth * 0.5;
                break;
            case 2:
                // Two bars, three equal panes. With W = 900 and muntinWidth = 30: (900 − 60) / 3 = 280 per
                // pane. verticalMuntin1X = 280 + 15 = 295 and verticalMuntin2X = 560 + 45 = 605. The panes are then 0–280,
                // 310–590 and 620–900, each 280 wide.
                verticalMuntin1X = leftX + (Math.Abs(rightX - leftX) - muntinWidth * 2.0) * 0.3333333333333333 + muntinWidth * 0.5;
                // The second bar is offset by 1.5 bar widths: one whole bar lies to its left, plus
                // half of its own width to reach its axis. The fraction 2/3 adds two of the three
                // equal pane widths.
                verticalMuntin2X = leftX + (Math.Abs(rightX - leftX) - muntinWidth * 2.0) * 0.6666666666666666 + muntinWidth * 1.5;
                break;
            case 3:
                // Three bars, four equal panes. With W = 900 and muntinWidth = 30: (900 − 90) / 4 = 202.5
                // per pane. verticalMuntin1X = 217.5, verticalMuntin2X = 405 + 45 = 450 and verticalMuntin3X = 607.5 + 75 = 682.5.
                // Every pane is 202.5 wide, and the middle bar lands on the centre.
                verticalMuntin1X = leftX + (Math.Abs(rightX - leftX) - muntinWidth * 3.0) * 0.25 + muntinWidth * 0.5;
                // (W − 3 × muntinWidth) / 2 + 1.5 × muntinWidth simplifies to W / 2, so this axis
                // is exactly data[0] + W / 2 for any bar width.
                verticalMuntin2X = leftX + (Math.Abs(rightX - leftX) - muntinWidth * 3.0) * 0.5 + muntinWidth * 1.5;
                // The third bar adds 2.5 bar widths: two whole bars to its left plus half of its
                // own.
                verticalMuntin3X = leftX + (Math.Abs(rightX - leftX) - muntinWidth * 3.0) * 0.75 + muntinWidth * 2.5;
                break;
        }
        // Heights are BottomMargin plus each configured height. They do not depend on data[2], so
        // moving the opening through data does not move the horizontal bars. Panes and segments
        // below run from bar i to bar i + 1, so the four heights are taken as ascending. With
        // BottomMargin 100 and HeightOfHorizontalMuntin1 900, horizontalMuntin1Y is 1000.
        if (horizontalMuntins >= 1)
        {
            horizontalMuntin1Y = BottomMargin + HeightOfHorizontalMuntin1;
        }
        // The tests are cumulative. A count of 3 sets horizontalMuntin1Y, horizontalMuntin2Y and
        // horizontalMuntin3Y and leaves horizontalMuntin4Y at 0.0, and a count of 0 or less sets
        // none of them.
        if (horizontalMuntins >= 2)
        {
            horizontalMuntin2Y = BottomMargin + HeightOfHorizontalMuntin2;
        }
        if (horizontalMuntins >= 3)
        {
            horizontalMuntin3Y = BottomMargin + HeightOfHorizontalMuntin3;
        }
        // Unlike the three tests above, this one uses == 4. A count above 4 leaves horizontalMuntin4Y at 0.0.
        if (horizontalMuntins == 4)
        {
            horizontalMuntin4Y = BottomMargin + HeightOfHorizontalMuntin4;
        }
        // Every view case returns on its own except one path of the horizontal sections, which
        // breaks out to the single-pane code after this switch. Views not listed reach the default
        // and add nothing.
        switch (views)
        {
            // The front elevation draws outlines only. Each bar appears as two parallel edge lines
            // muntinWidth apart, and this case adds no glass, colour commands or block inserts.
            case Views.FrontElevation:
                {
                    // Seitenteil and Oberlicht draw horizontal bars at full width and cut the
                    // vertical bars around them. Every other Part takes the path further down,
                    // which draws vertical bars at full height and cuts the horizontal ones
                    // instead. This choice decides which bar looks continuous where two bars
                    // cross.
                    if (Part == TubularFramePart.Seitenteil || Part == TubularFramePart.Oberlicht)
                    {
                        // Horizontal bars are drawn first, then the vertical runs that stop at
                        // them. The two loops share no state except muntinIndex, which each loop resets.
                        for (muntinIndex = 1; muntinIndex <= horizontalMuntins; muntinIndex++)
                        {
                            // The ifs run in ascending order and each later match overwrites horizontalAxisY.
                            // Index 1 ends on horizontalMuntin1Y, 2 on horizontalMuntin2Y, 3 on horizontalMuntin3Y and 4 on horizontalMuntin4Y. In
                            // reverse order every index would finish on horizontalMuntin1Y, because the >= 1
                            // test would always run last and win.
                            if (muntinIndex >= 1)
                            {
                                // With horizontalMuntins at 0 or less this loop body never runs,
                                // so no horizontal edges are added. The vertical loop below then
                                // draws its bars as single full-height runs.
                                horizontalAxisY = horizontalMuntin1Y;
                            }
                            if (muntinIndex >= 2)
                            {
                                horizontalAxisY = horizontalMuntin2Y;
                            }
                            if (muntinIndex >= 3)
                            {
                                horizontalAxisY = horizontalMuntin3Y;
                            }
                            if (muntinIndex == 4)
                            {
                                horizontalAxisY = horizontalMuntin4Y;
                            }
                            // Each bar is shown only by its two long edges, muntinWidth / 2 below and
                            // above the axis. There are no end caps, because the bar ends meet the
                            // frame. With horizontalAxisY = 1000 and muntinWidth = 30 the edges lie at 985 and 1015,
                            // and they run the full opening from data[0] to data[1].
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                {
                                    new Telderel.CAD.Drafting.Vertex
                                    {
                                        // Flags 0 sets no PlineFlags.Closed flag, so this
                                        // two-vertex edge stays open, unlike the glass outlines in
                                        // the sections. For each bar the lower edge is added
                                        // before the upper one.
                                        X = leftX,
                                        Y = horizontalAxisY - muntinWidth * 0.5,
                                        Bulge = 0.0
                                    },
                                    new Telderel.CAD.Drafting.Vertex
                                    {
                                        X = rightX,
                                        Y = horizontalAxisY - muntinWidth * 0.5,
                                        Bulge = 0.0
                                    }
                                }
                            });
                            // Upper edge of the same bar, added right after the lower one. The
                            // list therefore holds each bar's edges as a pair, in ascending index
                            // order.
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                {
                                    new Telderel.CAD.Drafting.Vertex
                                    {
                                        // Both edges span the full range from leftX to rightX, so
                                        // in this branch no vertical bar interrupts a horizontal
                                        // one.
                                        X = leftX,
                                        Y = horizontalAxisY + muntinWidth * 0.5,
                                        Bulge = 0.0
                                    },
                                    new Telderel.CAD.Drafting.Vertex
                                    {
                                        X = rightX,
                                        Y = horizontalAxisY + muntinWidth * 0.5,
                                        Bulge = 0.0
                                    }
                                }
                            });
                        }
                        // The loop runs verticalMuntins times. For counts 1 to 3 the index picks verticalMuntin1X, verticalMuntin2X
                        // or verticalMuntin3X in turn, and each pass adds two edge runs per segment between
                        // the horizontal bars.
                        for (muntinIndex = 1; muntinIndex <= verticalMuntins; muntinIndex++)
                        {
                            // Same overwrite pattern as for the horizontal bars: index 1 keeps
                            // verticalMuntin1X, 2 ends on verticalMuntin2X, 3 on verticalMuntin3X. The last test is == 3 because only
                            // three vertical positions exist.
                            if (muntinIndex >= 1)
                            {
                                // The vertical axis is chosen with the same cumulative tests. With
                                // verticalMuntins at 0 or less this loop does not run, and only
                                // the horizontal edges drawn above remain.
                                verticalAxisX = verticalMuntin1X;
                            }
                            if (muntinIndex >= 2)
                            {
                                verticalAxisX = verticalMuntin2X;
                            }
                            if (muntinIndex == 3)
                            {
                                verticalAxisX = verticalMuntin3X;
                            }
                            // Cuts each vertical bar into runs that stop muntinWidth / 2 short of every
                            // horizontal bar. The edges then end on the horizontal bar's edge
                            // lines instead of crossing them. Cases cover 0 to 4 horizontal bars.
                            // A count above 4 draws no vertical lines in side or top lights.
                            switch (horizontalMuntins)
                            {
                                // Case 0 draws each edge as one run from RaisedBottomRail above
                                // data[2] up to data[3]. With data[2] = 0, RaisedBottomRail = 120
                                // and data[3] = 2100, the run spans 120 to 2100.
                                case 0:
                                    // The left edge comes first, at verticalAxisX − muntinWidth /
                                    // 2. With verticalAxisX = 450 and muntinWidth = 30 that is X =
                                    // 435.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // The right edge of the same run lies at verticalAxisX +
                                    // muntinWidth / 2, X = 465 in the same example, so the two
                                    // edges sit evenly on either side of the axis.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Every case ends in break, so each vertical bar gets exactly
                                    // the runs for the current horizontal count.
                                    break;
                                // One horizontal bar gives two runs per vertical edge. With horizontalMuntin1Y =
                                // 1000 and muntinWidth = 30, the lower run goes from data[2] +
                                // RaisedBottomRail to 985 and the upper one from 1015 to data[3].
                                case 1:
                                    // Below the first horizontal bar the run ends on that bar's
                                    // lower edge line, horizontalMuntin1Y − muntinWidth / 2, and
                                    // does not cross into it.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge of the lower run. Its Y bounds match the left
                                    // edge, so the two lines stay parallel and equally long.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Above the first horizontal bar the run restarts on that
                                    // bar's upper edge line, horizontalMuntin1Y + muntinWidth / 2.
                                    // The square where the two bars cross is left empty.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge of the upper run, with the same Y bounds as the
                                    // left one.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    break;
                                // Two horizontal bars give three runs per edge: below horizontalMuntin1Y,
                                // between horizontalMuntin1Y and horizontalMuntin2Y, and above horizontalMuntin2Y. Each run stops muntinWidth / 2
                                // short of the neighbouring bar's axis. The middle run spans a
                                // positive length only while horizontalMuntin2Y − horizontalMuntin1Y exceeds muntinWidth.
                                case 2:
                                    // Case 2 keeps the left-then-right order for each run and
                                    // draws the runs in ascending height. With horizontalMuntin1Y
                                    // = 1000, horizontalMuntin2Y = 1600 and muntinWidth = 30, the
                                    // runs go from the bottom to 985, from 1015 to 1585, and from
                                    // 1615 to data[3].
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge of the bottom run.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Middle run on the left edge, between the facing edge lines
                                    // of the two horizontal bars.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Middle run on the right edge, with the same Y bounds.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Top run on the left edge, from the upper edge line of
                                    // horizontalMuntin2Y up to data[3].
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Top run on the right edge.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    break;
                                // Three horizontal bars give four runs per edge, chained bar to
                                // bar in the same way: below horizontalMuntin1Y, horizontalMuntin1Y–horizontalMuntin2Y, horizontalMuntin2Y–horizontalMuntin3Y, and
                                // horizontalMuntin3Y up to data[3].
                                case 3:
                                    // Case 3 adds one more middle run. Adding horizontalMuntin3Y =
                                    // 2200 to the previous example gives runs from the bottom to
                                    // 985, 1015 to 1585, 1615 to 2185 and 2215 to data[3]: eight
                                    // edge lines per vertical bar.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge of the bottom run.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Left edge between horizontalMuntin1Y and horizontalMuntin2Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge between horizontalMuntin1Y and
                                    // horizontalMuntin2Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Left edge between horizontalMuntin2Y and horizontalMuntin3Y,
                                    // 1615 to 2185 in the example.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin3Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge between horizontalMuntin2Y and
                                    // horizontalMuntin3Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin3Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Top run on the left edge, starting at the upper edge line of
                                    // horizontalMuntin3Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin3Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Top run on the right edge.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin3Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    break;
                                // Four horizontal bars give five runs per edge. This is the only
                                // place horizontalMuntin4Y is read in the front view, and horizontalMuntin4Y holds a height
                                // only when the count is exactly 4.
                                case 4:
                                    // Case 4 with horizontalMuntin4Y = 2800 added to the example:
                                    // the runs end at 985, 1585, 2185 and 2785, and restart at
                                    // 1015, 1615, 2215 and 2815. That gives ten edge lines per
                                    // vertical bar.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge of the bottom run.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = bottomY + RaisedBottomRail,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Left edge between horizontalMuntin1Y and horizontalMuntin2Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge between horizontalMuntin1Y and
                                    // horizontalMuntin2Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin1Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Left edge between horizontalMuntin2Y and horizontalMuntin3Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin3Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge between horizontalMuntin2Y and
                                    // horizontalMuntin3Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin2Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin3Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Left edge between horizontalMuntin3Y and horizontalMuntin4Y,
                                    // 2215 to 2785 in the example.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin3Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin4Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Right edge between horizontalMuntin3Y and
                                    // horizontalMuntin4Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin3Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin4Y - muntinWidth * 0.5,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Top run on the left edge, from the upper edge line of
                                    // horizontalMuntin4Y up to data[3].
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = horizontalMuntin4Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX - muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Top run on the right edge.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = horizontalMuntin4Y + muntinWidth * 0.5,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = verticalAxisX + muntinWidth * 0.5,
                                                Y = topY,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    break;
                            }
                        }
                        // Returns so the other Part path below is not drawn on top of the
                        // Seitenteil and Oberlicht result. Both paths draw the same bars; they
                        // differ only in which bar is cut where two cross.
                        return;
                    }

                    // Every Part other than Seitenteil and Oberlicht continues here. Horizontal
                    // bars are drawn first but cut into segments around the vertical bars, and the
                    // vertical bars follow at full height.
                    for (muntinIndex = 1; muntinIndex <= horizontalMuntins; muntinIndex++)
                    {
                        // The current height is chosen with the same cumulative tests as in the
                        // branch above.
                        if (muntinIndex >= 1)
                        {
                            horizontalAxisY = horizontalMuntin1Y;
                        }
                        if (muntinIndex >= 2)
                        {
                            horizontalAxisY = horizontalMuntin2Y;
                        }
                        if (muntinIndex >= 3)
                        {
                            horizontalAxisY = horizontalMuntin3Y;
                        }
                        if (muntinIndex == 4)
                        {
                            horizontalAxisY = horizontalMuntin4Y;
                        }
                        // The number of segments per horizontal edge is verticalMuntins + 1. Cases cover 0
                        // to 3 vertical bars. With any other vertical count the horizontal bars of
                        // a door leaf are not drawn at all.
                        switch (verticalMuntins)
                        {
                            // No vertical bars, so the horizontal bar runs uncut from data[0] to
                            // data[1], with both edges at horizontalAxisY ∓ muntinWidth / 2.
                            case 0:
                                // Lower edge first, then upper, in the same order as the uncut
                                // horizontal edges of the Seitenteil and Oberlicht branch.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                break;
                            // One vertical bar splits each horizontal edge into two segments that
                            // stop muntinWidth / 2 short of its axis. With data[0] = 0, data[1] = 900,
                            // verticalMuntin1X = 450 and muntinWidth = 30, they run 0–435 and 465–900.
                            case 1:
                                // In the cut cases each segment adds its upper edge before its
                                // lower one, the reverse of case 0, and segments go from left to
                                // right.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Lower edge of the left segment. It ends at the same X as the
                                // upper edge, on the left edge line of the vertical bar.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Upper edge of the right segment. It starts at verticalMuntin1X +
                                // muntinWidth / 2, the right edge line of the vertical bar drawn
                                // later in this path.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Lower edge of the right segment.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                break;
                            // Two vertical bars give three segments per edge. With the numbers
                            // from the spacing example (verticalMuntin1X = 295, verticalMuntin2X = 605, muntinWidth = 30): 0–280,
                            // 310–590 and 620–900.
                            case 2:
                                // Case 2 chains three segments: from data[0] to the left edge line
                                // of verticalMuntin1X, between the two bars, and from the right
                                // edge line of verticalMuntin2X to data[1].
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Lower edge of the left segment.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Upper edge of the middle segment, bounded by the facing edge
                                // lines of the two vertical bars.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X - muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Lower edge of the middle segment.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X - muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Upper edge of the right segment, from the right edge line of
                                // verticalMuntin2X to data[1].
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X + muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Lower edge of the right segment.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X + muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                break;
                            // Three vertical bars give four segments per edge. With verticalMuntin1X = 217.5,
                            // verticalMuntin2X = 450, verticalMuntin3X = 682.5 and muntinWidth = 30: 0–202.5, 232.5–435, 465–667.5
                            // and 697.5–900.
                            case 3:
                                // Case 3 extends the same chain with a third gap at
                                // verticalMuntin3X. Each horizontal bar then yields eight edge
                                // lines, four upper and four lower.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Lower edge of the left segment.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Upper edge of the segment between verticalMuntin1X and
                                // verticalMuntin2X.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X - muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Lower edge of the segment between verticalMuntin1X and
                                // verticalMuntin2X.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X - muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Upper edge of the segment between verticalMuntin2X and
                                // verticalMuntin3X.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X + muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin3X - muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Lower edge of the segment between verticalMuntin2X and
                                // verticalMuntin3X.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X + muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin3X - muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Upper edge of the last segment, from the right edge line of
                                // verticalMuntin3X to data[1].
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin3X + muntinWidth * 0.5,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX,
                                            Y = horizontalAxisY + muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Lower edge of the last segment.
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin3X + muntinWidth * 0.5,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX,
                                            Y = horizontalAxisY - muntinWidth * 0.5,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    // In this path the vertical bars are drawn after all horizontal segments and
                    // are not cut. They run from RaisedBottomRail above data[2] straight to
                    // data[3], through the gaps left in every horizontal bar.
                    for (muntinIndex = 1; muntinIndex <= verticalMuntins; muntinIndex++)
                    {
                        // The current axis is chosen with the same cumulative tests; only indexes
                        // 1 to 3 map to a stored position.
                        if (muntinIndex >= 1)
                        {
                            verticalAxisX = verticalMuntin1X;
                        }
                        if (muntinIndex >= 2)
                        {
                            verticalAxisX = verticalMuntin2X;
                        }
                        if (muntinIndex == 3)
                        {
                            verticalAxisX = verticalMuntin3X;
                        }
                        // Each vertical bar adds exactly two edge lines here, whatever the
                        // horizontal count.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Telderel.CAD.Drafting.Vertex>
                            {
                                new Telderel.CAD.Drafting.Vertex
                                {
                                    // Left and right edges of a door-leaf vertical bar, muntinWidth / 2
                                    // either side of its axis. With verticalAxisX = 450 and muntinWidth = 30 they
                                    // lie at 435 and 465, matching the gap left in the horizontal
                                    // segments.
                                    X = verticalAxisX - muntinWidth * 0.5,
                                    Y = bottomY + RaisedBottomRail,
                                    Bulge = 0.0
                                },
                                new Telderel.CAD.Drafting.Vertex
                                {
                                    X = verticalAxisX - muntinWidth * 0.5,
                                    Y = topY,
                                    Bulge = 0.0
                                }
                            }
                        });
                        // Right edge of the vertical bar, with the same Y bounds as the left edge.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Telderel.CAD.Drafting.Vertex>
                            {
                                new Telderel.CAD.Drafting.Vertex
                                {
                                    X = verticalAxisX + muntinWidth * 0.5,
                                    Y = bottomY + RaisedBottomRail,
                                    Bulge = 0.0
                                },
                                new Telderel.CAD.Drafting.Vertex
                                {
                                    X = verticalAxisX + muntinWidth * 0.5,
                                    Y = topY,
                                    Bulge = 0.0
                                }
                            }
                        });
                    }
                    // Returns after this path, so neither front elevation path reaches the section
                    // code.
                    return;
                }
            // Vertical sections: Y is height and matches the front view's heights horizontalMuntin1Y to horizontalMuntin4Y. X
            // is depth, with X = 0 as the reference for the bar and bead blocks.
            case Views.CrossSectionAA:
            // Both vertical section views share this block and produce identical commands; nothing
            // in it tells AA from CC.
            case Views.CrossSectionCC:
                {
                    // GlassThickness is cast to int before formatting, and the cast truncates
                    // toward zero: a thickness of 24.6 gives the suffix 24MM. The bead block name
                    // therefore changes only with the whole-number part of the glass thickness.
                    glazingBeadBlock = $"{_prefix}-VS-GLASLEISTE-{(int)GlassThickness}MM";
                    // The fixed bar block name has no thickness part, so the same block is
                    // inserted whatever GlassThickness is.
                    fixedMuntinBlock = _prefix + "-VS-SPROSSE-FEST";
                    // Default glued bar name, kept when GluedOnMuntinThickness is not above zero.
                    gluedMuntinBlock = $"{_prefix}-VS-KLEBESPROSSE-{(int)GlassThickness}MM";
                    if (GluedOnMuntinThickness > 0)
                    {
                        // A positive GluedOnMuntinThickness is written straight after
                        // KLEBESPROSSE, before the dash and the glass-thickness suffix. With
                        // GluedOnMuntinThickness 15 and a glass thickness of 24, the name ends in
                        // KLEBESPROSSE15-24MM.
                        gluedMuntinBlock = $"{_prefix}-VS-KLEBESPROSSE{GluedOnMuntinThickness}-{(int)GlassThickness}MM";
                    }

                    // Fixed bars with at least one horizontal bar take the switch below and return
                    // from inside this block. Every other combination (a count of 0 or less, or
                    // glued-on bars) skips it and draws one unbroken pane further down. A fixed
                    // count above 4 matches no case and returns after adding no commands.
                    if (horizontalMuntins > 0 && !GluedOnMuntins)
                    {
                        switch (horizontalMuntins)
                        {
                            // One fixed bar gives two panes and one set of bar and beads at horizontalMuntin1Y.
                            case 1:
                                {
                                    // Colour index 8 is added before the glass outlines and index
                                    // 256 after them. In the list every pane outline of a case
                                    // therefore sits between the two colour commands, and the
                                    // block inserts follow the second one.
                                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                    {
                                        ColorIndex = 8
                                    });
                                    // Bottom pane. In the vertical section depth runs along −X:
                                    // the glass lies between −_glazingOutsideRevealDepth and
                                    // −(_glazingOutsideRevealDepth + GlassThickness), and Y is
                                    // height. The pane goes from _glazingOffsetInProfile below
                                    // data[2] into the profile, up to _glazingOffsetFromMuntin
                                    // short of the bar axis. With data[2] = 100, horizontalMuntin1Y = 1000 and
                                    // offsets 5 and 12, it spans Y 95 to 988.
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                // Vertex order: upper end of the face at
                                                // −_glazingOutsideRevealDepth, down that face,
                                                // across the glass thickness, then back up the
                                                // deeper face. PlineFlags.Closed joins the last
                                                // vertex to the first and completes the rectangle.
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin1Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = bottomY - _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = bottomY - _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin1Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Top pane: from _glazingOffsetFromMuntin above the bar axis
                                    // up to _glazingOffsetInProfile beyond data[3]. With horizontalMuntin1Y =
                                    // 1000, data[3] = 2000 and the same offsets, it spans Y 1012
                                    // to 2005. Around each bar the glass therefore leaves a gap of
                                    // 2 × _glazingOffsetFromMuntin.
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                // The top pane starts at its upper corner on the
                                                // shallower face, the same winding as the bottom
                                                // pane.
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = topY + _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin1Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin1Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = topY + _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                    {
                                        ColorIndex = 256
                                    });
                                    // The bar block goes in at X = 0, Y = horizontalMuntin1Y,
                                    // unrotated and unscaled. Its own origin lands on the bar axis
                                    // and its geometry keeps its drawn size.
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    // Upper bead: inserted (muntinWidth / 2 − _glazingBeadHeight) above
                                    // the bar axis with no mirroring. With muntinWidth = 30 and a bead
                                    // height of 10 the insertion point is 5 above the axis. If
                                    // _glazingBeadHeight exceeds muntinWidth / 2 the offset turns negative
                                    // and this bead is inserted below the axis.
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    // Lower bead: the same block, the same distance below the
                                    // axis, with ScaleY = −1, so it is the upper bead reflected
                                    // across the axis. With an axis at 1000, muntinWidth 30 and
                                    // bead height 10, the two beads go in at 1005 and 995.
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    break;
                                }
                            // Two fixed bars give three panes: below horizontalMuntin1Y, between horizontalMuntin1Y and horizontalMuntin2Y,
                            // and above horizontalMuntin2Y. Each pane edge keeps _glazingOffsetFromMuntin from
                            // the nearest bar axis.
                            case 2:
                                {
                                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                    {
                                        ColorIndex = 8
                                    });
                                    // Bottom pane, the same as in case 1: from
                                    // _glazingOffsetInProfile below data[2] up to
                                    // _glazingOffsetFromMuntin below horizontalMuntin1Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin1Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = bottomY - _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = bottomY - _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin1Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Middle pane, from horizontalMuntin1Y + _glazingOffsetFromMuntin up to horizontalMuntin2Y
                                    // − _glazingOffsetFromMuntin. With horizontalMuntin1Y = 1000, horizontalMuntin2Y = 1600
                                    // and offset 12, it spans 1012 to 1588. If the two heights are
                                    // closer than 2 × _glazingOffsetFromMuntin, the outline folds
                                    // back on itself.
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin2Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin1Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin1Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin2Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // The top pane now starts above horizontalMuntin2Y instead of
                                    // horizontalMuntin1Y. With horizontalMuntin2Y = 1600, data[3]
                                    // = 2000 and offsets 12 and 5, it spans 1612 to 2005.
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = topY + _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin2Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin2Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = topY + _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                    {
                                        ColorIndex = 256
                                    });
                                    // Every fixed bar repeats the same three inserts: the bar
                                    // block on its axis, the upper bead, and the mirrored lower
                                    // bead. This case adds the set once for horizontalMuntin1Y and once for
                                    // horizontalMuntin2Y.
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    // Upper bead for horizontalMuntin1Y, unmirrored, at
                                    // horizontalMuntin1Y + (muntinWidth / 2 − _glazingBeadHeight).
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    // Lower bead for horizontalMuntin1Y, reflected with ScaleY =
                                    // −1.
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    // The second insert set begins with the bar block on
                                    // horizontalMuntin2Y.
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin2Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    // Upper bead for horizontalMuntin2Y.
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin2Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    // Lower bead for horizontalMuntin2Y, reflected with ScaleY =
                                    // −1.
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin2Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    break;
                                }
                            // Three fixed bars give four panes, chained bar to bar as above, and
                            // three sets of bar and beads at horizontalMuntin1Y, horizontalMuntin2Y and horizontalMuntin3Y.
                            case 3:
                                {
                                    // Case 3 adds four panes, then three insert sets. With data[2]
                                    // = 100, horizontalMuntin1Y = 1000, horizontalMuntin2Y = 1600,
                                    // horizontalMuntin3Y = 2200, data[3] = 3000 and offsets 5 and
                                    // 12, the panes span 95 to 988, 1012 to 1588, 1612 to 2188 and
                                    // 2212 to 3005.
                                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                    {
                                        ColorIndex = 8
                                    });
                                    // Bottom pane, from below data[2] up to the gap under
                                    // horizontalMuntin1Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin1Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = bottomY - _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = bottomY - _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin1Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Second pane, between horizontalMuntin1Y and
                                    // horizontalMuntin2Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin2Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin1Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin1Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin2Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Third pane, between horizontalMuntin2Y and
                                    // horizontalMuntin3Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin3Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin2Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin2Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin3Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Top pane, from above horizontalMuntin3Y to beyond data[3].
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = topY + _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin3Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin3Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = topY + _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                    {
                                        ColorIndex = 256
                                    });
                                    // The insert sets follow all pane outlines, one set per bar in
                                    // ascending height, each with the bar block first.
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    // Second set, on horizontalMuntin2Y.
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin2Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin2Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin2Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    // Third set, on horizontalMuntin3Y.
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin3Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin3Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin3Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    break;
                                }
                            // Four fixed bars give five panes and four sets of inserts. This is
                            // the only fixed-bar branch that reads horizontalMuntin4Y, matching the == 4 test
                            // that sets it.
                            case 4:
                                {
                                    // Case 4 adds horizontalMuntin4Y = 2800 to the case 3 example:
                                    // the fourth pane spans 2212 to 2788 and the top pane 2812 to
                                    // 3005.
                                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                    {
                                        ColorIndex = 8
                                    });
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin1Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = bottomY - _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = bottomY - _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin1Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin2Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin1Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin1Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin2Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin3Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin2Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin2Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin3Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Fourth pane, between horizontalMuntin3Y and
                                    // horizontalMuntin4Y.
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin4Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin3Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin3Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin4Y - _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    // Top pane, from above horizontalMuntin4Y to beyond data[3].
                                    commands.Add(new Pline
                                    {
                                        Flags = (int)PlineFlags.Closed,
                                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                        {
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = topY + _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - _glazingOutsideRevealDepth,
                                                Y = horizontalMuntin4Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = horizontalMuntin4Y + _glazingOffsetFromMuntin,
                                                Bulge = 0.0
                                            },
                                            new Telderel.CAD.Drafting.Vertex
                                            {
                                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                                Y = topY + _glazingOffsetInProfile,
                                                Bulge = 0.0
                                            }
                                        }
                                    });
                                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                    {
                                        ColorIndex = 256
                                    });
                                    // Four insert sets follow, twelve inserts in all, in ascending
                                    // height.
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin1Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin2Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin2Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin2Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin3Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin3Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin3Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    // The set on horizontalMuntin4Y is the last of the four.
                                    commands.Add(new Insert
                                    {
                                        Name = fixedMuntinBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin4Y
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin4Y + (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                    commands.Add(new Insert
                                    {
                                        Name = glazingBeadBlock,
                                        Position = new XY
                                        {
                                            X = 0.0,
                                            Y = horizontalMuntin4Y - (muntinWidth / 2.0 - _glazingBeadHeight)
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = -1.0
                                    });
                                    break;
                                }
                        }

                        // Returning here keeps the single-pane code below from drawing a second,
                        // unbroken glass outline over the split panes.
                        return;
                    }

                    // Reached with horizontalMuntins at 0 or less, or with glued-on bars. The
                    // glass is one closed outline from _glazingOffsetInProfile below data[2] to
                    // the same distance above data[3]; with data[2] = 100, data[3] = 2000 and
                    // offset 5, that is 95 to 2005.
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                    {
                        ColorIndex = 8
                    });
                    commands.Add(new Pline
                    {
                        Flags = (int)PlineFlags.Closed,
                        Vertices = new List<Telderel.CAD.Drafting.Vertex>
                        {
                            new Telderel.CAD.Drafting.Vertex
                            {
                                // Same winding as the split panes: the top of the shallower face
                                // first, then down, across GlassThickness and back up.
                                X = 0.0 - _glazingOutsideRevealDepth,
                                Y = topY + _glazingOffsetInProfile,
                                Bulge = 0.0
                            },
                            new Telderel.CAD.Drafting.Vertex
                            {
                                X = 0.0 - _glazingOutsideRevealDepth,
                                Y = bottomY - _glazingOffsetInProfile,
                                Bulge = 0.0
                            },
                            new Telderel.CAD.Drafting.Vertex
                            {
                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                Y = bottomY - _glazingOffsetInProfile,
                                Bulge = 0.0
                            },
                            new Telderel.CAD.Drafting.Vertex
                            {
                                X = 0.0 - (_glazingOutsideRevealDepth + GlassThickness),
                                Y = topY + _glazingOffsetInProfile,
                                Bulge = 0.0
                            }
                        }
                    });
                    commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                    {
                        ColorIndex = 256
                    });
                    // Glued bars are inserted without beads, on top of the unbroken pane. The
                    // tests are cumulative, so a count of 2 inserts at horizontalMuntin1Y and
                    // horizontalMuntin2Y. With fixed bars and a count of 0, none of the tests pass
                    // and the view shows glass only.
                    if (horizontalMuntins >= 1)
                    {
                        // ScaleY = GluedOnMuntinFaceWidth multiplies every Y extent of the block
                        // while X stays unscaled. Y is height in this view, so a block one unit
                        // tall comes out 30 tall for a face width of 30.
                        commands.Add(new Insert
                        {
                            Name = gluedMuntinBlock,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = horizontalMuntin1Y
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = GluedOnMuntinFaceWidth
                        });
                    }
                    // Second glued bar, added for counts of 2 and above.
                    if (horizontalMuntins >= 2)
                    {
                        commands.Add(new Insert
                        {
                            Name = gluedMuntinBlock,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = horizontalMuntin2Y
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = GluedOnMuntinFaceWidth
                        });
                    }
                    // Third glued bar, added for counts of 3 and above.
                    if (horizontalMuntins >= 3)
                    {
                        commands.Add(new Insert
                        {
                            Name = gluedMuntinBlock,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = horizontalMuntin3Y
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = GluedOnMuntinFaceWidth
                        });
                    }
                    if (horizontalMuntins >= 4)
                    {
                        commands.Add(new Insert
                        {
                            Name = gluedMuntinBlock,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = horizontalMuntin4Y
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = GluedOnMuntinFaceWidth
                        });
                    }
                    // Returns so that a vertical section never reaches the horizontal-section
                    // single-pane code after the switch.
                    return;
                }
            // Horizontal sections: X matches the front view's vertical positions verticalMuntin1X to verticalMuntin3X. Y
            // is depth, with Y = 0 as the reference for the bar and bead blocks.
            case Views.CrossSectionBB:
            // Both horizontal section views share this block and produce identical commands.
            case Views.CrossSectionDD:
                {
                    // Same naming scheme as the vertical sections with HS in place of VS, so for
                    // one GlassThickness the names differ only in that part.
                    glazingBeadBlock = $"{_prefix}-HS-GLASLEISTE-{(int)GlassThickness}MM";
                    fixedMuntinBlock = _prefix + "-HS-SPROSSE-FEST";
                    gluedMuntinBlock = $"{_prefix}-HS-KLEBESPROSSE-{(int)GlassThickness}MM";
                    if (GluedOnMuntinThickness > 0)
                    {
                        gluedMuntinBlock = $"{_prefix}-HS-KLEBESPROSSE{GluedOnMuntinThickness}-{(int)GlassThickness}MM";
                    }

                    // The names above are assigned before this test because the code after the
                    // switch reads gluedMuntinBlock and needs its HS form. A zero or negative vertical count,
                    // or glued-on bars, keeps the glass in one pane. Only fixed bars split it into
                    // separate panes with beads.
                    if (verticalMuntins <= 0 || GluedOnMuntins)
                    {
                        // This break leaves the whole views switch, not just the if, and execution
                        // continues at the single-pane code after the switch.
                        break;
                    }

                    // Fixed bars only, so muntinWidth here is _doorMullionWidth. Counts 1 to 3 have cases.
                    // A count of 4 or more matches none and reaches the return below with nothing
                    // drawn for this section, not even glass.
                    switch (verticalMuntins)
                    {
                        // One fixed vertical bar at verticalMuntin1X gives two panes, split at the middle of
                        // the opening when the spacing formula placed it there.
                        case 1:
                            {
                                // Colour 8 is added before the panes and 256 before the inserts,
                                // the same bracketing as in the vertical sections.
                                commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                {
                                    ColorIndex = 8
                                });
                                // Leftmost pane. In the horizontal section depth runs along +Y,
                                // from _glazingOutsideRevealDepth to _glazingOutsideRevealDepth +
                                // GlassThickness. This is rotated against the vertical section,
                                // where depth runs along −X. X spans from _glazingOffsetInProfile
                                // outside data[0] to _glazingOffsetFromMuntin short of the bar.
                                // With data[0] = 0, verticalMuntin1X = 450 and offsets 5 and 12, that is −5 to
                                // 438.
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            // Vertex order: left end on the shallower face, left
                                            // end on the deeper face, right end on the deeper
                                            // face, right end on the shallower face. The closed
                                            // flag adds the last side along the shallower face.
                                            X = leftX - _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX - _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Right pane, from _glazingOffsetFromMuntin past the bar axis to
                                // _glazingOffsetInProfile beyond data[1]. With verticalMuntin1X = 450, data[1]
                                // = 900 and the same offsets, it spans 462 to 905.
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            // The right pane uses the same winding, starting at
                                            // its left end.
                                            X = verticalMuntin1X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX + _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX + _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                {
                                    ColorIndex = 256
                                });
                                // The bar block goes in on the bar axis at depth Y = 0, unscaled.
                                // With verticalMuntin1X = 450 its origin lands at (450, 0).
                                commands.Add(new Insert
                                {
                                    Name = fixedMuntinBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin1X,
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                // Left bead: inserted (muntinWidth / 2 − _glazingBeadHeight) left of the
                                // bar axis with ScaleX = −1, so it is the right-hand bead mirrored
                                // across a vertical line. With muntinWidth = 30 and a bead height of 10
                                // the two insertion points are 5 either side of the axis. A bead
                                // height above muntinWidth / 2 makes the offset negative, and each bead
                                // lands on the opposite side.
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin1X - (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = -1.0,
                                    ScaleY = 1.0
                                });
                                // Right bead, unmirrored, at verticalMuntin1X + (muntinWidth / 2 −
                                // _glazingBeadHeight). With the numbers above, the bead pair sits
                                // at 445 and 455.
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin1X + (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                break;
                            }
                        // Two fixed vertical bars give three panes: left of verticalMuntin1X, between verticalMuntin1X and
                        // verticalMuntin2X, and right of verticalMuntin2X. A bar block and two beads go at each of the two
                        // positions.
                        case 2:
                            {
                                // With the spacing example (data[0] = 0, data[1] = 900,
                                // verticalMuntin1X = 295, verticalMuntin2X = 605) and offsets 5
                                // and 12, the case 2 panes span −5 to 283, 307 to 593 and 617 to
                                // 905.
                                commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                {
                                    ColorIndex = 8
                                });
                                // Leftmost pane, bounded in the same way as in case 1.
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX - _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX - _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Middle pane, from verticalMuntin1X + _glazingOffsetFromMuntin to verticalMuntin2X −
                                // _glazingOffsetFromMuntin. With verticalMuntin1X = 295, verticalMuntin2X = 605 and offset
                                // 12, it spans 307 to 593.
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Rightmost pane, from _glazingOffsetFromMuntin right of
                                // verticalMuntin2X to _glazingOffsetInProfile beyond data[1].
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX + _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX + _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                {
                                    ColorIndex = 256
                                });
                                // First set at verticalMuntin1X: the bar block, the mirrored left
                                // bead and the right bead. With muntinWidth 30 and bead height 10,
                                // the beads go in at 290 and 300.
                                commands.Add(new Insert
                                {
                                    Name = fixedMuntinBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin1X,
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                // The left bead uses ScaleX = −1, so it is the right bead
                                // reflected across the vertical line through its insertion point.
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin1X - (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = -1.0,
                                    ScaleY = 1.0
                                });
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin1X + (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                // Second set at verticalMuntin2X; in the same example the beads go
                                // in at 600 and 610.
                                commands.Add(new Insert
                                {
                                    Name = fixedMuntinBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin2X,
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin2X - (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = -1.0,
                                    ScaleY = 1.0
                                });
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin2X + (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                break;
                            }
                        // Three fixed vertical bars give four panes, chained left to right through
                        // verticalMuntin1X, verticalMuntin2X and verticalMuntin3X, and three sets of bar and beads.
                        case 3:
                            {
                                // With verticalMuntin1X = 217.5, verticalMuntin2X = 450,
                                // verticalMuntin3X = 682.5 and offsets 5 and 12, case 3 gives
                                // panes from −5 to 205.5, 229.5 to 438, 462 to 670.5 and 694.5 to
                                // 905.
                                commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                {
                                    ColorIndex = 8
                                });
                                // Leftmost pane, from beyond data[0] to the gap before
                                // verticalMuntin1X.
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX - _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = leftX - _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Second pane, between verticalMuntin1X and verticalMuntin2X.
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin1X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Third pane, between verticalMuntin2X and verticalMuntin3X. With verticalMuntin2X = 450, verticalMuntin3X = 682.5
                                // and offset 12, it spans 462 to 670.5.
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin2X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin3X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin3X - _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                // Rightmost pane, from verticalMuntin3X + _glazingOffsetFromMuntin
                                // to data[1] + _glazingOffsetInProfile.
                                commands.Add(new Pline
                                {
                                    Flags = (int)PlineFlags.Closed,
                                    Vertices = new List<Telderel.CAD.Drafting.Vertex>
                                    {
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin3X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = verticalMuntin3X + _glazingOffsetFromMuntin,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX + _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth + GlassThickness,
                                            Bulge = 0.0
                                        },
                                        new Telderel.CAD.Drafting.Vertex
                                        {
                                            X = rightX + _glazingOffsetInProfile,
                                            Y = _glazingOutsideRevealDepth,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                                commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
                                {
                                    ColorIndex = 256
                                });
                                // Three insert sets follow, left to right. With muntinWidth 30 and
                                // bead height 10, the beads go in at 212.5 and 222.5, at 445 and
                                // 455, and at 677.5 and 687.5.
                                commands.Add(new Insert
                                {
                                    Name = fixedMuntinBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin1X,
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin1X - (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = -1.0,
                                    ScaleY = 1.0
                                });
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin1X + (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                // Second set, on verticalMuntin2X.
                                commands.Add(new Insert
                                {
                                    Name = fixedMuntinBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin2X,
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin2X - (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = -1.0,
                                    ScaleY = 1.0
                                });
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin2X + (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                // Third set, on verticalMuntin3X.
                                commands.Add(new Insert
                                {
                                    Name = fixedMuntinBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin3X,
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin3X - (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = -1.0,
                                    ScaleY = 1.0
                                });
                                commands.Add(new Insert
                                {
                                    Name = glazingBeadBlock,
                                    Position = new XY
                                    {
                                        X = verticalMuntin3X + (muntinWidth / 2.0 - _glazingBeadHeight),
                                        Y = 0.0
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                break;
                            }
                    }

                    // Reached after cases 1 to 3 have drawn their panes and inserts, and also when
                    // no case matches. Either way the single-pane code after the switch is
                    // skipped.
                    return;
                }
            // Any views value other than the five listed returns here with no commands added.
            default:
                return;
        }

        // Only the break in the BB/DD case reaches this point, because every other case returns.
        // So gluedMuntinBlock always holds the HS glued-bar block name here, and either verticalMuntins is at most 0 or
        // GluedOnMuntins is set. The glass stays in one piece across the whole width, and bars are
        // laid over it rather than splitting it.
        commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
        {
            ColorIndex = 8
        });
        // One closed outline across the whole width, from _glazingOffsetInProfile left of data[0]
        // to the same distance right of data[1], in the same depth band as the split panes. With
        // data[0] = 0, data[1] = 900 and offset 5, it spans −5 to 905.
        commands.Add(new Pline
        {
            Flags = (int)PlineFlags.Closed,
            Vertices = new List<Telderel.CAD.Drafting.Vertex>
            {
                new Telderel.CAD.Drafting.Vertex
                {
                    X = leftX - _glazingOffsetInProfile,
                    Y = _glazingOutsideRevealDepth,
                    Bulge = 0.0
                },
                new Telderel.CAD.Drafting.Vertex
                {
                    X = leftX - _glazingOffsetInProfile,
                    Y = _glazingOutsideRevealDepth + GlassThickness,
                    Bulge = 0.0
                },
                new Telderel.CAD.Drafting.Vertex
                {
                    X = rightX + _glazingOffsetInProfile,
                    Y = _glazingOutsideRevealDepth + GlassThickness,
                    Bulge = 0.0
                },
                new Telderel.CAD.Drafting.Vertex
                {
                    X = rightX + _glazingOffsetInProfile,
                    Y = _glazingOutsideRevealDepth,
                    Bulge = 0.0
                }
            }
        });
        commands.Add(new Telderel.CAD.Drafting.SystemVariables.Cecolor
        {
            ColorIndex = 256
        });
        // Glued bars are laid over the unbroken pane, one per vertical position, and carry no
        // beads. With verticalMuntins = 0 nothing is inserted and the section shows glass only.
        if (verticalMuntins >= 1)
        {
            // ScaleX = GluedOnMuntinFaceWidth stretches the block along X, the width direction in
            // this section, whereas the vertical sections stretch along Y. The insert sits on the
            // bar axis at depth 0.
            commands.Add(new Insert
            {
                Name = gluedMuntinBlock,
                Position = new XY
                {
                    X = verticalMuntin1X,
                    Y = 0.0
                },
                Rotation = 0.0,
                ScaleX = GluedOnMuntinFaceWidth,
                ScaleY = 1.0
            });
        }
        // Second glued bar at verticalMuntin2X, added for counts of 2 and 3.
        if (verticalMuntins >= 2)
        {
            commands.Add(new Insert
            {
                Name = gluedMuntinBlock,
                Position = new XY
                {
                    X = verticalMuntin2X,
                    Y = 0.0
                },
                Rotation = 0.0,
                ScaleX = GluedOnMuntinFaceWidth,
                ScaleY = 1.0
            });
        }
        // The == 3 test matches the highest count the position switch fills. verticalMuntin3X has a position
        // only for three bars.
        if (verticalMuntins == 3)
        {
            // For a count of 3 this is the third and last insert, in left-to-right order.
            commands.Add(new Insert
            {
                Name = gluedMuntinBlock,
                Position = new XY
                {
                    X = verticalMuntin3X,
                    Y = 0.0
                },
                Rotation = 0.0,
                ScaleX = GluedOnMuntinFaceWidth,
                ScaleY = 1.0
            });
        }
    }
}
