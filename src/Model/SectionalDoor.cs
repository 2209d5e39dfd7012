using Newtonsoft.Json;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Drafting.SystemVariables;
using Telderel.CAD.Properties;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Advanced;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using System;
using System.Xml.Serialization;
using Color = SixLabors.ImageSharp.Color;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// Model of one sectional door drawing: project details plus the construction, leaf, track
    /// system and specifications parts, serialized to XML with the project fields as attributes.
    /// </summary>
    [Serializable]
    public class SectionalDoor
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public SectionalDoor() : this(DoorleafVariant.Iso45 , "Zalbera E Type iso 45")
        {
        }

        private string _projectName = string.Empty;
        private string _description = string.Empty;
        private string _drawingNumber = string.Empty;
        private string _drawingLanguage = string.Empty;
        private SectionalDoorConstruction _construction;
        private SectionalDoorDoorLeaf _doorLeaf;
        private SectionalDoorTrackSystem _trackSystem;
        private SectionalDoorSpecifications _specifications;

        private bool _hideSpecifications = false;
        private bool _hideSectionAnnotations = false;

        /// <summary>
        /// All four parts are created here, so a fresh instance never holds a null part; only the
        /// property setters can replace one with null.
        /// </summary>
        public SectionalDoor(DoorleafVariant variant, string productName)
        {
            _construction = new SectionalDoorConstruction();
            _doorLeaf = new SectionalDoorDoorLeaf();
            _trackSystem = new SectionalDoorTrackSystem();
            _specifications = new SectionalDoorSpecifications();

            // These assignments go through the properties, so they must stay after the fields are
            // created above.
            DoorLeaf.DoorleafVariant = variant;
            Specifications.ProductName = productName;
        }

        /// <summary>
        /// Sets or gets the project name
        /// </summary>
        [XmlAttribute]
        public string ProjectName
        {
            get { return this._projectName; }
            set { this._projectName = value; }
        }
        /// <summary>
        /// Sets or gets the description
        /// </summary>
        [XmlAttribute]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        /// <summary>
        /// Sets or gets the drawing number
        /// </summary>
        [XmlAttribute]
        public string DrawingNumber
        {
            get { return this._drawingNumber; }
            set { this._drawingNumber = value; }
        }
        /// <summary>
        /// Sets or gets the language of the drawing
        /// </summary>
        [XmlAttribute]
        public string DrawingLanguage
        {
            get { return this._drawingLanguage; }
            set { this._drawingLanguage = value; }
        }


        /// <summary>
        /// Sets or gets the construction information
        /// </summary>
        public SectionalDoorConstruction Construction
        {
            get { return this._construction; }
            set { this._construction = value; }
        }
        /// <summary>
        /// Sets or gets the door leaf information
        /// </summary>
        public SectionalDoorDoorLeaf DoorLeaf
        {
            get { return this._doorLeaf; }
            set { this._doorLeaf = value; }
        }

        /// <summary>
        /// Sets or gets the track system information
        /// </summary>
        public SectionalDoorTrackSystem TrackSystem
        {
            get { return this._trackSystem; }
            set { this._trackSystem = value; }
        }
        /// <summary>
        /// Sets or gets the specifications information
        /// </summary>
        public SectionalDoorSpecifications Specifications
        {
            get { return this._specifications; }
            set { this._specifications = value; }
        }

        /// <summary>
        /// gets/sets the hide specification switch.
        /// Not present in the ui. Just present to mimic the browser switches
        /// The user cannot alter this state
        /// </summary>
        public bool HideSpecifications
        {
            get { return this._hideSpecifications; }
            set { this._hideSpecifications = value; }
        }

        /// <summary>
        /// gets/sets the hide the section annotations 
        /// The user cannot alter this state
        /// </summary>
        public bool HideSectionAnnotations
        {
            get { return this._hideSectionAnnotations; }
            set { this._hideSectionAnnotations = value; }
        }
    }
}
