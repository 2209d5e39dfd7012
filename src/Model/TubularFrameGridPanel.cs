/*
 * Holds the editable settings of one panel in a tubular-frame grid as plain state, so that other
 * code can read, change and save it. Every public value is an auto-style property over a private
 * backing field with no checks. The field initializers give a new panel its defaults, and nothing
 * runs when a value changes. Enum-typed properties carry StringEnumConverter so Json.NET writes
 * them as member names rather than numbers. [Serializable] also lets formatter-based serialization
 * include every instance field, private ones too.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Telderel.CAD.Model
{
    [Serializable]
    public partial class TubularFrameGridPanel
    {


        /// <summary>
        /// Position of the panel in the grid. The default is 0, and any int is accepted, negatives
        /// included.
        /// </summary>
        private int _row;
        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }

        private int _column;
        public int Column
        {
            get { return _column; }
            set { _column = value; }
        }

        /// <summary>
        /// Read-only label built from Row and Column, so it changes whenever either changes and
        /// cannot be set.
        /// </summary>
        public string Name
        {
            get
            {
                // For example, Row 2 and Column 3 give "2 - 3". Json.NET writes this computed
                // value on save, but ignores it on load because there is no setter.
                return $"{this.Row} - {this.Column}";
            }
        }

        /// <summary>
        /// Spans start at 1, so a new panel covers a single row and a single column. The setters
        /// take zero or negative values unchanged.
        /// </summary>
        private int _rowSpan = 1;
        public int RowSpan
        {
            get { return _rowSpan; }
            set { _rowSpan = value; }
        }

        private int _columnSpan = 1;
        public int ColumnSpan
        {
            get { return _columnSpan; }
            set { _columnSpan = value; }
        }

        /// <summary>
        /// Width starts at 900 and Height at 600. No code here keeps them in step with the spans,
        /// the margins or the panel widths.
        /// </summary>
        private double _width = 900;
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private double _height = 600;
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        private TubularFramePart _part;
        /// <summary>
        /// Written to JSON as the enum member's name, so renaming a member stops older files from
        /// loading into that member. Without an initializer, the default is the enum's zero value.
        /// The same holds for the other enum properties below that lack an initializer.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public TubularFramePart Part
        {
            get { return _part; }
            set { _part = value; }
        }

        private TubularFramePartCoupling _coupling;
        [JsonConverter(typeof(StringEnumConverter))]
        public TubularFramePartCoupling Coupling
        {
            get { return _coupling; }
            set { _coupling = value; }
        }

        /// <summary>
        /// The four margins are independent doubles that start at 0. This class never combines them
        /// with Width or Height.
        /// </summary>
        private double _topMargin;
        public double TopMargin
        {
            get { return _topMargin; }
            set { _topMargin = value; }
        }

        private double _rightMargin;
        public double RightMargin
        {
            get { return _rightMargin; }
            set { _rightMargin = value; }
        }

        private double _bottomMargin;
        public double BottomMargin
        {
            get { return _bottomMargin; }
            set { _bottomMargin = value; }
        }

        private double _leftMargin;
        public double LeftMargin
        {
            get { return _leftMargin; }
            set { _leftMargin = value; }
        }

        /// <summary>
        /// The three widening values and SillProfileHeight all start at 0 and are stored as given.
        /// </summary>
        private double _leftJambWidening;
        public double LeftJambWidening
        {
            get { return _leftJambWidening; }
            set { _leftJambWidening = value; }
        }

        private double _rightJambWidening;
        public double RightJambWidening
        {
            get { return _rightJambWidening; }
            set { _rightJambWidening = value; }
        }

        private double _headJambWidening;
        public double HeadJambWidening
        {
            get { return _headJambWidening; }
            set { _headJambWidening = value; }
        }

        private double _sillProfileHeight;
        public double SillProfileHeight
        {
            get { return _sillProfileHeight; }
            set { _sillProfileHeight = value; }
        }

        /// <summary>
        /// Left and right stiffener tubes are kept separately, so each jamb can use a different
        /// enum value.
        /// </summary>
        private TubularFrameJambStiffnerTube _leftJambStiffnerTube;
        [JsonConverter(typeof(StringEnumConverter))]
        public TubularFrameJambStiffnerTube LeftJambStiffnerTube
        {
            get { return _leftJambStiffnerTube; }
            set { _leftJambStiffnerTube = value; }
        }

        private TubularFrameJambStiffnerTube _rightJambStiffnerTube;
        [JsonConverter(typeof(StringEnumConverter))]
        public TubularFrameJambStiffnerTube RightJambStiffnerTube
        {
            get { return _rightJambStiffnerTube; }
            set { _rightJambStiffnerTube = value; }
        }

        /// <summary>
        /// Starts as true, unlike the other flags in this class, which start as false.
        /// </summary>
        private bool _miterJoints = true;
        public bool MiterJoints
        {
            get { return _miterJoints; }
            set { _miterJoints = value; }
        }

        private double _jambExtension;
        public double JambExtension
        {
            get { return _jambExtension; }
            set { _jambExtension = value; }
        }

        /// <summary>
        /// Default of 6. It is a double like the other dimensions, while the glued-on muntin sizes
        /// further down are ints.
        /// </summary>
        private double _glassThickness = 6;
        public double GlassThickness
        {
            get { return _glassThickness; }
            set { _glassThickness = value; }
        }

        /// <summary>
        /// The muntin counts start at 0. No code here bounds them or relates them to the height
        /// properties.
        /// </summary>
        private int _verticalMuntins;
        public int VerticalMuntins
        {
            get { return _verticalMuntins; }
            set { _verticalMuntins = value; }
        }

        /// <summary>
        /// The active-panel and passive-panel counts are separate fields from VerticalMuntins, and
        /// setting one leaves the others unchanged.
        /// </summary>
        private int _verticalMuntinsActivePanel;
        public int VerticalMuntinsActivePanel
        {
            get { return _verticalMuntinsActivePanel; }
            set { _verticalMuntinsActivePanel = value; }
        }

        private int _verticalMuntinsPassivePanel;
        public int VerticalMuntinsPassivePanel
        {
            get { return _verticalMuntinsPassivePanel; }
            set { _verticalMuntinsPassivePanel = value; }
        }

        private int _horizontalMuntins;
        public int HorizontalMuntins
        {
            get { return _horizontalMuntins; }
            set { _horizontalMuntins = value; }
        }

        /// <summary>
        /// There are exactly four fixed height slots. HorizontalMuntins does not size or clear
        /// them, so slots above the count keep whatever was last set.
        /// </summary>
        private double _heightOfHorizontalMuntin1;
        public double HeightOfHorizontalMuntin1
        {
            get { return _heightOfHorizontalMuntin1; }
            set { _heightOfHorizontalMuntin1 = value; }
        }

        private double _heightOfHorizontalMuntin2;
        public double HeightOfHorizontalMuntin2
        {
            get { return _heightOfHorizontalMuntin2; }
            set { _heightOfHorizontalMuntin2 = value; }
        }

        private double _heightOfHorizontalMuntin3;
        public double HeightOfHorizontalMuntin3
        {
            get { return _heightOfHorizontalMuntin3; }
            set { _heightOfHorizontalMuntin3 = value; }
        }

        private double _heightOfHorizontalMuntin4;
        public double HeightOfHorizontalMuntin4
        {
            get { return _heightOfHorizontalMuntin4; }
            set { _heightOfHorizontalMuntin4 = value; }
        }

        private bool _gluedOnMuntins;
        public bool GluedOnMuntins
        {
            get { return _gluedOnMuntins; }
            set { _gluedOnMuntins = value; }
        }

        /// <summary>
        /// Face width starts at 40 while the thickness below starts at 0. Both are ints, so
        /// fractional values cannot be stored.
        /// </summary>
        private int _gluedOnMuntinFaceWidth = 40;
        public int GluedOnMuntinFaceWidth
        {
            get { return _gluedOnMuntinFaceWidth; }
            set { _gluedOnMuntinFaceWidth = value; }
        }

        private int _gluedOnMuntinThickness;
        public int GluedOnMuntinThickness
        {
            get { return _gluedOnMuntinThickness; }
            set { _gluedOnMuntinThickness = value; }
        }

        /// <summary>
        /// Stored as an int, unlike ThresholdHeight, which is a double. Both start at 0.
        /// </summary>
        private int _raisedBottomRail;
        public int RaisedBottomRail
        {
            get { return _raisedBottomRail; }
            set { _raisedBottomRail = value; }
        }

        private double _thresholdHeight;
        public double ThresholdHeight
        {
            get { return _thresholdHeight; }
            set { _thresholdHeight = value; }
        }

        private TubularFrameDoorBottomSeal _doorBottomSeal;
        [JsonConverter(typeof(StringEnumConverter))]
        public TubularFrameDoorBottomSeal DoorBottomSeal
        {
            get { return _doorBottomSeal; }
            set { _doorBottomSeal = value; }
        }

        /// <summary>
        /// These defaults use explicit, non-zero-index choices, so a new panel does not fall back
        /// to the enum's first member.
        /// </summary>
        private OpeningDirection _openingDirection = OpeningDirection.Auswärt;
        [JsonConverter(typeof(StringEnumConverter))]
        public OpeningDirection OpeningDirection
        {
            get { return _openingDirection; }
            set { _openingDirection = value; }
        }

        private HingeSide _hingeSide = HingeSide.Links;
        [JsonConverter(typeof(StringEnumConverter))]
        public HingeSide HingeSide
        {
            get { return _hingeSide; }
            set { _hingeSide = value; }
        }

        /// <summary>
        /// The two leaf widths below start at 0. Nothing here checks that they add up to Width.
        /// </summary>
        private bool _astragalProfile;
        public bool AstragalProfile
        {
            get { return _astragalProfile; }
            set { _astragalProfile = value; }
        }

        private double _activePanelWidth;
        public double ActivePanelWidth
        {
            get { return _activePanelWidth; }
            set { _activePanelWidth = value; }
        }

        private double _passivePanelWidth;
        public double PassivePanelWidth
        {
            get { return _passivePanelWidth; }
            set { _passivePanelWidth = value; }
        }

        /// <summary>
        /// Default hinge model. It is written to JSON by name, as with the other enum properties.
        /// </summary>
        private DoorHingeModel _doorHingeModel = DoorHingeModel.Anschraubband2tlg;
        [JsonConverter(typeof(StringEnumConverter))]
        public DoorHingeModel DoorHingeModel
        {
            get { return _doorHingeModel; }
            set { _doorHingeModel = value; }
        }

        /// <summary>
        /// The pivot point starts at 20 and HingeCount at 2. Both are ints and accept any value
        /// without checks.
        /// </summary>
        private int _doorHingePivotPoint = 20;
        public int DoorHingePivotPoint
        {
            get { return _doorHingePivotPoint; }
            set { _doorHingePivotPoint = value; }
        }

        private int _hingeCount = 2;
        public int HingeCount
        {
            get { return _hingeCount; }
            set { _hingeCount = value; }
        }

        /// <summary>
        /// A plain flag that starts as false. It does not depend on HingeCount within this class.
        /// </summary>
        private bool _middleHingeCentered;
        public bool MiddleHingeCentered
        {
            get { return _middleHingeCentered; }
            set { _middleHingeCentered = value; }
        }

        /// <summary>
        /// Handleset and furniture defaults are set explicitly, like the hinge model.
        /// </summary>
        private DoorHandleset _doorHandleset = DoorHandleset.Drückergarnitur;
        [JsonConverter(typeof(StringEnumConverter))]
        public DoorHandleset DoorHandleset
        {
            get { return _doorHandleset; }
            set { _doorHandleset = value; }
        }

        private DoorFurniture _doorFurniture = DoorFurniture.Langschild;
        [JsonConverter(typeof(StringEnumConverter))]
        public DoorFurniture DoorFurniture
        {
            get { return _doorFurniture; }
            set { _doorFurniture = value; }
        }

        /// <summary>
        /// Both sides start as true, so a new panel has furniture on the pull side and the push
        /// side until one is switched off.
        /// </summary>
        private bool _doorFurniturePullSide = true;
        public bool DoorFurniturePullSide
        {
            get { return _doorFurniturePullSide; }
            set { _doorFurniturePullSide = value; }
        }

        private bool _doorFurniturePushSide = true;
        public bool DoorFurniturePushSide
        {
            get { return _doorFurniturePushSide; }
            set { _doorFurniturePushSide = value; }
        }

        /// <summary>
        /// The lock backset starts at 35, the handle-to-cylinder distance at 92 and the handle
        /// height at 1050. All are doubles and none is checked.
        /// </summary>
        private double _backsetLock = 35;
        public double BacksetLock
        {
            get { return _backsetLock; }
            set { _backsetLock = value; }
        }

        private double _centerOfHandleToCylinder = 92;
        public double CenterOfHandleToCylinder
        {
            get { return _centerOfHandleToCylinder; }
            set { _centerOfHandleToCylinder = value; }
        }

        private double _doorHandleHeight = 1050;
        public double DoorHandleHeight
        {
            get { return _doorHandleHeight; }
            set { _doorHandleHeight = value; }
        }

        /// <summary>
        /// The fields from here to _floorToBottomRailDoor are private with no property, so only
        /// code inside the class can read or set them. They start at 0 and, by Json.NET's default
        /// rules, are not written to JSON.
        /// </summary>
        private double _frameDepth;

        private double _frameProfileWidth;

        private double _jambProfileWidth;

        private double _frameMullionWidth;

        private double _doorProfileWidth;

        private double _doorMullionWidth;

        private double _doorBottomRailFaceHeight;

        private double _floorToBottomRailDoor;

        private EmergencyExitDevice _emergencyExitDevice;
        [JsonConverter(typeof(StringEnumConverter))]
        public EmergencyExitDevice EmergencyExitDevice
        {
            get { return _emergencyExitDevice; }
            set { _emergencyExitDevice = value; }
        }

        /// <summary>
        /// The passive-panel flag and the espagnolette flag both start as false and are independent
        /// of EmergencyExitDevice.
        /// </summary>
        private bool _emergencyExitDevicePassivePanel;
        public bool EmergencyExitDevicePassivePanel
        {
            get { return _emergencyExitDevicePassivePanel; }
            set { _emergencyExitDevicePassivePanel = value; }
        }

        private bool _antiPanicEspagnolette;
        public bool AntiPanicEspagnolette
        {
            get { return _antiPanicEspagnolette; }
            set { _antiPanicEspagnolette = value; }
        }

        /// <summary>
        /// Another run of private doubles without properties, all starting at 0. Like the frame
        /// fields above, they are reachable only from inside the class.
        /// </summary>
        private double _profileMinHalfMullion;

        private double _overlapAstragal;

        private double _overlapDoorWithFrame;

        private double _glazingBeadHeight;

        private double _glazingOutsideRevealDepth;

        private double _glazingOffsetInProfile;

        private double _glazingOffsetFromMuntin;

        private double _offsetDoorFromFrame;

        private double _gapBetweenDoorAndFrame;

        private double _profileToFaceplateLock;

        /// <summary>
        /// The closer type and mounting have explicit defaults, and the model text starts empty.
        /// </summary>
        private DoorCloserType _doorCloser = DoorCloserType.Gleitschiene;
        [JsonConverter(typeof(StringEnumConverter))]
        public DoorCloserType DoorCloser
        {
            get { return _doorCloser; }
            set { _doorCloser = value; }
        }

        private DoorCloserMounting _doorCloserMounting = DoorCloserMounting.TürBandseite;
        [JsonConverter(typeof(StringEnumConverter))]
        public DoorCloserMounting DoorCloserMounting
        {
            get { return _doorCloserMounting; }
            set { _doorCloserMounting = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, but the setter stores null if given null.
        /// </summary>
        private string _doorCloserModel = string.Empty;
        public string DoorCloserModel
        {
            get { return _doorCloserModel; }
            set { _doorCloserModel = value; }
        }

        /// <summary>
        /// Private text with no property that starts empty. Only code inside the class can reach
        /// it.
        /// </summary>
        private string _prefix = string.Empty;

        private bool _integratedSmokeSwitch;
        public bool IntegratedSmokeSwitch
        {
            get { return _integratedSmokeSwitch; }
            set { _integratedSmokeSwitch = value; }
        }

        /// <summary>
        /// These flags start as false and are stored independently. Setting one does not change the
        /// closer type or the other flags.
        /// </summary>
        private bool _doorCloserActivePanel;
        public bool DoorCloserActivePanel
        {
            get { return _doorCloserActivePanel; }
            set { _doorCloserActivePanel = value; }
        }

        private bool _doorCloserPassivePanel;
        public bool DoorCloserPassivePanel
        {
            get { return _doorCloserPassivePanel; }
            set { _doorCloserPassivePanel = value; }
        }

        /// <summary>
        /// A plain flag that starts as false. This class does not tie it to the active-panel or
        /// passive-panel closer flags.
        /// </summary>
        private bool _sequentialClosingCoordinator;
        public bool SequentialClosingCoordinator
        {
            get { return _sequentialClosingCoordinator; }
            set { _sequentialClosingCoordinator = value; }
        }
    }
}
