/*
 * Holds one hinged garage door drawing: its descriptive text, its construction, frame, paneling
 * and specification parts, and display switches. The constructor creates each part, so a new
 * object starts with non-null parts. Every property is a plain get/set with no checks, so null can
 * still be assigned later. The four text values serialize as XML attributes, while the parts
 * serialize as child elements.
 */
using System;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// A hinged drawings.
    /// </summary>
    [Serializable]
    public class HingedGarageDoor
    {
        /// <summary>
        /// Strings start empty rather than null, so an unset value still produces an empty XML
        /// attribute instead of being left out.
        /// </summary>
        private string _projectName = string.Empty;
        private string _description = string.Empty;
        private string _drawingNumber = string.Empty;
        private string _drawingLanguage = string.Empty;
        private HingedGarageDoorConstruction _construction;
        private HingedGarageDoorFrame _doorFrame;
        private HingedGarageDoorPaneling _paneling;
        private HingedGarageDoorSpecifications _specifications;
        /// <summary>
        /// Both hide switches start false and are plain flags with no effect inside this class.
        /// </summary>
        private bool _hideSpecifications = false;
        private bool _hideSectionAnnotations = false;
        private double _heightDifferenceFloors = 0.0;

        public HingedGarageDoor()
        {
            // Creating the parts here lets callers set nested values at once without allocating
            // first; XmlSerializer also calls this parameterless constructor before filling in
            // values, so parts missing from the XML keep these new instances.
            _construction = new HingedGarageDoorConstruction();
            _doorFrame = new HingedGarageDoorFrame();
            _paneling = new HingedGarageDoorPaneling();
            _specifications = new HingedGarageDoorSpecifications();
        }

        [XmlAttribute]
        public string ProjectName
        {
            get => _projectName;
            set => _projectName = value;
        }

        [XmlAttribute]
        public string Description
        {
            get => _description;
            set => _description = value;
        }

        [XmlAttribute]
        public string DrawingNumber
        {
            get => _drawingNumber;
            set => _drawingNumber = value;
        }

        [XmlAttribute]
        public string DrawingLanguage
        {
            get => _drawingLanguage;
            set => _drawingLanguage = value;
        }

        public HingedGarageDoorConstruction Construction
        {
            get => _construction;
            set => _construction = value;
        }

        public HingedGarageDoorFrame DoorFrame
        {
            get => _doorFrame;
            set => _doorFrame = value;
        }

        public HingedGarageDoorPaneling Paneling
        {
            get => _paneling;
            set => _paneling = value;
        }

        public HingedGarageDoorSpecifications Specifications
        {
            get => _specifications;
            set => _specifications = value;
        }

        public bool HideSpecifications
        {
            get => _hideSpecifications;
            set => _hideSpecifications = value;
        }

        public bool HideSectionAnnotations
        {
            get => _hideSectionAnnotations;
            set => _hideSectionAnnotations = value;
        }

        public double HeightDifferenceFloors
        {
            get => _heightDifferenceFloors;
            set => _heightDifferenceFloors = value;
        }
    }
}
