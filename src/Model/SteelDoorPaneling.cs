using System;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Die Daten aus dem Steel Controller
    /// </summary>
    [Serializable]
    public class SteelDoorPaneling
    {
        private double _coordinatingSizeWidth;
        private double _coordinatingSizeHeight;
        /// <summary>
        /// No initializer, so a new instance starts with the enum member whose value is zero.
        /// Reordering DoorPartitioning changes which split a fresh door gets.
        /// </summary>
        private DoorPartitioning _partitioning;
        private DoorPanelEdge _panelEdge = DoorPanelEdge.Dickfalz;
        private HingeSide _hingeSide = HingeSide.Links;
        private double _activePanelWidth;
        private double _passivePanelWidth;

        /// <summary>
        /// Same as the partitioning: the active vision panel starts as the zero-valued DoorGlazing
        /// member. The size fields below already carry defaults, so turning glazing on needs no
        /// further setup.
        /// </summary>
        private DoorGlazing _glazingActivePanel;
        private double _glazingDiameterActivePanel = 350;
        private double _glazingCenterHeightActivePanel = 1550;
        private bool _glazingIsCenteredActivePanel;
        private double _glazingWidthActivePanel = 200;
        private double _glazingHeightActivePanel = 600;
        private double _stileWidthLockSiteActivePanel = 255;
        private double _stileWidthHeaderActivePanel = 161;

        /// <summary>
        /// The passive leaf mirrors the active leaf field for field, with the same defaults. Change
        /// both blocks together, or the two leaves of a new door will differ.
        /// </summary>
        private DoorGlazing _glazingPassivePanel;
        private double _glazingDiameterPassivePanel = 350;
        private double _glazingCenterHeightPassivePanel = 1550;
        private bool _glazingIsCenteredPassivePanel;
        private double _glazingWidthPassivePanel = 200;
        private double _glazingHeightPassivePanel = 600;
        private double _stileWidthLockSitePassivePanel = 255;
        private double _stileWidthHeaderPassivePanel = 161;

        /// <summary>
        /// The four vent blocks share one layout of choice, mounting side, centre height, width,
        /// height, centered flag and two stile values. The choice starts at the zero-valued
        /// DoorVent member, while the size fields are already filled in.
        /// </summary>
        private DoorVent _doorVentTopActivePanel;
        private DoorVentMountingSide _doorVentTopMountingSideActivePanel = DoorVentMountingSide.Bandseite;
        /// <summary>
        /// Top vents start at centre height 1875 and bottom vents at 250. With a height of 420, a
        /// top vent spans 1665 to 2085 and a bottom vent spans 40 to 460, counted from the same
        /// base as the centre height.
        /// </summary>
        private double _doorVentTopCenterHeightActivePanel = 1875;
        private double _doorVentTopWidthActivePanel = 500;
        private double _doorVentTopHeightActivePanel = 420;
        /// <summary>
        /// Vents start centered while vision panels start off-centre, because the glazing flags
        /// have no initializer and default to false.
        /// </summary>
        private bool _doorVentTopIsCenteredActivePanel = true;
        private double _doorVentTopStileWidthLockSiteActivePanel = 255;
        private double _doorVentTopStileWidthHeaderActivePanel = 161;

        private DoorVent _doorVentTopPassivePanel;
        private DoorVentMountingSide _doorVentTopMountingSidePassivePanel = DoorVentMountingSide.Bandseite;
        private double _doorVentTopCenterHeightPassivePanel = 1875;
        private double _doorVentTopWidthPassivePanel = 500;
        private double _doorVentTopHeightPassivePanel = 420;
        private bool _doorVentTopIsCenteredPassivePanel = true;
        private double _doorVentTopStileWidthLockSitePassivePanel = 255;
        private double _doorVentTopStileWidthHeaderPassivePanel = 161;

        private DoorVent _doorVentBottomActivePanel;
        private DoorVentMountingSide _doorVentBottomMountingSideActivePanel = DoorVentMountingSide.Bandseite;
        private double _doorVentBottomCenterHeightActivePanel = 250;
        private double _doorVentBottomWidthActivePanel = 500;
        private double _doorVentBottomHeightActivePanel = 420;
        private bool _doorVentBottomIsCenteredActivePanel = true;
        private double _doorVentBottomStileWidthLockSiteActivePanel = 255;
        /// <summary>
        /// Bottom vents keep a plinth height where top vents keep a header stile width. Both start
        /// at 161, but the names differ, so the JSON keys differ too.
        /// </summary>
        private double _doorVentBottomPlinthHeightActivePanel = 161;

        private DoorVent _doorVentBottomPassivePanel;
        private DoorVentMountingSide _doorVentBottomMountingSidePassivePanel = DoorVentMountingSide.Bandseite;
        private double _doorVentBottomCenterHeightPassivePanel = 250;
        private double _doorVentBottomWidthPassivePanel = 500;
        private double _doorVentBottomHeightPassivePanel = 420;
        private bool _doorVentBottomIsCenteredPassivePanel = true;
        private double _doorVentBottomStileWidthLockSitePassivePanel = 255;
        private double _doorVentBottomPlinthHeightPassivePanel = 161;

        private DoorHinge _doorHinge = DoorHinge.Verstellbar;
        /// <summary>
        /// Starts at two hinges. The setter accepts any int, including zero or negative values, and
        /// no check ties the count to MiddleHingeCentered.
        /// </summary>
        private int _hingeCount = 2;
        private bool _middleHingeCentered;

        private DoorHandleset _doorHandleset = DoorHandleset.Drückergarnitur;
        private DoorFurniture _doorFurniture = DoorFurniture.Kurzschild;
        private bool _doorFurniturePullSide = true;
        private bool _doorFurniturePushSide = true;
        private double _backsetLock = 65;
        private double _centerOfHandleToCylinder = 72;
        private double _doorHandleHeight = 1050;

        private DoorCloserType _doorCloser = DoorCloserType.Gleitschiene;
        private DoorCloserMounting _doorCloserMounting = DoorCloserMounting.TürBandseite;
        /// <summary>
        /// Starts empty rather than null, so a new instance gives readers a string. The setter
        /// still stores null if null is passed in.
        /// </summary>
        private string _doorCloserModel = string.Empty;
        private bool _integratedSmokeSwitch;
        private bool _doorCloserActivePanel = true;
        private bool _doorCloserPassivePanel = true;
        private bool _sequentialClosingCoordinator;
        /// <summary>
        /// Has no initializer, so a new door starts with the zero-valued DoorBottomSeal member.
        /// </summary>
        private DoorBottomSeal _doorBottomSeal;

        /// <summary>
        /// Konstruiert eine neue <see cref="SteelDoorPaneling"/> - Instanz.
        /// </summary>
        public SteelDoorPaneling()
        {
        }

        /// <summary>
        /// Gets or sets the Flügelmaß Breite
        /// </summary>
        public double CoordinatingSizeWidth
        {
            get { return _coordinatingSizeWidth; }
            set { _coordinatingSizeWidth = value; }
        }

        /// <summary>
        /// Gets or sets the Flügelmaß Höhe
        /// </summary>
        public double CoordinatingSizeHeight
        {
            get { return _coordinatingSizeHeight; }
            set { _coordinatingSizeHeight = value; }
        }

        /// <summary>
        /// Gets or sets the Zweiteilung
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorPartitioning Partitioning
        {
            get { return _partitioning; }
            set { _partitioning = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the DoorPanelEdge is Dickfalz/Umfalz or Simsfalz
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorPanelEdge PanelEdge
        {
            get { return _panelEdge; }
            set { _panelEdge = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Hingeside is Right or Left
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HingeSide HingeSide
        {
            get { return _hingeSide; }
            set { _hingeSide = value; }
        }

        /// <summary>
        /// Gets or sets the Flügelbreite Aktiv
        /// </summary>
        public double ActivePanelWidth
        {
            get { return _activePanelWidth; }
            set { _activePanelWidth = value; }
        }

        /// <summary>
        /// Gets or sets the Flügelbreite Passiv
        /// </summary>
        public double PassivePanelWidth
        {
            get { return _passivePanelWidth; }
            set { _passivePanelWidth = value; }
        }

        #region Vision Panel Daten Aktiv

        /// <summary>
        /// Gets or sets the Vision Panel Aktiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorGlazing GlazingActivePanel
        {
            get { return _glazingActivePanel; }
            set { _glazingActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Durchmesser Aktiv
        /// </summary>
        public double GlazingDiameterActivePanel
        {
            get { return _glazingDiameterActivePanel; }
            set { _glazingDiameterActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Mittenhöhe Aktiv
        /// </summary>
        public double GlazingCenterHeightActivePanel
        {
            get { return _glazingCenterHeightActivePanel; }
            set { _glazingCenterHeightActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Zentrierte Lage Aktiv
        /// </summary>
        public bool GlazingIsCenteredActivePanel
        {
            get { return _glazingIsCenteredActivePanel; }
            set { _glazingIsCenteredActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Breite Aktiv
        /// </summary>
        public double GlazingWidthActivePanel
        {
            get { return _glazingWidthActivePanel; }
            set { _glazingWidthActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Höhe Aktiv
        /// </summary>
        public double GlazingHeightActivePanel
        {
            get { return _glazingHeightActivePanel; }
            set { _glazingHeightActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Raumseitiger Stiel Breite Aktiv
        /// </summary>
        public double StileWidthLockSiteActivePanel
        {
            get { return _stileWidthLockSiteActivePanel; }
            set { _stileWidthLockSiteActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Sturzseitige Stiel Breite Aktiv
        /// </summary>
        public double StileWidthHeaderActivePanel
        {
            get { return _stileWidthHeaderActivePanel; }
            set { _stileWidthHeaderActivePanel = value; }
        }

        #endregion

        #region Vision Panel Daten Passiv

        /// <summary>
        /// Gets or sets the Vision Panel Passiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorGlazing GlazingPassivePanel
        {
            get { return _glazingPassivePanel; }
            set { _glazingPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Durchmesser
        /// </summary>
        public double GlazingDiameterPassivePanel
        {
            get { return _glazingDiameterPassivePanel; }
            set { _glazingDiameterPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Mittenhöhe
        /// </summary>
        public double GlazingCenterHeightPassivePanel
        {
            get { return _glazingCenterHeightPassivePanel; }
            set { _glazingCenterHeightPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Zentrierte Lage
        /// </summary>
        public bool GlazingIsCenteredPassivePanel
        {
            get { return _glazingIsCenteredPassivePanel; }
            set { _glazingIsCenteredPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Breite Passiv
        /// </summary>
        public double GlazingWidthPassivePanel
        {
            get { return _glazingWidthPassivePanel; }
            set { _glazingWidthPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Höhe Passiv
        /// </summary>
        public double GlazingHeightPassivePanel
        {
            get { return _glazingHeightPassivePanel; }
            set { _glazingHeightPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Raumseitiger Stiel Breite Passiv
        /// </summary>
        public double StileWidthLockSitePassivePanel
        {
            get { return _stileWidthLockSitePassivePanel; }
            set { _stileWidthLockSitePassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Sturzseitige Stiel Breite
        /// </summary>
        public double StileWidthHeaderPassivePanel
        {
            get { return _stileWidthHeaderPassivePanel; }
            set { _stileWidthHeaderPassivePanel = value; }
        }

        #endregion

        #region Vent oben Aktiver Flügel

        /// <summary>
        /// Gets or sets the Lüftung Oben Aktiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorVent DoorVentTopActivePanel
        {
            get { return _doorVentTopActivePanel; }
            set { _doorVentTopActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Montageseite Oben Aktiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorVentMountingSide DoorVentTopMountingSideActivePanel
        {
            get { return _doorVentTopMountingSideActivePanel; }
            set { _doorVentTopMountingSideActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben Mittenhöhe Aktiv
        /// </summary>
        public double DoorVentTopCenterHeightActivePanel
        {
            get { return _doorVentTopCenterHeightActivePanel; }
            set { _doorVentTopCenterHeightActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben Breite Aktiv
        /// </summary>
        public double DoorVentTopWidthActivePanel
        {
            get { return _doorVentTopWidthActivePanel; }
            set { _doorVentTopWidthActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben Höhe Aktiv
        /// </summary>
        public double DoorVentTopHeightActivePanel
        {
            get { return _doorVentTopHeightActivePanel; }
            set { _doorVentTopHeightActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Vent Oben zentrierte Lage Aktiv
        /// </summary>
        public bool DoorVentTopIsCenteredActivePanel
        {
            get { return _doorVentTopIsCenteredActivePanel; }
            set { _doorVentTopIsCenteredActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben raumseitiger Stiel Breite Aktiv
        /// </summary>
        public double DoorVentTopStileWidthLockSiteActivePanel
        {
            get { return _doorVentTopStileWidthLockSiteActivePanel; }
            set { _doorVentTopStileWidthLockSiteActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben sturzseitiger Stiel Breite Aktiv
        /// </summary>
        public double DoorVentTopStileWidthHeaderActivePanel
        {
            get { return _doorVentTopStileWidthHeaderActivePanel; }
            set { _doorVentTopStileWidthHeaderActivePanel = value; }
        }

        #endregion

        #region Vent oben passiver Flügel

        /// <summary>
        /// Gets or sets the Lüftung Oben Passiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorVent DoorVentTopPassivePanel
        {
            get { return _doorVentTopPassivePanel; }
            set { _doorVentTopPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Montageseite Oben Passiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorVentMountingSide DoorVentTopMountingSidePassivePanel
        {
            get { return _doorVentTopMountingSidePassivePanel; }
            set { _doorVentTopMountingSidePassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben Mittenhöhe Passiv
        /// </summary>
        public double DoorVentTopCenterHeightPassivePanel
        {
            get { return _doorVentTopCenterHeightPassivePanel; }
            set { _doorVentTopCenterHeightPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben Breite Passiv
        /// </summary>
        public double DoorVentTopWidthPassivePanel
        {
            get { return _doorVentTopWidthPassivePanel; }
            set { _doorVentTopWidthPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben Höhe Passiv
        /// </summary>
        public double DoorVentTopHeightPassivePanel
        {
            get { return _doorVentTopHeightPassivePanel; }
            set { _doorVentTopHeightPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Vent Oben zentrierte Lage Passiv
        /// </summary>
        public bool DoorVentTopIsCenteredPassivePanel
        {
            get { return _doorVentTopIsCenteredPassivePanel; }
            set { _doorVentTopIsCenteredPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben raumseitiger Stiel Breite Passiv
        /// </summary>
        public double DoorVentTopStileWidthLockSitePassivePanel
        {
            get { return _doorVentTopStileWidthLockSitePassivePanel; }
            set { _doorVentTopStileWidthLockSitePassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Oben sturzseitiger Stiel Breite Passiv
        /// </summary>
        public double DoorVentTopStileWidthHeaderPassivePanel
        {
            get { return _doorVentTopStileWidthHeaderPassivePanel; }
            set { _doorVentTopStileWidthHeaderPassivePanel = value; }
        }

        #endregion

        #region Vent unten Aktiv

        /// <summary>
        /// Gets or sets the Lüftung Unten Aktiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorVent DoorVentBottomActivePanel
        {
            get { return _doorVentBottomActivePanel; }
            set { _doorVentBottomActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Montageseite Unten Aktiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorVentMountingSide DoorVentBottomMountingSideActivePanel
        {
            get { return _doorVentBottomMountingSideActivePanel; }
            set { _doorVentBottomMountingSideActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten Mittenhöhe Aktiv
        /// </summary>
        public double DoorVentBottomCenterHeightActivePanel
        {
            get { return _doorVentBottomCenterHeightActivePanel; }
            set { _doorVentBottomCenterHeightActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten Breite Aktiv
        /// </summary>
        public double DoorVentBottomWidthActivePanel
        {
            get { return _doorVentBottomWidthActivePanel; }
            set { _doorVentBottomWidthActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten Höhe Aktiv
        /// </summary>
        public double DoorVentBottomHeightActivePanel
        {
            get { return _doorVentBottomHeightActivePanel; }
            set { _doorVentBottomHeightActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Vent Unten zentrierte Lage Aktiv
        /// </summary>
        public bool DoorVentBottomIsCenteredActivePanel
        {
            get { return _doorVentBottomIsCenteredActivePanel; }
            set { _doorVentBottomIsCenteredActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten raumseitiger Stiel Breite Aktiv
        /// </summary>
        public double DoorVentBottomStileWidthLockSiteActivePanel
        {
            get { return _doorVentBottomStileWidthLockSiteActivePanel; }
            set { _doorVentBottomStileWidthLockSiteActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten Sockelhöhe Aktiv
        /// </summary>
        public double DoorVentBottomPlinthHeightActivePanel
        {
            get { return _doorVentBottomPlinthHeightActivePanel; }
            set { _doorVentBottomPlinthHeightActivePanel = value; }
        }

        #endregion

        #region Vent unten passiver Flügel

        /// <summary>
        /// Gets or sets the Lüftung Unten Passiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorVent DoorVentBottomPassivePanel
        {
            get { return _doorVentBottomPassivePanel; }
            set { _doorVentBottomPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Montageseite Unten Passiv
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorVentMountingSide DoorVentBottomMountingSidePassivePanel
        {
            get { return _doorVentBottomMountingSidePassivePanel; }
            set { _doorVentBottomMountingSidePassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten Mittenhöhe Passiv
        /// </summary>
        public double DoorVentBottomCenterHeightPassivePanel
        {
            get { return _doorVentBottomCenterHeightPassivePanel; }
            set { _doorVentBottomCenterHeightPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten Breite Passiv
        /// </summary>
        public double DoorVentBottomWidthPassivePanel
        {
            get { return _doorVentBottomWidthPassivePanel; }
            set { _doorVentBottomWidthPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten Höhe Passiv
        /// </summary>
        public double DoorVentBottomHeightPassivePanel
        {
            get { return _doorVentBottomHeightPassivePanel; }
            set { _doorVentBottomHeightPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Vent Unten zentrierte Lage Passiv
        /// </summary>
        public bool DoorVentBottomIsCenteredPassivePanel
        {
            get { return _doorVentBottomIsCenteredPassivePanel; }
            set { _doorVentBottomIsCenteredPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten raumseitiger Stiel Breite Passiv
        /// </summary>
        public double DoorVentBottomStileWidthLockSitePassivePanel
        {
            get { return _doorVentBottomStileWidthLockSitePassivePanel; }
            set { _doorVentBottomStileWidthLockSitePassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets the Vent Unten Sockelhöhe Passiv
        /// </summary>
        public double DoorVentBottomPlinthHeightPassivePanel
        {
            get { return _doorVentBottomPlinthHeightPassivePanel; }
            set { _doorVentBottomPlinthHeightPassivePanel = value; }
        }

        #endregion

        #region Bänder

        /// <summary>
        /// Gets or sets the Band
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorHinge DoorHinge
        {
            get { return _doorHinge; }
            set { _doorHinge = value; }
        }

        /// <summary>
        /// Gets or sets the Anzahl Bänder
        /// </summary>
        public int HingeCount
        {
            get { return _hingeCount; }
            set { _hingeCount = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Mittleres Band zentrierte Lage
        /// </summary>
        public bool MiddleHingeCentered
        {
            get { return _middleHingeCentered; }
            set { _middleHingeCentered = value; }
        }

        #endregion

        #region Beschläge

        /// <summary>
        /// Gets or sets the Beschlag
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorHandleset DoorHandleset
        {
            get { return _doorHandleset; }
            set { _doorHandleset = value; }
        }

        /// <summary>
        /// Gets or sets the Drückerbeschlag
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorFurniture DoorFurniture
        {
            get { return _doorFurniture; }
            set { _doorFurniture = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Drückerbeschlag Ziehseite
        /// </summary>
        public bool DoorFurniturePullSide
        {
            get { return _doorFurniturePullSide; }
            set { _doorFurniturePullSide = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Drückerbeschlag Schubseite
        /// </summary>
        public bool DoorFurniturePushSide
        {
            get { return _doorFurniturePushSide; }
            set { _doorFurniturePushSide = value; }
        }

        /// <summary>
        /// Gets or sets the Dornmaß
        /// </summary>
        public double BacksetLock
        {
            get { return _backsetLock; }
            set { _backsetLock = value; }
        }

        /// <summary>
        /// Gets or sets the Abstand Drücker zu Zylinder
        /// </summary>
        public double CenterOfHandleToCylinder
        {
            get { return _centerOfHandleToCylinder; }
            set { _centerOfHandleToCylinder = value; }
        }

        /// <summary>
        /// Gets or sets the Griffhöhe Türgurnitur
        /// </summary>
        public double DoorHandleHeight
        {
            get { return _doorHandleHeight; }
            set { _doorHandleHeight = value; }
        }

        #endregion

        #region Schließer

        /// <summary>
        /// Gets or sets the Selbstschließer
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorCloserType DoorCloser
        {
            get { return _doorCloser; }
            set { _doorCloser = value; }
        }

        /// <summary>
        /// Gets or sets the Schließerposition
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorCloserMounting DoorCloserMounting
        {
            get { return _doorCloserMounting; }
            set { _doorCloserMounting = value; }
        }

        /// <summary>
        /// Gets or sets the Schließermodell
        /// </summary>
        public string DoorCloserModel
        {
            get { return _doorCloserModel; }
            set { _doorCloserModel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Integrierter Rauchschalter
        /// </summary>
        public bool IntegratedSmokeSwitch
        {
            get { return _integratedSmokeSwitch; }
            set { _integratedSmokeSwitch = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Schließer am aktiven Flügel
        /// </summary>
        public bool DoorCloserActivePanel
        {
            get { return _doorCloserActivePanel; }
            set { _doorCloserActivePanel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Schließer am passiven Flügel
        /// </summary>
        public bool DoorCloserPassivePanel
        {
            get { return _doorCloserPassivePanel; }
            set { _doorCloserPassivePanel = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Sequentieller Schließfolgeregler
        /// </summary>
        public bool SequentialClosingCoordinator
        {
            get { return _sequentialClosingCoordinator; }
            set { _sequentialClosingCoordinator = value; }
        }

        #endregion

        /// <summary>
        /// Gets or sets the Bodendichtung
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DoorBottomSeal DoorBottomSeal
        {
            get { return _doorBottomSeal; }
            set { _doorBottomSeal = value; }
        }

        /// <summary>
        /// Emits one view of the leaf or leaves between a UCS move to location and the move back.
        /// data must be a SteelDoor. The active leaf is ActivePanelWidth wide (while that is 0, what
        /// the passive leaf leaves of CoordinatingSizeWidth) and hangs on HingeSide; a double door
        /// puts the passive leaf beside it, the pair centred on X = 0 between the frame's jambs.
        /// The bottom seal is drawn with the frame's sill.
        /// </summary>
        public void Draw(List<Command> commands, Views views, XY location, object data)
        {
            SteelDoor door = data as SteelDoor;
            double passiveWidth = Partitioning == DoorPartitioning.DoubleSwing ? PassivePanelWidth : 0;
            double activeWidth = ActivePanelWidth > 0 ? ActivePanelWidth : CoordinatingSizeWidth - passiveWidth;
            bool activeLeft = HingeSide != HingeSide.Rechts;
            double left = -(activeWidth + passiveWidth) * 0.5;
            double leftWidth = activeLeft ? activeWidth : passiveWidth;

            commands.Add(new Ucs { Option = "move", Origin = new XY { X = location.X, Y = location.Y } });

            // The left leaf hinges on the left jamb, the right leaf on the right one; a single
            // leaf leaves the other width 0.
            DrawLeaf(commands, views, door, left, leftWidth, true, activeLeft);
            DrawLeaf(commands, views, door, left + leftWidth, activeLeft ? passiveWidth : activeWidth, false, !activeLeft);

            commands.Add(new Ucs { Option = "move", Origin = new XY { X = -location.X, Y = -location.Y } });
        }

        /// <summary>
        /// One leaf from x to x + width, standing on the frame's sill line (JointClearanceSill
        /// above the opening bottom) and CoordinatingSizeHeight high; handle, glazing and vent
        /// heights count from the opening bottom. The sections and details cut the active leaf
        /// only. There the leaf stands in the frame's throat with its faces where
        /// SteelDoorPanelingVent draws them: 34 before to 34 behind the throat for Dickfalz, 14
        /// before to 54 behind for Stumpf. The elevation shows the opening direction; section B-B
        /// keeps the leaves closed, as the layout leaves no room below it for a swing.
        /// </summary>
        private void DrawLeaf(List<Command> commands, Views views, SteelDoor door, double x, double width, bool hingeLeft, bool active)
        {
            if (width <= 0 || (!active && views != Views.FrontElevation && views != Views.CrossSectionBB))
            {
                return;
            }

            double depth = door.DoorFrame.GetThroatDepth(door.Construction, views == Views.CrossSectionBB);
            double bottom = door.DoorFrame.JointClearanceSill;
            double top = bottom + CoordinatingSizeHeight;
            // Pull face in plan; the vertical sections draw the faces at -pullFace and -pullFace - 68.
            double pullFace = depth + (PanelEdge == DoorPanelEdge.Dickfalz ? -34 : -14);
            double hingeX = hingeLeft ? x : x + width;
            double lockX = hingeLeft ? x + width : x;
            // +1 from the hinge edge toward the lock edge.
            double sign = hingeLeft ? 1 : -1;

            // Centred openings sit on the leaf's middle at their centre height, the others beside
            // the lock-side stile, below the header stile or above the plinth.
            XY Place(bool centered, double centerHeight, double w, double h, double stile, double rail, bool fromTop) => centered
                ? new XY { X = x + width * 0.5, Y = centerHeight }
                : new XY { X = lockX - sign * (stile + w * 0.5), Y = fromTop ? top - rail - h * 0.5 : bottom + rail + h * 0.5 };

            (DoorGlazing Kind, double Diameter, bool Centered, double CenterHeight, double Width, double Height, double Stile, double Rail) glazing = active
                ? (GlazingActivePanel, GlazingDiameterActivePanel, GlazingIsCenteredActivePanel, GlazingCenterHeightActivePanel, GlazingWidthActivePanel, GlazingHeightActivePanel, StileWidthLockSiteActivePanel, StileWidthHeaderActivePanel)
                : (GlazingPassivePanel, GlazingDiameterPassivePanel, GlazingIsCenteredPassivePanel, GlazingCenterHeightPassivePanel, GlazingWidthPassivePanel, GlazingHeightPassivePanel, StileWidthLockSitePassivePanel, StileWidthHeaderPassivePanel);
            double glassWidth = glazing.Kind == DoorGlazing.Rundverglasung ? glazing.Diameter : glazing.Width;
            double glassHeight = glazing.Kind == DoorGlazing.Rundverglasung ? glazing.Diameter : glazing.Height;
            XY glass = Place(glazing.Centered, glazing.CenterHeight, glassWidth, glassHeight, glazing.Stile, glazing.Rail, true);

            (DoorVent Kind, DoorVentMountingSide Mounting, bool Centered, double CenterHeight, double Width, double Height, double Stile, double Rail, bool FromTop)[] vents = active
                ? new[]
                {
                    (DoorVentTopActivePanel, DoorVentTopMountingSideActivePanel, DoorVentTopIsCenteredActivePanel, DoorVentTopCenterHeightActivePanel, DoorVentTopWidthActivePanel, DoorVentTopHeightActivePanel, DoorVentTopStileWidthLockSiteActivePanel, DoorVentTopStileWidthHeaderActivePanel, true),
                    (DoorVentBottomActivePanel, DoorVentBottomMountingSideActivePanel, DoorVentBottomIsCenteredActivePanel, DoorVentBottomCenterHeightActivePanel, DoorVentBottomWidthActivePanel, DoorVentBottomHeightActivePanel, DoorVentBottomStileWidthLockSiteActivePanel, DoorVentBottomPlinthHeightActivePanel, false)
                }
                : new[]
                {
                    (DoorVentTopPassivePanel, DoorVentTopMountingSidePassivePanel, DoorVentTopIsCenteredPassivePanel, DoorVentTopCenterHeightPassivePanel, DoorVentTopWidthPassivePanel, DoorVentTopHeightPassivePanel, DoorVentTopStileWidthLockSitePassivePanel, DoorVentTopStileWidthHeaderPassivePanel, true),
                    (DoorVentBottomPassivePanel, DoorVentBottomMountingSidePassivePanel, DoorVentBottomIsCenteredPassivePanel, DoorVentBottomCenterHeightPassivePanel, DoorVentBottomWidthPassivePanel, DoorVentBottomHeightPassivePanel, DoorVentBottomStileWidthLockSitePassivePanel, DoorVentBottomPlinthHeightPassivePanel, false)
                };

            switch (views)
            {
                case Views.FrontElevation:
                    commands.Add(Rectangle(x, bottom, x + width, top));

                    // Opening lines from the lock-side corners to the middle of the hinge edge: the
                    // leaf opens toward the viewer.
                    commands.Add(new Cecolor { ColorIndex = 8 });
                    commands.Add(new Pline { Flags = 0, Vertices = new List<Vertex> { new Vertex { X = lockX, Y = bottom }, new Vertex { X = hingeX, Y = (bottom + top) * 0.5 }, new Vertex { X = lockX, Y = top } } });
                    commands.Add(new Cecolor { ColorIndex = 256 });

                    // Hinges 250 from the leaf's bottom and top; a third one halfway between them
                    // (MiddleHingeCentered) or 250 below the top one.
                    foreach (double hingeY in new[] { bottom + 250, top - 250, MiddleHingeCentered ? (bottom + top) * 0.5 : top - 500 }.Take(HingeCount))
                    {
                        commands.Add(Rectangle(hingeX - 10, hingeY - 60, hingeX + 10, hingeY + 60));
                    }

                    switch (glazing.Kind)
                    {
                        case DoorGlazing.Ohne:
                            break;
                        case DoorGlazing.Rundverglasung:
                            commands.Add(new Circle { Center = glass, Radius = glassWidth * 0.5 });
                            break;
                        case DoorGlazing.Rautenverglasung:
                            commands.Add(new Pline { Flags = (int)PlineFlags.Closed, Vertices = new List<Vertex> { new Vertex { X = glass.X, Y = glass.Y - glassHeight * 0.5 }, new Vertex { X = glass.X - glassWidth * 0.5, Y = glass.Y }, new Vertex { X = glass.X, Y = glass.Y + glassHeight * 0.5 }, new Vertex { X = glass.X + glassWidth * 0.5, Y = glass.Y } } });
                            break;
                        default:
                            commands.Add(Rectangle(glass.X - glassWidth * 0.5, glass.Y - glassHeight * 0.5, glass.X + glassWidth * 0.5, glass.Y + glassHeight * 0.5));
                            break;
                    }

                    // Handle set on the active leaf's pull side, BacksetLock in from the lock edge:
                    // a plate, or two rosettes, over spindle and cylinder, and the lever toward the
                    // hinges.
                    if (active && DoorHandleset != DoorHandleset.Unbekannt && DoorFurniturePullSide)
                    {
                        double spindleX = lockX - sign * BacksetLock;
                        double cylinderY = DoorHandleHeight - CenterOfHandleToCylinder;
                        if (DoorFurniture == DoorFurniture.Rosetten)
                        {
                            commands.Add(new Circle { Center = new XY { X = spindleX, Y = DoorHandleHeight }, Radius = 26 });
                            commands.Add(new Circle { Center = new XY { X = spindleX, Y = cylinderY }, Radius = 26 });
                        }
                        else
                        {
                            // Long plates reach 100 beyond spindle and cylinder, short ones 40.
                            double plate = DoorFurniture == DoorFurniture.Langschild ? 100 : 40;
                            commands.Add(Rectangle(spindleX - 22, cylinderY - plate, spindleX + 22, DoorHandleHeight + plate));
                        }
                        commands.Add(new Line { StartPoint = new XY { X = spindleX, Y = DoorHandleHeight }, EndPoint = new XY { X = spindleX - sign * 130, Y = DoorHandleHeight } });
                        commands.Add(new Dimvertical
                        {
                            StartPoint = new XY { X = lockX, Y = 0 },
                            EndPoint = new XY { X = spindleX, Y = DoorHandleHeight },
                            Location = new XY { X = lockX + sign * 350, Y = 0 },
                            TextOverride = Properties.Resources.DoorHandleHeightAbbr + " <>"
                        });
                    }

                    // A surface closer: its body 100 from the hinge edge on the leaf's top rail, or
                    // on the frame head for the Sturz mountings, and its arm or slide rail to the
                    // other part. Closers on the far side are hidden.
                    if ((active ? DoorCloserActivePanel : DoorCloserPassivePanel) && (DoorCloser == DoorCloserType.Gleitschiene || DoorCloser == DoorCloserType.Gestänge))
                    {
                        bool onHead = DoorCloserMounting == DoorCloserMounting.SturzBandseite || DoorCloserMounting == DoorCloserMounting.SturzBandgegenseite;
                        double bodyY = onHead ? top + 10 : top - 70;
                        double armY = onHead ? top - 25 : top + 25;
                        if (DoorCloserMounting == DoorCloserMounting.SturzBandgegenseite || DoorCloserMounting == DoorCloserMounting.TürBandgegenseite)
                        {
                            commands.Add(new Cecolor { ColorIndex = 9 });
                            commands.Add(new Celtype { LineTypeName = "HIDDEN" });
                        }
                        commands.Add(Rectangle(hingeX + sign * 100, bodyY, hingeX + sign * 380, bodyY + 60));
                        commands.Add(new Line { StartPoint = new XY { X = hingeX + sign * 380, Y = bodyY + 30 }, EndPoint = new XY { X = hingeX + sign * 600, Y = armY } });
                        if (DoorCloser == DoorCloserType.Gleitschiene)
                        {
                            commands.Add(new Line { StartPoint = new XY { X = hingeX + sign * 300, Y = armY }, EndPoint = new XY { X = hingeX + sign * 800, Y = armY } });
                        }
                        commands.Add(new Celtype { LineTypeName = "ByLayer" });
                        commands.Add(new Cecolor { ColorIndex = 256 });
                    }
                    break;
                case Views.CrossSectionAA:
                    commands.Add(Rectangle(-pullFace - 68, bottom, -pullFace, top));

                    // Glazing: bead lines across the leaf at the glass edges, the glass in the
                    // leaf's middle.
                    if (glazing.Kind != DoorGlazing.Ohne)
                    {
                        foreach (double glassY in new[] { glass.Y - glassHeight * 0.5, glass.Y + glassHeight * 0.5 })
                        {
                            commands.Add(new Line { StartPoint = new XY { X = -pullFace - 68, Y = glassY }, EndPoint = new XY { X = -pullFace, Y = glassY } });
                        }
                        commands.Add(new Line { StartPoint = new XY { X = -pullFace - 34, Y = glass.Y - glassHeight * 0.5 }, EndPoint = new XY { X = -pullFace - 34, Y = glass.Y + glassHeight * 0.5 } });
                    }
                    commands.Add(new Dimvertical
                    {
                        StartPoint = new XY { X = -pullFace, Y = bottom },
                        EndPoint = new XY { X = -pullFace, Y = top },
                        Location = new XY { X = 350, Y = bottom },
                        TextOverride = Properties.Resources.DoorLeafDimensionHeight + " <>"
                    });
                    break;
                case Views.CrossSectionBB:
                    // The leaf section is drawn 1000 wide about its middle and stretched to the
                    // leaf's half width.
                    commands.AddRange(Constants.SteelCrossSections[(PanelEdge == DoorPanelEdge.Dickfalz ? "DE-PRE-HS-TUR-" : "DE-PLA-HS-TUR-") + (active ? "AKTIV" : "PASSIV")].GetCommands
                        (width * 0.5, 0, 1, 1, x + width * 0.5, depth));

                    commands.Add(new Dimhorizontal
                    {
                        StartPoint = new XY { X = x, Y = pullFace },
                        EndPoint = new XY { X = x + width, Y = pullFace },
                        Location = new XY { X = x, Y = pullFace - 350 },
                        TextOverride = (Partitioning != DoorPartitioning.DoubleSwing ? Properties.Resources.DoorLeafDimensionWidth : active ? Properties.Resources.ActiveDoor : Properties.Resources.PassiveDoor) + " <>"
                    });
                    break;
                case Views.DetailB:
                case Views.DetailC:
                    // The leaf's bottom edge over the sill (B) or its top edge under the head (C),
                    // broken off 200 into the leaf; these details put the opening bottom or top at
                    // Y = 0.
                    double edge = views == Views.DetailB ? bottom : -door.DoorFrame.JointClearanceHeader;
                    double reach = views == Views.DetailB ? 200 : -200;
                    commands.Add(new Pline { Flags = 0, Vertices = new List<Vertex> { new Vertex { X = -pullFace - 68, Y = edge + reach }, new Vertex { X = -pullFace - 68, Y = edge }, new Vertex { X = -pullFace, Y = edge }, new Vertex { X = -pullFace, Y = edge + reach } } });
                    return;
                default:
                    return;
            }

            // Vents in the elevation and both sections; in the sections they sit at the throat.
            foreach (var vent in vents)
            {
                if (vent.Kind != DoorVent.Ohne)
                {
                    double ventWidth = vent.Kind == DoorVent.Gitter338x132 ? 338 : vent.Width;
                    double ventHeight = vent.Kind == DoorVent.Gitter338x132 ? 132 : vent.Height;
                    XY at = Place(vent.Centered, vent.CenterHeight, ventWidth, ventHeight, vent.Stile, vent.Rail, vent.FromTop);
                    new SteelDoorPanelingVent { Width = ventWidth, Height = ventHeight, Mounting = vent.Mounting }.Draw
                        (commands, views, views == Views.CrossSectionAA ? new XY { X = -depth, Y = at.Y } : views == Views.CrossSectionBB ? new XY { X = at.X, Y = depth } : at, this);
                }
            }
        }

        /// <summary>
        /// Closed rectangle between two opposite corners.
        /// </summary>
        private static Pline Rectangle(double x1, double y1, double x2, double y2)
        {
            return new Pline { Flags = (int)PlineFlags.Closed, Vertices = new List<Vertex> { new Vertex { X = x1, Y = y1 }, new Vertex { X = x1, Y = y2 }, new Vertex { X = x2, Y = y2 }, new Vertex { X = x2, Y = y1 } } };
        }
    }
}
