/*
 * Stores a sectional door's free-text specification entries and turns them into drafting commands
 * for one of four views. Draw moves the coordinate origin to the given location, appends text,
 * layer and line commands positioned in local coordinates, then moves the origin back by the same
 * amount. The Specification view prints label and value pairs from the string properties. The
 * Table view draws a bordered clearance table whose entries depend on the door leaf variant. The
 * DoorLeaf and DoorMovement views print short abbreviation legends, and only the Specification and
 * Table views read the SectionalDoor passed as data.
 */
using System;
using System.Collections.Generic;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Properties;

namespace Telderel.CAD.Model;

/// <summary>
/// Marked serializable so the specification strings, which live in plain backing fields, can be
/// carried with the model by standard .NET serialization. The Specifications base class has to be
/// serializable as well for that to succeed.
/// </summary>
[Serializable]
public class SectionalDoorSpecifications : Specifications
{
    /// <summary>
    /// Every entry starts as an empty string, so an entry that is never assigned reaches the Text
    /// commands as an empty string rather than null.
    /// </summary>
    private string _motif = string.Empty;

    private string _surface = string.Empty;

    private string _color = string.Empty;

    private string _locking = string.Empty;

    private string _window = string.Empty;

    /// <summary>
    /// Counts are kept as text and printed exactly as stored. Nothing parses or range-checks them,
    /// so any string is accepted.
    /// </summary>
    private string _windowCount = string.Empty;

    private string _windowLayout = string.Empty;

    private string _windowPanes = string.Empty;

    private string _ventilation = string.Empty;

    /// <summary>
    /// Like the window count, this is plain text. It is printed only for Iso45 leaves.
    /// </summary>
    private string _ventilationCount = string.Empty;

    private string _ventilationLayout = string.Empty;

    private string _doorleafOperation = string.Empty;

    /// <summary>
    /// There are four accessory slots. Only the first shares a row with the Accessories label; the
    /// other three stack beneath it in the value column without labels.
    /// </summary>
    private string _accessories1 = string.Empty;

    private string _accessories2 = string.Empty;

    private string _accessories3 = string.Empty;

    private string _accessories4 = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Telderel.CAD.Model.SectionalDoorSpecifications" /> class.
    /// </summary>
    public SectionalDoorSpecifications()
    {
        // Default order size for a new door, 2125 high by 2500 wide, stored in the inherited order
        // dimensions. These are plain assignments, so any later assignment replaces them.
        OrderHeight = 2125.0;
        OrderWidth = 2500.0;
    }

    /// <summary>
    /// In the Specification view this is the first row of the finish group, at -475 from the
    /// anchor. It sits 225 below the order size rather than the usual 125.
    /// </summary>
    public string Motif
    {
        get
        {
            return _motif;
        }
        set
        {
            _motif = value;
        }
    }

    /// <summary>
    /// Drawn one 125 step below Motif, at -600.
    /// </summary>
    public string Surface
    {
        get
        {
            return _surface;
        }
        set
        {
            _surface = value;
        }
    }

    /// <summary>
    /// Drawn at -725, between Surface and Locking.
    /// </summary>
    public string Color
    {
        get
        {
            return _color;
        }
        set
        {
            _color = value;
        }
    }

    /// <summary>
    /// Last row of the finish group, at -850. A 225 gap follows before the window group.
    /// </summary>
    public string Locking
    {
        get
        {
            return _locking;
        }
        set
        {
            _locking = value;
        }
    }

    /// <summary>
    /// Starts the window group at -1075. All four window entries are printed for every door leaf
    /// variant, unlike the ventilation entries.
    /// </summary>
    public string Window
    {
        get
        {
            return _window;
        }
        set
        {
            _window = value;
        }
    }

    /// <summary>
    /// Drawn at -1200, one row below Window.
    /// </summary>
    public string WindowCount
    {
        get
        {
            return _windowCount;
        }
        set
        {
            _windowCount = value;
        }
    }

    /// <summary>
    /// Drawn at -1325.
    /// </summary>
    public string WindowLayout
    {
        get
        {
            return _windowLayout;
        }
        set
        {
            _windowLayout = value;
        }
    }

