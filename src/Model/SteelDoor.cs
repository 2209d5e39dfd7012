/*
 * Holds the data for one steel door drawing: project name, description, drawing number and
 * language, plus its construction, frame, paneling and specifications parts and a flag for hiding
 * the specifications. It has no behaviour of its own, since every property only reads or writes
 * its backing field. In XML serialization the four strings become attributes and the part objects
 * become child elements. The XmlInclude attributes register the listed derived types.
 */
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using System;
using System.Xml.Serialization;
using WW.Cad.Drawing;

namespace Telderel.CAD.Model
{
    [Serializable]
    [XmlInclude(typeof(SteelDoorSingleSwing))]
    [XmlInclude(typeof(SteelDoorDoubleSwing))]
    [XmlInclude(typeof(SteelWallHatch))]
    public class SteelDoor
    {
        // declaration
        private SteelDoorConstruction _construction;
        /// <summary>
        /// Like _construction, the part fields start null, so a new SteelDoor has no parts until
        /// they are assigned.
        /// </summary>
        private SteelDoorFrame _doorFrame;
        private SteelDoorPaneling _paneling;
        private SteelDoorSpecifications _specifications;
        private bool _hideSpecifications;

        /// <summary>
        /// The strings start empty rather than null.
        /// </summary>
        private string _projectName = string.Empty;
        private string _description = string.Empty;
        private string _drawingNumber = string.Empty;
        private string _drawingLanguage = string.Empty;


        public SteelDoor()
        {

        }


        /// <summary>
        /// Serialized as an attribute of the door's element rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }


        [XmlAttribute]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }


        [XmlAttribute]
        public string DrawingNumber
        {
            get { return _drawingNumber; }
            set { _drawingNumber = value; }
        }


        [XmlAttribute]
        public string DrawingLanguage
        {
            get { return _drawingLanguage; }
            set { _drawingLanguage = value; }
        }


        public SteelDoorConstruction Construction
        {
            get { return _construction; }
            set { _construction = value; }
        }


        public SteelDoorFrame DoorFrame
        {
            get { return _doorFrame; }
            set { _doorFrame = value; }
        }


        public SteelDoorPaneling Paneling
        {
            get { return _paneling; }
            set { _paneling = value; }
        }


        public SteelDoorSpecifications Specifications
        {
            get { return _specifications; }
            set { _specifications = value; }
        }

        /// <summary>
        /// Defaults to false; the value is only stored here.
        /// </summary>
        public bool HideSpecifications
        {
            get { return _hideSpecifications; }
            set { _hideSpecifications = value; }
        }
    }
}
