/*
 * Holds the track-system options of a sectional door (installation type, spring technology, track
 * guidance, frame legs, frame cover profiles, leaf operation) along with side room and heights,
 * and turns them into drafting commands for one drawing view. Draw takes a SectionalDoor through
 * its untyped data argument. From the door it reads the order width and height, the wall opening
 * sizes, the door leaf variant and the track heights and depth. The option choices come from this
 * instance instead. Draw shifts the coordinate system to the given location, appends polylines,
 * block inserts, dimensions and colour or line type changes for the requested view, and then
 * shifts back. The enum properties are written to JSON as member names.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace Telderel.CAD.Model
{
    /// <summary>
    /// Serializable marks the type for serializers that require it; the field initializers below
    /// are what a new instance carries until a value is set or deserialized over it.
    /// </summary>
    [Serializable]
    public class SectionalDoorTrackSystem
    {
        /// <summary>
        /// Draw compares Installation with InÖffnung in several views, so with HinterÖffnung as the
        /// default those frame-cover branches are skipped until the value is changed.
        /// </summary>
        DoorInstallation _installation = DoorInstallation.HinterÖffnung;
        /// <summary>
        /// Zugfeder is the default spring choice; in cross-section BB it adds the -HS-ZUGFEDER
        /// inserts, and in CC it selects the -SA-ZF block.
        /// </summary>
        SpringTechnology _springTechnology = SpringTechnology.Zugfeder;
        TrackGuidance _trackGuidance = TrackGuidance.BD20;
        FrameLegs _frameLegs = FrameLegs.Standard;
        /// <summary>
        /// Novoport is the default operation; in cross-section CC it picks the NOVOPORT block,
        /// starts the top cross line at x 432 and puts the dashed outline's right corner 130 below
        /// the order height instead of 50.
        /// </summary>
        DoorLeafOperation _doorLeafOperation = DoorLeafOperation.Novoport;
        /// <summary>
        /// Side room default of 80; cross-section BB uses SideRoom for the dashed wall outline and
        /// raises it to 90 when the door sits in the opening with a side frame cover.
        /// </summary>
        double _sideRoom = 80;
        /// <summary>
        /// The default operation and installation heights are equal, so while both stay at these
        /// defaults the two vertical lines Draw adds for Novomatic operators are not drawn, because
        /// they need operation height below installation height.
        /// </summary>
        double _operationHeight = 2240;
        double _installationHeight = 2240;
        /// <summary>
        /// In cross-section CC the installation depth sets the right edge of the dashed outline
        /// and, for Novomatic operators, where the NOVOMATIC block goes and where the rail lines
        /// end (depth - 710).
        /// </summary>
        double _installationDepth = 2745;
        
            
        /// <summary>
        /// StringEnumConverter writes and reads the enum by member name rather than number, so
        /// renaming a member breaks JSON saved earlier, while reordering members does not.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorInstallation Installation
        {
            get { return _installation; }
            set { _installation = value; }
        }

        
        /// <summary>
        /// There is no initializer, so the side profile starts at the enum's default value; Draw
        /// maps Ohne, _120 and _140 to cover widths 76, 120 and 140.
        /// </summary>
        FrameCoverSideProfile _frameCoverSideProfile;
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FrameCoverSideProfile FrameCoverSideProfile
        {
            get { return _frameCoverSideProfile; }
            set { _frameCoverSideProfile = value; }
        }
    
        /// <summary>
        /// This one is also left at the enum default; Draw maps Ohne, _145 and _157 to cover
        /// heights 110, 145 and 157 in the front elevation and picks the matching top-cover blocks
        /// in the door leaf view.
        /// </summary>
        FrameCoverTopProfile _frameCoverTopProfile;
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FrameCoverTopProfile FrameCoverTopProfile
        {
            get { return _frameCoverTopProfile; }
            set { _frameCoverTopProfile = value; }
        }

        /// <summary>
        /// Besides the spring blocks in BB and CC, TorsionfederHintenliegend swaps the
        /// -VS-QUERVERBINDUNG insert at the end of the cross lines for -SA-HL2, and
        /// TorsionfederVorneliegend adds -SA-VL in the door leaf view.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SpringTechnology SpringTechnology
        {
            get { return _springTechnology; }
            set { _springTechnology = value; }
        }
        
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TrackGuidance TrackGuidance
        {
            get { return _trackGuidance; }
            set { _trackGuidance = value; }
        } 
        
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FrameLegs FrameLegs
        {
            get { return _frameLegs; }
            set { _frameLegs = value; }
        }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorLeafOperation DoorLeafOperation
        {
            get { return _doorLeafOperation; }
            set { _doorLeafOperation = value; }
        }
    
        /// <summary>
        /// A plain double with no range check; only cross-section BB reads it, as the room drawn
        /// beside each side of the door.
        /// </summary>
        public double SideRoom
        {
            get { return _sideRoom; }
            set { _sideRoom = value; }
        }
        
        /// <summary>
        /// Draw takes this value from the door's TrackSystem and uses it only for Novomatic
        /// operators, as the height of the rail line pair and of the NOVOMATIC block.
        /// </summary>
        public double OperationHeight
        {
            get { return _operationHeight; }
            set { _operationHeight = value; }
        }
        
        /// <summary>
        /// In cross-section CC this is the top of the dashed outline and the base for placing the
        /// two ceiling-anchor dimensions, 150 and 300 above it.
        /// </summary>
        public double InstallationHeight
        {
            get { return _installationHeight; }
            set { _installationHeight = value; }
        }

        /// <summary>
        /// In CC this is the horizontal extent of the dashed outline from x 0; it is dimensioned
        /// 450 above the installation height.
        /// </summary>
        public double InstallationDepth
        {
            get { return _installationDepth; }
            set { _installationDepth = value; }
        }
        
        
  
      
            
            /// <summary>
            /// Draw method
            /// </summary>
            public void Draw(List<Drafting.Command> commands, Cabinet.Views views, Drafting.XY location, object data)
            {
#pragma warning disable CS8601 // Possible null reference assignment.
                // The method needs data to be a SectionalDoor with Construction, DoorLeaf,
                // Specifications and TrackSystem set, since each is dereferenced without a check;
                // the as-cast gives null for any other object.
                SectionalDoor sectionalDoor = data as SectionalDoor;
#pragma warning restore CS8601 // Possible null reference assignment.
                SectionalDoorConstruction construction = sectionalDoor.Construction;
                //Determination of the view area
                commands.Add(new Telderel.CAD.Drafting.Ucs() { Option = "move", Origin = new Drafting.XY { X = location.X, Y = location.Y } });


                

                //door leaf
                SectionalDoorDoorLeaf sectionalDoorDoorLeaf = sectionalDoor.DoorLeaf;


                // For the door itself, x runs from 0 to the order width w and y from 0 up to the
                // order height h; all positions below are relative to location after the first
                // coordinate system move.
                double wow = construction.WallOpeningWidth;
                double w = sectionalDoor.Specifications.OrderWidth;
                double h = sectionalDoor.Specifications.OrderHeight;
                // Heights and depth come from the door's TrackSystem, while installation, spring,
                // profile and operation choices are read from this instance.
                double operationheight = sectionalDoor.TrackSystem.OperationHeight;
                double installationheight = sectionalDoor.TrackSystem.InstallationHeight;
                double installationdepth = sectionalDoor.TrackSystem.InstallationDepth;
                // These are scratch coordinates reused in the CC view with changing roles; in the
                // Novomatic branch and the cross lines, y holds an x end point, not a height.
                double x = 0;
                double y =0;
                double z = 0;
                double a = 0;
                double b = 0;
                double c = 0;
                double d = 0;
                Drafting.Vertex p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12;
                // th becomes the corner radius of CC's dashed outline, ins the extra left offset
                // of the ceiling height dimension, and sr the side room in BB.
                double th = 0;
                double ins = 0;
                double sr = 0;


                // Every block name starts with this prefix; pfx stays string.Empty for any other
                // variant, and the names are then built from the suffix alone.
                string pfx = string.Empty;

                switch (sectionalDoorDoorLeaf.DoorleafVariant)
                {
                    case DoorleafVariant.Iso20: pfx = "DE-ISO20"; break;
                    case DoorleafVariant.Iso45: pfx = "DE-ISO45"; break;
                    case DoorleafVariant.Iso70: pfx = "DE-ISO70"; break;
                }

                // This is the room on each side inside the opening, half the gap between wall
                // opening width and order width: wow 3160 and w 3000 give sr = 80. BB uses it for
                // the angle clamp inserts before replacing it with SideRoom for the dashed
                // outline. A narrower opening makes it negative.
                sr = (wow - w)/2;
                // ins pushes the ceiling-height dimension in CC further left by the wall thickness
                // unless the door sits in the opening.
                if (this.Installation == DoorInstallation.InÖffnung)
                {
                    ins = 0;
                }
                else
                {
                    ins = construction.WallThickness;
                }

                // views is matched by exact value; FrontElevation also matches when combined with
                // Combination, while any other flag combination falls through every case and draws
                // nothing between the two coordinate system moves.
                switch (views)
                {
                    //drawing body for Front elevation
                    case Cabinet.Views.FrontElevation:
                    case Cabinet.Views.FrontElevation | Cabinet.Views.Combination:
                        // The front elevation shows only the frame covers, so nothing is drawn
                        // here for other installations.
                        if (this.Installation == DoorInstallation.InÖffnung)
                        {
                            // fch is the height of the top cover strip above h: with h 3000 and
                            // _145 the top rectangle runs from y 3000 to 3145, and Ohne still
                            // draws a 110 strip.
                            double fch = 0;
                            //frame cover top profile
                            switch (FrameCoverTopProfile)
                            {
                                case Model.FrameCoverTopProfile.Ohne: fch = 110; break;
                                case Model.FrameCoverTopProfile._145: fch = 145; break;
                                case Model.FrameCoverTopProfile._157: fch = 157; break;
                            }

                            //frame cover


                              commands.Add(new Drafting.Pline
                            {
                                Flags = 0x01,
                                Vertices = new List<Drafting.Vertex>
                                {
                                    new Drafting.Vertex { X = 0, Y = h, Bulge = 0},

                                    new Drafting.Vertex { X = 0, Y = h + fch, Bulge = 0},
                                   
                                    new Drafting.Vertex { X = w, Y = h + fch, Bulge = 0},
                                    new Drafting.Vertex { X = w, Y = h, Bulge = 0},

                                    
                                }
                            });
                            // fw is the width of each side cover strip; the side rectangles run
                            // the full height h + fch outside the door, from -fw to 0 and from w
                            // to w + fw, so together with the top strip they frame the door.
                            double fw = 0;
                            switch (FrameCoverSideProfile)
                            {
                                case Model.FrameCoverSideProfile.Ohne: fw = 76; break;
                                case Model.FrameCoverSideProfile._120: fw = 120; break;
                                case Model.FrameCoverSideProfile._140: fw = 140; break;
                            }

                            commands.Add(new Drafting.Pline
                            {
                                Flags = 0x01,
                                Vertices = new List<Drafting.Vertex>
                                {
                                    new Drafting.Vertex { X = 0, Y = 0, Bulge = 0},
                                    new Drafting.Vertex { X = -fw, Y = 0, Bulge = 0},
                                    new Drafting.Vertex { X = -fw, Y = h + fch, Bulge =0},
                                    new Drafting.Vertex { X = 0, Y = h + fch, Bulge = 0},


                                }
                            });

                            commands.Add(new Drafting.Pline
                            {
                                Flags = 0x01,
                                Vertices = new List<Drafting.Vertex>
                                {
                                    new Drafting.Vertex { X = w, Y = 0, Bulge = 0},
                                    new Drafting.Vertex { X = w+fw, Y = 0, Bulge = 0},
                                    new Drafting.Vertex { X = w+fw, Y = h + fch, Bulge =0},
                                    new Drafting.Vertex { X = w, Y = h + fch, Bulge = 0},
                                }
                            });



                            // Width dimensions are drawn only for the real side profiles. The
                            // cover width goes 175 below the base and the overall width w + 2·fw
                            // goes 325 below, so w 3000 with _120 gives 3240. Ohne gets no
                            // dimension even though a 76 strip is drawn.
                            switch (FrameCoverSideProfile)
                            {
                                case Model.FrameCoverSideProfile.Ohne: break;
                                case Model.FrameCoverSideProfile._120:
                                case Model.FrameCoverSideProfile._140:

                                    commands.Add(new Drafting.Dimhorizontal
                                    {
                                        StartPoint = new Drafting.XY { X = -fw, Y = 0 },
                                        EndPoint = new Drafting.XY { X = 0, Y = 0 },
                                        Location = new Drafting.XY { X = -fw, Y = -175 },
                                        TextOverride = "<>"
                                    });

                                    commands.Add(new Drafting.Dimhorizontal
                                    {
                                        StartPoint = new Drafting.XY { X = -fw, Y = 0 },
                                        EndPoint = new Drafting.XY { X = w + fw, Y = 0 },
                                        Location = new Drafting.XY { X = -fw, Y = -325 },
                                        TextOverride = "<>"
                                    });

                                    break;
                            }

                            // Height dimensions are drawn only for _145 and _157, placed 125 and
                            // 275 right of the outer edge: first the cover height fch, then the
                            // total h + fch. Ohne gets none, since the switch has no default.
                            switch (FrameCoverTopProfile)
                            {
                                case Model.FrameCoverTopProfile._145:
                                case Model.FrameCoverTopProfile._157:
                                    commands.Add(new Drafting.Dimvertical
                                    {
                                        StartPoint = new Drafting.XY { X = w + fw, Y = h },
                                        EndPoint = new Drafting.XY { X = w + fw, Y = h + fch },
                                        Location = new Drafting.XY { X = w + fw + 125, Y = h },
                                        TextOverride = "<>"
                                    });

                                    commands.Add(new Drafting.Dimvertical
                                    {
                                        StartPoint = new Drafting.XY { X = w + fw, Y = 0 },
                                        EndPoint = new Drafting.XY { X = w + fw, Y = h + fch },
                                        Location = new Drafting.XY { X = w + fw + 275, Y = h },
                                        TextOverride = "<>"
                                    });
                                    



                                    break;
                            }





                        }




                        break;







                    // In cross-section BB each component block goes in twice, at x 0 and again at
                    // x w mirrored by ScaleX -1, so one block definition serves both sides.
                    case Cabinet.Views.CrossSectionBB:

                        // Colour index 256 is set before the inserts and again after each coloured
                        // group, so blocks do not inherit colour 9 or 160 from an earlier step.
                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });

                        commands.Add(new Drafting.Insert() { Name = pfx + "-HS-WINKELZARGE", Position = new Drafting.XY { X = 0, Y = 0 }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        commands.Add(new Drafting.Insert() { Name = pfx + "-HS-WINKELZARGE", Position = new Drafting.XY { X = w, Y = 0 }, Rotation = 0, ScaleX = -1, ScaleY = 1 });

                        if (this.SpringTechnology == SpringTechnology.Zugfeder)
                        {
                            commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZUGFEDER", Position = new Drafting.XY { X = 0, Y = 0 }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                            commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZUGFEDER", Position = new Drafting.XY { X = w, Y = 0 }, Rotation = 0, ScaleX = -1, ScaleY = 1 });
                        }

                        commands.Add(new Drafting.Insert() { Name = pfx + "-HS-LAUFSCHIENE", Position = new Drafting.XY { X = 0, Y = 0 }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        commands.Add(new Drafting.Insert() { Name = pfx + "-HS-LAUFSCHIENE", Position = new Drafting.XY { X = w, Y = 0 }, Rotation = 0, ScaleX = -1, ScaleY = 1 });

                        // Side cover hardware is drawn only for doors in the opening with a side
                        // profile. The holders use colour 9, and the angle clamps sit at -sr and w
                        // + sr, using the side room computed from the wall opening width.
                        if (this.Installation == DoorInstallation.InÖffnung)
                        {
                            if (this.FrameCoverSideProfile != Model.FrameCoverSideProfile.Ohne)
                            {
                                commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 9 });
                                commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZARGENBLENDE-SEITLICH-HALTER", Position = new Drafting.XY { X = 0, Y = 0 }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZARGENBLENDE-SEITLICH-HALTER", Position = new Drafting.XY { X = w, Y = 0 }, Rotation = 0, ScaleX = -1, ScaleY = 1 });
                                commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZARGENBLENDE-SEITLICH-WINKELKLAMMER", Position = new Drafting.XY { X = -sr, Y = 0 }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZARGENBLENDE-SEITLICH-WINKELKLAMMER", Position = new Drafting.XY { X = w + sr, Y = 0 }, Rotation = 0, ScaleX = -1, ScaleY = 1 });
                                commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
                            }

                            // Ohne has no case here, so no side cover block is inserted for it.
                            switch (FrameCoverSideProfile)
                            {
                                case Model.FrameCoverSideProfile._120: commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZARGENBLENDE-SEITLICH-120MM", Position = new Drafting.XY { X = 0, Y = 0 }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                    commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZARGENBLENDE-SEITLICH-120MM", Position = new Drafting.XY { X = w, Y = 0 }, Rotation = 0, ScaleX = -1, ScaleY = 1 }); break;
                                case Model.FrameCoverSideProfile._140: commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZARGENBLENDE-SEITLICH-140MM", Position = new Drafting.XY { X = 0, Y = 0 }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                    commands.Add(new Drafting.Insert() { Name = pfx + "-HS-ZARGENBLENDE-SEITLICH-140MM", Position = new Drafting.XY { X = w, Y = 0 }, Rotation = 0, ScaleX = -1, ScaleY = 1 }); break;
                            }

                        }




                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });

                        // The frame dimension spans w + 152, from 76 outside each edge at y 119,
                        // giving 3152 for w 3000. It is placed at 269 and labelled with the
                        // FrameDimensionAbbr resource text in front of the value.
                        commands.Add(new Drafting.Dimhorizontal()
                        {

                            StartPoint = new Drafting.XY { X = -76, Y = 119 },
                            EndPoint = new Drafting.XY { X = w + 76, Y = 119 },
                            Location = new Drafting.XY { X = 0, Y = 269 },
                            TextOverride = $"{Properties.Resources.FrameDimensionAbbr} <>",


                        });






                        // DASHED applies to the outline only and is reset before the dimensions;
                        // colour 160 stays for the dimensions and is reset at the end of the view.
                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 160 });
                        commands.Add(new Drafting.SystemVariables.Celtype() { LineTypeName = "DASHED" });

                        // From here sr is the configured SideRoom, not the opening-based value. A
                        // door in the opening with a side cover needs at least 90, so 80 is raised
                        // to 90 while 100 stays.
                        sr = this.SideRoom;
                        if (this.Installation == DoorInstallation.InÖffnung && this.FrameCoverSideProfile != Model.FrameCoverSideProfile.Ohne && sr < 90)
                        {
                            sr = 90;
                        }
                        // This is the open outline around the opening: it starts at (-sr, 0), goes
                        // up to 180 and in to the door edge, steps down to 150 across the width,
                        // then back up to 180, out to w + sr and down to 0.
                        p1 = new Drafting.Vertex { X = -sr, Y = 0, Bulge = 0 };
                        p2 = new Drafting.Vertex { X = -sr, Y = 180, Bulge = 0 };
                        p3 = new Drafting.Vertex { X = 0, Y = 180, Bulge = 0 };
                        p4 = new Drafting.Vertex { X = 0, Y = 150, Bulge = 0 };
                        p5 = new Drafting.Vertex { X = w, Y = 150, Bulge = 0 };
                        p6 = new Drafting.Vertex { X = w, Y = 180, Bulge = 0 };
                        p7 = new Drafting.Vertex { X = w + sr, Y = 180, Bulge = 0 };
                        p8 = new Drafting.Vertex { X = w + sr, Y = 0, Bulge = 0 };


                        commands.Add(new Drafting.Pline()
                        {
                            Flags = 0x0,
                            Vertices = new List<Drafting.Vertex> { p1, p2, p3, p4, p5, p6, p7, p8 },



                        });

                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 160 });
                        commands.Add(new Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });

                        // The minimum inside width spans p2 to p7, which is w + 2·sr, so w 3000
                        // with sr 90 gives 3180. The vertical dimension after it measures the 180
                        // from p8 up to p7.
                        commands.Add(new Drafting.Dimhorizontal()
                        {

                            StartPoint = new Drafting.XY { X = p2.X, Y = p2.Y },
                            EndPoint = new Drafting.XY { X = p7.X, Y = p7.Y },
                            Location = new Drafting.XY { X = p2.X, Y = p2.Y + 250 },
                            TextOverride = $"{Properties.Resources.InsideWidthMin} <>"

                        });

                        commands.Add(new Drafting.Dimvertical()
                        {
                            StartPoint = new Drafting.XY { X = p8.X, Y = p8.Y },
                            EndPoint = new Drafting.XY { X = p7.X, Y = p7.Y },
                            Location = new Drafting.XY { X = p8.X + 300, Y = p8.Y },
                            TextOverride = $"<>"

                        });

                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
                        break;
                    // Cross-section CC draws the friction lock symbol, the spring and operation
                    // blocks at height h, three cross lines with two ceiling anchors, a dashed
                    // outline of installation height and depth, and two height dimensions.
                    case Cabinet.Views.CrossSectionCC:


                        // The view starts by resetting line type and colour so its symbol and
                        // blocks do not pick up settings from earlier commands in the list.
                        commands.Add(new Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });

                        //friction lock symbol
                        p9 = new Drafting.Vertex { X = 132, Y = h - 336, Bulge = 0 };
                        // The symbol is a four-point open polyline: p9 at (132, h - 336) down to
                        // p10 at (120, 33), left 52 to p11, and back up to p12, 52 left of p9.
                        // p9's x is reused later to place the height dimensions.
                        p10 = new Drafting.Vertex { X = 120, Y = 33, Bulge = 0 };
                        p11 = new Drafting.Vertex { X = p10.X - 52, Y = p10.Y, Bulge = 0 };
                        p12 = new Drafting.Vertex { X = p9.X - 52, Y = p9.Y, Bulge = 0 };

                        commands.Add(new Drafting.Pline()
                        {
                            Flags = 0x0,
                            Vertices = new List<Drafting.Vertex> { p9, p10, p11, p12 },
                        });

                        // Only the three listed spring choices get a block; any other value adds
                        // nothing here.
                        switch (this.SpringTechnology)
                        {
                            case SpringTechnology.Zugfeder:
                                commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-SA-ZF", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                break;
                            case SpringTechnology.TorsionfederVorneliegend:
                                commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-SA-VL", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                break;
                            case SpringTechnology.TorsionfederHintenliegend:
                                commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-SA-HL1", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                break;


                        }

                        switch (this.DoorLeafOperation)
                        {
                            case DoorLeafOperation.Novoport: commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-SA-NOVOPORT", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 }); break;



                            // The Novomatic operators draw the running rail and place the
                            // NOVOMATIC block at installation depth and operation height.
                            case DoorLeafOperation.Novomatic423:
                            case DoorLeafOperation.Novomatic563S:
                            case DoorLeafOperation.Novomatic823S:
                            case DoorLeafOperation.Novomatic443:
                            case DoorLeafOperation.Novomatic573S:

                                commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-SA-LAUFSCHIENE", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                // The NOVOMATIC block is anchored at (installation depth,
                                // operation height), unlike the other blocks of this view, which
                                // sit at x 0, y h.
                                commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-SA-NOVOMATIC", Position = new Drafting.XY { X = installationdepth, Y = operationheight }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                x = 0;
                                // y is the x end of both rail lines, 710 short of the installation
                                // depth, so depth 2745 ends them at 2035; the second line runs 38
                                // below the first.
                                y = installationdepth - 710;
                                z = operationheight;
                                commands.Add(new Drafting.Pline()
                                {
                                    Flags = 0x0,
                                    Vertices = new List<Drafting.Vertex> { new Drafting.Vertex { X = x, Y = z, Bulge = 0 }, new Drafting.Vertex { X = y, Y = z, Bulge = 0 } }
                                });

                                z -= 38;
                                commands.Add(new Drafting.Pline()
                                {
                                    Flags = 0x0,
                                    Vertices = new List<Drafting.Vertex> { new Drafting.Vertex { X = x, Y = z, Bulge = 0 }, new Drafting.Vertex { X = y, Y = z, Bulge = 0 } }
                                });

                                if (operationheight < installationheight)
                                {
                                    x = installationdepth - 120 - 15;
                                    y = operationheight;
                                    z = installationheight;
                                    commands.Add(new Drafting.Pline()
                                    {
                                        Flags = 0x0,
                                        Vertices = new List<Drafting.Vertex> { new Drafting.Vertex { X = x, Y = y, Bulge = 0 }, new Drafting.Vertex { X = x, Y = z, Bulge = 0 } }
                                    });
                                    x += 30;
                                    commands.Add(new Drafting.Pline()
                                    {
                                        Flags = 0x0,
                                        Vertices = new List<Drafting.Vertex> { new Drafting.Vertex { X = x, Y = y, Bulge = 0 }, new Drafting.Vertex { X = x, Y = z, Bulge = 0 } }
                                    });
                                }




                                break;
                            // Any operation not listed above gets only the running rail block.
                            default: commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-SA-LAUFSCHIENE", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 }); break;

                        }
                        // The three cross lines sit at heights h - 36, h + 16 and h + 68 and run
                        // from x 432 to y = h + 525, so with h 3000 they end at 3525 and the
                        // second anchor uses a = 1991. Math.Round rounds half to even: h 2501
                        // gives 1741.5 → 1742 and h 2503 gives 1742.5 → 1742.
                        x = 432;
                        y = h + 620 - 95;
                        a = Math.Round(h * 0.5 + 491);
                        z = h - 36;

                        commands.Add(new Drafting.Pline()
                        {
                            Flags = 0x0,
                            Vertices = new List<Drafting.Vertex> { new Drafting.Vertex { X = x, Y = z, Bulge = 0 }, new Drafting.Vertex { X = y, Y = z, Bulge = 0 } }
                        });

                        z = h - 36 + 52;
                        commands.Add(new Drafting.Pline()
                        {
                            Flags = 0x0,
                            Vertices = new List<Drafting.Vertex> { new Drafting.Vertex { X = x, Y = z, Bulge = 0 }, new Drafting.Vertex { X = y, Y = z, Bulge = 0 } }
                        });

                        // The top line starts further left, at 252, for every operation except
                        // Novoport; z keeps this height for both ceiling anchors and their
                        // dimensions.
                        z = h - 36 + 104;
                        commands.Add(new Drafting.Pline()
                        {
                            Flags = 0x0,
                            Vertices = new List<Drafting.Vertex> { new Drafting.Vertex { X = this.DoorLeafOperation != DoorLeafOperation.Novoport ? 252 : 432, Y = z, Bulge = 0 }, new Drafting.Vertex { X = y, Y = z, Bulge = 0 } }
                        });

                        // The first anchor is at x 432 and the second at a. Each is dimensioned
                        // from x 0, one at 150 and one at 300 above the installation height, so
                        // the two dimension lines do not overlap.
                        commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-VS-DECKENANKER1", Position = new Drafting.XY { X = x, Y = z }, Rotation = 0, ScaleX = 1, ScaleY = 1 });

                        commands.Add(new Drafting.Dimhorizontal()
                        {
                            StartPoint = new Drafting.XY { X = 0, Y = z },
                            EndPoint = new Drafting.XY { X = x, Y = z },
                            Location = new Drafting.XY { X = 0, Y = installationheight + 150 },
                            TextOverride = "<>"

                        });

                        commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-VS-DECKENANKER2", Position = new Drafting.XY { X = a, Y = z }, Rotation = 0, ScaleX = 1, ScaleY = 1 });

                        commands.Add(new Drafting.Dimhorizontal()
                        {
                            StartPoint = new Drafting.XY { X = 0, Y = z },
                            EndPoint = new Drafting.XY { X = a, Y = z },
                            Location = new Drafting.XY { X = 0, Y = installationheight + 300 },
                            TextOverride = "<>"

                        });

                        // y still holds h + 525, the right end of the cross lines; the rear
                        // torsion spring puts -SA-HL2 there, and every other spring choice gets a
                        // -VS-QUERVERBINDUNG.
                        if (this.SpringTechnology == SpringTechnology.TorsionfederHintenliegend)
                        {
                            commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-SA-HL2", Position = new Drafting.XY { X = y, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        }
                        else
                        {
                            commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-VS-QUERVERBINDUNG", Position = new Drafting.XY { X = y, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        }



                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 160 });
                        commands.Add(new Drafting.SystemVariables.Celtype() { LineTypeName = "DASHED" });


                        th = 400;

                        p1 = new Drafting.Vertex { X = 0, Y = 0, Bulge = 0 };
                        p2 = new Drafting.Vertex { X = p1.X, Y = installationheight, Bulge = 0 };
                        p3 = new Drafting.Vertex { X = installationdepth, Y = p2.Y, Bulge = 0 };
                        p4 = new Drafting.Vertex { X = p3.X, Y = 0, Bulge = 0 };
                        // The outline's right side stops 130 below h for Novoport and 50 below for
                        // every other operation.
                        if (this.DoorLeafOperation == DoorLeafOperation.Novoport)
                        {
                            p4.Y = h - 130;
                        }
                        else
                        {
                            p4.Y = h - 50;
                        }


                        p7 = new Drafting.Vertex { X = 180, Y = 0, Bulge = 0 };


                        // p6 is built first because p5 depends on it: p5 is th right of p6 and th
                        // above it. Its bulge tan(90°/4) ≈ 0.414 makes the segment from p5 to p6 a
                        // quarter arc of radius 400. With h 3000 and Novoport, p5 is (640, 2870)
                        // and p6 is (240, 2470).
                        p6 = new Drafting.Vertex { X = 240, Y = p4.Y - th, Bulge = 0 };
                        p5 = new Drafting.Vertex { X = p6.X + th, Y = p4.Y, Bulge = Math.Tan(90.0 / 4 * (Math.PI / 180)) };

                        // The outline runs from p1 up to p2 at installation height, along to the
                        // depth at p3, down to p4, left to p5, arcs to p6 and ends at p7 (180, 0).
                        commands.Add(new Drafting.Pline()
                        {
                            Flags = 0x1,
                            Vertices = new List<Drafting.Vertex> { p1, p2, p3, p4, p5, p6, p7 },



                        });

                        commands.Add(new Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });

                        // The ceiling height dimension sits 650 left of x 0, plus the wall
                        // thickness when the door is not in the opening.
                        commands.Add(new Drafting.Dimvertical()
                        {
                            StartPoint = new Drafting.XY { X = p1.X, Y = p1.Y },
                            EndPoint = new Drafting.XY { X = p2.X, Y = p2.Y },
                            Location = new Drafting.XY { X = p1.X - (ins + 650), Y = p1.Y },
                            TextOverride = $"{Properties.Resources.CeilingHeight} <>",


                        });

                        commands.Add(new Drafting.Dimhorizontal()
                        {
                            StartPoint = new Drafting.XY { X = p2.X, Y = p2.Y },
                            EndPoint = new Drafting.XY { X = p3.X, Y = p3.Y },
                            Location = new Drafting.XY { X = p2.X, Y = p2.Y + 450 },
                            TextOverride = $"{Properties.Resources.InstallationDepth} <>",


                        });

                        commands.Add(new Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });

                        // Only p8.X = p9.X + 300 = 432 is used, which puts the two height
                        // dimensions at x 1032 and 1232.
                        p8 = new Drafting.Vertex { X = p9.X + 300, Y = p9.Y, Bulge = 0 };
                        // The label shows the arithmetic with the measured value after it: for h
                        // 3000 it reads 3000 - 36 = then 2964. The next label reads 2964 + 104 =
                        // then 3068. These match the lowest and highest cross lines.
                        commands.Add(new Drafting.Dimvertical()
                        {
                            StartPoint = new Drafting.XY { X = 0, Y = 0 },
                            EndPoint = new Drafting.XY { X = p8.X + 600, Y = h - 36 },
                            Location = new Drafting.XY { X = p8.X + 600, Y = 0 },
                            TextOverride = $"{h} - {36} = <>"




                        });

                        commands.Add(new Drafting.Dimvertical()
                        {
                            StartPoint = new Drafting.XY { X = p8.X + 600, Y = 0 },
                            EndPoint = new Drafting.XY { X = p8.X + 800, Y = h - 36 + 104 },
                            Location = new Drafting.XY { X = p8.X + 800, Y = 0 },
                            TextOverride = $"{h - 36} + {104} = <>"




                        });


                        break;
                    // The door leaf view adds a spring block only for the front torsion spring,
                    // then the frame cover parts at height h.
                    case Cabinet.Views.DoorLeaf:
                        if (this.SpringTechnology == SpringTechnology.TorsionfederVorneliegend)
                        {
                            commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-SA-VL", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                        }

                        commands.Add(new Drafting.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 9 });
                        // In the opening, Ohne gets a single clamp. Any other top profile gets a
                        // holder at h and an angle clamp at the wall opening height, both in
                        // colour 9.
                        if (this.Installation == DoorInstallation.InÖffnung)
                        {
                            switch (this.FrameCoverTopProfile)
                            {
                                case Model.FrameCoverTopProfile.Ohne: commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-VS-ZARGENBLENDE-KLAMMER", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 }); break;
                                default:
                                    commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-VS-ZARGENBLENDE-OBEN-HALTER", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                    commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-VS-ZARGENBLENDE-OBEN-WINKELKLAMMER", Position = new Drafting.XY { X = 0, Y = construction.WallOpeningHeight }, Rotation = 0, ScaleX = 1, ScaleY = 1 });
                                    break;
                            }
                        }

                        commands.Add(new Drafting.SystemVariables.Cecolor() { ColorIndex = 256 });
                        // The base frame cover block is inserted for every installation; the 145
                        // or 157 top cover is added only in the opening.
                        commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-VS-ZARGENBLENDE", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 });

                        if (this.Installation == DoorInstallation.InÖffnung)
                        {
                            switch (this.FrameCoverTopProfile)
                            {
                                case Model.FrameCoverTopProfile._145: commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-VS-ZARGENBLENDE-OBEN-145MM", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 }); break;
                                case Model.FrameCoverTopProfile._157: commands.Add(new Telderel.CAD.Drafting.Insert() { Name = pfx + "-VS-ZARGENBLENDE-OBEN-157MM", Position = new Drafting.XY { X = 0, Y = h }, Rotation = 0, ScaleX = 1, ScaleY = 1 }); break;
                            }
                        }


                        break;


                }


                // This reverses the opening move by -location. Every path through the switch
                // reaches this line, so the coordinate system ends where it started; an exception
                // above would leave it shifted for later commands.
                commands.Add(new Telderel.CAD.Drafting.Ucs() { Option = "move", Origin = new Drafting.XY { X = -location.X, Y = -location.Y } });
            }



    }

}
