/*
 * Holds the settings of a steel door frame as a serializable partial class whose properties read
 * and write private fields with no checks. Several fields start with preset values, and
 * enum-valued properties are written to JSON as member names. GetFrameWidth is the only computed
 * member. It reads Rabbet, FrameKind and ThroatWidth at call time, so its result follows whatever
 * was last assigned to them.
 */
using Telderel.CAD.Model;
using System;

namespace Telderel.CAD.Model
{
    [Serializable]
    public partial class SteelDoorFrame
    {
        private bool _isWallHatch;
        private double _coordinatingSizeWidth;
        private double _coordinatingSizeHeight;
        /// <summary>
        /// Hinge, lock and header clearances start at 5, while the sill clearance below is left at
        /// 0.
        /// </summary>
        private double _jointClearanceHingeSide = 5;
        private double _jointClearanceLockSide = 5;
        private double _jointClearanceHeader = 5;
        private double _jointClearanceSill;
        /// <summary>
        /// Rabbet starts as Dickfalz, which picks the larger rabbet depth and the smaller fixed
        /// width in GetFrameWidth.
        /// </summary>
        private DoorPanelEdge _rabbet = DoorPanelEdge.Dickfalz;
        /// <summary>
        /// FrameKind starts as Eckzarge, so a new frame takes the fixed-width branch of
        /// GetFrameWidth until the kind is changed.
        /// </summary>
        private FrameKind _frameKind = FrameKind.Eckzarge;
        private FrameMounting _frameMounting = FrameMounting.Dübelmontage;
        /// <summary>
        /// Has no initializer, so it starts as the enum's zero value.
        /// </summary>
        private FrameCoreFilling _frameCoreFilling;
        private FrameSill _frameSill = FrameSill.A;
        private bool _frameFourSided;
        private double _frameSillGapPlusTolerance = 7.0;
        private double _frameSillGapMinusTolerance = 5.0;
        private double _jambExtension = 20;
        private double _faceWidthPushSide = 25;
        private bool _fillerDetailLockSide ;
        private bool _fillerDetailHingeSide;
        private bool _fillerDetailHeader;
        private bool _fillerDetailSill;
        private double _fillerDetailWidth = 50;
        /// <summary>
        /// Starts at 0, which makes GetFrameWidth return 25 or 24 for frame kinds that use the
        /// throat width.
        /// </summary>
        private double _throatWidth;
        private double _throatOffsetPullSide;
        private double _throatOffsetPushSide;

        /// <summary>
        /// All defaults come from the field initializers, and a deserializer calling this
        /// constructor keeps them for any value missing from the input.
        /// </summary>
        public SteelDoorFrame() { }

        public bool IsWallHatch
        {
            get => _isWallHatch;
            set => _isWallHatch = value;
        }

        public double CoordinatingSizeWidth
        {
            get => _coordinatingSizeWidth;
            set => _coordinatingSizeWidth = value;
        }

        public double CoordinatingSizeHeight
        {
            get => _coordinatingSizeHeight;
            set => _coordinatingSizeHeight = value;
        }

        public double JointClearanceHingeSide
        {
            get => _jointClearanceHingeSide;
            set => _jointClearanceHingeSide = value;
        }

        public double JointClearanceLockSide
        {
            get => _jointClearanceLockSide;
            set => _jointClearanceLockSide = value;
        }

        public double JointClearanceHeader
        {
            get => _jointClearanceHeader;
            set => _jointClearanceHeader = value;
        }

        public double JointClearanceSill
        {
            get => _jointClearanceSill;
            set => _jointClearanceSill = value;
        }

        /// <summary>
        /// StringEnumConverter writes the member name instead of its number, so renaming an enum
        /// member stops JSON written with the old name from reading back.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorPanelEdge Rabbet
        {
            get => _rabbet;
            set => _rabbet = value;
        }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FrameKind FrameKind
        {
            get => _frameKind;
            set => _frameKind = value;
        }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FrameMounting FrameMounting
        {
            get => _frameMounting;
            set => _frameMounting = value;
        }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FrameCoreFilling FrameCoreFilling
        {
            get => _frameCoreFilling;
            set => _frameCoreFilling = value;
        }

        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FrameSill FrameSill
        {
            get => _frameSill;
            set => _frameSill = value;
        }

        public bool FrameFourSided
        {
            get => _frameFourSided;
            set => _frameFourSided = value;
        }

        public double FrameSillGapPlusTolerance
        {
            get => _frameSillGapPlusTolerance;
            set => _frameSillGapPlusTolerance = value;
        }

        public double FrameSillGapMinusTolerance
        {
            get => _frameSillGapMinusTolerance;
            set => _frameSillGapMinusTolerance = value;
        }

        public double JambExtension
        {
            get => _jambExtension;
            set => _jambExtension = value;
        }

        public double FaceWidthPushSide
        {
            get => _faceWidthPushSide;
            set => _faceWidthPushSide = value;
        }

        public bool FillerDetailLockSide
        {
            get => _fillerDetailLockSide;
            set => _fillerDetailLockSide = value;
        }

        public bool FillerDetailHingeSide
        {
            get => _fillerDetailHingeSide;
            set => _fillerDetailHingeSide = value;
        }

        public bool FillerDetailHeader
        {
            get => _fillerDetailHeader;
            set => _fillerDetailHeader = value;
        }

        public bool FillerDetailSill
        {
            get => _fillerDetailSill;
            set => _fillerDetailSill = value;
        }

        public double FillerDetailWidth
        {
            get => _fillerDetailWidth;
            set => _fillerDetailWidth = value;
        }

        /// <summary>
        /// Feeds GetFrameWidth only for frame kinds other than Eckzarge and BlockzargeTyp3.
        /// </summary>
        public double ThroatWidth
        {
            get => _throatWidth;
            set => _throatWidth = value;
        }

        public double ThroatOffsetPullSide
        {
            get => _throatOffsetPullSide;
            set => _throatOffsetPullSide = value;
        }

        public double ThroatOffsetPushSide
        {
            get => _throatOffsetPushSide;
            set => _throatOffsetPushSide = value;
        }

        /// <summary>
        /// Gibt die Zargenbreite abhängig von Zargenart, Falz und Maulweite zurück.
        /// </summary>
        public double GetFrameWidth()
        {
            // The switch has a default branch, so this starting value is always overwritten.
            double frameWidth = 0;
            // The depth is 12.5 for Dickfalz and 12 for any other edge, and it is used only in the
            // default branch.
            double doubleRabbetDepth = (Rabbet == DoorPanelEdge.Dickfalz) ? 12.5 : 12;

            switch (FrameKind)
            {
                // Eckzarge and BlockzargeTyp3 share one fixed width that ignores ThroatWidth.
                case FrameKind.Eckzarge:
                case FrameKind.BlockzargeTyp3:
                    // The width is 82 for Dickfalz and 95 for any other rabbet.
                    frameWidth = (Rabbet == DoorPanelEdge.Dickfalz) ? 82 : 95;
                    break;
                default:
                    // The rabbet depth is added on both sides of the throat. For example, Dickfalz
                    // with ThroatWidth 100 gives 12.5 + 100 + 12.5 = 125, and another rabbet gives
                    // 124. A negative ThroatWidth is not rejected and lowers the result.
                    frameWidth = doubleRabbetDepth + ThroatWidth + doubleRabbetDepth;
                    break;
            }

            return frameWidth;
        }
    }
}
