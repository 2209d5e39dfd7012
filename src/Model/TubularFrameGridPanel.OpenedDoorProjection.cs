/*
 * Draws the projection of one opened door leaf in a tubular-frame panel by appending CAD commands
 * (layer, colour, block inserts, polylines, dimension settings and dimensions) to a shared list.
 * It first looks up geometry for the frame variant and hinge pivot point, and the block names for
 * the handleset and emergency-exit device. It then branches on OpeningDirection. Auswärt draws
 * below the origin with negative Y values and returns early. Einwärt draws above the origin, with
 * every Y shifted by the distance passed in data[2]. Cross-section views skip the perspective-only
 * items, and the method reports the leaf's clear-opening point through an out parameter.
 */
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Telderel.CAD.Model
{
    public partial class TubularFrameGridPanel
    {
        /// <summary>
        /// Appends commands for one leaf to commands and sets clearOpening to an offset measured
        /// from layoutStart, not an absolute point. data is read by position, so it needs at least
        /// five entries; a shorter array makes the indexing throw IndexOutOfRangeException. views
        /// decides between cross-section and perspective drawing, and operation chooses between
        /// active, passive and unknown-leaf hardware. The result also depends on many instance
        /// members: OpeningDirection, DoorHingePivotPoint, DoorHingeModel, DoorHandleset,
        /// EmergencyExitDevice, AstragalProfile, GlassThickness and the underscore fields. All of
        /// them must be set before the call.
        /// </summary>
        private void DrawOpenedDoorProjection(List<Command> commands, Cabinet.Views views, DoorPanelOperation operation, double[] data, out XY clearOpening)
        {
            // X of the hinge reference point. Every X below is layoutStart plus an offset, so
            // moving this value shifts the whole leaf sideways.
            var layoutStart = data[0];
            // Mirror factor, expected to be 1 or -1. It multiplies every X offset, every ScaleX
            // and every rotation. With layoutStart 1000 and an offset of 70, sign 1 gives X 1070
            // and sign -1 gives X 930, and Rotation -90*sign becomes +90 for the mirrored leaf.
            var sign = data[1];
            // Plays two roles. In the outward branch it is an extra X offset for the handle and
            // the emergency device. In the inward branch it is built into both bead offsets and is
            // also added to every Y coordinate, which lifts the inward drawing above the origin.
            var distanceMidPointFaceplateLockDoorProfile = data[2];
            // Used only as an addend in the bracketed text of the perspective vertical dimension.
            // It never moves any geometry.
            var side = data[3];
            // data holds doubles, so the value is cast through int first and any fraction is
            // truncated, for example 2.9 becomes 2. A number that matches no handled variant
            // leaves every variant-dependent offset, the hinge point and clearOpening.Y at 0.
            var tubularFrameVariant = (TubularFrameVariant)(int)data[4];
            // Filled only in perspective views, from the direction, the operation, the hinge model
            // and the pivot point.
            var activeOpeningHinge = string.Empty;
            // Block name inserted at each glazing-bead position in both directions. The (int) cast
            // truncates the glass thickness, so GlassThickness 8.76 produces "8MM" in the name.
            var hingePerspective = $"{_prefix}-HS-GLASLEISTE-{(int)GlassThickness}MM";
            // Remains empty when DoorHandleset has none of the three values handled in the switch
            // below.
            var locks = string.Empty;
            // Also works as a flag. It is empty when no handled emergency-exit device is set, and
            // the hardware code tests it with != string.Empty to choose between drawing the device
            // and drawing a plain handle.
            var emergencyExitPush = string.Empty;
            // X distance from layoutStart to the glazing bead, always applied through sign. The
            // outward branch takes it straight from the table. The inward branch adds
            // distanceMidPointFaceplateLockDoorProfile to it.
            double glazingBeadHoleOffsetPerspective = 0;
            // Y of the bead pocket. It is negative in the outward branch because that drawing lies
            // below the origin. It is positive and shifted by
            // distanceMidPointFaceplateLockDoorProfile in the inward branch.
            double glazingBeadHoleOffsetCrossSection = 0;
            // Used only as the end point of the cross-section vertical dimension, with X mirrored
            // by sign and Y measured from the hinge reference line.
            XY hingeClearOpeningCrossSection = new XY { X = 0, Y = 0 };
            // Either 0 or 24. It pushes the end of the perspective vertical dimension a further 24
            // units along Y when an astragal is present.
            double astragalYOffsetToDepictEmergencyExitDeviceFaceplatePerspective = 0;
            // Distance along X, beyond the device insert point, of the pushpad line drawn for both
            // device types. It stays 0 when no device is chosen.
            double emergencyExitDevicePanikstangeBarLength = 0;
            // Second line position, drawn only for the Panikstange.
            double emergencyExitDevicePushpadXStart = 0;
            // Start of the pushpad line along Y, measured from the device's base Y.
            double emergencyExitDevicePushpadYStart = 0;
            // End of the pushpad line along Y, measured from the same base as the start.
            double emergencyExitDevicePushpadYEnd = 0;

            // The hinge clear-opening point depends first on the frame family and then on the
            // exact pivot value. Pivot values that are not listed take each family's default,
            // which is the 20 geometry.
            switch (tubularFrameVariant)
            {
                case TubularFrameVariant.AluRS:
                case TubularFrameVariant.AluT30:
                case TubularFrameVariant.AluT90:
                case TubularFrameVariant.AluEI30:
                    // DoorHingePivotPoint is an int, and the cases compare it for exact
                    // equality. A value such as 15 does not match 14 and takes the default,
                    // which is the 20 mm geometry.
                    switch (DoorHingePivotPoint)
                    {
                        case 14:
                            hingeClearOpeningCrossSection.X = 47;
                            hingeClearOpeningCrossSection.Y = 14;
                            break;
                        case 36:
                            hingeClearOpeningCrossSection.X = 43;
                            hingeClearOpeningCrossSection.Y = 36;
                            break;
                        default:
                            hingeClearOpeningCrossSection.X = 50;
                            hingeClearOpeningCrossSection.Y = 20;
                            break;
                    }
                    break;
                // AluT0 recognises 13 where the other aluminium variants recognise 14, so a pivot
                // of 14 here takes the default X 48, Y 20.
                case TubularFrameVariant.AluT0:
                    switch (DoorHingePivotPoint)
                    {
                        case 13:
                            hingeClearOpeningCrossSection.X = 50.5;
                            hingeClearOpeningCrossSection.Y = 12.5;
                            break;
                        case 36:
                            hingeClearOpeningCrossSection.X = 48;
                            hingeClearOpeningCrossSection.Y = 36;
                            break;
                        default:
                            hingeClearOpeningCrossSection.X = 48;
                            hingeClearOpeningCrossSection.Y = 20;
                            break;
                    }
                    break;
                // For steel the X value is 40.5 in every case. Y equals the pivot value for 15, 17
                // and 36, and is 20 for any other pivot.
                case TubularFrameVariant.StlRS:
                case TubularFrameVariant.StlT30:
                    switch (DoorHingePivotPoint)
                    {
                        case 15:
                            hingeClearOpeningCrossSection.X = 40.5;
                            hingeClearOpeningCrossSection.Y = 15;
                            break;
                        case 17:
                            hingeClearOpeningCrossSection.X = 40.5;
                            hingeClearOpeningCrossSection.Y = 17;
                            break;
                        case 36:
                            hingeClearOpeningCrossSection.X = 40.5;
                            hingeClearOpeningCrossSection.Y = 36;
                            break;
                        default:
                            hingeClearOpeningCrossSection.X = 40.5;
                            hingeClearOpeningCrossSection.Y = 20;
                            break;
                    }
                    break;
            }
            // Reset so the out parameter is always assigned. Directions other than Auswärt and
            // Einwärt leave it at (0, 0).
            clearOpening = new XY { X = 0, Y = 0 };
            // Decides whether the perspective-only items are drawn: the opening-hinge block, the
            // second bead, the far glass edge and all lock, handle and device hardware.
            var isCrossSection = false;
            // These three views count as cross-sections. CrossSectionDD also suppresses every
            // dimension at the dimension blocks, so only DetailB and DetailD get the cross-section
            // dimensions.
            if (views == Cabinet.Views.CrossSectionDD || views == Cabinet.Views.DetailB || views == Cabinet.Views.DetailD)
                isCrossSection = true;

            // Chooses the lock block by handleset. Any other value keeps locks empty.
            switch (DoorHandleset)
            {
                case DoorHandleset.Drückergarnitur:
                    locks = $"{_prefix}-HS-DRUCKER";
                    break;
                case DoorHandleset.Wechselgarnitur:
                    locks = $"{_prefix}-HS-WECHSEL";
                    break;
                case DoorHandleset.WechselgarniturGekröpft:
                    locks = $"{_prefix}-HS-GEKROPFT";
                    break;
            }

            // Sets the device block and its pushpad geometry. YEnd is computed from YStart. For
            // the Druckstange that gives 34 + 147 = 181, a 147-long pad line. For the Panikstange
            // it gives 89 + 88 = 177, an 88-long pad line.
            switch (EmergencyExitDevice)
            {
                case EmergencyExitDevice.Druckstange:
                    emergencyExitPush = $"{_prefix}-HS-DRUCKSTANGE";
                    emergencyExitDevicePanikstangeBarLength = 100;
                    emergencyExitDevicePushpadXStart = 54;
                    emergencyExitDevicePushpadYStart = 34;
                    emergencyExitDevicePushpadYEnd = emergencyExitDevicePushpadYStart + 147;
                    break;
                case EmergencyExitDevice.Panikstange:
                    emergencyExitPush = $"{_prefix}-HS-PANIKSTANGE";
                    emergencyExitDevicePanikstangeBarLength = 134;
                    emergencyExitDevicePushpadXStart = 106;
                    emergencyExitDevicePushpadYStart = 89;
                    emergencyExitDevicePushpadYEnd = emergencyExitDevicePushpadYStart + 88;
                    break;
            }
            // Every item up to the next Clayer goes on the Projection layer. The dimensions are
            // added after the switch back to layer "0".
            commands.Add(new Clayer { LayerName = "Projection" });
            // Einwärt does nothing here and falls through to the inward code after this switch.
            // Auswärt draws its whole set and then stops at the direction check below. Any other
            // direction draws nothing and only switches layers.
            switch (OpeningDirection)
            {
                case OpeningDirection.Einwärt:
                    break;
                case OpeningDirection.Auswärt:
                    // The opening-hinge block appears only in perspective views.
                    if (!isCrossSection)
                    {
                        // Gangflügel and Unbekannt share the AKTIV blocks, and Standflügel uses
                        // the PASSIV blocks. For any other operation the name stays as it was
                        // initialised.
                        switch (operation)
                        {
                            case DoorPanelOperation.Gangflügel:
                            case DoorPanelOperation.Unbekannt:
                                switch (DoorHingeModel)
                                {
                                    case DoorHingeModel.Anschraubband2tlg:
                                    case DoorHingeModel.Anschraubband3tlg:
                                        // The comparison is exact. Any pivot other than 36 gives
                                        // the 20MM block, so pivot 14 with Anschraubband2tlg
                                        // selects "-HS-AUS-BAND-20MM-AKTIV".
                                        activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 36.0 ? "-HS-AUS-BAND-36MM-AKTIV" : "-HS-AUS-BAND-20MM-AKTIV")}";
                                        break;
                                    case DoorHingeModel.Rollenband3tlg:
                                        // For Rollenband3tlg any pivot other than 13 gives the
                                        // 14MM block, and that includes 36.
                                        activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 13.0 ? "-HS-AUS-BAND-13MM-AKTIV" : "-HS-AUS-BAND-14MM-AKTIV")}";
                                        break;
                                    case DoorHingeModel.Anschweissband2D:
                                    case DoorHingeModel.Anschweissband3D:
                                        // For the weld-on models any pivot other than 17 gives the
                                        // 15MM block, and that includes 20 and 36.
                                        activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 17.0 ? "-HS-AUS-BAND-17MM-AKTIV" : "-HS-AUS-BAND-15MM-AKTIV")}";
                                        break;
                                }
                                break;
                            // Same hinge-model and pivot choice as the active leaf, but with
                            // PASSIV block names.
                            case DoorPanelOperation.Standflügel:
                                switch (DoorHingeModel)
                                {
                                    case DoorHingeModel.Anschraubband2tlg:
                                    case DoorHingeModel.Anschraubband3tlg:
                                        activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 36.0 ? "-HS-AUS-BAND-36MM-PASSIV" : "-HS-AUS-BAND-20MM-PASSIV")}";
                                        break;
                                    case DoorHingeModel.Rollenband3tlg:
                                        activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 13.0 ? "-HS-AUS-BAND-13MM-PASSIV" : "-HS-AUS-BAND-14MM-PASSIV")}";
                                        break;
                                    case DoorHingeModel.Anschweissband2D:
                                    case DoorHingeModel.Anschweissband3D:
                                        activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 17.0 ? "-HS-AUS-BAND-17MM-PASSIV" : "-HS-AUS-BAND-15MM-PASSIV")}";
                                        break;
                                }
                                // The suffix is appended after the pivot choice, so the name ends
                                // in "-PASSIV-ASTRAGAL". The outward branch later recomputes the
                                // 24 offset from AstragalProfile before its vertical dimension
                                // uses it, so here only the change to the block name has an
                                // effect.
                                if (AstragalProfile)
                                {
                                    activeOpeningHinge = activeOpeningHinge + "-ASTRAGAL";
                                    astragalYOffsetToDepictEmergencyExitDeviceFaceplatePerspective = 24;
                                }
                                break;
                        }

                        // The hinge block sits at (layoutStart, 0). That is the reference point
                        // the outward offsets below are measured from, and ScaleX sign mirrors the
                        // block together with the rest of the leaf.
                        commands.Add(new Insert
                        {
                            Name = activeOpeningHinge,
                            Position = new XY { X = layoutStart, Y = 0 },
                            Rotation = 0,
                            ScaleX = sign,
                            ScaleY = 1,
                        });
                    }
                    // Outward bead offsets. The perspective value is positive along X and the
                    // cross-section value is negative along Y. For AluRS with the default pivot,
                    // the bead lands at X layoutStart + 70*sign and Y -120 + _glazingBeadHeight.
                    switch (tubularFrameVariant)
                    {
                        case TubularFrameVariant.AluRS:
                        case TubularFrameVariant.AluT30:
                        case TubularFrameVariant.AluT90:
                        case TubularFrameVariant.AluEI30:
                            switch (DoorHingePivotPoint)
                            {
                                case 14:
                                    glazingBeadHoleOffsetPerspective = 61;
                                    glazingBeadHoleOffsetCrossSection = -117;
                                    break;
                                case 36:
                                    glazingBeadHoleOffsetPerspective = 79;
                                    glazingBeadHoleOffsetCrossSection = -143;
                                    break;
                                default:
                                    glazingBeadHoleOffsetPerspective = 70;
                                    glazingBeadHoleOffsetCrossSection = -120;
                                    break;
                            }
                            break;
                        case TubularFrameVariant.AluT0:
                            switch (DoorHingePivotPoint)
                            {
                                case 13:
                                    glazingBeadHoleOffsetPerspective = 63;
                                    glazingBeadHoleOffsetCrossSection = -111;
                                    break;
                                case 36:
                                    glazingBeadHoleOffsetPerspective = 84;
                                    glazingBeadHoleOffsetCrossSection = -137;
                                    break;
                                default:
                                    glazingBeadHoleOffsetPerspective = 68;
                                    glazingBeadHoleOffsetCrossSection = -121;
                                    break;
                            }
                            break;
                        case TubularFrameVariant.StlRS:
                        case TubularFrameVariant.StlT30:
                            switch (DoorHingePivotPoint)
                            {
                                case 15:
                                    glazingBeadHoleOffsetPerspective = 55.5;
                                    glazingBeadHoleOffsetCrossSection = -114.5;
                                    break;
                                case 17:
                                    glazingBeadHoleOffsetPerspective = 57.5;
                                    glazingBeadHoleOffsetCrossSection = -116.5;
                                    break;
                                case 36:
                                    glazingBeadHoleOffsetPerspective = 76.5;
                                    glazingBeadHoleOffsetCrossSection = -135.5;
                                    break;
                                default:
                                    glazingBeadHoleOffsetPerspective = 60.5;
                                    glazingBeadHoleOffsetCrossSection = -120;
                                    break;
                            }
                            break;
                    }

                    // Near-side bead insert, drawn in every outward view, cross-sections included.
                    // It is rotated -90*sign so that it turns the opposite way when mirrored.
                    commands.Add(new Insert
                    {
                        Name = hingePerspective,
                        Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = glazingBeadHoleOffsetCrossSection + _glazingBeadHeight },
                        Rotation = -90 * sign,
                        ScaleX = sign,
                        ScaleY = 1
                    });

                    // Far-side bead at the end of the fixed 550-unit perspective depth, which
                    // _overlapAstragal extends. ScaleX -sign flips it relative to the near bead.
                    if (!isCrossSection)
                    {
                        // Its Y is -(550 + _overlapAstragal) moved back toward the origin by
                        // _doorProfileWidth - _glazingBeadHeight.
                        commands.Add(new Insert
                        {
                            Name = hingePerspective,
                            Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = -(550 + _overlapAstragal - (_doorProfileWidth - _glazingBeadHeight)) },
                            Rotation = -90 * sign,
                            ScaleX = -sign,
                            ScaleY = 1
                        });
                    }
                    // Colour 8 applies only to the glass outlines. Index 256 after them is ByLayer
                    // in the AutoCAD colour index, so later items take the layer colour again.
                    commands.Add(new Cecolor { ColorIndex = 8 });
                    // An open polyline (Flags 0) that traces the near glass edge. It runs from Y
                    // -250 to the bead pocket, crosses GlassThickness along X, and returns to
                    // -250.
                    commands.Add(new Pline
                    {
                        Flags = 0,
                        Vertices = new List<Vertex> {
                            new Vertex {
                                // The glass starts _glazingOutsideRevealDepth beyond the bead
                                // along X, and GlassThickness is added on top for the second edge.
                                X = layoutStart + (glazingBeadHoleOffsetPerspective + _glazingOutsideRevealDepth) * sign,
                                Y = -250,
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective + _glazingOutsideRevealDepth) * sign,
                                Y = glazingBeadHoleOffsetCrossSection + _glazingOffsetInProfile,
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective + _glazingOutsideRevealDepth + GlassThickness) * sign,
                                Y = glazingBeadHoleOffsetCrossSection + _glazingOffsetInProfile,
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective + _glazingOutsideRevealDepth + GlassThickness) * sign,
                                Y = -250,
                                Bulge = 0d,
                            }
                        }
                    });
                    // The far glass edge runs from Y -350 to the far profile, with its vertices in
                    // reverse X order. No glass edge is drawn between -250 and -350.
                    if (!isCrossSection)
                    {
                        // Its far Y uses _glazingOffsetInProfile where the far bead used
                        // _glazingBeadHeight, so the glass ends at the pocket rather than at the
                        // bead.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex> {
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective + _glazingOutsideRevealDepth + GlassThickness)*sign,
                                Y = -350,
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective + _glazingOutsideRevealDepth + GlassThickness)*sign,
                                Y = -(550 + _overlapAstragal - (_doorProfileWidth - _glazingOffsetInProfile)),
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective + _glazingOutsideRevealDepth)*sign,
                                Y = -(550 + _overlapAstragal - (_doorProfileWidth - _glazingOffsetInProfile)),
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective + _glazingOutsideRevealDepth)*sign,
                                Y = -350,
                                Bulge = 0d,
                            }
                        }
                        });
                    }

                    // Restores ByLayer colour before the hardware, so blocks and pad lines are not
                    // drawn in colour 8.
                    commands.Add(new Cecolor { ColorIndex = 256 });

                    // Lock, handle and device hardware appear only in perspective views.
                    if (!isCrossSection)
                    {
                        switch (operation)
                        {
                            case DoorPanelOperation.Gangflügel:
                            case DoorPanelOperation.Unbekannt:
                                // For an active or unknown leaf, the lock block is always placed
                                // at the bead X at the far end. Its Y is set back from -(550 +
                                // _overlapAstragal) by _profileToFaceplateLock + BacksetLock.
                                commands.Add(new Insert
                                {
                                    Name = locks,
                                    Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock)) },
                                    Rotation = -90 * sign,
                                    ScaleX = -sign,
                                    ScaleY = 1,
                                });
                                // With a device, both a near and a far device are drawn together
                                // with their pad lines. Without one, a single HS-DRUCKER handle is
                                // drawn instead.
                                if (emergencyExitPush != string.Empty)
                                {
                                    // The near device sits
                                    // distanceMidPointFaceplateLockDoorProfile further along X
                                    // than the bead. Its Y works out to
                                    // glazingBeadHoleOffsetCrossSection + _doorProfileWidth -
                                    // (_profileToFaceplateLock + BacksetLock). ScaleY -1 flips the
                                    // block vertically.
                                    commands.Add(new Insert
                                    {
                                        Name = emergencyExitPush,
                                        Position = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile) * sign, Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock)) },
                                        Rotation = 90 * sign,
                                        ScaleX = -sign,
                                        ScaleY = -1,
                                    });

                                    // The pad line at barLength along X runs toward -Y, from base
                                    // + YStart to base + YEnd. For a Druckstange that is 34 to
                                    // 181, a 147-long line.
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYStart),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYEnd),
                                                Bulge = 0d,
                                            },
                                        }
                                    });
                                    // Only the Panikstange gets a second line, drawn at XStart
                                    // 106, so the two lines sit at X offsets 106 and 134.
                                    if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                                    {
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile + emergencyExitDevicePushpadXStart)*sign,
                                                Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYStart),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile + emergencyExitDevicePushpadXStart)*sign,
                                                Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYEnd),
                                                Bulge = 0d,
                                            },
                                        }
                                        });
                                    }

                                    // The far device uses the same X as the near one and the same
                                    // Y as the lock. ScaleX is sign here rather than -sign, so it
                                    // faces the opposite way.
                                    commands.Add(new Insert
                                    {
                                        Name = emergencyExitPush,
                                        Position = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile) * sign, Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock)) },
                                        Rotation = 90 * sign,
                                        ScaleX = sign,
                                        ScaleY = -1
                                    });

                                    // The far pad lines run back toward the origin. Each Y is the
                                    // far device Y plus (YStart - 16.5).
                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex> {
                                            new Vertex {
                                                // For the Druckstange the pad line runs from 17.5 to
                                                // 164.5 from the far device. For the Panikstange it
                                                // runs from 72.5 to 160.5.
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYStart - 16.5)),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYEnd - 16.5)),
                                                Bulge = 0d,
                                            },
                                        }
                                    });
                                    if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                                    {
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile + emergencyExitDevicePushpadXStart)*sign,
                                                Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYStart - 16.5)),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile + emergencyExitDevicePushpadXStart)*sign,
                                                Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYEnd - 16.5)),
                                                Bulge = 0d,
                                            },
                                        }
                                        });
                                    }
                                }
                                else
                                {
                                    // Without a device, the active leaf gets a fixed HS-DRUCKER
                                    // handle at the device position. It is rotated +90*sign with
                                    // no vertical flip.
                                    commands.Add(new Insert
                                    {
                                        Name = $"{_prefix}-HS-DRUCKER",
                                        Position = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile) * sign, Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock)) },
                                        Rotation = 90 * sign,
                                        ScaleX = sign,
                                        ScaleY = 1
                                    });
                                }
                                break;
                            // A passive leaf gets no lock block.
                            case DoorPanelOperation.Standflügel:
                                // The device is drawn on a passive leaf only when one is chosen
                                // and EmergencyExitDevicePassivePanel is set. Otherwise the
                                // passive handle depends on AntiPanicEspagnolette, and with
                                // neither flag nothing is drawn.
                                if (emergencyExitPush != string.Empty && EmergencyExitDevicePassivePanel)
                                {
                                    commands.Add(new Insert
                                    {
                                        Name = emergencyExitPush,
                                        Position = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile) * sign, Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock)) },
                                        Rotation = 90 * sign,
                                        ScaleX = -sign,
                                        ScaleY = -1,
                                    });

                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYStart),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYEnd),
                                                Bulge = 0d,
                                            },
                                        }
                                    });
                                    if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                                    {
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile + emergencyExitDevicePushpadXStart)*sign,
                                                Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYStart),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile + emergencyExitDevicePushpadXStart)*sign,
                                                Y = -(-glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYEnd),
                                                Bulge = 0d,
                                            },
                                        }
                                        });
                                    }

                                    commands.Add(new Insert
                                    {
                                        Name = emergencyExitPush,
                                        Position = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile) * sign, Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock)) },
                                        Rotation = 90 * sign,
                                        ScaleX = sign,
                                        ScaleY = -1
                                    });

                                    commands.Add(new Pline
                                    {
                                        Flags = 0,
                                        Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYStart - 16.5)),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYEnd - 16.5)),
                                                Bulge = 0d,
                                            },
                                        }
                                    });
                                    if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                                    {
                                        commands.Add(new Pline
                                        {
                                            Flags = 0,
                                            Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile + emergencyExitDevicePushpadXStart)*sign,
                                                Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYStart - 16.5)),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile + emergencyExitDevicePushpadXStart)*sign,
                                                Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYEnd - 16.5)),
                                                Bulge = 0d,
                                            },
                                        }
                                        });
                                    }
                                }
                                else if (AntiPanicEspagnolette)
                                {
                                    // The passive handle is rotated -90*sign, the opposite of the
                                    // active leaf's +90*sign handle.
                                    commands.Add(new Insert
                                    {
                                        Name = $"{_prefix}-HS-DRUCKER-PASSIV",
                                        Position = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile) * sign, Y = -(550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock)) },
                                        Rotation = -90 * sign,
                                        ScaleX = sign,
                                        ScaleY = 1
                                    });
                                }
                                break;
                        }
                    }
                    // Dimensions go on layer "0", away from the Projection geometry.
                    commands.Add(new Clayer { LayerName = "0" });

                    // CrossSectionDD gets no dimensions. DetailB and DetailD get the two
                    // cross-section dimensions at DIMSCALE 10, and perspective views get two
                    // dimensions at the scale already in force.
                    if (views != Cabinet.Views.CrossSectionDD)
                    {
                        if (isCrossSection)
                        {
                            // The scale must be set before the dimensions it affects. DIMTIX is on
                            // only for the horizontal dimension, which forces its text between the
                            // extension lines.
                            commands.Add(new Dimscale { Scale = 10 });
                            commands.Add(new Dimtix { BetweenOn = true });

                            // Measures the bead offset along X, from the hinge origin to the bead
                            // at Y -250, for example 70 for AluRS with the default pivot.
                            commands.Add(new Dimhorizontal
                            {
                                StartPoint = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = -250 },
                                EndPoint = new XY { X = layoutStart, Y = 0 },
                                Location = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = -300 },
                                TextOverride = "<>"
                            });
                            // Turned off before the vertical dimension so that its text placement
                            // is not forced.
                            commands.Add(new Dimtix { BetweenOn = false });
                            // Measures the hinge clear-opening depth. For AluRS with pivot 14, it
                            // runs from Y 0 to the point (47*sign, -14) and reads 14.
                            commands.Add(new Dimvertical
                            {
                                StartPoint = new XY { X = layoutStart + 250 * sign, Y = 0 },
                                EndPoint = new XY { X = layoutStart + hingeClearOpeningCrossSection.X * sign, Y = -hingeClearOpeningCrossSection.Y },
                                Location = new XY { X = layoutStart + 300 * sign, Y = 0 },
                                TextOverride = "<>"
                            });
                            // Leaves DIMSCALE at 20 for the commands that follow.
                            commands.Add(new Dimscale { Scale = 20 });
                        }
                        else
                        {
                            // Measures the same bead X offset in perspective, with the dimension
                            // placed 125 units beyond the far end.
                            commands.Add(new Dimhorizontal
                            {
                                StartPoint = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = -(550 + _overlapAstragal) },
                                EndPoint = new XY { X = layoutStart, Y = 0 },
                                Location = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = -(550 + _overlapAstragal + 125) },
                                TextOverride = "<>"
                            });

                            // Recomputed from AstragalProfile alone, regardless of the operation.
                            // An active leaf with AstragalProfile set therefore also ends its
                            // dimension 24 units further out.
                            astragalYOffsetToDepictEmergencyExitDeviceFaceplatePerspective = AstragalProfile ? 24 : 0;

                            // The text is a bracketed number rather than the measured value. It is
                            // formatted with the invariant culture, so the decimal separator is
                            // always '.'. With glazingBeadHoleOffsetCrossSection -120,
                            // _doorProfileWidth 50 and side 3, it reads |-70| + 3, which gives
                            // "[73]".
                            commands.Add(new Dimvertical
                            {
                                StartPoint = new XY { X = layoutStart, Y = 0 },
                                EndPoint = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = -(550 + _overlapAstragal + astragalYOffsetToDepictEmergencyExitDeviceFaceplatePerspective) },
                                Location = new XY { X = layoutStart - 250 * sign, Y = 0 },
                                TextOverride = string.Format(CultureInfo.InvariantCulture, "[{0}]", Math.Abs(glazingBeadHoleOffsetCrossSection + _doorProfileWidth) + side)
                            });
                        }
                    }
                    // Offset from layoutStart, not an absolute X. For AluRS with the default
                    // pivot, distanceMidPointFaceplateLockDoorProfile 30 and sign -1, it is (70 +
                    // 30) * -1 = -100.
                    clearOpening.X = (glazingBeadHoleOffsetPerspective + distanceMidPointFaceplateLockDoorProfile) * sign;
                    // The Y constant depends on the family. With default pivots, AluRS gives -120
                    // + 67 = -53, AluT0 gives -121 + 72 = -49, and steel gives -120 + 58 = -62. An
                    // unmatched variant leaves Y at 0.
                    switch (tubularFrameVariant)
                    {
                        case TubularFrameVariant.AluRS:
                        case TubularFrameVariant.AluT30:
                        case TubularFrameVariant.AluT90:
                        case TubularFrameVariant.AluEI30:
                            clearOpening.Y = glazingBeadHoleOffsetCrossSection + 67;
                            break;
                        case TubularFrameVariant.AluT0:
                            clearOpening.Y = glazingBeadHoleOffsetCrossSection + 72;
                            break;
                        case TubularFrameVariant.StlRS:
                        case TubularFrameVariant.StlT30:
                            clearOpening.Y = glazingBeadHoleOffsetCrossSection + 58;
                            break;
                    }
                    break;
                // Directions that are neither inward nor outward draw nothing and reach the return
                // below.
                default:
                    break;
            }

            // Outward and unrecognised directions finish here on layer "0". Only Einwärt continues
            // to the inward drawing.
            if (OpeningDirection != OpeningDirection.Einwärt)
            {
                commands.Add(new Clayer { LayerName = "0" });
                return;
            }

            // Inward hinge blocks follow the same model and pivot rules as the outward ones, but
            // with EIN names instead of AUS.
            if (!isCrossSection)
            {
                switch (operation)
                {
                    case DoorPanelOperation.Gangflügel:
                    case DoorPanelOperation.Unbekannt:
                        switch (DoorHingeModel)
                        {
                            case DoorHingeModel.Anschraubband2tlg:
                            case DoorHingeModel.Anschraubband3tlg:
                                // Any pivot other than 36 gives the 20MM block.
                                activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 36.0 ? "-HS-EIN-BAND-36MM-AKTIV" : "-HS-EIN-BAND-20MM-AKTIV")}";
                                break;
                            case DoorHingeModel.Rollenband3tlg:
                                // For Rollenband3tlg any pivot other than 13 gives the 14MM block.
                                activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 13.0 ? "-HS-EIN-BAND-13MM-AKTIV" : "-HS-EIN-BAND-14MM-AKTIV")}";
                                break;
                            case DoorHingeModel.Anschweissband2D:
                            case DoorHingeModel.Anschweissband3D:
                                // For the weld-on models any pivot other than 17 gives the 15MM
                                // block.
                                activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 17.0 ? "-HS-EIN-BAND-17MM-AKTIV" : "-HS-EIN-BAND-15MM-AKTIV")}";
                                break;
                        }
                        break;
                    case DoorPanelOperation.Standflügel:
                        switch (DoorHingeModel)
                        {
                            case DoorHingeModel.Anschraubband2tlg:
                            case DoorHingeModel.Anschraubband3tlg:
                                activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 36.0 ? "-HS-EIN-BAND-36MM-PASSIV" : "-HS-EIN-BAND-20MM-PASSIV")}";
                                break;
                            case DoorHingeModel.Rollenband3tlg:
                                activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 13.0 ? "-HS-EIN-BAND-13MM-PASSIV" : "-HS-EIN-BAND-14MM-PASSIV")}";
                                break;
                            case DoorHingeModel.Anschweissband2D:
                            case DoorHingeModel.Anschweissband3D:
                                activeOpeningHinge = $"{_prefix}{(DoorHingePivotPoint == 17.0 ? "-HS-EIN-BAND-17MM-PASSIV" : "-HS-EIN-BAND-15MM-PASSIV")}";
                                break;
                        }
                        // In the inward branch this 24 is not recomputed. It reaches the
                        // perspective vertical dimension only for a passive leaf, and an active
                        // leaf keeps 0 even with AstragalProfile set.
                        if (AstragalProfile)
                        {
                            activeOpeningHinge = activeOpeningHinge + "-ASTRAGAL";
                            astragalYOffsetToDepictEmergencyExitDeviceFaceplatePerspective = 24;
                        }
                        break;
                }

                // Placed at (layoutStart, 0) like the outward hinge. From here on, inward Y
                // coordinates start at distanceMidPointFaceplateLockDoorProfile rather than 0.
                commands.Add(new Insert
                {
                    Name = activeOpeningHinge,
                    Position = new XY { X = layoutStart, Y = 0 },
                    Rotation = 0,
                    ScaleX = sign,
                    ScaleY = 1,
                });
            }

            // The inward offsets are the outward table magnitudes plus
            // distanceMidPointFaceplateLockDoorProfile, with the cross-section value now positive.
            // For AluRS with the default pivot and a distance of 30, the values are 100 and 150.
            switch (tubularFrameVariant)
            {
                case TubularFrameVariant.AluRS:
                case TubularFrameVariant.AluT30:
                case TubularFrameVariant.AluT90:
                case TubularFrameVariant.AluEI30:
                    switch (DoorHingePivotPoint)
                    {
                        case 14:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 61;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 117;
                            break;
                        case 36:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 79;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 143;
                            break;
                        default:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 70;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 120;
                            break;
                    }
                    break;
                case TubularFrameVariant.AluT0:
                    switch (DoorHingePivotPoint)
                    {
                        case 13:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 63;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 111;
                            break;
                        case 36:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 84;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 137;
                            break;
                        default:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 68;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 121;
                            break;
                    }
                    break;
                case TubularFrameVariant.StlRS:
                case TubularFrameVariant.StlT30:
                    switch (DoorHingePivotPoint)
                    {
                        case 15:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 55.5;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 114.5;
                            break;
                        case 17:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 57.5;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 116.5;
                            break;
                        case 36:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 76.5;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 135.5;
                            break;
                        default:
                            glazingBeadHoleOffsetPerspective = distanceMidPointFaceplateLockDoorProfile + 60.5;
                            glazingBeadHoleOffsetCrossSection = distanceMidPointFaceplateLockDoorProfile + 120;
                            break;
                    }
                    break;
            }

            // The near bead is the mirror of the outward one. Its Y is the pocket minus
            // _glazingBeadHeight, and it is rotated +90*sign.
            commands.Add(new Insert
            {
                Name = hingePerspective,
                Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = glazingBeadHoleOffsetCrossSection - _glazingBeadHeight },
                Rotation = 90 * sign,
                ScaleX = sign,
                ScaleY = 1
            });

            if (!isCrossSection)
            {
                // The far bead sits at distanceMidPointFaceplateLockDoorProfile + 550 +
                // _overlapAstragal, moved back by _doorProfileWidth - _glazingBeadHeight.
                commands.Add(new Insert
                {
                    Name = hingePerspective,
                    Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_doorProfileWidth - _glazingBeadHeight) },
                    Rotation = 90 * sign,
                    ScaleX = -sign,
                    ScaleY = 1
                });
            }
            // Glass outlines are drawn in colour 8 again, and ByLayer is restored after them.
            commands.Add(new Cecolor { ColorIndex = 8 });
            commands.Add(new Pline
            {
                Flags = 0,
                Vertices = new List<Vertex> {
                            new Vertex {
                                // Inward glass lies on the other side of the bead, so the reveal
                                // depth and the thickness are subtracted along X. This end is
                                // fixed at Y 325 and does not move with the distance.
                                X = layoutStart + (glazingBeadHoleOffsetPerspective - _glazingOutsideRevealDepth)*sign,
                                Y = 325,
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective - _glazingOutsideRevealDepth)*sign,
                                Y = glazingBeadHoleOffsetCrossSection - _glazingOffsetInProfile,
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective - _glazingOutsideRevealDepth - GlassThickness)*sign,
                                Y = glazingBeadHoleOffsetCrossSection - _glazingOffsetInProfile,
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective - _glazingOutsideRevealDepth - GlassThickness)*sign,
                                Y = 325,
                                Bulge = 0d,
                            }
                        }
            });
            if (!isCrossSection)
            {
                // The far glass edge runs from the fixed Y 425 to the far pocket, so no edge is
                // drawn between 325 and 425.
                commands.Add(new Pline
                {
                    Flags = 0,
                    Vertices = new List<Vertex> {
                            new Vertex {
                                // The vertex order is reversed compared with the near outline,
                                // starting on the outer glass face.
                                X = layoutStart + (glazingBeadHoleOffsetPerspective - _glazingOutsideRevealDepth - GlassThickness)*sign,
                                Y = 425,
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective - _glazingOutsideRevealDepth - GlassThickness)*sign,
                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_doorProfileWidth - _glazingOffsetInProfile),
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective - _glazingOutsideRevealDepth)*sign,
                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_doorProfileWidth - _glazingOffsetInProfile),
                                Bulge = 0d,
                            },
                            new Vertex {
                                X = layoutStart + (glazingBeadHoleOffsetPerspective - _glazingOutsideRevealDepth)*sign,
                                Y = 425,
                                Bulge = 0d,
                            }
                        }
                });
            }

            commands.Add(new Cecolor { ColorIndex = 256 });

            // Hardware is again drawn only in perspective views.
            if (!isCrossSection)
            {
                switch (operation)
                {
                    case DoorPanelOperation.Gangflügel:
                    case DoorPanelOperation.Unbekannt:
                        // The device X is just glazingBeadHoleOffsetPerspective, because the
                        // inward offset already contains the distance. It matches the outward X,
                        // which adds the distance explicitly.
                        if (emergencyExitPush != string.Empty)
                        {
                            // The near device Y is glazingBeadHoleOffsetCrossSection -
                            // _doorProfileWidth + _profileToFaceplateLock + BacksetLock, with
                            // ScaleX sign and ScaleY -1.
                            commands.Add(new Insert
                            {
                                Name = emergencyExitPush,
                                Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) },
                                Rotation = 90 * sign,
                                ScaleX = sign,
                                ScaleY = -1,
                            });

                            // The pad lines extend toward +Y from the near device, over the same
                            // YStart to YEnd span as in the outward branch.
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYStart,
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYEnd,
                                                Bulge = 0d,
                                            },
                                        }
                            });
                            if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                            {
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + emergencyExitDevicePushpadXStart)*sign,
                                                Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYStart,
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + emergencyExitDevicePushpadXStart)*sign,
                                                Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYEnd,
                                                Bulge = 0d,
                                            },
                                        }
                                });
                            }

                            // The far device goes at the far end, set back by
                            // _profileToFaceplateLock + BacksetLock. ScaleX -sign makes it face
                            // against the near one.
                            commands.Add(new Insert
                            {
                                Name = emergencyExitPush,
                                Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) },
                                Rotation = 90 * sign,
                                ScaleX = -sign,
                                ScaleY = -1
                            });

                            // The far pad lines run back toward the origin, shortened by 16.5 at
                            // both ends just as in the outward branch.
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYStart - 16.5),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYEnd - 16.5),
                                                Bulge = 0d,
                                            },
                                        }
                            });
                            if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                            {
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + emergencyExitDevicePushpadXStart)*sign,
                                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYStart - 16.5),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + emergencyExitDevicePushpadXStart)*sign,
                                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYEnd - 16.5),
                                                Bulge = 0d,
                                            },
                                        }
                                });
                            }
                        }
                        else
                        {
                            // Inward, the lock block is drawn only when there is no device. In the
                            // outward branch the active leaf always gets it.
                            commands.Add(new Insert
                            {
                                Name = locks,
                                Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) },
                                Rotation = 90 * sign,
                                ScaleX = -sign,
                                ScaleY = 1
                            });
                        }
                        // Always drawn for an active or unknown leaf, whether or not a device is
                        // present. Its X is the offset minus the distance, which is the table
                        // value alone, for example 70 for AluRS with the default pivot.
                        commands.Add(new Insert
                        {
                            Name = $"{_prefix}-HS-DRUCKER",
                            Position = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective - distanceMidPointFaceplateLockDoorProfile) * sign, Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) },
                            Rotation = -90 * sign,
                            ScaleX = sign,
                            ScaleY = 1
                        });
                        break;
                    case DoorPanelOperation.Standflügel:
                        // As in the outward branch, a passive leaf shows the device only when
                        // EmergencyExitDevicePassivePanel is set.
                        if (emergencyExitPush != string.Empty && EmergencyExitDevicePassivePanel)
                        {
                            commands.Add(new Insert
                            {
                                Name = emergencyExitPush,
                                Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) },
                                Rotation = 90 * sign,
                                ScaleX = sign,
                                ScaleY = -1
                            });

                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYStart,
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYEnd,
                                                Bulge = 0d,
                                            },
                                        }
                            });
                            if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                            {
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + emergencyExitDevicePushpadXStart)*sign,
                                                Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYStart,
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + emergencyExitDevicePushpadXStart)*sign,
                                                Y = glazingBeadHoleOffsetCrossSection - _doorProfileWidth + (_profileToFaceplateLock + BacksetLock) + emergencyExitDevicePushpadYEnd,
                                                Bulge = 0d,
                                            },
                                        }
                                });
                            }

                            commands.Add(new Insert
                            {
                                Name = emergencyExitPush,
                                Position = new XY { X = layoutStart + glazingBeadHoleOffsetPerspective * sign, Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) },
                                Rotation = 90 * sign,
                                ScaleX = -sign,
                                ScaleY = -1
                            });

                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYStart - 16.5),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective +  emergencyExitDevicePanikstangeBarLength)*sign,
                                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYEnd - 16.5),
                                                Bulge = 0d,
                                            },
                                        }
                            });
                            if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                            {
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex> {
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + emergencyExitDevicePushpadXStart)*sign,
                                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYStart - 16.5),
                                                Bulge = 0d,
                                            },
                                            new Vertex {
                                                X = layoutStart + (glazingBeadHoleOffsetPerspective + emergencyExitDevicePushpadXStart)*sign,
                                                Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) - (emergencyExitDevicePushpadYEnd - 16.5),
                                                Bulge = 0d,
                                            },
                                        }
                                });
                            }
                        }

                        // This is a separate check, not an else, so the passive handle is drawn
                        // alongside any device when AntiPanicEspagnolette is set.
                        if (AntiPanicEspagnolette)
                        {
                            commands.Add(new Insert
                            {
                                Name = $"{_prefix}-HS-DRUCKER-PASSIV",
                                Position = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective - distanceMidPointFaceplateLockDoorProfile) * sign, Y = distanceMidPointFaceplateLockDoorProfile + 550 + _overlapAstragal - (_profileToFaceplateLock + BacksetLock) },
                                Rotation = 90 * sign,
                                ScaleX = sign,
                                ScaleY = 1
                            });
                        }
                        break;
                }
            }
            // Dimensions go on layer "0".
            commands.Add(new Clayer { LayerName = "0" });

            // Same view rules as in the outward branch. Every dimension point here is shifted by
            // distanceMidPointFaceplateLockDoorProfile along Y.
            if (views != Cabinet.Views.CrossSectionDD)
            {
                if (isCrossSection)
                {
                    // DIMSCALE 10 is set before the cross-section dimensions, and 20 is left in
                    // force after them.
                    commands.Add(new Dimscale { Scale = 10 });
                    commands.Add(new Dimtix { BetweenOn = true });

                    // Measures the table offset alone, for example 70, because the distance is
                    // subtracted from glazingBeadHoleOffsetPerspective.
                    commands.Add(new Dimhorizontal
                    {
                        StartPoint = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective - distanceMidPointFaceplateLockDoorProfile) * sign, Y = distanceMidPointFaceplateLockDoorProfile + 250 },
                        EndPoint = new XY { X = layoutStart, Y = distanceMidPointFaceplateLockDoorProfile },
                        Location = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective - distanceMidPointFaceplateLockDoorProfile) * sign, Y = distanceMidPointFaceplateLockDoorProfile + 300 },
                        TextOverride = "<>"
                    });
                    commands.Add(new Dimtix { BetweenOn = false });
                    // Runs from Y distanceMidPointFaceplateLockDoorProfile to that value plus the
                    // hinge Y. For AluRS with pivot 14 it reads 14, as in the outward branch.
                    commands.Add(new Dimvertical
                    {
                        StartPoint = new XY { X = layoutStart + 250 * sign, Y = distanceMidPointFaceplateLockDoorProfile },
                        EndPoint = new XY { X = layoutStart + hingeClearOpeningCrossSection.X * sign, Y = distanceMidPointFaceplateLockDoorProfile + hingeClearOpeningCrossSection.Y },
                        Location = new XY { X = layoutStart + 300 * sign, Y = distanceMidPointFaceplateLockDoorProfile },
                        TextOverride = "<>"
                    });
                    commands.Add(new Dimscale { Scale = 20 });
                }
                else
                {
                    commands.Add(new Dimhorizontal
                    {
                        StartPoint = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective - distanceMidPointFaceplateLockDoorProfile) * sign, Y = distanceMidPointFaceplateLockDoorProfile + (550 + _overlapAstragal) },
                        EndPoint = new XY { X = layoutStart, Y = distanceMidPointFaceplateLockDoorProfile },
                        Location = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective - distanceMidPointFaceplateLockDoorProfile) * sign, Y = distanceMidPointFaceplateLockDoorProfile + (550 + _overlapAstragal) + 125 },
                        TextOverride = "<>"
                    });

                    // The distance cancels out of the text: |glazingBeadHoleOffsetCrossSection -
                    // (distance + _doorProfileWidth)| equals |table value - _doorProfileWidth|.
                    // With 120, width 50 and side 3, it gives "[73]", the same as the outward
                    // result. The Location Y stays at 0.
                    commands.Add(new Dimvertical
                    {
                        StartPoint = new XY { X = layoutStart, Y = distanceMidPointFaceplateLockDoorProfile },
                        EndPoint = new XY { X = layoutStart + (glazingBeadHoleOffsetPerspective - distanceMidPointFaceplateLockDoorProfile) * sign, Y = distanceMidPointFaceplateLockDoorProfile + (550 + _overlapAstragal + astragalYOffsetToDepictEmergencyExitDeviceFaceplatePerspective) },
                        Location = new XY { X = layoutStart - 250 * sign, Y = 0 },
                        TextOverride = string.Format(CultureInfo.InvariantCulture, "[{0}]", Math.Abs(glazingBeadHoleOffsetCrossSection - (distanceMidPointFaceplateLockDoorProfile + _doorProfileWidth)) + side)
                    });
                }
            }

            // Equals (distance + table value) * sign, the same magnitude as the outward
            // clearOpening.X. For AluRS with the default pivot and a distance of 30, it is
            // 100*sign.
            clearOpening.X = glazingBeadHoleOffsetPerspective * sign;
            switch (tubularFrameVariant)
            {
                case TubularFrameVariant.AluRS:
                case TubularFrameVariant.AluT30:
                case TubularFrameVariant.AluT90:
                case TubularFrameVariant.AluEI30:
                    // Works out to distance + 120 - 67 = distance + 53 for the default pivot, so a
                    // distance of 30 gives 83. An unmatched variant leaves Y at 0.
                    clearOpening.Y = glazingBeadHoleOffsetCrossSection - 67;
                    break;
                case TubularFrameVariant.AluT0:
                    clearOpening.Y = glazingBeadHoleOffsetCrossSection - 72;
                    break;
                case TubularFrameVariant.StlRS:
                case TubularFrameVariant.StlT30:
                    clearOpening.Y = glazingBeadHoleOffsetCrossSection - 58;
                    break;
            }
            // Leaves the current layer at "0" for whatever the caller draws next.
            commands.Add(new Clayer { LayerName = "0" });
        }
    }
}