    /// <summary>
    /// Last window row, at -1450. A 225 gap follows.
    /// </summary>
    public string WindowPanes
    {
        get
        {
            return _windowPanes;
        }
        set
        {
            _windowPanes = value;
        }
    }

    /// <summary>
    /// Printed only when the door leaf variant is Iso45. For any other variant the value is kept on
    /// the object but not drawn, and the rows below it sit 475 higher.
    /// </summary>
    public string Ventilation
    {
        get
        {
            return _ventilation;
        }
        set
        {
            _ventilation = value;
        }
    }

    /// <summary>
    /// Second ventilation row. It is drawn 125 below Ventilation only in the Iso45 block.
    /// </summary>
    public string VentilationCount
    {
        get
        {
            return _ventilationCount;
        }
        set
        {
            _ventilationCount = value;
        }
    }

    /// <summary>
    /// Third ventilation row, followed by a 225 gap before the door leaf operation row.
    /// </summary>
    public string VentilationLayout
    {
        get
        {
            return _ventilationLayout;
        }
        set
        {
            _ventilationLayout = value;
        }
    }

    /// <summary>
    /// Drawn for every variant. Its row is at -1675 without the ventilation block and at -2150 with
    /// it.
    /// </summary>
    public string DoorleafOperation
    {
        get
        {
            return _doorleafOperation;
        }
        set
        {
            _doorleafOperation = value;
        }
    }

    /// <summary>
    /// The only accessory value drawn on the same baseline as the Accessories label.
    /// </summary>
    public string Accessories1
    {
        get
        {
            return _accessories1;
        }
        set
        {
            _accessories1 = value;
        }
    }

    /// <summary>
    /// Drawn in the value column one row below Accessories1, with no label of its own.
    /// </summary>
    public string Accessories2
    {
        get
        {
            return _accessories2;
        }
        set
        {
            _accessories2 = value;
        }
    }

    /// <summary>
    /// Drawn two rows below Accessories1, again without a label.
    /// </summary>
    public string Accessories3
    {
        get
        {
            return _accessories3;
        }
        set
        {
            _accessories3 = value;
        }
    }

    /// <summary>
    /// The lowest line of the Specification view: -2175 for non-Iso45 leaves and -2650 for Iso45.
    /// </summary>
    public string Accessories4
    {
        get
        {
            return _accessories4;
        }
        set
        {
            _accessories4 = value;
        }
    }

