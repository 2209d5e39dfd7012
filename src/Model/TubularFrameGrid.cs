/*
 * Holds a door frame as a jagged array of panels, each carrying its own row, column, spans,
 * margins and size, plus frame-wide category, variant, mounting and joint clearances, and turns
 * that grid into geometry and drafting commands. GetUpperLeftCorners lays the panels out by
 * pushing each panel's right and bottom edges onto its neighbours. GetCrossSections reads those
 * corners to choose where a door section and a field section cut the grid. Draw runs both and
 * emits commands for the front elevation, four cross sections and four joint details. The lookup
 * methods scan Layout in order, so the last match wins, and RowCount and ColumnCount are stored
 * apart from Layout.
 */
using Drawing = Telderel.CAD.Drafting;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SixLabors.ImageSharp;
namespace Telderel.CAD.Model;
/// <summary>
/// Stellt ein Zarge als Rahmenmatrix dar.
/// </summary>
[Serializable()]
public class TubularFrameGrid
{
    /// <summary>
    /// In this class it is read only by GetPrefix and GetFrameDepth, always together with
    /// _frameVariant.
    /// </summary>
    private TubularFrameCategory
        _frameCategory;

    /// <summary>
    /// Paired with _frameCategory; a variant not listed under the current category in GetPrefix and
    /// GetFrameDepth yields an empty prefix and a depth of 0.
    /// </summary>
    private TubularFrameVariant
        _frameVariant;

    /// <summary>
    /// Defaults to Durchsteckmontage; in this class nothing reads it beyond its property.
    /// </summary>
    private FrameMounting
         _frameMounting
            = FrameMounting.Durchsteckmontage;

    /// <summary>
    /// Gaps to the wall on each side, default 10 each. GetFrameWidth subtracts the left and right
    /// values from the summed panel widths unless _isCollapsed is set; the header and floor values
    /// are not read in this class.
    /// </summary>
    private double
        _jointClearanceLeftWall = 10,
        _jointClearanceRightWall = 10,
        _jointClearanceHeader = 10,
        _jointClearanceFloor = 10;

    /// <summary>
    /// When true, GetFrameWidth keeps the full panel sum instead of subtracting the wall
    /// clearances; no other member of this class reads it.
    /// </summary>
    private bool
        _isCollapsed = false;

    /// <summary>
    /// Gaps at joints between coupled panels, default 5. In the default layout two facing inner
    /// margins of 2.5 add up to this 5, though no code here ties the margins to these values.
    /// </summary>
    private double
        _jointClearanceHorizontalCoupling = 5,
        _jointClearanceVerticalCoupling = 5;

    /// <summary>
    /// Grid size used by the single-row and single-column checks in GetCrossSections and by the
    /// detail views to find the bottom row and the rightmost column. They are set independently of
    /// _layout; the defaults match its 2 rows of 3 panels.
    /// </summary>
    private int
        _rowCount = 2,
        _columnCount = 3;

    /// <summary>
    /// Each panel's own Row, Column and spans place it in the grid, while its array position only
    /// fixes iteration order and indexes the matching corner array from GetUpperLeftCorners. The
    /// default is 2 rows of 3 Grundelement panels, 900 by 600, with margin 10 on outer edges and
    /// 2.5 on inner ones.
    /// </summary>
    private TubularFrameGridPanel[][]
        _layout = new TubularFrameGridPanel[][]
        {
            new TubularFrameGridPanel[]
            {
                new TubularFrameGridPanel()
                {
                    // Top-left panel: its outer top and left edges get margin 10, the edges it
                    // shares with neighbours get 2.5.
                    Row =               0,
                    Column =            0,
                    Part =              TubularFramePart.Grundelement,
                    Coupling =          TubularFramePartCoupling.E,
                    TopMargin =         10.0,
                    RightMargin =        2.5,
                    BottomMargin =       2.5,
                    LeftMargin =        10.0,
                    Width =            900.0,
                    Height =           600.0,
                },
                new TubularFrameGridPanel()
                {
                    Row =               0,
                    Column =            1,
                    Part =              TubularFramePart.Grundelement,
                    Coupling =          TubularFramePartCoupling.E,
                    TopMargin =         10.0,
                    RightMargin =        2.5,
                    BottomMargin =       2.5,
                    LeftMargin =         2.5,
                    Width =            900.0,
                    Height =           600.0,
                },
                new TubularFrameGridPanel()
                {
                    Row =               0,
                    Column =            2,
                    Part =              TubularFramePart.Grundelement,
                    Coupling =          TubularFramePartCoupling.E,
                    TopMargin =         10.0,
                    RightMargin =       10.0,
                    BottomMargin =       2.5,
                    LeftMargin =         2.5,
                    Width =            900.0,
                    Height =           600.0,
                },
            },
            new TubularFrameGridPanel[]
            {
                new TubularFrameGridPanel()
                {
                    // Bottom-row panels swap the vertical margins: 2.5 on top toward the row above
                    // and 10 at the floor.
                    Row =               1,
                    Column =            0,
                    Part =              TubularFramePart.Grundelement,
                    Coupling =          TubularFramePartCoupling.E,
                    TopMargin =          2.5,
                    RightMargin =        2.5,
                    BottomMargin =      10.0,
                    LeftMargin =        10.0,
                    Width =            900.0,
                    Height =           600.0,
                },
                new TubularFrameGridPanel()
                {
                    Row =               1,
                    Column =            1,
                    Part =              TubularFramePart.Grundelement,
                    Coupling =          TubularFramePartCoupling.E,
                    TopMargin =          2.5,
                    RightMargin =        2.5,
                    BottomMargin =      10.0,
                    LeftMargin =         2.5,
                    Width =            900.0,
                    Height =           600.0,
                },
                new TubularFrameGridPanel()
                {
                    Row =               1,
                    Column =            2,
                    Part =              TubularFramePart.Grundelement,
                    Coupling =          TubularFramePartCoupling.E,
                    TopMargin =          2.5,
                    RightMargin =       10.0,
                    BottomMargin =      10.0,
                    LeftMargin =         2.5,
                    Width =            900.0,
                    Height =           600.0,
                },
            },
        };

