/*
 * A roller door is held as a serializable group of construction, curtain, guide system and
 * specifications, together with project and drawing metadata. The curtain variant given to the
 * constructor is passed to the curtain, the guide system and the specifications, so that the three
 * start out matching. Construction takes no variant. The metadata strings start empty rather than
 * null and are written as XML attributes, while XmlSerializer writes the component objects as
 * child elements.
 */
using Newtonsoft.Json;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
    [Serializable]
    public class RollerDoor
    {
        private RollerDoorConstruction _construction;
        private RollerDoorCurtain _doorCurtain;
        private RollerDoorGuideSystem _guideSystem;
        private RollerDoorSpecifications _specifications;
        private bool _hideSpecifications;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor. Delegating here means a deserialized
        /// door starts with Novorol77 components before its stored properties are applied.
        /// </summary>
        public RollerDoor() : this(DoorCurtainVariant.Novorol77)
        {
        }

        private string _projectName = string.Empty;
        private string _description = string.Empty;
        private string _drawingNumber = string.Empty;
        private string _drawingLanguage = string.Empty;

        /// <summary>
        /// Construction is the only component built without the variant.
        /// </summary>
        public RollerDoor(DoorCurtainVariant doorCurtainVariant)
        {
            _construction = new RollerDoorConstruction();
            _doorCurtain = new RollerDoorCurtain(doorCurtainVariant);
            _guideSystem = new RollerDoorGuideSystem(doorCurtainVariant);
            _specifications = new RollerDoorSpecifications(doorCurtainVariant);
        }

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
        
        public RollerDoorConstruction Construction
        {
            get { return _construction; }
            set { _construction = value; }
        }

        public RollerDoorCurtain DoorCurtain
        {
            get { return _doorCurtain; }
            set { _doorCurtain = value; }
        }

        public RollerDoorGuideSystem GuideSystem
        {
            get { return _guideSystem; }
            set { _guideSystem = value; }
        }
        
        public RollerDoorSpecifications Specifications
        {
            get { return _specifications; }
            set { _specifications = value; }
        }

        public bool HideSpecifications
        {
            get { return _hideSpecifications; }
            set { _hideSpecifications = value; }
        }
    }
}
