/*
 * Builds the CAD command list for one view of a steel door frame. The views are the front
 * elevation, the vertical sections through head and sill, and the plan sections through the jambs.
 * Draw is the entry point: it wraps its output in a UCS move to location and the move back, then
 * hands each section view to DrawHeader, DrawSill or DrawJamb with a further offset. DrawHeader
 * and DrawSill pick profile section names from Rabbet, FrameKind and the sill and seal settings,
 * emit the profile commands and block inserts, and draw the throat lines for some kinds. DrawJamb
 * reuses DrawHeader's output turned into plan, and GetThroatDepth supplies the depth offset for
 * all section views.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Model
{
    public partial class SteelDoorFrame
    {
        /// <summary>
        /// Draws the head section with the head line at local Y = 0 and the throat depth along -X.
        /// The profile comes from Constants.SteelCrossSections, and three frame kinds get extra
        /// lines across the frame width; DrawJamb also calls it to build the plan jambs.
        /// </summary>
        private void DrawHeader(List<Command> commands, Views views, XY location, object data)
        {
            // data must be a SteelDoor: as yields null for any other object, and the member access
            // on the next line then throws.
            SteelDoor? door = data as SteelDoor;

            SteelDoorPaneling steelDoorPaneling = door.Paneling;

            // Every coordinate below is relative to location until the reverse move at the end.
            // Both moves are needed so the caller's coordinate system is restored.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });

            string headerSec = string.Empty;
            // The leg lies 12.5 in front of the origin for a Dickfalz rabbet and 12 for every
            // other rabbet; the throat lines below are placed from it.
            var legOffsetFront = this.Rabbet == DoorPanelEdge.Dickfalz ? 12.5 : 12.0;
            var locThroat = 0.0;
            var offsetY = 0.0;
            var headerVerticalPos = 0.0;
            var offsetHeader = 0.0;
            var offsetProfile = 0.0;
            // offsetHeader and offsetProfile are only used as the difference offsetProfile -
            // offsetHeader, the Y where the throat lines start. For Dickfalz Umfassungszarge that
            // is 81 - 42 = 39, and for Stumpf it is 65 - 26 = 39.
            offsetHeader = this.Rabbet == DoorPanelEdge.Dickfalz ? 42 : 26;
            offsetHeader += this.FrameKind == FrameKind.ZweiteiligeUmfassungszarge ? 3 : 0;
            // Base of 60 only for a Stumpf BlockzargeTyp2 and 50 otherwise, then 15 more for
            // Stumpf or 31 for any other rabbet. For example, Stumpf BlockzargeTyp2 gives 60 + 15
            // = 75 before the kind-specific additions.
            offsetProfile = this.Rabbet == DoorPanelEdge.Stumpf && this.FrameKind == FrameKind.BlockzargeTyp2 ? 60 : 50;
            offsetProfile += this.Rabbet == DoorPanelEdge.Stumpf ? 15 : 31;
            // Kind-specific additions. The two-part frame gets +3 here and +3 on offsetHeader, so
            // its difference stays 39 (84 - 45 for Dickfalz). BlockzargeTyp2 adds
            // FillerDetailWidth only when FillerDetailHeader is true.
            switch (this.FrameKind)
            {
                case FrameKind.ZweiteiligeUmfassungszarge:
                    offsetProfile += 3;
                    break;
                case FrameKind.BlockzargeTyp2:
                    offsetProfile += (this.FillerDetailHeader == true ? this.FillerDetailWidth : 0);
                    break;
                case FrameKind.BlockzargeTyp3:
                    offsetProfile += 16;
                    break;
            }

            // Picks the head section name. Any rabbet and kind pair without a case, such as Stumpf
            // BlockzargeTyp3 or any kind not listed, leaves headerSec empty, and then no profile
            // is drawn.
            switch (this.Rabbet)
            {
                case DoorPanelEdge.Dickfalz:
                    switch (this.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                            headerSec = "DE-PRE-VS-EZG";
                            break;
                        case FrameKind.ZweiteiligeUmfassungszarge:
                            headerSec = "DE-PRE-VS-2140B";
                            break;
                        case FrameKind.Umfassungszarge:
                            headerSec = "DE-PRE-VS-UZG";
                            break;
                        case FrameKind.Gegenzarge:
                            headerSec = "DE-PRE-VS-GEZ";
                            break;
                        case FrameKind.Ergänzungszarge:
                            headerSec = "DE-PRE-VS-EGZ";
                            break;
                        case FrameKind.BlockzargeTyp1:
                            headerSec = "DE-PRE-VS-BLZT1";
                            break;
                        case FrameKind.BlockzargeTyp2:
                            // With a filler detail on the head the Typ2 section is used; without
                            // one the Typ1 section is used. Typ6 falls back to Typ5 in the same
                            // way.
                            headerSec = this.FillerDetailHeader == true ?
                                        "DE-PRE-VS-BLZT2" : "DE-PRE-VS-BLZT1";
                            break;
                        case FrameKind.BlockzargeTyp3:
                            headerSec = "DE-PRE-VS-BLZT3";
                            break;
                        case FrameKind.BlockzargeTyp5:
                            headerSec = "DE-PRE-VS-BLZT5";
                            break;
                        case FrameKind.BlockzargeTyp6:
                            headerSec = this.FillerDetailHeader == true ?
                                        "DE-PRE-VS-BLZT6" : "DE-PRE-VS-BLZT5";
                            break;
                    }
                    break;
                case DoorPanelEdge.Stumpf:
                    switch (this.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                            headerSec = "DE-PLA-VS-EZG";
                            break;
                        case FrameKind.ZweiteiligeUmfassungszarge:
                            headerSec = "DE-PLA-VS-2240B";
                            break;
                        case FrameKind.Umfassungszarge:
                            headerSec = "DE-PLA-VS-UZG";
                            break;
                        case FrameKind.Gegenzarge:
                            headerSec = "DE-PLA-VS-GEZ";
                            break;
                        case FrameKind.Ergänzungszarge:
                            headerSec = "DE-PLA-VS-EGZ";
                            break;
                        case FrameKind.BlockzargeTyp1:
                            headerSec = "DE-PLA-VS-BLZT1";
                            break;
                        case FrameKind.BlockzargeTyp2:
                            headerSec = "DE-PLA-VS-BLZT2";
                            break;
                        case FrameKind.BlockzargeTyp5:
                            headerSec = "DE-PLA-VS-BLZT5";
                            break;
                        case FrameKind.BlockzargeTyp6:
                            headerSec =
                                this.FillerDetailHeader == true ?
                                    "DE-PLA-VS-BLZT6" : "DE-PLA-VS-BLZT5";
                            break;
                    }
                    break;
            }

            // Colour index 256 (ByLayer) is set before the profile so its entities take the layer
            // colour.
            commands.Add(new Cecolor() { ColorIndex = 256 });
            offsetY = 0.0;
            // Only the Dickfalz two-part section is shifted by FaceWidthPushSide in Y. The Stumpf
            // two-part section (2240B) and every other section stay at 0.
            if (new string[] { "DE-PRE-VS-2140B", }.Contains(headerSec, StringComparer.OrdinalIgnoreCase))
            {
                offsetY = FaceWidthPushSide;
            }
            if (headerSec != string.Empty)
            {
                // The profile is drawn at -ThroatWidth in X. DrawSill calls the same method with
                // -1 as the fourth argument and an extra last offset, while here both are 1 and 0.
                List<Command> thisprofileCommands = Constants.SteelCrossSections[headerSec].GetCommands
                    (-this.ThroatWidth, offsetY, 1, 1, 0, 0);
                foreach (Command command in thisprofileCommands)
                {
                    commands.Add(command);
                }
            }

            // The two lines below span the frame: from legOffsetFront - GetFrameWidth() to
            // legOffsetFront. For example, a frame width of 100 with Dickfalz gives X = -87.5 and
            // X = 12.5.
            locThroat = legOffsetFront - this.GetFrameWidth();
            headerVerticalPos = legOffsetFront;

            // For these three kinds, two lines mark the throat edges. They run from offsetProfile
            // - offsetHeader, which is 39 for both Dickfalz and Stumpf, to JointClearanceHeader.
            switch (this.FrameKind)
            {
                case FrameKind.ZweiteiligeUmfassungszarge:
                case FrameKind.Gegenzarge:
                case FrameKind.Ergänzungszarge:
                    // The lines are drawn in colour 9, and the colour is reset to ByLayer
                    // afterwards so later commands are not affected.
                    commands.Add(new Cecolor() { ColorIndex = 9 });
                    commands.Add(new Line
                    {
                        StartPoint = new XY { X = locThroat, Y = -offsetHeader + offsetProfile },
                        EndPoint = new XY { X = locThroat, Y = this.JointClearanceHeader }
                    });
                    commands.Add(new Line
                    {
                        StartPoint = new XY { X = headerVerticalPos, Y = -offsetHeader + offsetProfile },
                        EndPoint = new XY { X = headerVerticalPos, Y = this.JointClearanceHeader }
                    });
                    commands.Add(new Cecolor() { ColorIndex = 256 });
                    break;
                default:
                    break;
            }

            // Undoes the move to location; the caller's later coordinates depend on this.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Draws the sill section with the opening bottom at local Y = 0. A B1 or B2 sill draws a
        /// profile like the head, mirrored by the -1 argument. Sills A, B3, C2 and BE2 instead
        /// insert a sill block by name. The bottom seal block is inserted for every rabbet and seal
        /// pair that has a case.
        /// </summary>
        private void DrawSill(List<Command> commands, Views views, XY location, object data)
        {
            // data must be a SteelDoor: otherwise door is null and reading Paneling throws.
            SteelDoor? door = data as SteelDoor;

            SteelDoorPaneling steelDoorPaneling = door.Paneling;

            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });

            string bottomSec1 = string.Empty;
            string bottomSec2 = string.Empty;
            string bottomSeal = string.Empty;
            string bottomSec = string.Empty;
            var legOffsetFront = this.Rabbet == DoorPanelEdge.Dickfalz ? 12.5 : 12.0;
            var locL = 0.0;
            var locR = 0.0;
            var offsetV = 0.0;
            var offsetH = 0.0;
            var offsetSill = 0.0;
            var offsetHeader = 0.0;

            // Without wall hatch, offsetHeader is 11 smaller (31 or 15 instead of 42 or 26). The
            // same 11 shifts the profile through offsetH below, so the throat lines keep meeting
            // the profile.
            if (this.IsWallHatch == true)
            {
                offsetHeader = Rabbet == DoorPanelEdge.Dickfalz ? 42 : 26;
            }
            else //assume internal stud wall
            {
                offsetHeader = Rabbet == DoorPanelEdge.Dickfalz ? 31 : 15;
            }
            // The +3 for the two-part frame applies whether or not the frame is four-sided, while
            // offsetSill below adds its +3 only for a four-sided frame.
            offsetHeader += this.FrameKind == FrameKind.ZweiteiligeUmfassungszarge ? 3 : 0;

            // Only B1 and B2 sills have a bottom profile leg, so only they need an offset. For
            // example, Dickfalz Gegenzarge gives 50 + 31 = 81; every other sill leaves offsetSill
            // at 0.
            if (this.FrameSill == FrameSill.B1 ||
                this.FrameSill == FrameSill.B2)
            {
                offsetSill = this.Rabbet == DoorPanelEdge.Stumpf && this.FrameKind == FrameKind.BlockzargeTyp2 ? 60 : 50;
                offsetSill += this.Rabbet == DoorPanelEdge.Stumpf ? 15 : 31;
                switch (this.FrameKind)
                {
                    case FrameKind.ZweiteiligeUmfassungszarge:
                        offsetSill += this.FrameFourSided ? 3 : 0;
                        break;
                    case FrameKind.BlockzargeTyp2:
                        // BlockzargeTyp2 uses the sill's own filler setting here, not the head's.
                        offsetSill += (this.FillerDetailSill == true ? this.FillerDetailWidth : 0);
                        break;
                    case FrameKind.BlockzargeTyp3:
                        offsetSill += 16;
                        break;
                }
            }
            else
            {
                offsetSill = 0;
            }

            // bottomSec1 is the head-style section for the kind. It only reaches the drawing
            // through bottomSec in the B1 and B2 cases; every other sill leaves bottomSec empty
            // and sets bottomSec2 instead.
            switch (this.Rabbet)
            {
                case DoorPanelEdge.Dickfalz:
                    switch (this.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                            bottomSec1 = "DE-PRE-VS-EZG";
                            break;
                        case FrameKind.ZweiteiligeUmfassungszarge:
                            bottomSec1 = "DE-PRE-VS-2140B";
                            break;
                        case FrameKind.Umfassungszarge:
                            bottomSec1 = "DE-PRE-VS-UZG";
                            break;
                        case FrameKind.Gegenzarge:
                            bottomSec1 = "DE-PRE-VS-GEZ";
                            break;
                        case FrameKind.Ergänzungszarge:
                            bottomSec1 = "DE-PRE-VS-EGZ";
                            break;
                        case FrameKind.BlockzargeTyp1:
                            bottomSec1 = "DE-PRE-VS-BLZT1";
                            break;
                        case FrameKind.BlockzargeTyp2:
                            // This choice by FillerDetailHeader is overwritten below by the
                            // FillerDetailSill choice whenever the sill is B1 or B2, the only
                            // sills that use bottomSec1.
                            bottomSec1 = this.FillerDetailHeader == true ?
                                         "DE-PRE-VS-BLZT2" : "DE-PRE-VS-BLZT1";
                            break;
                        case FrameKind.BlockzargeTyp3:
                            bottomSec1 = "DE-PRE-VS-BLZT3";
                            break;
                        case FrameKind.BlockzargeTyp5:
                            bottomSec1 = "DE-PRE-VS-BLZT5";
                            break;
                        case FrameKind.BlockzargeTyp6:
                            bottomSec1 = this.FillerDetailHeader == true ?
                                         "DE-PRE-VS-BLZT6" : "DE-PRE-VS-BLZT5";
                            break;
                    }
                    // Sills A, B3, C2 and BE2 name a block in bottomSec2. B1 and B2 name a profile
                    // in bottomSec. Any other sill value sets neither, so nothing is drawn for the
                    // sill itself.
                    switch (this.FrameSill)
                    {
                        case FrameSill.A:
                            bottomSec2 = "DE-PRE-VS-A-SCHWELLE";
                            break;
                        case FrameSill.B1:
                        case FrameSill.B2:
                            bottomSec = bottomSec1;
                            switch (this.FrameKind)
                            {
                                case FrameKind.ZweiteiligeUmfassungszarge:
                                case FrameKind.Gegenzarge:
                                case FrameKind.Ergänzungszarge:
                                    // A two-part frame, Gegenzarge or Ergänzungszarge that is not
                                    // four-sided uses the Eckzarge section at the bottom instead
                                    // of its own.
                                    bottomSec = this.FrameFourSided == false ?
                                                "DE-PRE-VS-EZG" : bottomSec;
                                    break;
                                case FrameKind.BlockzargeTyp2:
                                    bottomSec = this.FillerDetailSill == true ?
                                                "DE-PRE-VS-BLZT2" : "DE-PRE-VS-BLZT1";
                                    break;
                                case FrameKind.BlockzargeTyp6:
                                    bottomSec = this.FillerDetailSill == true ?
                                                "DE-PRE-VS-BLZT6" : "DE-PRE-VS-BLZT5";
                                    break;
                            }
                            break;
                        case FrameSill.B3:
                            bottomSec2 = "DE-PRE-VS-B3-SCHWELLE";
                            break;
                        case FrameSill.C2:
                            bottomSec2 = "DE-PRE-VS-C2-SCHWELLE";
                            break;
                        case FrameSill.BE2:
                            bottomSec2 = "DE-PRE-VS-BE-2-SCHWELLE";
                            break;
                    }
                    // Seal values without a case leave bottomSeal empty, and then no seal block is
                    // inserted.
                    switch (steelDoorPaneling.DoorBottomSeal)
                    {
                        case DoorBottomSeal.RS1:
                            bottomSeal = "DE-PRE-VS-RS1-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.RS1x2:
                            bottomSeal = "DE-PRE-VS-2XRS1-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.RS1V:
                            bottomSeal = "DE-PRE-VS-RS1V-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.RS2:
                            bottomSeal = "DE-PRE-VS-RS2-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.RS3:
                            bottomSeal = "DE-PRE-VS-RS3-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.DS:
                            bottomSeal = "DE-PRE-VS-B2_DS-BODENDICHTUNG";
                            break;
                    }
                    break;
                case DoorPanelEdge.Stumpf:
                    switch (this.FrameKind)
                    {
                        case FrameKind.Eckzarge:
                            bottomSec1 = "DE-PLA-VS-EZG";
                            break;
                        case FrameKind.ZweiteiligeUmfassungszarge:
                            bottomSec1 = "DE-PLA-VS-2240B";
                            break;
                        case FrameKind.Umfassungszarge:
                            bottomSec1 = "DE-PLA-VS-UZG";
                            break;
                        case FrameKind.Gegenzarge:
                            bottomSec1 = "DE-PLA-VS-GEZ";
                            break;
                        case FrameKind.Ergänzungszarge:
                            bottomSec1 = "DE-PLA-VS-EGZ";
                            break;
                        case FrameKind.BlockzargeTyp1:
                            bottomSec1 = "DE-PLA-VS-BLZT1";
                            break;
                        case FrameKind.BlockzargeTyp2:
                            bottomSec1 = "DE-PLA-VS-BLZT2";
                            break;
                        case FrameKind.BlockzargeTyp5:
                            bottomSec1 = "DE-PLA-VS-BLZT5";
                            break;
                        case FrameKind.BlockzargeTyp6:
                            bottomSec1 =
                                this.FillerDetailHeader == true ?
                                    "DE-PLA-VS-BLZT6" : "DE-PLA-VS-BLZT5";
                            break;
                    }
                    switch (this.FrameSill)
                    {
                        case FrameSill.A:
                            bottomSec2 = "DE-PLA-VS-A-SCHWELLE";
                            break;
                        case FrameSill.B1:
                        case FrameSill.B2:
                            bottomSec = bottomSec1;
                            // In the Stumpf branch only Typ6 is switched by FillerDetailSill;
                            // BlockzargeTyp2 keeps the Typ2 section from bottomSec1.
                            switch (this.FrameKind)
                            {
                                case FrameKind.ZweiteiligeUmfassungszarge:
                                case FrameKind.Gegenzarge:
                                case FrameKind.Ergänzungszarge:
                                    bottomSec = this.FrameFourSided == false ?
                                                "DE-PLA-VS-EZG" : bottomSec;
                                    break;
                                case FrameKind.BlockzargeTyp6:
                                    bottomSec = this.FillerDetailSill == true ?
                                                "DE-PLA-VS-BLZT6" : "DE-PLA-VS-BLZT5";
                                    break;
                            }
                            break;
                        case FrameSill.B3:
                            bottomSec2 = "DE-PLA-VS-B3-SCHWELLE";
                            break;
                        case FrameSill.C2:
                            bottomSec2 = "DE-PLA-VS-C2-SCHWELLE";
                            break;
                        case FrameSill.BE2:
                            bottomSec2 = "DE-PLA-VS-BE-2-SCHWELLE";
                            break;
                    }
                    switch (steelDoorPaneling.DoorBottomSeal)
                    {
                        case DoorBottomSeal.RS1:
                            bottomSeal = "DE-PLA-VS-RS1-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.RS1x2:
                            bottomSeal = "DE-PLA-VS-2XRS1-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.RS1V:
                            bottomSeal = "DE-PLA-VS-RS1V-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.RS2:
                            bottomSeal = "DE-PLA-VS-RS2-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.RS3:
                            bottomSeal = "DE-PRE-VS-RS3-BODENDICHTUNG";
                            break;
                        case DoorBottomSeal.DS:
                            bottomSeal = "DE-PRE-VS-B2_DS-BODENDICHTUNG";
                            break;
                    }
                    break;
            }

            commands.Add(new Cecolor() { ColorIndex = 256 });
            offsetV = 0.0;
            // As in DrawHeader, only the Dickfalz two-part section is shifted by
            // FaceWidthPushSide.
            if (new string[] { "DE-PRE-VS-2140B", }.Contains(bottomSec, StringComparer.OrdinalIgnoreCase))
            {
                offsetV = FaceWidthPushSide;
            }
            offsetH = 0;
            // A B1 or B2 sill without wall hatch is shifted by -11, which matches the 11 by which
            // offsetHeader was lowered above.
            if (this.IsWallHatch == false &&
                (this.FrameSill == FrameSill.B1 ||
                this.FrameSill == FrameSill.B2))
            {
                offsetH = -11;
            }
            if (bottomSec != string.Empty)
            {
                // Compared with DrawHeader's call, the fourth argument is -1 instead of 1, and
                // offsetH is passed as the last argument.
                List<Command> thisprofileCommands = Constants.SteelCrossSections[bottomSec].GetCommands
                   (-this.ThroatWidth, offsetV, 1, -1, 0, offsetH);
                foreach (Command command in thisprofileCommands)
                {
                    commands.Add(command);
                }
            }

            if (bottomSec2 != string.Empty)
            {
                offsetV = 0.0;
                if (this.FrameSill == FrameSill.A)
                {
                    // Sill A is lowered by JambExtension - 20. For example, a JambExtension of 50
                    // places the block at Y = -30, and a value of 20 leaves it at 0.
                    offsetV = -(this.JambExtension - 20);
                }
                commands.Add(new Insert
                {
                    Name = bottomSec2,
                    Position = new XY { X = 0, Y = offsetV },
                    Rotation = 0,
                    ScaleX = 1,
                    ScaleY = 1,
                });
            }

            // The seal block is always inserted at the local origin, independent of the sill
            // offsets.
            if (bottomSeal != string.Empty)
            {
                offsetV = 0.0;
                commands.Add(new Insert
                {
                    Name = bottomSeal,
                    Position = new XY { X = 0, Y = offsetV },
                    Rotation = 0,
                    ScaleX = 1,
                    ScaleY = 1,
                });
            }


            if (this.FrameSill == FrameSill.B1 ||
                this.FrameSill == FrameSill.B2)
            {
                // The same span as the head's throat lines: the frame width ending at the leg
                // offset.
                locL = legOffsetFront - this.GetFrameWidth();
                locR = legOffsetFront;
                switch (this.FrameKind)
                {
                    case FrameKind.ZweiteiligeUmfassungszarge:
                    case FrameKind.Gegenzarge:
                    case FrameKind.Ergänzungszarge:
                        commands.Add(new Cecolor() { ColorIndex = 9 });
                        // The lines start at offsetHeader - offsetSill. With wall hatch on a
                        // Dickfalz Gegenzarge that is 42 - 81 = -39; without wall hatch it is 31 -
                        // 81 = -50. They end at -JointClearanceSill.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = locL,
                                Y = offsetHeader - offsetSill
                            },
                            EndPoint = new XY { X = locL, Y = -this.JointClearanceSill }
                        });
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = locR,
                                Y = offsetHeader - offsetSill
                            },
                            EndPoint = new XY { X = locR, Y = -this.JointClearanceSill }
                        });
                        commands.Add(new Cecolor() { ColorIndex = 256 });
                        break;
                    default:
                        break;
                }
            }

            // Restores the caller's coordinate system.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Emits one view of the frame between a UCS move to location and the move back; a view
        /// not handled emits only the two moves. data must be a SteelDoor. The frame is placed by
        /// its coordinating size: the sill line lies JointClearanceSill above location (the
        /// opening bottom), the head line CoordinatingSizeHeight above that, and in plan the jambs
        /// stand at -/+CoordinatingSizeWidth / 2, where SteelDoorConstruction draws the centre
        /// lines.
        /// </summary>
        public void Draw(List<Command> commands, Views views, XY location, object data)
        {
            // data must be a SteelDoor, since door.Construction and door.Paneling are read without
            // a null check.
            SteelDoor? door = data as SteelDoor;

            // The throat lies this deep behind the pull face: +Y in the plan views, -X in the
            // vertical sections.
            double depth = GetThroatDepth(door.Construction, views == Views.CrossSectionBB || views == Views.DetailA);
            // For example, a CoordinatingSizeWidth of 1000 puts the jamb centre lines at -500 and
            // +500.
            double halfWidth = CoordinatingSizeWidth * 0.5;
            // For example, a JointClearanceSill of 10 and a CoordinatingSizeHeight of 2000 give a
            // head line at Y = 2010.
            double top = JointClearanceSill + CoordinatingSizeHeight;
            // The face reaches 39 beyond the coordinating size (offsetProfile - offsetHeader of
            // the head profile), the rabbet edge 42 (Dickfalz) or 26 inside it (offsetHeader).
            double inset = Rabbet == DoorPanelEdge.Dickfalz ? 42 : 26;
            double outer = halfWidth + 39;
            // With a width of 1000 and a Dickfalz rabbet, the face edge lies at ±539 and the
            // rabbet edge at ±458; with Stumpf the rabbet edge lies at ±474.
            double inner = halfWidth - inset;
            // A single leaf's lock-side jamb takes the lock-side section; double doors hinge on
            // both jambs.
            bool single = door.Paneling.Partitioning != DoorPartitioning.DoubleSwing;
            // With hinges on the right, a single leaf's lock side is the left jamb, and the
            // reverse for hinges on the left.
            bool hingeRight = door.Paneling.HingeSide == HingeSide.Rechts;

            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });

            switch (views)
            {
                case Views.FrontElevation:
                    // Sills B1 and B2 give the frame a bottom leg, so face and rabbet edge close
                    // round all four sides. Otherwise the jambs stand on the floor line at Y = 0
                    // and one outline runs round the U.
                    if (FrameSill == FrameSill.B1 || FrameSill == FrameSill.B2)
                    {
                        // Outer outline of the face, 39 beyond the coordinating size on all four
                        // sides. With the example numbers it runs from Y = -29 to Y = 2049.
                        commands.Add(new Pline { Flags = (int)PlineFlags.Closed, Vertices = new List<Vertex> { new Vertex { X = -outer, Y = JointClearanceSill - 39 }, new Vertex { X = -outer, Y = top + 39 }, new Vertex { X = outer, Y = top + 39 }, new Vertex { X = outer, Y = JointClearanceSill - 39 } } });
                        // Inner outline at the rabbet edge, inset on all four sides.
                        commands.Add(new Pline { Flags = (int)PlineFlags.Closed, Vertices = new List<Vertex> { new Vertex { X = -inner, Y = JointClearanceSill + inset }, new Vertex { X = -inner, Y = top - inset }, new Vertex { X = inner, Y = top - inset }, new Vertex { X = inner, Y = JointClearanceSill + inset } } });
                    }
                    else
                    {
                        // One closed outline: up the outside of the left jamb, across the head,
                        // down the right jamb, then back up the inside to the rabbet edge under
                        // the head.
                        commands.Add(new Pline
                        {
                            Flags = (int)PlineFlags.Closed,
                            Vertices = new List<Vertex>
                            {
                                new Vertex { X = -inner, Y = 0 },
                                new Vertex { X = -outer, Y = 0 },
                                new Vertex { X = -outer, Y = top + 39 },
                                new Vertex { X = outer, Y = top + 39 },
                                new Vertex { X = outer, Y = 0 },
                                new Vertex { X = inner, Y = 0 },
                                new Vertex { X = inner, Y = top - inset },
                                new Vertex { X = -inner, Y = top - inset }
                            }
                        });
                    }

                    // Coordinating width above the frame and height on its left.
                    commands.Add(new Dimhorizontal
                    {
                        StartPoint = new XY { X = -halfWidth, Y = top },
                        EndPoint = new XY { X = halfWidth, Y = top },
                        Location = new XY { X = -halfWidth, Y = top + 250 },
                        TextOverride = Properties.Resources.CoordinatingSizeAbbr + " <>"
                    });
                    commands.Add(new Dimvertical
                    {
                        StartPoint = new XY { X = -halfWidth, Y = JointClearanceSill },
                        EndPoint = new XY { X = -halfWidth, Y = top },
                        Location = new XY { X = -(halfWidth + 250), Y = JointClearanceSill },
                        TextOverride = Properties.Resources.CoordinatingSizeAbbr + " <>"
                    });
                    break;
                // The head sits at the head line and the sill at the opening bottom, both shifted
                // by -depth so the throat lines up with the pull face.
                case Views.CrossSectionAA:
                    DrawHeader(commands, views, new XY { X = -depth, Y = top }, data);
                    DrawSill(commands, views, new XY { X = -depth, Y = JointClearanceSill }, data);
                    break;
                case Views.CrossSectionBB:
                    // The left jamb takes the lock-side section only for a single leaf hinged on
                    // the right. DrawJamb itself only uses lockSide for the Dickfalz two-part
                    // frame.
                    DrawJamb(false, single && hingeRight, commands, views, new XY { X = -halfWidth, Y = depth }, data);
                    DrawJamb(true, single && !hingeRight, commands, views, new XY { X = halfWidth, Y = depth }, data);
                    break;
                case Views.DetailA:
                    // The right jamb at its coordinating edge, X = 0, as SteelDoorConstruction
                    // lays out detail A.
                    DrawJamb(true, single && !hingeRight, commands, views, new XY { X = 0, Y = depth }, data);
                    break;
                case Views.DetailB:
                    // The sill detail has the opening bottom at Y = 0, the head detail the
                    // opening top.
                    DrawSill(commands, views, new XY { X = -depth, Y = JointClearanceSill }, data);
                    break;
                case Views.DetailC:
                    // Placing the head at -JointClearanceHeader brings the local Y =
                    // JointClearanceHeader, where the head's throat lines end, to Y = 0.
                    DrawHeader(commands, views, new XY { X = -depth, Y = -JointClearanceHeader }, data);
                    break;
            }

            // Restores the caller's coordinate system after the view.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Plan section of one jamb; the wall lies toward -X for the left jamb and +X for the
        /// right one. The two-part Dickfalz frame has its own jamb sections (-SCH on the lock
        /// side). Every other jamb is the head profile turned into plan, since jamb and head are
        /// cut from one profile: the head's depth X becomes -Y, its height above the head line
        /// the distance out from the opening.
        /// </summary>
        private void DrawJamb(bool right, bool lockSide, List<Command> commands, Views views, XY location, object data)
        {
            // Places the jamb at location; the matching reverse move ends the method.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });

            if (Rabbet == DoorPanelEdge.Dickfalz && FrameKind == FrameKind.ZweiteiligeUmfassungszarge)
            {
                // The third argument is -1 for the right jamb and 1 for the left, and the two-part
                // jamb is offset by FaceWidthPushSide and ThroatWidth.
                commands.AddRange(Constants.SteelCrossSections[lockSide ? "DE-PRE-HS-2140B-SCH" : "DE-PRE-HS-2140B"].GetCommands
                    (FaceWidthPushSide, ThroatWidth, right ? -1 : 1, 1, 0, 0));
            }
            else
            {
                List<Command> profile = new List<Command>();
                // The head is drawn into a separate list at (0, 0), so its UCS moves are zero
                // moves and are harmless when copied unchanged.
                DrawHeader(profile, views, new XY { X = 0, Y = 0 }, data);
                foreach (Command command in profile)
                {
                    // The left jamb mirrors the head across y = -x, which flips the bulges; the
                    // right one turns it a quarter clockwise.
                    if (command is Pline pline)
                    {
                        // The tuple assignment reads all old values before writing any. For
                        // example, a head point (-30, 39) becomes (39, 30) on the right jamb and
                        // (-39, 30) on the left.
                        foreach (Vertex vertex in pline.Vertices)
                        {
                            (vertex.X, vertex.Y, vertex.Bulge) = (right ? vertex.Y : -vertex.Y, -vertex.X, right ? vertex.Bulge : -vertex.Bulge);
                        }
                    }
                    else if (command is Line line)
                    {
                        // Each new endpoint is built from the old endpoint before it is replaced,
                        // with the same turn or mirror as the polyline vertices.
                        line.StartPoint = new XY { X = right ? line.StartPoint.Y : -line.StartPoint.Y, Y = -line.StartPoint.X };
                        line.EndPoint = new XY { X = right ? line.EndPoint.Y : -line.EndPoint.Y, Y = -line.EndPoint.X };
                    }
                    // Only Pline and Line commands are turned; colour changes, inserts and the
                    // zero UCS moves are added as they are.
                    commands.Add(command);
                }
            }

            // Restores the caller's coordinate system.
            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// Depth of the throat behind the pull face, as SteelDoorConstruction places the frame:
        /// ThroatOffsetPullSide in front of it for the wrapping kinds; Blockzarge 1, 2, 5 and 6
        /// follow FrameToWallPosition, except in the plan of a DurchlaufendeWand, where Mittig and
        /// Bandgegenseite keep the rabbet depth.
        /// </summary>
        internal double GetThroatDepth(SteelDoorConstruction construction, bool plan)
        {
            // The same rabbet depth as legOffsetFront in DrawHeader and DrawSill: 12.5 for
            // Dickfalz, otherwise 12.
            double rabbet = Rabbet == DoorPanelEdge.Dickfalz ? 12.5 : 12;
            // Vertical sections always count as in the wall; plan views do so unless the wall is a
            // DurchlaufendeWand.
            bool inWall = !plan || construction.FrameToWallDirection != FrameToWallDirection.DurchlaufendeWand;

            switch (FrameKind)
            {
                case FrameKind.BlockzargeTyp1:
                case FrameKind.BlockzargeTyp2:
                case FrameKind.BlockzargeTyp5:
                case FrameKind.BlockzargeTyp6:
                    switch (construction.FrameToWallPosition)
                    {
                        case FrameToWallPosition.Bandseite:
                            // Bandseite: the rabbet depth less the pull-side plaster. For example,
                            // 12.5 - 15 = -2.5.
                            return rabbet - construction.PlasterThicknessPullSide;
                        case FrameToWallPosition.Mittig:
                            // Mittig centres the frame in the wall. For example, a wall of 240 and
                            // a frame width of 100 with Dickfalz give 120 - 50 + 12.5 = 82.5.
                            return inWall ? (construction.WallThickness * 0.5) - (GetFrameWidth() * 0.5) + rabbet : rabbet;
                        case FrameToWallPosition.Bandgegenseite:
                            // Bandgegenseite sets the frame flush at the far side. With the same
                            // numbers and 15 of push-side plaster, the depth is 240 - 100 + 12.5 +
                            // 15 = 167.5.
                            return inWall ? construction.WallThickness - GetFrameWidth() + rabbet + construction.PlasterThicknessPushSide : rabbet;
                    }
                    // A FrameToWallPosition without a case gives depth 0.
                    return 0;
                case FrameKind.Unbekannt:
                case FrameKind.Klemmzarge:
                case FrameKind.Blockzarge:
                    return 0;
            }
            // Every kind not listed above, including Eckzarge, the wrapping kinds and
            // BlockzargeTyp3, puts the throat ThroatOffsetPullSide in front of the pull face, so
            // the depth is negative.
            return -ThroatOffsetPullSide;
        }
    }
}