    /// <summary>
    /// Keeps the default 2 by 3 layout and all field defaults.
    /// </summary>
    public TubularFrameGrid() { }

    /// <summary>
    /// StringEnumConverter writes and reads the enum by its name rather than its number in JSON;
    /// the two enum properties below do the same.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public TubularFrameCategory FrameCategory
    {
        get => _frameCategory;
        set => _frameCategory = value;
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public TubularFrameVariant FrameVariant
    {
        get => _frameVariant;
        set => _frameVariant = value;
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public FrameMounting FrameMounting
    {
        get => _frameMounting;
        set => _frameMounting = value;
    }

    public double JointClearanceLeftWall
    {
        get => _jointClearanceLeftWall;
        set => _jointClearanceLeftWall = value;
    }

    public double JointClearanceRightWall
    {
        get => _jointClearanceRightWall;
        set => _jointClearanceRightWall = value;
    }

    public double JointClearanceHeader
    {
        get => _jointClearanceHeader;
        set => _jointClearanceHeader = value;
    }

    public double JointClearanceFloor
    {
        get => _jointClearanceFloor;
        set => _jointClearanceFloor = value;
    }

    public bool IsCollapsed
    {
        get => _isCollapsed;
        set => _isCollapsed = value;
    }

    public double JointClearanceHorizontalCoupling
    {
        get => _jointClearanceHorizontalCoupling;
        set => _jointClearanceHorizontalCoupling = value;
    }

    public double JointClearanceVerticalCoupling
    {
        get => _jointClearanceVerticalCoupling;
        set => _jointClearanceVerticalCoupling = value;
    }

    /// <summary>
    /// Setting this does not resize Layout.
    /// </summary>
    public int RowCount
    {
        get => _rowCount;
        set => _rowCount = value;
    }

    public int ColumnCount
    {
        get => _columnCount;
        set => _columnCount = value;
    }

    /// <summary>
    /// Replacing Layout swaps the whole array; RowCount and ColumnCount are not updated with it.
    /// </summary>
    public TubularFrameGridPanel[][] Layout
    {
        get => _layout;
        set => _layout = value;
    }

    /// <summary>
    /// Maps category and variant to a fixed prefix string through nested switches; any combination
    /// not listed, including a variant from the other category, returns an empty string.
    /// </summary>
    public string GetPrefix()
    {
        var result = String.Empty;

        switch (FrameCategory)
        {
            case TubularFrameCategory.TubularFrameInteriorDoor:
                switch (FrameVariant)
                {
                    case TubularFrameVariant.AluRS: result = "DE-ALURS"; break;
                    case TubularFrameVariant.AluT30: result = "DE-ALUT30"; break;
                    case TubularFrameVariant.AluT90: result = "DE-ALUT90"; break;
                    case TubularFrameVariant.StlRS: result = "DE-STLRS"; break;
                    case TubularFrameVariant.StlT30: result = "DE-STLT30"; break;
                }
                break;
            case TubularFrameCategory.TubularFrameExteriorDoor:
                switch (FrameVariant)
                {
                    case TubularFrameVariant.AluT0: result = "DE-ALUT0"; break;
                    case TubularFrameVariant.AluEI30: result = "DE-ALUEI30"; break;
                }
                break;
        }

        return result;
    }

    #region Workflow

    /// <summary>
    /// Returns the upper-left corner of each panel in an array shaped like Layout. Every corner
    /// starts at upperLeft; then, in Layout order, each panel's right edge becomes the X of the
    /// panels directly to its right within its row span, and its bottom edge becomes the Y of the
    /// panels directly below within its column span, with Y decreasing downward. A panel's corner
    /// must be final before it is reached, so panels must appear in Layout after those above and to
    /// the left of them.
    /// </summary>
    public Drawing.XY[][] GetUpperLeftCorners(Drawing.XY upperLeft)
    {
        var h = 0D;
        var w = 0D;
        // A separate XY is created for each panel, so setting one panel's X or Y does not touch
        // another's.
        var result = new Drafting.XY[Layout.Length][];

        for (int i = 0; i < Layout.Length; i++)
        {
            result[i] = new Drafting.XY[Layout[i].Length];

            for (int j = 0; j < Layout[i].Length; j++)
            {
                result[i][j] = new Drafting.XY() { X = upperLeft.X, Y = upperLeft.Y };
            }
        }

        for (int i = 0; i < Layout.Length; i++)
        {
            for (int j = 0; j < Layout[i].Length; j++)
            {
                var item = Layout[i][j];
                // Right edge: the corner X plus the panel's full horizontal extent, margins and
                // jamb widenings included. Example with the default layout, zero widenings, spans
                // of 1 and upperLeft (0,0): panel (0,0) gives 0 + 10 + 900 + 2.5 = 912.5.
                w = result[i][j].X + (item.LeftMargin + item.LeftJambWidening + item.Width + item.RightJambWidening + item.RightMargin);
                // Bottom edge: the corner Y minus the vertical extent, which counts
                // HeadJambWidening but no widening at the bottom. In the same example 0 − (2.5 +
                // 600 + 10) = −612.5, so panel (1,0) starts at Y −612.5 and panel (0,1) at X
                // 912.5.
                h = result[i][j].Y - (item.BottomMargin + item.Height + item.HeadJambWidening + item.TopMargin);

                // Update all panels to the bottom and to the right of current panel
                for (int k = 0; k < Layout.Length; k++)
                {
                    for (int l = 0; l < Layout[k].Length; l++)
                    {
                        // Matches panels whose row starts exactly where this panel's row span ends
                        // and whose column lies inside its column span, so a panel spanning two
                        // columns sets the Y of both panels beneath it.
                        if (Layout[k][l].Row == item.Row + item.RowSpan &&
                            Layout[k][l].Column >= item.Column &&
                            Layout[k][l].Column < item.Column + item.ColumnSpan)
                        {
                            result[k][l].Y = h;
                        }

                        // Mirror of the row test: panels starting just past this panel's column
                        // span and lying inside its row span get its right edge as X.
                        if (Layout[k][l].Column == item.Column + item.ColumnSpan &&
                            Layout[k][l].Row >= item.Row &&
                            Layout[k][l].Row < item.Row + item.RowSpan)
                        {
                            result[k][l].X = w;
                        }
                    }
                }
            }
        }

        // A panel that no other panel's span ends against keeps upperLeft as its corner.
        return result;
    }
    /// <summary>
    /// Works out the section indices from a grid anchored at the origin. The doorSectionPoint and fieldSectionPoint points are
    /// discarded.
    /// </summary>
    public int[] GetCrossSections()
    {
        var upperLeftCorners = GetUpperLeftCorners(new Drawing.XY() { X = 0.0, Y = 0.0 });

        return GetCrossSections(upperLeftCorners, out _, out _);
    }
    /// <summary>
    /// Finds where the section lines run and returns them as { doorColumn, doorLastRow, fieldColumn, fieldRow }, with -1
    /// wherever no section applies. The first pass finds the door: doorSectionPoint gets its centre, doorColumn gets
    /// the door's column and doorLastRow gets the door's last spanned row. The second pass places fieldSectionPoint on a
    /// side panel, a transom or a plain field outside the door's column and row. In doorSectionPoint and fieldSectionPoint,
    /// 0.0 also means "not set yet", so a centre that falls exactly on 0 counts as unset.
    /// </summary>
    public int[] GetCrossSections(
        Drawing.XY[][] upperLeftCorners,
        out Drawing.XY doorSectionPoint,
        out Drawing.XY fieldSectionPoint)
    {
        // Both points start at 0.0, which the rest of the method reads as no section found yet.
        doorSectionPoint = new Drawing.XY() { X = 0.0, Y = 0.0 };
        fieldSectionPoint = new Drawing.XY() { X = 0.0, Y = 0.0 };

        var x = 0.0;
        var y = 0.0;

        // -1 marks an index with no section; Draw skips every section and detail whose index is
        // below 0.
        var doorColumn = -1;
        var doorLastRow = -1;
        var fieldRow = -1;
        var fieldColumn = -1;

        var widening = 0.0;

        // First pass: only door panels matter; if Layout holds several doors, the last one in
        // Layout order overwrites the earlier results.
        for (int i = 0; i < Layout.Length; i++)
        {
            for (int j = 0; j < Layout[i].Length; j++)
            {
                var item = Layout[i][j];

                x = upperLeftCorners[i][j].X;
                y = upperLeftCorners[i][j].Y;

                // Bottom-left of the panel's outer box: the corner Y minus margins, height and
                // head widening, the same formula Draw uses.
                var panelOrigin = new Drawing.XY()
                {
                    X = x,
                    Y = y - (item.BottomMargin + item.Height + item.HeadJambWidening + item.TopMargin),
                };

                // Horizontal shift of the section point: the left jamb widening, reduced by 100
                // when VerticalMuntins is exactly 1. Example: zero widening, one muntin and Width
                // 900 put the section X at origin + 450 − 100 = origin + 350.
                widening = item.LeftJambWidening;
                widening +=
                    item.VerticalMuntins == 1 ? -100 : 0;

                switch (item.Part)
                {
                    case TubularFramePart.Einzeltür:
                        // Single door: X at the panel's mid-width plus the shift, measured from
                        // the bottom-left origin without LeftMargin.
                        doorSectionPoint.X = panelOrigin.X + item.Width * 0.5 + widening;
                        // Y lies 100 above the panel's mid-height, counted from the origin past
                        // the bottom margin. Example: origin Y −612.5, BottomMargin 2.5 and Height
                        // 600 give −612.5 + 2.5 + 300 + 100 = −210.
                        doorSectionPoint.Y = panelOrigin.Y + (item.BottomMargin + item.Height * 0.5 + 100.0);

                        doorColumn = item.Column;
                        // Last spanned row: Row 0 with RowSpan 2 gives doorLastRow 1.
                        doorLastRow = item.Row + (item.RowSpan - 1);
                        break;
                    case TubularFramePart.Doppeltür:
                        // Double door: X sits 52 in from the origin plus half of one leaf width.
                        // Einwärt with Links and Auswärt with Rechts use PassivePanelWidth, the
                        // other two pairs use ActivePanelWidth; any other direction or hinge side
                        // leaves X as it was.
                        switch (item.OpeningDirection)
                        {
                            case OpeningDirection.Einwärt:
                                switch (item.HingeSide)
                                {
                                    case HingeSide.Links: doorSectionPoint.X = panelOrigin.X + 50.0 + 2.0 + item.PassivePanelWidth * 0.5 + widening; break;
                                    case HingeSide.Rechts: doorSectionPoint.X = panelOrigin.X + 50.0 + 2.0 + item.ActivePanelWidth * 0.5 + widening; break;
                                }
                                break;
                            case OpeningDirection.Auswärt:
                                switch (item.HingeSide)
                                {
                                    case HingeSide.Links: doorSectionPoint.X = panelOrigin.X + 50.0 + 2.0 + item.ActivePanelWidth * 0.5 + widening; break;
                                    case HingeSide.Rechts: doorSectionPoint.X = panelOrigin.X + 50.0 + 2.0 + item.PassivePanelWidth * 0.5 + widening; break;
                                }
                                break;
                        }

                        // Y follows the same rule as for the single door.
                        doorSectionPoint.Y = panelOrigin.Y + (item.BottomMargin + item.Height * 0.5 + 100.0);

                        doorColumn = item.Column;
                        doorLastRow = item.Row + (item.RowSpan - 1);
                        break;
                }
            }
        }

        // Second pass runs after the door pass because it needs doorColumn, doorLastRow and
        // whether the door point is set. X and Y are each written only while still 0.0, so the
        // first qualifying panel in Layout order wins for each of them separately.
        for (int i = 0; i < Layout.Length; i++)
        {
            for (int j = 0; j < Layout[i].Length; j++)
            {
                var item = Layout[i][j];

                x = upperLeftCorners[i][j].X;
                y = upperLeftCorners[i][j].Y;

                var panelOrigin = new Drawing.XY()
                {
                    X = x,
                    Y = y - (item.BottomMargin + item.Height + item.HeadJambWidening + item.TopMargin),
                };

                widening = item.LeftJambWidening;
                widening +=
                    item.VerticalMuntins == 1 ? -100 : 0;

                switch (item.Part)
                {
                    case TubularFramePart.Seitenteil:
                        // Only the first side panel or transom in row-major order sets fieldSectionPoint; later
                        // ones are ignored.
                        if (fieldSectionPoint.X == 0.0)
                        {
                            // Unlike the Grundelement branch, a side panel takes X even when it
                            // lies in the door's column.
                            fieldSectionPoint.X = panelOrigin.X + item.Width * 0.5 + widening;

                            fieldColumn = item.Column;
                        }
                        break;
                    case TubularFramePart.Oberlicht:
                        if (fieldSectionPoint.Y == 0.0)
                        {
                            // A transom sets only Y, at its mid-height without the 100 lift used
                            // for doors, and fieldRow becomes its Row.
                            fieldSectionPoint.Y = panelOrigin.Y + (item.BottomMargin + item.Height * 0.5);

                            fieldRow = item.Row;
                        }
                        break;
                    case TubularFramePart.Grundelement:
                    case TubularFramePart.Festelement:
                        // Plain panels set X anywhere when no door was found, or else only outside
                        // doorColumn. The test compares item.Column alone, so a panel starting in
                        // another column but spanning into the door column still qualifies.
                        if ((fieldSectionPoint.X == 0.0 && doorSectionPoint.X == 0.0) ||
                            (fieldSectionPoint.X == 0.0 && doorSectionPoint.X != 0.0 && doorColumn != item.Column))
                        {
                            fieldSectionPoint.X = panelOrigin.X + item.Width * 0.5 + widening;

                            fieldColumn = item.Column;
                        }

                        // With a door present, only single-row panels outside doorLastRow may set
                        // Y. Example with the default doorless layout from (0,0): panel (0,0) sets
                        // X = 450 and Y = −612.5 + 2.5 + 300 = −310, so the result is {−1, −1, 0,
                        // 0}.
                        if ((fieldSectionPoint.Y == 0.0 && doorSectionPoint.Y == 0.0) ||
                            (fieldSectionPoint.Y == 0.0 && doorSectionPoint.Y != 0.0 && item.RowSpan == 1 && doorLastRow != item.Row))
                        {
                            fieldSectionPoint.Y = panelOrigin.Y + (item.BottomMargin + item.Height * 0.5);

                            fieldRow = item.Row;
                        }
                        break;
                }
            }
        }

        // With a single column, the door's vertical section already cuts the only column, so the
        // extra fieldSectionPoint section is dropped. The single-row check below does the same for horizontal
        // sections.
        if ((ColumnCount == 1) &&
            (doorSectionPoint.X != 0.0 && fieldSectionPoint.X != 0.0))
        {
            fieldSectionPoint.X = 0.0;
            fieldColumn = -1;
        }

        // RowCount here is the stored count, not Layout.Length.
        if ((RowCount == 1) &&
            (doorSectionPoint.Y != 0.0 && fieldSectionPoint.Y != 0.0))
        {
            fieldSectionPoint.Y = 0.0;
            fieldRow = -1;
        }

        // Draw reads these four values by position, so their order must stay fixed.
        return new int[]
        {
            doorColumn,
            doorLastRow,
            fieldColumn,
            fieldRow,
        };
    }

    /// <summary>
    /// Returns the last panel in Layout order whose spans cover the given cell, or the type's
    /// default value when none does; a cell inside a spanning panel returns that panel even when it
    /// is not the panel's own Row and Column.
    /// </summary>
    public TubularFrameGridPanel GetPanelAt(
        int row,
        int column)
    {
        var result = default(TubularFrameGridPanel);

        for (int i = 0; i < Layout.Length; i++)
        {
            for (int j = 0; j < Layout[i].Length; j++)
            {
                var item = Layout[i][j];

                // Half-open ranges: a panel at Row 1 with RowSpan 2 covers rows 1 and 2 but not 3.
                if (row >= item.Row && row < item.Row + item.RowSpan &&
                    column >= item.Column && column < item.Column + item.ColumnSpan)
                {
                    result = item;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the last Einzeltür or Doppeltür panel in Layout order; with no door it returns a
    /// freshly constructed panel instead of null, so a null check cannot tell that no door exists.
    /// </summary>
    public TubularFrameGridPanel GetDoorPanel()
    {
        var result = new TubularFrameGridPanel();

        for (int i = 0; i < Layout.Length; i++)
        {
            for (int j = 0; j < Layout[i].Length; j++)
            {
                var item = Layout[i][j];

                if (item.Part == TubularFramePart.Einzeltür ||
                    item.Part == TubularFramePart.Doppeltür)
                {
                    result = item;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Opening direction of the last door in Layout order, or Unbekannt when the layout has no
    /// door; Draw's CrossSectionBB dimension placement depends on this value.
    /// </summary>
    public OpeningDirection GetOpeningDirection()
    {
        var result = OpeningDirection.Unbekannt;

        for (int i = 0; i < Layout.Length; i++)
        {
            for (int j = 0; j < Layout[i].Length; j++)
            {
                var item = Layout[i][j];

                switch (item.Part)
                {
                    case TubularFramePart.Einzeltür:
                    case TubularFramePart.Doppeltür:
                        result = item.OpeningDirection;
                        break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Depth per category and variant through the same nested switches as GetPrefix; unlisted
    /// combinations return 0. Draw uses it to place dimensions beyond the profile for outward
    /// doors.
    /// </summary>
    public double GetFrameDepth()
    {
        var result = 0.0;

        switch (FrameCategory)
        {
            case TubularFrameCategory.TubularFrameInteriorDoor:
                switch (FrameVariant)
                {
                    case TubularFrameVariant.AluRS: result = 74; break;
                    case TubularFrameVariant.AluT30: result = 74; break;
                    case TubularFrameVariant.AluT90: result = 90; break;
                    case TubularFrameVariant.StlRS: result = 65; break;
                    case TubularFrameVariant.StlT30: result = 65; break;
                }
                break;
            case TubularFrameCategory.TubularFrameExteriorDoor:
                switch (FrameVariant)
                {
                    case TubularFrameVariant.AluT0: result = 75; break;
                    case TubularFrameVariant.AluEI30: result = 90; break;
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// Sums the full horizontal extent of every panel covering row 0, then subtracts both wall
    /// clearances unless IsCollapsed. Example with the default layout and zero widenings: 912.5 +
    /// 905 + 912.5 = 2730, minus 10 + 10 gives 2710. Only row 0 is measured.
    /// </summary>
    public double GetFrameWidth()
    {
        var result = 0.0;
        var row = 0;

        for (int i = 0; i < Layout.Length; i++)
        {
            for (int j = 0; j < Layout[i].Length; j++)
            {
                var item = Layout[i][j];

                // A panel spanning from an upper row into row 0 is counted once, since it appears
                // once in Layout.
                if (row >= item.Row && row < item.Row + item.RowSpan)
                    result +=
                        item.LeftMargin + item.LeftJambWidening + item.Width + item.RightJambWidening + item.RightMargin;
            }
        }

        if (!IsCollapsed)
            result -= JointClearanceLeftWall + JointClearanceRightWall;

        return result;
    }

    /// <summary>
    /// Returns the last positive SillProfileHeight in Layout order, or 0 when no panel has one;
    /// zero and negative values are skipped.
    /// </summary>
    public double GetSillProfileHeight()
    {
        var result = 0.0;

        for (int i = 0; i < Layout.Length; i++)
        {
            for (int j = 0; j < Layout[i].Length; j++)
            {
                var item = Layout[i][j];

                if (item.SillProfileHeight > 0)
                    result = item.SillProfileHeight;
            }
        }

        return result;
    }

    #endregion

    #region Drawing

    /// <summary>
    /// Appends drafting commands for one view to commands. data must be a TubularFrame; otherwise
    /// the as-cast gives null and reading Construction throws. The grid is anchored with its top
    /// edge at the construction's WallOpeningHeight, and all coordinates are local to location
    /// through a UCS move at the start and the reverse move at the end.
    /// </summary>
    public void Draw(
        List<Drawing.Command> commands,
        Cabinet.Views views,
        Drawing.XY location,
        object data)
    {
        var construction = (data as TubularFrame).Construction;

        var x = 0.0;
        var y = 0.0;

        var dimensionOffset = 0.0;
        var dimensionStart = 0.0;
        var dimensionEnd = 0.0;

        var chainStartOffset = 0.0;

        var frameDepth = GetFrameDepth();

        var i = 0;
        var j = 0;

        // Character code for section letters: 65 is 'A' in ASCII, and each section drawn in the
        // front elevation takes the next letter in the order door vertical, door horizontal, field
        // vertical, field horizontal, skipping absent ones. Example: a doorless grid with both
        // field sections labels them A and B.
        var label = 65;

        var upperLeftCorners = GetUpperLeftCorners(new Drawing.XY() { X = 0.0, Y = construction.WallOpeningHeight });

        var doorColumn = -1;
        var doorLastRow = -1;
        var fieldColumn = -1;
        var fieldRow = -1;

        var doorSectionPoint = default(Drawing.XY);
        var fieldSectionPoint = default(Drawing.XY);

        // The section points and indices come from the same corner array used for drawing, so
        // section lines line up with the drawn panels.
        var crossSections = GetCrossSections(upperLeftCorners, out doorSectionPoint, out fieldSectionPoint);

        doorColumn = crossSections[0];
        doorLastRow = crossSections[1];
        fieldColumn = crossSections[2];
        fieldRow = crossSections[3];

        // Moves the UCS origin to location; the matching move by −location at the end restores it,
        // so the two commands must stay paired.
        commands.Add(new Drawing.Ucs()
        {
            Option = "move",
            Origin = new Drawing.XY() { X = location.X, Y = location.Y },
        });

        switch (views)
        {
            case Cabinet.Views.FrontElevation:

                for (i = 0; i < Layout.Length; i++)
                {
                    for (j = 0; j < Layout[i].Length; j++)
                    {
                        var item = Layout[i][j];
                        x = upperLeftCorners[i][j].X;
                        y = upperLeftCorners[i][j].Y;

                        var panelOrigin = new Drawing.XY()
                        {
                            X = x,
                            Y = y - (item.BottomMargin + item.Height + item.HeadJambWidening + item.TopMargin),
                        };

                        // Each panel draws itself from its bottom-left origin and receives this
                        // grid as context.
                        item.Draw(commands, Cabinet.Views.FrontElevation, panelOrigin, this);
                    }
                }

                if (doorColumn >= 0)
                {
                    // The vertical door section line is drawn with colour 8 and the CENTER
                    // linetype, running from 200 below Y 0 to 200 above the opening height.
                    commands.Add(new Drawing.SystemVariables.Cecolor() { ColorIndex = 8 });
                    commands.Add(new Drawing.SystemVariables.Celtype() { LineTypeName = "CENTER" });
                    commands.Add(new Drawing.Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Drawing.Vertex>()
                        {
                            new Drawing.Vertex() { X = doorSectionPoint.X, Y = -200.0, Bulge = 0.0 },
                            new Drawing.Vertex() { X = doorSectionPoint.X, Y = construction.WallOpeningHeight + 200.0, Bulge = 0.0 },
                        },
                    });
                    // Both settings return to ByLayer, colour index 256, so later commands are not
                    // drawn with the section style.
                    commands.Add(new Drawing.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                    commands.Add(new Drawing.SystemVariables.Cecolor() { ColorIndex = 256 });

                    // Section markers use the block named in the resources, placed 150 beyond each
                    // end of the line, rotated 90 for a vertical cut and scaled by 20.
                    commands.Add(new Drawing.Insert()
                    {
                        Name = Properties.Resources.ANNCROSSSECTION,
                        Position = new Drawing.XY() { X = doorSectionPoint.X, Y = -150.0 },
                        Rotation = 90.0,
                        ScaleX = 20.00,
                        ScaleY = 20.00,
                    });
                    commands.Add(new Drawing.Insert()
                    {
                        Name = Properties.Resources.ANNCROSSSECTION,
                        Position = new Drawing.XY() { X = doorSectionPoint.X, Y = construction.WallOpeningHeight + 150.0 },
                        Rotation = 90.0,
                        ScaleX = 20.00,
                        ScaleY = 20.00,
                    });

                    // Letters sit 150 to the left of the line at both markers, 70 high,
                    // middle-centre justified.
                    commands.Add(new Drawing.Text()
                    {
                        Justify = "mc",
                        Position = new Drawing.XY() { X = doorSectionPoint.X - 150.0, Y = -150.0 },
                        Height = 70.00,
                        Rotation = 0.0,
                        Contents = new String((char)label, 1),
                    });
                    commands.Add(new Drawing.Text()
                    {
                        Justify = "mc",
                        Position = new Drawing.XY() { X = doorSectionPoint.X - 150.0, Y = construction.WallOpeningHeight + 150.0 },
                        Height = 70.00,
                        Rotation = 0.0,
                        Contents = new String((char)label, 1),
                    });

                    label++;
                }

                // Horizontal cut through the door at doorSectionPoint.Y, spanning the opening
                // width plus 200 on each side; its markers use rotation 0 and its letters sit 150
                // above the line.
                if (doorLastRow >= 0)
                {
                    commands.Add(new Drawing.SystemVariables.Cecolor() { ColorIndex = 8 });
                    commands.Add(new Drawing.SystemVariables.Celtype() { LineTypeName = "CENTER" });
                    commands.Add(new Drawing.Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Drawing.Vertex>()
                        {
                            new Drawing.Vertex() { X = -200.0, Y = doorSectionPoint.Y, Bulge = 0.0 },
                            new Drawing.Vertex() { X = construction.WallOpeningWidth + 200.0, Y = doorSectionPoint.Y, Bulge = 0.0 },
                        },
                    });
                    commands.Add(new Drawing.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                    commands.Add(new Drawing.SystemVariables.Cecolor() { ColorIndex = 256 });

                    commands.Add(new Drawing.Insert()
                    {
                        Name = Properties.Resources.ANNCROSSSECTION,
                        Position = new Drawing.XY() { X = -150.0, Y = doorSectionPoint.Y },
                        Rotation = 0.0,
                        ScaleX = 20.00,
                        ScaleY = 20.00,
                    });
                    commands.Add(new Drawing.Insert()
                    {
                        Name = Properties.Resources.ANNCROSSSECTION,
                        Position = new Drawing.XY() { X = construction.WallOpeningWidth + 150.0, Y = doorSectionPoint.Y },
                        Rotation = 0.0,
                        ScaleX = 20.00,
                        ScaleY = 20.00,
                    });

                    commands.Add(new Drawing.Text()
                    {
                        Justify = "mc",
                        Position = new Drawing.XY() { X = -150.0, Y = doorSectionPoint.Y + 150.0 },
                        Height = 70.00,
                        Rotation = 0.0,
                        Contents = new String((char)label, 1),
                    });
                    commands.Add(new Drawing.Text()
                    {
                        Justify = "mc",
                        Position = new Drawing.XY() { X = construction.WallOpeningWidth + 150.0, Y = doorSectionPoint.Y + 150.0 },
                        Height = 70.00,
                        Rotation = 0.0,
                        Contents = new String((char)label, 1),
                    });

                    label++;
                }

                // Same vertical pattern at the field section's X.
                if (fieldColumn >= 0)
                {
                    commands.Add(new Drawing.SystemVariables.Cecolor() { ColorIndex = 8 });
                    commands.Add(new Drawing.SystemVariables.Celtype() { LineTypeName = "CENTER" });
                    commands.Add(new Drawing.Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Drawing.Vertex>()
                        {
                            new Drawing.Vertex() { X = fieldSectionPoint.X, Y = -200.0, Bulge = 0.0 },
                            new Drawing.Vertex() { X = fieldSectionPoint.X, Y = construction.WallOpeningHeight + 200.0, Bulge = 0.0 },
                        },
                    });
                    commands.Add(new Drawing.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                    commands.Add(new Drawing.SystemVariables.Cecolor() { ColorIndex = 256 });

                    commands.Add(new Drawing.Insert()
                    {
                        Name = Properties.Resources.ANNCROSSSECTION,
                        Position = new Drawing.XY() { X = fieldSectionPoint.X, Y = -150.0 },
                        Rotation = 90.0,
                        ScaleX = 20.00,
                        ScaleY = 20.00,
                    });
                    commands.Add(new Drawing.Insert()
                    {
                        Name = Properties.Resources.ANNCROSSSECTION,
                        Position = new Drawing.XY() { X = fieldSectionPoint.X, Y = construction.WallOpeningHeight + 150.0 },
                        Rotation = 90.0,
                        ScaleX = 20.00,
                        ScaleY = 20.00,
                    });

                    commands.Add(new Drawing.Text()
                    {
                        Justify = "mc",
                        Position = new Drawing.XY() { X = fieldSectionPoint.X - 150.0, Y = -150.0 },
                        Height = 70.00,
                        Rotation = 0.0,
                        Contents = new String((char)label, 1),
                    });
                    commands.Add(new Drawing.Text()
                    {
                        Justify = "mc",
                        Position = new Drawing.XY() { X = fieldSectionPoint.X - 150.0, Y = construction.WallOpeningHeight + 150.0 },
                        Height = 70.00,
                        Rotation = 0.0,
                        Contents = new String((char)label, 1),
                    });

                    label++;
                }

                // Same horizontal pattern at the field section's Y.
                if (fieldRow >= 0)
                {
                    commands.Add(new Drawing.SystemVariables.Cecolor() { ColorIndex = 8 });
                    commands.Add(new Drawing.SystemVariables.Celtype() { LineTypeName = "CENTER" });
                    commands.Add(new Drawing.Pline()
                    {
                        Flags = 0,
                        Vertices = new List<Drawing.Vertex>()
                        {
                            new Drawing.Vertex() { X = -200.0, Y = fieldSectionPoint.Y, Bulge = 0.0 },
                            new Drawing.Vertex() { X = construction.WallOpeningWidth + 200.0, Y = fieldSectionPoint.Y, Bulge = 0.0 },
                        },
                    });
                    commands.Add(new Drawing.SystemVariables.Celtype() { LineTypeName = "ByLayer" });
                    commands.Add(new Drawing.SystemVariables.Cecolor() { ColorIndex = 256 });

                    commands.Add(new Drawing.Insert()
                    {
                        Name = Properties.Resources.ANNCROSSSECTION,
                        Position = new Drawing.XY() { X = -150.0, Y = fieldSectionPoint.Y },
                        Rotation = 0.0,
                        ScaleX = 20.00,
                        ScaleY = 20.00,
                    });
                    commands.Add(new Drawing.Insert()
                    {
                        Name = Properties.Resources.ANNCROSSSECTION,
                        Position = new Drawing.XY() { X = construction.WallOpeningWidth + 150.0, Y = fieldSectionPoint.Y },
                        Rotation = 0.0,
                        ScaleX = 20.00,
                        ScaleY = 20.00,
                    });

                    commands.Add(new Drawing.Text()
                    {
                        Justify = "mc",
                        Position = new Drawing.XY() { X = -150.0, Y = fieldSectionPoint.Y + 150.0 },
                        Height = 70.00,
                        Rotation = 0.0,
                        Contents = new String((char)label, 1),
                    });
                    commands.Add(new Drawing.Text()
                    {
                        Justify = "mc",
                        Position = new Drawing.XY() { X = construction.WallOpeningWidth + 150.0, Y = fieldSectionPoint.Y + 150.0 },
                        Height = 70.00,
                        Rotation = 0.0,
                        Contents = new String((char)label, 1),
                    });

                    label++;
                }

                break;
            // A-A: every panel whose column span covers doorColumn is drawn at X 0 and its own
            // height, so the column's panels stack into one vertical section.
            case Cabinet.Views.CrossSectionAA:

                if (doorColumn >= 0)
                {
                    var sectionColumn = doorColumn;

                    for (i = 0; i < Layout.Length; i++)
                    {
                        for (j = 0; j < Layout[i].Length; j++)
                        {
                            var item = Layout[i][j];

                            if (sectionColumn >= item.Column && sectionColumn < item.Column + item.ColumnSpan)
                            {
                                x = 0.0;
                                y = upperLeftCorners[i][j].Y;

                                var panelOrigin = new Drawing.XY()
                                {
                                    X = x,
                                    Y = y - (item.BottomMargin + item.Height + item.HeadJambWidening + item.TopMargin),
                                };

                                item.Draw(commands, views, panelOrigin, this);
                            }
                        }
                    }
                }

                break;
            // B-B: panels whose row span covers doorLastRow are drawn at their corner X with Y 0,
            // so the row lies along the X axis.
            case Cabinet.Views.CrossSectionBB:

                if (doorLastRow >= 0)
                {
                    var sectionRow = doorLastRow;

                    for (i = 0; i < Layout.Length; i++)
                    {
                        for (j = 0; j < Layout[i].Length; j++)
                        {
                            var item = Layout[i][j];

                            if (sectionRow >= item.Row && sectionRow < item.Row + item.RowSpan)
                            {
                                x = upperLeftCorners[i][j].X;
                                y = 0.0;

                                var panelOrigin = new Drawing.XY()
                                {
                                    X = x,
                                    Y = y,
                                };

                                item.Draw(commands, views, panelOrigin, this);

                                // Festelement panels form one horizontal dimension chain: a
                                // nonzero left margin plus widening starts it where the panel's
                                // Width begins, each panel adds its Width, and a nonzero right
                                // margin plus widening closes it and emits the dimension.
                                if (item.Part == TubularFramePart.Festelement)
                                {
                                    if (item.LeftMargin + item.LeftJambWidening != 0.0)
                                    {
                                        chainStartOffset = item.LeftMargin + item.LeftJambWidening;

                                        switch (views)
                                        {
                                            case Cabinet.Views.CrossSectionBB:
                                                // Einwärt puts the dimension 375 below the profile,
                                                // Auswärt puts it 375 beyond frameDepth; for any
                                                // other direction dimensionOffset keeps its earlier
                                                // value, which starts at 0.
                                                switch (GetOpeningDirection())
                                                {
                                                    case OpeningDirection.Einwärt: dimensionOffset = -150.0 - 150.0 - 75.0; break;
                                                    case OpeningDirection.Auswärt: dimensionOffset = frameDepth + 150.0 + 150.0 + 75.0; break;
                                                }
                                                break;
                                            case Cabinet.Views.CrossSectionDD:
                                                dimensionOffset = frameDepth + 150.0 + 100.0;
                                                break;
                                        }

                                        // Example: x 0, LeftMargin 10, no widening and Width 900
                                        // give a dimension from 10 to 910 when the same panel
                                        // closes the chain.
                                        dimensionStart = x + chainStartOffset;
                                        dimensionEnd = dimensionStart;
                                    }

                                    dimensionEnd += item.Width;

                                    if (item.RightMargin + item.RightJambWidening != 0.0)
                                    {
                                        // Dimension rounding is set to 0.1 for this dimension and
                                        // back to 1.0 right after it.
                                        commands.Add(new Drawing.SystemVariables.Dimrnd() { Nearest = 0.1 });

                                        // Measured along Y frameDepth when the offset is positive
                                        // and along Y 0 otherwise; in the override text, <> stands
                                        // for the measured value after the resource prefix.
                                        commands.Add(new Drawing.Dimhorizontal()
                                        {
                                            StartPoint = new Drawing.XY() { X = dimensionStart, Y = dimensionOffset > 0 ? frameDepth : 0.0 },
                                            EndPoint = new Drawing.XY() { X = dimensionEnd, Y = dimensionOffset > 0 ? frameDepth : 0.0 },
                                            Location = new Drawing.XY() { X = dimensionStart, Y = dimensionOffset },
                                            TextOverride = $"{Properties.Resources.FrameDimensionAbbr} <>",
                                        });

                                        commands.Add(new Drawing.SystemVariables.Dimrnd() { Nearest = 1.0 });

                                        // Cleared so the next chain does not carry this chain's
                                        // span.
                                        dimensionStart = 0.0;
                                        dimensionEnd = 0.0;
                                    }
                                }
                            }
                        }
                    }
                }

                break;
            // C-C: like A-A but for the column of the field section.
            case Cabinet.Views.CrossSectionCC:

                if (fieldColumn >= 0)
                {
                    var sectionColumn = fieldColumn;

                    for (i = 0; i < Layout.Length; i++)
                    {
                        for (j = 0; j < Layout[i].Length; j++)
                        {
                            var item = Layout[i][j];

                            if (sectionColumn >= item.Column && sectionColumn < item.Column + item.ColumnSpan)
                            {
                                x = 0.0;
                                y = upperLeftCorners[i][j].Y;

                                var panelOrigin = new Drawing.XY()
                                {
                                    X = x,
                                    Y = y - (item.BottomMargin + item.Height + item.HeadJambWidening + item.TopMargin),
                                };

                                item.Draw(commands, views, panelOrigin, this);
                            }
                        }
                    }
                }

                break;
            // D-D: like B-B but for the row of the field section, without dimensions.
            case Cabinet.Views.CrossSectionDD:

                if (fieldRow >= 0)
                {
                    var sectionRow = fieldRow;

                    for (i = 0; i < Layout.Length; i++)
                    {
                        for (j = 0; j < Layout[i].Length; j++)
                        {
                            var item = Layout[i][j];

                            if (sectionRow >= item.Row && sectionRow < item.Row + item.RowSpan)
                            {
                                x = upperLeftCorners[i][j].X;
                                y = 0.0;

                                var panelOrigin = new Drawing.XY()
                                {
                                    X = x,
                                    Y = y,
                                };

                                item.Draw(commands, views, panelOrigin, this);
                            }
                        }
                    }
                }

                break;
            case Cabinet.Views.DetailA:

                // The door's column is copied into column, and row is set to the bottom row, then to the
                // top row 0.
                if (doorColumn >= 0)
                {
                    var column = doorColumn;
                    // The bottom row comes from RowCount, so RowCount must match the rows Layout
                    // covers for GetPanelAt to find a panel there.
                    var row = RowCount - 1;

                    var panel = GetPanelAt(row, column);
                    // The floor joint detail goes 575 below the local origin, and the header
                    // detail below mirrors it 575 above.
                    panel.DrawFloor(JointDetail.Bottom, commands, views, new Drawing.XY() { X = 0.0, Y = -575.0 }, this);

                    row = 0;

                    panel = GetPanelAt(row, column);
                    panel.DrawHeader(JointDetail.Top, commands, views, new Drawing.XY() { X = 0.0, Y = 575.0 }, this);
                }

                break;
            case Cabinet.Views.DetailB:

                // Jamb details at both ends of the door's last row: column 0 at X −575 and the
                // rightmost column from ColumnCount at X 575.
                if (doorLastRow >= 0)
                {
                    var row = doorLastRow;
                    var column = 0;

                    var panel = GetPanelAt(row, column);
                    panel.DrawJamb(JointDetail.Left, commands, views, new Drawing.XY() { X = -575.0, Y = 0.0 }, this);

                    column = ColumnCount - 1;

                    panel = GetPanelAt(row, column);
                    panel.DrawJamb(JointDetail.Right, commands, views, new Drawing.XY() { X = 575.0, Y = 0.0 }, this);
                }

                break;
            case Cabinet.Views.DetailC:

                // Detail C uses the floor and header joints in the column of the vertical fieldSectionPoint
                // section.
                if (fieldColumn >= 0)
                {
                    var row = RowCount - 1;
                    var column = fieldColumn;

                    // Same placement as Detail A: floor 575 below, header 575 above.
                    var panel = GetPanelAt(row, column);
                    panel.DrawFloor(JointDetail.Bottom, commands, views, new Drawing.XY() { X = 0.0, Y = -575.0 }, this);

                    row = 0;

                    panel = GetPanelAt(row, column);
                    panel.DrawHeader(JointDetail.Top, commands, views, new Drawing.XY() { X = 0.0, Y = 575.0 }, this);
                }

                break;
            case Cabinet.Views.DetailD:

                // fieldRow is copied into row, so the jamb details use the row of the horizontal
                // fieldSectionPoint section.
                if (fieldRow >= 0)
                {
                    var row = fieldRow;
                    var column = 0;

                    var panel = GetPanelAt(row, column);
                    // Same placement as Detail B: left jamb at X −575, right jamb from ColumnCount
                    // − 1 at X 575.
                    panel.DrawJamb(JointDetail.Left, commands, views, new Drawing.XY() { X = -575.0, Y = 0.0 }, this);

                    column = ColumnCount - 1;

                    panel = GetPanelAt(row, column);
                    panel.DrawJamb(JointDetail.Right, commands, views, new Drawing.XY() { X = 575.0, Y = 0.0 }, this);
                }

                break;
        }

        // Undoes the opening UCS move, so commands added after this method use the caller's origin
        // again.
        commands.Add(new Drawing.Ucs()
        {
            Option = "move",
            Origin = new Drawing.XY() { X = -location.X, Y = -location.Y },
        });
    }

    #endregion
}
