/*
 * Adds door hardware and emergency-exit symbols for one panel to a CAD command list, and works out
 * which grid edges the panel touches. DrawDoorHardware and DrawEmergencyExitDevice each branch on
 * the requested view, then on the panel's DoorHandleset, DoorFurniture, OpeningDirection,
 * HingeSide and EmergencyExitDevice settings. These settings pick block names built from _prefix,
 * insertion points and mirror scales. Both methods take the panel's left and right edge from the
 * first two entries of data, and can write vertical offsets back through dyh1 and dyh2. The
 * commands run in list order, so layer, colour and linetype switches are placed before the inserts
 * and polylines they should affect and reset after them. GetJointDetails separately turns the
 * panel's row and column span into edge flags for the surrounding grid.
 */
using System.Collections.Generic;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Properties;

namespace Telderel.CAD.Model
{
    public partial class TubularFrameGridPanel
    {
        /// <summary>
        /// Appends the Insert, Clayer, Cecolor and Dimvertical commands for handles, handle
        /// furniture and lock cylinders in the chosen view; views outside the listed cases add
        /// nothing. dyh1 and dyh2 are written only for a Gangflügel front elevation whose handle is
        /// actually drawn, and otherwise keep the caller's values. data must hold at least two
        /// entries, or indexing it throws IndexOutOfRangeException.
        /// </summary>
        private void DrawDoorHardware(List<Command> commands, Cabinet.Views views, DoorPanelOperation operation, double[] data, ref double dyh1, ref double dyh2)
        {
            // data[0] is treated as the panel's left x and data[1] as its right x; the
            // front-elevation and horizontal-section positions are measured outward from these.
            var left = data[0];
            var right = data[1];
            // Both names start empty, and an empty name means "insert nothing". A DoorHandleset or
            // DoorFurniture value outside the cases below leaves the matching block out instead of
            // failing.
            var name = string.Empty;
            var furnitureName = string.Empty;
            // posX and scaleX keep 0.0 and 1.0 when OpeningDirection or HingeSide match none of
            // the cases below, so the hardware then lands at x = 0 unmirrored.
            double posX = 0.0;
            double posY = 0.0;
            // Distance from the panel edge to the handle axis. For example, with _doorProfileWidth
            // 80, _profileToFaceplateLock 25 and BacksetLock 35 this gives 80 - (25 + 35) = 20, so
            // a handle at left - x sits 20 units left of data[0].
            double x = _doorProfileWidth - (_profileToFaceplateLock + BacksetLock);
            double scaleX = 1.0;

            switch (views)
            {
                // The two vertical sections share one branch. Hardware is drawn on the Projection
                // layer at handle height, with x = 0 for one face of the frame and x =
                // -_frameDepth for the other.
                case Cabinet.Views.CrossSectionAA:
                case Cabinet.Views.CrossSectionCC:
                    posY = DoorHandleHeight;
                    // Picks the handle block and its furniture block from the handleset/furniture
                    // pair. Wechselgarnitur with Rosetten is the only pair that leaves
                    // furnitureName empty here.
                    switch (DoorHandleset)
                    {
                        case DoorHandleset.Drückergarnitur:
                            name = _prefix + "-VS-DRUCKER";
                            switch (DoorFurniture)
                            {
                                case DoorFurniture.Langschild:
                                    furnitureName = _prefix + "-VS-LANGSCHILD";
                                    break;
                                case DoorFurniture.Kurzschild:
                                    furnitureName = _prefix + "-VS-KURZSCHILD";
                                    break;
                                case DoorFurniture.Rosetten:
                                    furnitureName = _prefix + "-VS-ROSET";
                                    break;
                            }
                            break;
                        case DoorHandleset.Wechselgarnitur:
                            name = _prefix + "-VS-WECHSEL";
                            switch (DoorFurniture)
                            {
                                case DoorFurniture.Langschild:
                                    furnitureName = _prefix + "-VS-LANGSCHILD";
                                    break;
                                case DoorFurniture.Kurzschild:
                                    furnitureName = _prefix + "-VS-KURZSCHILD";
                                    break;
                                case DoorFurniture.Rosetten:
                                    furnitureName = string.Empty;
                                    break;
                            }
                            break;
                        case DoorHandleset.WechselgarniturGekröpft:
                            name = _prefix + "-VS-GEKROPFT";
                            switch (DoorFurniture)
                            {
                                case DoorFurniture.Langschild:
                                    furnitureName = _prefix + "-VS-LANGSCHILD";
                                    break;
                                case DoorFurniture.Kurzschild:
                                    furnitureName = _prefix + "-VS-KURZSCHILD";
                                    break;
                                case DoorFurniture.Rosetten:
                                    furnitureName = _prefix + "-VS-ROSET";
                                    break;
                            }
                            break;
                    }

                    // Everything up to the matching Clayer "0" goes on the Projection layer.
                    commands.Add(new Clayer
                    {
                        LayerName = "Projection"
                    });

                    // With no emergency exit device both faces get a handle. With a device set,
                    // this face at x = 0 is skipped only for Einwärt, so the device symbol from
                    // DrawEmergencyExitDevice takes its place.
                    if (EmergencyExitDevice == EmergencyExitDevice.Ohne ||
                        OpeningDirection != OpeningDirection.Einwärt)
                    {
                        posX = 0.0;
                        // name is empty only when DoorHandleset matched none of the three cases
                        // above.
                        if (name != string.Empty)
                        {
                            commands.Add(new Insert
                            {
                                Name = name,
                                Position = new XY
                                {
                                    X = posX,
                                    Y = posY
                                },
                                Rotation = 0.0,
                                ScaleX = 1.0,
                                ScaleY = 1.0
                            });
                        }

                        if (furnitureName != string.Empty)
                        {
                            commands.Add(new Insert
                            {
                                Name = furnitureName,
                                Position = new XY
                                {
                                    X = posX,
                                    Y = posY
                                },
                                Rotation = 0.0,
                                ScaleX = 1.0,
                                ScaleY = 1.0
                            });
                        }
                    }

                    // Mirror of the test above: with a device set, this face at -_frameDepth is
                    // skipped only for Auswärt. Any OpeningDirection other than Einwärt and
                    // Auswärt draws both faces.
                    if (EmergencyExitDevice == EmergencyExitDevice.Ohne ||
                        OpeningDirection != OpeningDirection.Auswärt)
                    {
                        // The second face lies one frame depth to the left of the first, and
                        // ScaleX -1 flips the blocks so they point away from the frame.
                        posX = 0.0 - _frameDepth;
                        // This face uses the -VS-DRUCKER block whatever DoorHandleset is, unlike
                        // the face at x = 0, which uses name.
                        commands.Add(new Insert
                        {
                            Name = _prefix + "-VS-DRUCKER",
                            Position = new XY
                            {
                                X = posX,
                                Y = posY
                            },
                            Rotation = 0.0,
                            ScaleX = -1.0,
                            ScaleY = 1.0
                        });

                        // Same furniture block as on the other face, mirrored with ScaleX -1.
                        if (furnitureName != string.Empty)
                        {
                            commands.Add(new Insert
                            {
                                Name = furnitureName,
                                Position = new XY
                                {
                                    X = posX,
                                    Y = posY
                                },
                                Rotation = 0.0,
                                ScaleX = -1.0,
                                ScaleY = 1.0
                            });
                        }

                        // A Doppeltür with AntiPanicEspagnolette also gets the -VS-DRUCKER-PASSIV
                        // block at the same point but unmirrored (ScaleX 1). It is drawn only when
                        // this face is drawn.
                        if (Part == TubularFramePart.Doppeltür && AntiPanicEspagnolette)
                        {
                            commands.Add(new Insert
                            {
                                Name = _prefix + "-VS-DRUCKER-PASSIV",
                                Position = new XY
                                {
                                    X = posX,
                                    Y = posY
                                },
                                Rotation = 0.0,
                                ScaleX = 1.0,
                                ScaleY = 1.0
                            });
                        }
                    }

                    // Sets the current layer back to "0" so commands added after this method are
                    // not drawn on Projection. It resets to "0" rather than to whatever layer was
                    // current before.
                    commands.Add(new Clayer
                    {
                        LayerName = "0"
                    });
                    break;
                case Cabinet.Views.FrontElevation:
                {
                    // In the front elevation posY is the handle height above the y = 0 baseline
                    // used by the dimension below.
                    posY = DoorHandleHeight;
                    switch (operation)
                    {
                        case DoorPanelOperation.Gangflügel:
                        {
                            // The handle goes on the edge away from the hinge, and its mirror
                            // follows that edge. For Auswärt, Links hinge puts it at right + x
                            // mirrored, and Rechts at left - x unmirrored. For example, with left
                            // 0, right 900 and x 20, a Links hinge gives posX 920 and scaleX -1.
                            if (OpeningDirection == OpeningDirection.Auswärt)
                            {
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        posX = right + x;
                                        scaleX = -1.0;
                                        break;
                                    case HingeSide.Rechts:
                                        posX = left - x;
                                        scaleX = 1.0;
                                        break;
                                }
                            }

                            // Einwärt swaps the two hinge cases of Auswärt, so the same hinge side
                            // puts the handle on the other edge in this view.
                            if (OpeningDirection == OpeningDirection.Einwärt)
                            {
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        posX = left - x;
                                        scaleX = 1.0;
                                        break;
                                    case HingeSide.Rechts:
                                        posX = right + x;
                                        scaleX = -1.0;
                                        break;
                                }
                            }

                            // Front-elevation blocks use the -VA- names. Wechselgarnitur with
                            // Rosetten again gets no furniture block.
                            switch (DoorHandleset)
                            {
                                case DoorHandleset.Drückergarnitur:
                                    name = _prefix + "-VA-DRUCKER";
                                    switch (DoorFurniture)
                                    {
                                        case DoorFurniture.Langschild:
                                            furnitureName = _prefix + "-VA-DRUCKER-LANGSCHILD";
                                            break;
                                        case DoorFurniture.Kurzschild:
                                            furnitureName = _prefix + "-VA-DRUCKER-KURZSCHILD";
                                            break;
                                        case DoorFurniture.Rosetten:
                                            furnitureName = _prefix + "-VA-DRUCKER-ROSET";
                                            break;
                                    }
                                    break;
                                case DoorHandleset.Wechselgarnitur:
                                    name = _prefix + "-VA-WECHSEL";
                                    switch (DoorFurniture)
                                    {
                                        case DoorFurniture.Langschild:
                                            furnitureName = _prefix + "-VA-WECHSEL-LANGSCHILD";
                                            break;
                                        case DoorFurniture.Kurzschild:
                                            furnitureName = _prefix + "-VA-WECHSEL-KURZSCHILD";
                                            break;
                                        case DoorFurniture.Rosetten:
                                            furnitureName = string.Empty;
                                            break;
                                    }
                                    break;
                                case DoorHandleset.WechselgarniturGekröpft:
                                    name = _prefix + "-VA-GEKROPFT";
                                    switch (DoorFurniture)
                                    {
                                        case DoorFurniture.Langschild:
                                            furnitureName = _prefix + "-VA-GEKROPFT-LANGSCHILD";
                                            break;
                                        case DoorFurniture.Kurzschild:
                                            furnitureName = _prefix + "-VA-GEKROPFT-KURZSCHILD";
                                            break;
                                        case DoorFurniture.Rosetten:
                                            furnitureName = _prefix + "-VA-GEKROPFT-ROSET";
                                            break;
                                    }
                                    break;
                            }

                            // Every Gangflügel front elevation gets a cylinder block, even when
                            // the handle below is suppressed by an emergency exit device. It sits
                            // CenterOfHandleToCylinder below the handle and is never mirrored.
                            commands.Add(new Insert
                            {
                                Name = _prefix + "-VA-ZYLINDER",
                                Position = new XY
                                {
                                    X = posX,
                                    Y = posY - CenterOfHandleToCylinder
                                },
                                Rotation = 0.0,
                                ScaleX = 1.0,
                                ScaleY = 1.0
                            });
                            // The handle and furniture are skipped only for Einwärt with an
                            // emergency exit device, where DrawEmergencyExitDevice draws the bar
                            // instead.
                            if (OpeningDirection == OpeningDirection.Auswärt ||
                                (OpeningDirection == OpeningDirection.Einwärt &&
                                 EmergencyExitDevice == EmergencyExitDevice.Ohne))
                            {
                                if (name != string.Empty)
                                {
                                    commands.Add(new Insert
                                    {
                                        Name = name,
                                        Position = new XY
                                        {
                                            X = posX,
                                            Y = posY
                                        },
                                        Rotation = 0.0,
                                        ScaleX = scaleX,
                                        ScaleY = 1.0
                                    });
                                }

                                // The Rosetten cylinder block is added only inside this check.
                                // Wechselgarnitur with Rosetten leaves furnitureName empty, so it
                                // gets neither the furniture nor this block.
                                if (furnitureName != string.Empty)
                                {
                                    commands.Add(new Insert
                                    {
                                        Name = furnitureName,
                                        Position = new XY
                                        {
                                            X = posX,
                                            Y = posY
                                        },
                                        Rotation = 0.0,
                                        ScaleX = scaleX,
                                        ScaleY = 1.0
                                    });
                                    if (DoorFurniture == DoorFurniture.Rosetten)
                                    {
                                        commands.Add(new Insert
                                        {
                                            Name = _prefix + "-VA-ZYLINDER-ROSET",
                                            Position = new XY
                                            {
                                                X = posX,
                                                Y = posY - CenterOfHandleToCylinder
                                            },
                                            Rotation = 0.0,
                                            ScaleX = 1.0,
                                            ScaleY = 1.0
                                        });
                                    }
                                }

                                // Vertical extents written back to the caller for the drawn
                                // handleset: ±15 for Drückergarnitur and ±30 for both
                                // Wechselgarnitur kinds. Other handlesets leave the caller's
                                // values unchanged.
                                switch (DoorHandleset)
                                {
                                    case DoorHandleset.Drückergarnitur:
                                        dyh1 = 15.0;
                                        dyh2 = -15.0;
                                        break;
                                    case DoorHandleset.Wechselgarnitur:
                                        dyh1 = 30.0;
                                        dyh2 = -30.0;
                                        break;
                                    case DoorHandleset.WechselgarniturGekröpft:
                                        dyh1 = 30.0;
                                        dyh2 = -30.0;
                                        break;
                                }
                            }

                            // Dimensions the handle height from y = 0 up to posY on the handle
                            // axis. The dimension line is placed 300 units to the side opposite
                            // the handle's mirror: posX - 300 when scaleX is 1, posX + 300 when
                            // scaleX is -1. The "<>" in the override is the dimension-text marker
                            // that the CAD program replaces with the measured value.
                            commands.Add(new Dimvertical
                            {
                                StartPoint = new XY
                                {
                                    X = posX,
                                    Y = 0.0
                                },
                                EndPoint = new XY
                                {
                                    X = posX,
                                    Y = posY
                                },
                                Location = new XY
                                {
                                    X = posX - 300.0 * scaleX,
                                    Y = 0.0
                                },
                                TextOverride = Resources.DoorHandleHeightAbbr + " <>"
                            });

                            break;
                        }
                        // The Standflügel uses the opposite edge mapping to the Gangflügel for the
                        // same OpeningDirection and HingeSide. For example, Auswärt with a Links
                        // hinge gives left - x here but right + x there, so the two leaves'
                        // hardware faces each other.
                        case DoorPanelOperation.Standflügel:
                        {
                            if (OpeningDirection == OpeningDirection.Auswärt)
                            {
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        posX = left - x;
                                        scaleX = 1.0;
                                        break;
                                    case HingeSide.Rechts:
                                        posX = right + x;
                                        scaleX = -1.0;
                                        break;
                                }
                            }

                            if (OpeningDirection == OpeningDirection.Einwärt)
                            {
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        posX = right + x;
                                        scaleX = -1.0;
                                        break;
                                    case HingeSide.Rechts:
                                        posX = left - x;
                                        scaleX = 1.0;
                                        break;
                                }
                            }

                            // The Standflügel always uses the passive handle block. Only
                            // Langschild and Kurzschild have a passive furniture block; every
                            // other DoorFurniture value leaves it out.
                            name = _prefix + "-VA-DRUCKER-PASSIV";
                            switch (DoorFurniture)
                            {
                                case DoorFurniture.Langschild:
                                    furnitureName = _prefix + "-VA-DRUCKER-PASSIV-LANGSCHILD";
                                    break;
                                case DoorFurniture.Kurzschild:
                                    furnitureName = _prefix + "-VA-DRUCKER-PASSIV-KURZSCHILD";
                                    break;
                                default:
                                    furnitureName = string.Empty;
                                    break;
                            }

                            // Colour index 8 is made current for the passive hardware. The reset
                            // to 256 further down runs whether or not anything was inserted.
                            commands.Add(new Cecolor
                            {
                                ColorIndex = 8
                            });

                            // Passive hardware is drawn only with AntiPanicEspagnolette. Both
                            // blocks go in at posX with scale 1 whatever scaleX was set to above.
                            if (AntiPanicEspagnolette)
                            {
                                commands.Add(new Insert
                                {
                                    Name = name,
                                    Position = new XY
                                    {
                                        X = posX,
                                        Y = posY
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                                if (furnitureName != string.Empty)
                                {
                                    commands.Add(new Insert
                                    {
                                        Name = furnitureName,
                                        Position = new XY
                                        {
                                            X = posX,
                                            Y = posY
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                }
                            }

                            // Sets the colour back to index 256, the AutoCAD colour index value
                            // for ByLayer, so later commands follow their layer colour again.
                            commands.Add(new Cecolor
                            {
                                ColorIndex = 256
                            });
                            break;
                        }
                    }

                    break;
                }
                // Horizontal sections: the hardware is seen from above, with one face at y = 0 and
                // the other at y = _frameDepth. This branch does not set handle height or
                // dyh1/dyh2.
                case Cabinet.Views.CrossSectionBB:
                case Cabinet.Views.CrossSectionDD:
                {
                    switch (operation)
                    {
                        case DoorPanelOperation.Gangflügel:
                        {
                            // Same edge and mirror choice as the Gangflügel front elevation, so
                            // the handle shows on the same side in both views.
                            if (OpeningDirection == OpeningDirection.Auswärt)
                            {
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        posX = right + x;
                                        scaleX = -1.0;
                                        break;
                                    case HingeSide.Rechts:
                                        posX = left - x;
                                        scaleX = 1.0;
                                        break;
                                }
                            }

                            if (OpeningDirection == OpeningDirection.Einwärt)
                            {
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        posX = left - x;
                                        scaleX = 1.0;
                                        break;
                                    case HingeSide.Rechts:
                                        posX = right + x;
                                        scaleX = -1.0;
                                        break;
                                }
                            }

                            // Same rule as the vertical sections: with a device set, the face at y
                            // = 0 is dropped only for Einwärt.
                            if (EmergencyExitDevice == EmergencyExitDevice.Ohne ||
                                OpeningDirection != OpeningDirection.Einwärt)
                            {
                                // No furniture block exists in this view; only the handle is
                                // inserted.
                                posY = 0.0;
                                switch (DoorHandleset)
                                {
                                    case DoorHandleset.Drückergarnitur:
                                        name = _prefix + "-HS-DRUCKER";
                                        break;
                                    case DoorHandleset.Wechselgarnitur:
                                        name = _prefix + "-HS-WECHSEL";
                                        break;
                                    case DoorHandleset.WechselgarniturGekröpft:
                                        name = _prefix + "-HS-GEKROPFT";
                                        break;
                                }

                                // name stays empty when DoorHandleset matches none of the three
                                // cases, and then no handle is drawn on this face.
                                if (name != string.Empty)
                                {
                                    commands.Add(new Insert
                                    {
                                        Name = name,
                                        Position = new XY
                                        {
                                            X = posX,
                                            Y = posY
                                        },
                                        Rotation = 0.0,
                                        ScaleX = scaleX,
                                        ScaleY = 1.0
                                    });
                                }
                            }

                            // With a device set, the face at y = _frameDepth is dropped only for
                            // Auswärt.
                            if (EmergencyExitDevice == EmergencyExitDevice.Ohne ||
                                OpeningDirection != OpeningDirection.Auswärt)
                            {
                                // ScaleY -1 flips the handle so it points away from the frame on
                                // the far face. This face uses -HS-DRUCKER whatever DoorHandleset
                                // is.
                                posY = _frameDepth;
                                commands.Add(new Insert
                                {
                                    Name = _prefix + "-HS-DRUCKER",
                                    Position = new XY
                                    {
                                        X = posX,
                                        Y = posY
                                    },
                                    Rotation = 0.0,
                                    ScaleX = scaleX,
                                    ScaleY = -1.0
                                });
                            }

                            break;
                        }
                        // Standflügel edge mapping is the mirror of the Gangflügel one, as in the
                        // front elevation.
                        case DoorPanelOperation.Standflügel:
                        {
                            if (OpeningDirection == OpeningDirection.Auswärt)
                            {
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        posX = left - x;
                                        scaleX = 1.0;
                                        break;
                                    case HingeSide.Rechts:
                                        posX = right + x;
                                        scaleX = -1.0;
                                        break;
                                }
                            }

                            if (OpeningDirection == OpeningDirection.Einwärt)
                            {
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        posX = right + x;
                                        scaleX = -1.0;
                                        break;
                                    case HingeSide.Rechts:
                                        posX = left - x;
                                        scaleX = 1.0;
                                        break;
                                }
                            }

                            // A passive handle is shown only with AntiPanicEspagnolette, and only
                            // on the y = _frameDepth face, unmirrored.
                            if (AntiPanicEspagnolette)
                            {
                                posY = _frameDepth;
                                commands.Add(new Insert
                                {
                                    Name = _prefix + "-HS-DRUCKER-PASSIV",
                                    Position = new XY
                                    {
                                        X = posX,
                                        Y = posY
                                    },
                                    Rotation = 0.0,
                                    ScaleX = 1.0,
                                    ScaleY = 1.0
                                });
                            }

                            break;
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Appends the block inserts and bar polylines for the Druckstange or Panikstange exit
        /// device in the chosen view. Any other EmergencyExitDevice value leaves name empty, and
        /// then no device geometry is added. dyh1 and dyh2 are written only in the front elevation
        /// for Einwärt when the device is drawn. data needs at least two entries, as in
        /// DrawDoorHardware.
        /// </summary>
        private void DrawEmergencyExitDevice(List<Command> commands, Cabinet.Views views, DoorPanelOperation operation,
            double[] data, ref double dyh1, ref double dyh2)
        {
            double left = data[0];
            double right = data[1];
            string name = string.Empty;
            double cylinderX = 0.0;
            double posY = 0.0;
            // Same edge-to-axis distance as x in DrawDoorHardware. Here the device's end blocks
            // sit this far outside both panel edges, at left - offset and right + offset.
            double offset = _doorProfileWidth - (_profileToFaceplateLock + BacksetLock);
            // barInset pulls the bar ends in from the end blocks. barY1 and barY2 place the two
            // bar lines relative to the reference height of each view.
            double barInset = 0.0;
            double barY1 = 0.0;
            double barY2 = 0.0;

            switch (views)
            {
                case Cabinet.Views.FrontElevation:
                {
                    posY = DoorHandleHeight;
                    // Per-device geometry for the front elevation. Druckstange has its bar lines
                    // at handle height ±40, inset 34. Panikstange has them at 107 and 139 below
                    // handle height, inset 89.
                    switch (EmergencyExitDevice)
                    {
                        case EmergencyExitDevice.Druckstange:
                            name = _prefix + "-VA-DRUCKSTANGE";
                            barInset = 34.0;
                            barY1 = 40.0;
                            barY2 = -40.0;
                            break;
                        case EmergencyExitDevice.Panikstange:
                            name = _prefix + "-VA-PANIKSTANGE";
                            barInset = 89.0;
                            barY1 = -107.0;
                            barY2 = -139.0;
                            break;
                    }

                    // The device is drawn on the Gangflügel, and on the Standflügel only when
                    // EmergencyExitDevicePassivePanel is set.
                    if (name != string.Empty &&
                        ((operation == DoorPanelOperation.Gangflügel) ||
                         (operation == DoorPanelOperation.Standflügel && EmergencyExitDevicePassivePanel)))
                    {
                        // For Auswärt, colour index 8 and the HIDDEN linetype are made current, so
                        // the device draws with that linetype and colour. Both are reset after the
                        // bar lines.
                        if (OpeningDirection == OpeningDirection.Auswärt)
                        {
                            commands.Add(new Cecolor
                            {
                                ColorIndex = 8
                            });
                            commands.Add(new Celtype
                            {
                                LineTypeName = "HIDDEN"
                            });
                        }

                        // End blocks go at both panel edges, with the right one mirrored by ScaleX
                        // -1 so both point inward.
                        commands.Add(new Insert
                        {
                            Name = name,
                            Position = new XY
                            {
                                X = left - offset,
                                Y = posY
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = 1.0
                        });
                        commands.Add(new Insert
                        {
                            Name = name,
                            Position = new XY
                            {
                                X = right + offset,
                                Y = posY
                            },
                            Rotation = 0.0,
                            ScaleX = -1.0,
                            ScaleY = 1.0
                        });
                        // Upper or first bar line between the end blocks. For example, with left
                        // 0, right 900, offset 20 and Druckstange, it runs from x = -20 + 34 = 14
                        // to 920 - 34 = 886 at handle height + 40.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new()
                                {
                                    X = left - offset + barInset,
                                    Y = posY + barY1,
                                    Bulge = 0.0
                                },
                                new()
                                {
                                    X = right + offset - barInset,
                                    Y = posY + barY1,
                                    Bulge = 0.0
                                }
                            }
                        });
                        // Second bar line, drawn for both device types in this view. For
                        // Druckstange it sits at handle height - 40, for Panikstange at handle
                        // height - 139.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new()
                                {
                                    X = left - offset + barInset,
                                    Y = posY + barY2,
                                    Bulge = 0.0
                                },
                                new()
                                {
                                    X = right + offset - barInset,
                                    Y = posY + barY2,
                                    Bulge = 0.0
                                }
                            }
                        });

                        // Resets the linetype to ByLayer and the colour to index 256 only on the
                        // Auswärt path, matching the switch made before the inserts.
                        if (OpeningDirection == OpeningDirection.Auswärt)
                        {
                            commands.Add(new Celtype
                            {
                                LineTypeName = "ByLayer"
                            });
                            commands.Add(new Cecolor
                            {
                                ColorIndex = 256
                            });
                        }

                        // For Einwärt the device replaces the handle, so the caller gets the
                        // device's vertical extent instead: ±40 for Druckstange, and -43 and -139
                        // for Panikstange.
                        if (OpeningDirection == OpeningDirection.Einwärt)
                        {
                            switch (EmergencyExitDevice)
                            {
                                case EmergencyExitDevice.Druckstange:
                                    dyh1 = 40.0;
                                    dyh2 = -40.0;
                                    break;
                                case EmergencyExitDevice.Panikstange:
                                    dyh1 = -43.0;
                                    dyh2 = -139.0;
                                    break;
                            }

                            // Only the Gangflügel gets a cylinder. It goes on the edge away from
                            // the hinge: left - offset for Links, right + offset for Rechts,
                            // matching the Einwärt handle position in DrawDoorHardware.
                            if (operation == DoorPanelOperation.Gangflügel)
                            {
                                switch (HingeSide)
                                {
                                    case HingeSide.Links:
                                        cylinderX = left - offset;
                                        break;
                                    case HingeSide.Rechts:
                                        cylinderX = right + offset;
                                        break;
                                }

                                // Only the Druckstange gets the Rosetten cylinder here,
                                // CenterOfHandleToCylinder below handle height.
                                if (EmergencyExitDevice == EmergencyExitDevice.Druckstange)
                                {
                                    commands.Add(new Insert
                                    {
                                        Name = _prefix + "-VA-ZYLINDER-ROSET",
                                        Position = new XY
                                        {
                                            X = cylinderX,
                                            Y = posY - CenterOfHandleToCylinder
                                        },
                                        Rotation = 0.0,
                                        ScaleX = 1.0,
                                        ScaleY = 1.0
                                    });
                                }
                            }
                        }
                    }

                    break;
                }
                case Cabinet.Views.CrossSectionAA:
                case Cabinet.Views.CrossSectionCC:
                {
                    // In vertical sections only the block name depends on the device; the bar
                    // inset and offsets are not used.
                    switch (EmergencyExitDevice)
                    {
                        case EmergencyExitDevice.Druckstange:
                            name = _prefix + "-VS-DRUCKSTANGE";
                            break;
                        case EmergencyExitDevice.Panikstange:
                            name = _prefix + "-VS-PANIKSTANGE";
                            break;
                    }

                    // The Projection layer is made current and reset to "0" below even when no
                    // block is inserted.
                    commands.Add(new Clayer
                    {
                        LayerName = "Projection"
                    });
                    // Einwärt places the device at x = 0 unmirrored. Auswärt places it at x =
                    // -_frameDepth mirrored with ScaleX -1. Any other OpeningDirection inserts
                    // nothing.
                    if (name != string.Empty && OpeningDirection == OpeningDirection.Einwärt)
                    {
                        commands.Add(new Insert
                        {
                            Name = name,
                            Position = new XY
                            {
                                X = 0.0,
                                Y = DoorHandleHeight
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = 1.0
                        });
                    }

                    if (name != string.Empty && OpeningDirection == OpeningDirection.Auswärt)
                    {
                        commands.Add(new Insert
                        {
                            Name = name,
                            Position = new XY
                            {
                                X = 0.0 - _frameDepth,
                                Y = DoorHandleHeight
                            },
                            Rotation = 0.0,
                            ScaleX = -1.0,
                            ScaleY = 1.0
                        });
                    }

                    commands.Add(new Clayer
                    {
                        LayerName = "0"
                    });
                    break;
                }
                case Cabinet.Views.CrossSectionBB:
                case Cabinet.Views.CrossSectionDD:
                {
                    // Horizontal-section geometry. The bar lines are measured outward from the
                    // face they sit on: 100 and 54 for Druckstange, 134 and 106 for Panikstange.
                    // Only the Panikstange uses the second value.
                    switch (EmergencyExitDevice)
                    {
                        case EmergencyExitDevice.Druckstange:
                            name = _prefix + "-HS-DRUCKSTANGE";
                            barInset = 34.0;
                            barY1 = 100.0;
                            barY2 = 54.0;
                            break;
                        case EmergencyExitDevice.Panikstange:
                            name = _prefix + "-HS-PANIKSTANGE";
                            barInset = 89.0;
                            barY1 = 134.0;
                            barY2 = 106.0;
                            break;
                    }

                    // Einwärt draws the device on the y = 0 face, with the same Gangflügel /
                    // EmergencyExitDevicePassivePanel rule as the front elevation.
                    if (name != string.Empty && OpeningDirection == OpeningDirection.Einwärt)
                    {
                        if ((operation == DoorPanelOperation.Gangflügel) ||
                            (operation == DoorPanelOperation.Standflügel && EmergencyExitDevicePassivePanel))
                        {
                            posY = 0.0;
                            // ScaleY -1 on both end blocks flips them below y = 0. The right block
                            // is also mirrored in x so both point inward.
                            commands.Add(new Insert
                            {
                                Name = name,
                                Position = new XY
                                {
                                    X = left - offset,
                                    Y = posY
                                },
                                Rotation = 0.0,
                                ScaleX = 1.0,
                                ScaleY = -1.0
                            });
                            commands.Add(new Insert
                            {
                                Name = name,
                                Position = new XY
                                {
                                    X = right + offset,
                                    Y = posY
                                },
                                Rotation = 0.0,
                                ScaleX = -1.0,
                                ScaleY = -1.0
                            });
                            // On a Doppeltür Gangflügel the bar lines go on the Projection layer.
                            // Otherwise they go on whatever layer is current.
                            if (Part == TubularFramePart.Doppeltür && operation == DoorPanelOperation.Gangflügel)
                            {
                                commands.Add(new Clayer
                                {
                                    LayerName = "Projection"
                                });
                            }

                            // The bar line is drawn below y = 0, at -barY1, to match the flipped
                            // end blocks. For example, Druckstange gives y = -100 between x = left
                            // - offset + 34 and right + offset - 34.
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>
                                {
                                    new()
                                    {
                                        X = left - offset + barInset,
                                        Y = 0.0 - barY1,
                                        Bulge = 0.0
                                    },
                                    new()
                                    {
                                        X = right + offset - barInset,
                                        Y = 0.0 - barY1,
                                        Bulge = 0.0
                                    }
                                }
                            });
                            // Only the Panikstange gets the second bar line, at -barY2 (for
                            // example y = -106).
                            if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                            {
                                commands.Add(new Pline
                                {
                                    Flags = 0,
                                    Vertices = new List<Vertex>
                                    {
                                        new()
                                        {
                                            X = left - offset + barInset,
                                            Y = 0.0 - barY2,
                                            Bulge = 0.0
                                        },
                                        new()
                                        {
                                            X = right + offset - barInset,
                                            Y = 0.0 - barY2,
                                            Bulge = 0.0
                                        }
                                    }
                                });
                            }

                            // Layer "0" is set here whether or not Projection was switched on
                            // above, so later commands start on layer "0" after this path.
                            commands.Add(new Clayer
                            {
                                LayerName = "0"
                            });
                        }
                    }