    /// <summary>
    /// Draws the specifications.
    /// </summary>
    /// <param name="views">The views.</param>
    /// <param name="commands">The commands.</param>
    /// <param name="location">Centerline middle bottom center</param>
    /// <param name="data">The sectional door.</param>
    public override void Draw(List<Command> commands, Views views, XY location, object data)
    {
        // `as` yields null when data is not a SectionalDoor. The Specification and Table branches
        // read sectionalDoor.DoorLeaf.DoorleafVariant, so they need a SectionalDoor with its
        // DoorLeaf set. The DoorLeaf and DoorMovement branches never use sectionalDoor, so any
        // data, including null, works for them.
        SectionalDoor sectionalDoor = data as SectionalDoor;
        // Moving the UCS origin to location lets every position below be written relative to the
        // drawing anchor. The move by the negated location at the end returns the origin, so these
        // two commands must stay paired around every branch.
        commands.Add(new Ucs
        {
            Option = "move",
            Origin = new XY
            {
                X = location.X,
                Y = location.Y
            }
        });
        // x is the value column and y the current row baseline, which only ever decreases. The 650
        // applies to the Specification view; the Table view resets x to 1300 and the legend views
        // reset it to 375 before using it.
        double x = 650.0;
        double y = 0.0;
        // A views value that matches no case emits nothing here, leaving only the two UCS moves in
        // the command list.
        switch (views)
        {
            // Rows step down 125, with 225 between groups. Traced from 0: title 0, product name
            // -125, order size -250, Motif -475, Surface -600, Color -725, Locking -850, Window
            // -1075, WindowCount -1200, WindowLayout -1325, WindowPanes -1450.
            case Views.Specification:
                    {
                        //HEADER
                        commands.Add(new Text
                        {
                            Justify = "",
                            Position = new XY
                            {
                                X = 0.0,
                                Y = y
                            },
                            Height = 75.0,
                            Rotation = 0.0,
                            Contents = Telderel.CAD.Properties.Resources.Specifications
                        });
                        // The title and the product name use the label column only; no
                        // value-column text is drawn beside them.
                        y -= 125.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = ProductName
                            });
                        y -= 125.0;
                        // Only an exactly empty OrderSize falls back to GetOrderSize, so any
                        // stored text, even whitespace, is printed as it is. The fallback value
                        // goes into this drawing only and is not written back into OrderSize.
                        string orderSize = OrderSize;
                        if (orderSize == string.Empty)
                        {
                            orderSize = GetOrderSize();
                        }
                        // Each data row is a pair on one baseline: a resource label with a colon
                        // appended at x = 0, and the raw property value at x = 650. Both use
                        // height 75 and default justification.
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.OrderSize}:"
                            });
                        // The order size is the only value in the header group; the title and
                        // product name have no value text.
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = orderSize
                            });
                        // A step of 225 instead of 125 leaves a blank line between the order size
                        // and the finish group.
                        y -= 225.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.Motif}:"
                            });
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = Motif
                            });
                        // A normal 125 step within the finish group.
                        y -= 125.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.Surface}:"
                            });
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = Surface
                            });
                        y -= 125.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.Color}:"
                            });
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = Color
                            });
                        // Locking closes the finish group; its value is printed unchanged.
                        y -= 125.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.Locking}:"
                            });
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = Locking
                            });
                        // A second 225 gap separates the finish group from the window group.
                        y -= 225.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.Window}:"
                            });
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = Window
                            });
                        // Window rows follow at the regular 125 pitch.
                        y -= 125.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.WindowCount}:"
                            });
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = WindowCount
                            });
                        y -= 125.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.WindowLayout}:"
                            });
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = WindowLayout
                            });
                        // WindowPanes is the last window row for every variant.
                        y -= 125.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.WindowPanes}:"
                            });
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = WindowPanes
                            });
                        // A 225 gap after the window group, so the next row starts at -1675.
                        y -= 225.0;
                        // Ventilation rows appear only for Iso45 leaves. The block uses 125 + 125
                        // + 225 = 475 of height, which moves DoorleafOperation from -1675 to -2150
                        // and shifts every later row by the same amount.
                        if (sectionalDoor.DoorLeaf.DoorleafVariant == DoorleafVariant.Iso45)
                        {
                            commands.Add(new Text
                                {
                                    Justify = "",
                                    Position = new XY
                                    {
                                        X = 0.0,
                                        Y = y
                                    },
                                    Height = 75.0,
                                    Rotation = 0.0,
                                    Contents = $"{Telderel.CAD.Properties.Resources.Ventilation}:"
                                });
                            commands.Add(new Text
                                {
                                    Justify = "",
                                    Position = new XY
                                    {
                                        X = x,
                                        Y = y
                                    },
                                    Height = 75.0,
                                    Rotation = 0.0,
                                    Contents = Ventilation
                                });
                            // Within the ventilation block the rows keep the normal 125 pitch.
                            y -= 125.0;
                            commands.Add(new Text
                                {
                                    Justify = "",
                                    Position = new XY
                                    {
                                        X = 0.0,
                                        Y = y
                                    },
                                    Height = 75.0,
                                    Rotation = 0.0,
                                    Contents = $"{Telderel.CAD.Properties.Resources.VentilationCount}:"
                                });
                            commands.Add(new Text
                                {
                                    Justify = "",
                                    Position = new XY
                                    {
                                        X = x,
                                        Y = y
                                    },
                                    Height = 75.0,
                                    Rotation = 0.0,
                                    Contents = VentilationCount
                                });
                            y -= 125.0;
                            commands.Add(new Text
                                {
                                    Justify = "",
                                    Position = new XY
                                    {
                                        X = 0.0,
                                        Y = y
                                    },
                                    Height = 75.0,
                                    Rotation = 0.0,
                                    Contents = $"{Telderel.CAD.Properties.Resources.VentilationLayout}:"
                                });
                            commands.Add(new Text
                                {
                                    Justify = "",
                                    Position = new XY
                                    {
                                        X = x,
                                        Y = y
                                    },
                                    Height = 75.0,
                                    Rotation = 0.0,
                                    Contents = VentilationLayout
                                });
                            // The block ends with a group gap so the operation row stays visually
                            // separate, matching the spacing used without the block.
                            y -= 225.0;
                        }
                        // DoorleafOperation follows either the window group or the ventilation
                        // block, whichever was drawn last.
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.DoorLeafOperation}:"
                            });
                        // The operation value is printed unchanged.
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = DoorleafOperation
                            });
                        // No group gap here, so the accessories label sits directly below the
                        // operation row.
                        y -= 125.0;
                        // The Accessories label appears once, and its four values share the value
                        // column at 125 spacing. Non-Iso45 output therefore ends at -2175 and
                        // Iso45 output at -2650.
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = 0.0,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = $"{Telderel.CAD.Properties.Resources.Accessories}:"
                            });
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = Accessories1
                            });
                        y -= 125.0;
                        // This row and the next two have no label text, only a value at x.
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = Accessories2
                            });
                        y -= 125.0;
                        commands.Add(new Text
                            {
                                Justify = "",
                                Position = new XY
                                {
                                    X = x,
                                    Y = y
                                },
                                Height = 75.0,
                                Rotation = 0.0,
                                Contents = Accessories3
                            });
                        y -= 125.0;
                        commands.Add(new Text
                        {
                            Justify = "",
                            Position = new XY
                            {
                                X = x,
                                Y = y
                            },
                            Height = 75.0,
                            Rotation = 0.0,
                            Contents = Accessories4
                        });
                        // The Specification view ends here. The final UCS move after the switch
                        // still runs.
                        break;
                    }
            // The table has a left column from -50 to 1000 for the operation labels and a right
            // column from 1000 to 1600 that holds the header and every clearance value. Borders go
            // on layer Border and text on layer 0, so each set of lines is bracketed by Clayer
            // switches and the view ends on layer 0.
            case Views.Table:
                    {
                        //HEADER
                        commands.Add(new Clayer
                        {
                            LayerName = "Border"
                        });
                        // The top rule is 75 above the first row's centre, which is half the 150
                        // row pitch.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = -50.0,
                                Y = y + 75.0
                            },
                            EndPoint = new XY
                            {
                                X = 1600.0,
                                Y = y + 75.0
                            }
                        });
                        // The three vertical borders run from y + 75 down to y - 675, a fixed
                        // 750 height that must match the last horizontal line: header row 150, two
                        // single rows 150 each, and the two-line brace/pass-door row 300, giving
                        // 150 + 150 + 150 + 300 = 750.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = -50.0,
                                Y = y + 75.0
                            },
                            EndPoint = new XY
                            {
                                X = -50.0,
                                Y = y - 675.0
                            }
                        });
                        // This is the column divider. The value column from 1000 to 1600 is 600
                        // wide.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = 1000.0,
                                Y = y + 75.0
                            },
                            EndPoint = new XY
                            {
                                X = 1000.0,
                                Y = y - 675.0
                            }
                        });
                        // The right border closes the value column at 1600, matching the right end
                        // of every horizontal rule.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = 1600.0,
                                Y = y + 75.0
                            },
                            EndPoint = new XY
                            {
                                X = 1600.0,
                                Y = y - 675.0
                            }
                        });
                        // Switch back to layer 0 before the header text so that text does not land
                        // on the border layer.
                        commands.Add(new Clayer
                        {
                            LayerName = "0"
                        });
                        // 1300 is the midpoint of the divider at 1000 and the right border at
                        // 1600, so middle-centred text sits in the middle of the value column.
                        x = 1300.0;
                        // Only the value column has a header; the label column above the row
                        // labels stays empty.
                        commands.Add(new Text
                        {
                            Justify = "mc",
                            Position = new XY
                            {
                                X = x,
                                Y = y
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = Telderel.CAD.Properties.Resources.ClearPassageHeightAbbr
                        });
                        commands.Add(new Clayer
                        {
                            LayerName = "Border"
                        });
                        // Each horizontal rule sits 75 below its row centre, halfway to the next
                        // row 150 lower. The header rule therefore lands at -75.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = -50.0,
                                Y = y - 75.0
                            },
                            EndPoint = new XY
                            {
                                X = 1600.0,
                                Y = y - 75.0
                            }
                        });
                        commands.Add(new Clayer
                        {
                            LayerName = "0"
                        });
                        // Text in this table is middle-justified, so y is the row's vertical
                        // centre. The manual row is at -150, the operator row at -300 and the
                        // brace row at -450.
                        y -= 150.0;
                        // Labels are middle-left at x = 0, which is 50 inside the left border at
                        // -50.
                        commands.Add(new Text
                        {
                            Justify = "ml",
                            Position = new XY
                            {
                                X = 0.0,
                                Y = y
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = Telderel.CAD.Properties.Resources.ManuallyOperated
                        });
                        string manualClearance = string.Empty;
                        // The clearance value is the coordinating size less a variant-dependent
                        // amount; a variant not listed here leaves manualClearance empty and the row's value
                        // cell blank.
                        switch (sectionalDoor.DoorLeaf.DoorleafVariant)
                        {
                            case DoorleafVariant.Iso20:
                            case DoorleafVariant.Iso45:
                                // The cell shows a formula, the coordinating size abbreviation
                                // minus 100, rather than a computed number. Nothing here reads the
                                // door's actual dimensions.
                                manualClearance = $"{Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr}-100";
                                break;
                            // Iso70 deducts 25 more than Iso20 and Iso45. The same 25 difference
                            // between Iso70 and Iso45 appears in the operator and brace rows.
                            case DoorleafVariant.Iso70:
                                manualClearance = $"{Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr}-125";
                                break;
                        }
                        // Drawn in the value column on the row's centre line at -150.
                        commands.Add(new Text
                        {
                            Justify = "mc",
                            Position = new XY
                            {
                                X = x,
                                Y = y
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = manualClearance
                        });
                        commands.Add(new Clayer
                        {
                            LayerName = "Border"
                        });
                        // This rule falls at -225, between the manual row and the operator row.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = -50.0,
                                Y = y - 75.0
                            },
                            EndPoint = new XY
                            {
                                X = 1600.0,
                                Y = y - 75.0
                            }
                        });
                        commands.Add(new Clayer
                        {
                            LayerName = "0"
                        });
                        // The operator row is centred at -300.
                        y -= 150.0;
                        commands.Add(new Text
                        {
                            Justify = "ml",
                            Position = new XY
                            {
                                X = 0.0,
                                Y = y
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = Telderel.CAD.Properties.Resources.WithElectricOperator
                        });
                        // The operator row uses the same variant split as the manual row, and a
                        // variant outside the three listed again leaves the cell empty.
                        string operatorClearance = string.Empty;
                        switch (sectionalDoor.DoorLeaf.DoorleafVariant)
                        {
                            case DoorleafVariant.Iso20:
                            case DoorleafVariant.Iso45:
                                // For Iso20 and Iso45 the cell shows the bare abbreviation,
                                // meaning no deduction from the coordinating size.
                                operatorClearance = Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr;
                                break;
                            case DoorleafVariant.Iso70:
                                // Iso70 shows a deduction of 25.
                                operatorClearance = $"{Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr}-25";
                                break;
                        }
                        commands.Add(new Text
                        {
                            Justify = "mc",
                            Position = new XY
                            {
                                X = x,
                                Y = y
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = operatorClearance
                        });
                        commands.Add(new Clayer
                        {
                            LayerName = "Border"
                        });
                        // This rule falls at -375, closing the operator row.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = -50.0,
                                Y = y - 75.0
                            },
                            EndPoint = new XY
                            {
                                X = 1600.0,
                                Y = y - 75.0
                            }
                        });
                        commands.Add(new Clayer
                        {
                            LayerName = "0"
                        });
                        // The last row is centred at -450 for its first line.
                        y -= 150.0;
                        commands.Add(new Text
                        {
                            Justify = "ml",
                            Position = new XY
                            {
                                X = 0.0,
                                Y = y
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = Telderel.CAD.Properties.Resources.WithSectionBrace
                        });
                        // The second label is 115 below the first, inside the same row. This row
                        // spans two text lines, unlike the single-line rows above it.
                        commands.Add(new Text
                        {
                            Justify = "ml",
                            Position = new XY
                            {
                                X = 0.0,
                                Y = y - 115.0
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = Telderel.CAD.Properties.Resources.WithPassDoor
                        });
                        // Unlike the other two rows, the brace row treats Iso20 separately from
                        // Iso45.
                        string braceClearance = string.Empty;
                        switch (sectionalDoor.DoorLeaf.DoorleafVariant)
                        {
                            case DoorleafVariant.Iso20:
                                // Iso20 shows a dash instead of a formula, so its cell is not
                                // blank; a variant outside the three listed still leaves the cell
                                // empty.
                                braceClearance = "-";
                                break;
                            case DoorleafVariant.Iso45:
                                // Iso45 deducts 80, which is 20 less than its manual-row deduction
                                // of 100.
                                braceClearance = $"{Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr}-80";
                                break;
                            case DoorleafVariant.Iso70:
                                // Iso70 deducts 105, which keeps the 25 step over Iso45.
                                braceClearance = $"{Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr}-105";
                                break;
                        }
                        // Placed 75 below the row's first line, roughly centred between the two
                        // stacked labels at y and y - 115.
                        commands.Add(new Text
                        {
                            Justify = "mc",
                            Position = new XY
                            {
                                X = x,
                                Y = y - 75.0
                            },
                            Height = 70.0,
                            Rotation = 0.0,
                            Contents = braceClearance
                        });
                        // The closing border rule goes on the Border layer like the others.
                        commands.Add(new Clayer
                        {
                            LayerName = "Border"
                        });
                        // The closing rule sits at y - 225, which is 150 below the second
                        // label's baseline row, so this double row is 300 tall in total and meets
                        // the bottom of the vertical borders.
                        commands.Add(new Line
                        {
                            StartPoint = new XY
                            {
                                X = -50.0,
                                Y = y - 225.0
                            },
                            EndPoint = new XY
                            {
                                X = 1600.0,
                                Y = y - 225.0
                            }
                        });
                        // Restore layer 0 so that commands added after this view are not left on
                        // the Border layer.
                        commands.Add(new Clayer
                        {
                            LayerName = "0"
                        });
                        break;
                    }
            // This view draws a three-row legend at 0, -125 and -250, pairing each abbreviation
            // with its full wording. It reads no door data, so it draws the same text for every
            // door.
            case Views.DoorLeaf:
                {
                    // The value column is at 375, nearer the labels than the Specification view's
                    // 650.
                    x = 375.0;
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = 0.0,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.WallOpeningDimensionAbbr
                    });
                    // Full wording sits on the abbreviation's baseline, with the same height and
                    // default justification.
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = x,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.WallOpeningDimension
                    });
                    // Legend rows use the same 125 pitch as the Specification view but have no
                    // group gaps.
                    y -= 125.0;
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = 0.0,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr
                    });
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = x,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.CoordinatingSize
                    });
                    // This third row is where the view differs from DoorMovement: here it explains
                    // the frame dimension.
                    y -= 125.0;
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = 0.0,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.FrameDimensionAbbr
                    });
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = x,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.FrameDimension
                    });
                    // The legend ends after three rows.
                    break;
                }
            // This view uses the same layout and first two rows as the DoorLeaf legend. Only the
            // third row changes, to the clear passage height.
            case Views.DoorMovement:
                {
                    x = 375.0;
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = 0.0,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.WallOpeningDimensionAbbr
                    });
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = x,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.WallOpeningDimension
                    });
                    y -= 125.0;
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = 0.0,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.CoordinatingSizeAbbr
                    });
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = x,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.CoordinatingSize
                    });
                    y -= 125.0;
                    // The clear passage height abbreviation is the same one used as the Table
                    // view's column header.
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = 0.0,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.ClearPassageHeightAbbr
                    });
                    commands.Add(new Text
                    {
                        Justify = "",
                        Position = new XY
                        {
                            X = x,
                            Y = y
                        },
                        Height = 75.0,
                        Rotation = 0.0,
                        Contents = Telderel.CAD.Properties.Resources.ClearPassageHeight
                    });
                    // The DoorMovement legend also ends after three rows, at -250.
                    break;
                }
        }
        // Undo the origin move made at the start by shifting by the negated location. For example,
        // a location of (4000, -1500) is undone by a move of (-4000, 1500).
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