                    // Auswärt draws the device on the far face, y = _frameDepth. It uses the same
                    // Gangflügel / EmergencyExitDevicePassivePanel rule, with blocks unflipped in
                    // y.
                    if (name != string.Empty && OpeningDirection == OpeningDirection.Auswärt &&
                        ((operation == DoorPanelOperation.Gangflügel) ||
                         (operation == DoorPanelOperation.Standflügel && EmergencyExitDevicePassivePanel)))
                    {
                        posY = _frameDepth;
                        commands.Add(new Insert
                        {
                            Name = name,
                            Position = new XY
                            {
                                X = left - offset,
                                Y = posY
                            },
                            Rotation = 0.0,
                            ScaleX = 1.0,
                            ScaleY = 1.0
                        });
                        commands.Add(new Insert
                        {
                            Name = name,
                            Position = new XY
                            {
                                X = right + offset,
                                Y = posY
                            },
                            Rotation = 0.0,
                            ScaleX = -1.0,
                            ScaleY = 1.0
                        });
                        // Unlike the Einwärt path, Projection is used here only for a Doppeltür
                        // Gangflügel with a Panikstange.
                        if (Part == TubularFramePart.Doppeltür && operation == DoorPanelOperation.Gangflügel &&
                            EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                        {
                            commands.Add(new Clayer
                            {
                                LayerName = "Projection"
                            });
                        }

                        // Bar line above the far face. For example, with _frameDepth 60 and a
                        // Panikstange it lies at y = 60 + 134 = 194, and the second line below at
                        // 166.
                        commands.Add(new Pline
                        {
                            Flags = 0,
                            Vertices = new List<Vertex>
                            {
                                new()
                                {
                                    X = left - offset + barInset,
                                    Y = posY + barY1,
                                    Bulge = 0.0
                                },
                                new()
                                {
                                    X = right + offset - barInset,
                                    Y = posY + barY1,
                                    Bulge = 0.0
                                }
                            }
                        });
                        if (EmergencyExitDevice == EmergencyExitDevice.Panikstange)
                        {
                            commands.Add(new Pline
                            {
                                Flags = 0,
                                Vertices = new List<Vertex>
                                {
                                    new()
                                    {
                                        X = left - offset + barInset,
                                        Y = posY + barY2,
                                        Bulge = 0.0
                                    },
                                    new()
                                    {
                                        X = right + offset - barInset,
                                        Y = posY + barY2,
                                        Bulge = 0.0
                                    }
                                }
                            });
                        }

                        // As on the Einwärt path, layer "0" is made current after the bars whether
                        // or not Projection was set.
                        commands.Add(new Clayer
                        {
                            LayerName = "0"
                        });
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Builds a JointDetail flag set telling which outer edges of the grid this panel touches.
        /// The checks are independent, so a panel covering the whole grid gets Left, Right, Top and
        /// Bottom.
        /// </summary>
        private JointDetail GetJointDetails(TubularFrameGrid grid)
        {
            var jointDetail = JointDetail.None;
            if (Column == 0)
            {
                jointDetail |= JointDetail.Left;
            }

            // The panel touches the right edge when its last column is the grid's last. For
            // example, Column 2 with ColumnSpan 3 in a 5-column grid gives 2 + 3 = 5, so Right is
            // set. The test is an exact match, so a span that runs past ColumnCount does not set
            // Right.
            if (Column + ColumnSpan == grid.ColumnCount)
            {
                jointDetail |= JointDetail.Right;
            }

            if (Row == 0)
            {
                jointDetail |= JointDetail.Top;
            }

            // Same exact-match rule for the bottom edge, using Row, RowSpan and RowCount.
            if (Row + RowSpan == grid.RowCount)
            {
                jointDetail |= JointDetail.Bottom;
            }

            // A panel touching no grid edge returns JointDetail.None.
            return jointDetail;
        }
    }
}
