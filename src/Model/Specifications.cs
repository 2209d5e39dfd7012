/*
 * Abstract base for product specifications. It holds a product name, order width and height, an
 * order size string and a standard-size flag. It adds a helper that formats the size and a Draw
 * hook that adds nothing unless a subclass overrides it. The XmlInclude attributes let
 * XmlSerializer handle the listed subclasses wherever a member typed as Specifications is
 * serialized.
 */
using Newtonsoft.Json.Linq;
using Telderel.CAD.Cabinet;
using Telderel.CAD.Drafting;
using Telderel.CAD.Properties;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using WW.Drawing;
using WW.Math;

namespace Telderel.CAD.Model
{
    [Serializable]
    [XmlInclude(typeof(SectionalDoorSpecifications))]
    [XmlInclude(typeof(RollerDoorSpecifications))]
    [XmlInclude(typeof(SteelDoorSpecifications))]
    [XmlInclude(typeof(HingedGarageDoorSpecifications))]
    [XmlInclude(typeof(TubularFrameSpecifications))]
    public abstract class Specifications
    {
        // declarations
        private string _productName = string.Empty;
        /// <summary>
        /// Base defaults of 2500 wide x 2125 high; subclasses such as side doors overwrite them in
        /// their constructors.
        /// </summary>
        private double _orderHeight = 2125;
        private double _orderWidth = 2500;
        private string _orderSize = string.Empty;
        /// <summary>
        /// True by default, so GetOrderSize adds no special-size note until this flag is cleared.
        /// </summary>
        private bool _standardSize = true;

        protected Specifications() { }


        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }


        public double OrderWidth
        {
            get { return _orderWidth; }
            set { _orderWidth = value; }
        }


        public double OrderHeight
        {
            get { return _orderHeight; }
            set { _orderHeight = value; }
        }


        /// <summary>
        /// Stored exactly as set; GetOrderSize neither reads nor updates it.
        /// </summary>
        public string OrderSize
        {
            get { return _orderSize; }
            set { _orderSize = value; }
        }


        public bool StandardSize
        {
            get { return _standardSize; }
            set { _standardSize = value; }
        }


        // Helper
        public string GetOrderSize()
        {
            // Width comes first, so the base defaults give "2500x2125".
            string orderSize = string.Format("{0}x{1}", OrderWidth.ToString(), OrderHeight.ToString());
            // For a non-standard size, the localized special-size text is appended in parentheses
            // after a space.
            if (!StandardSize)
            {
                orderSize += string.Format(" ({0})", Resources.SpecialSize);
            }

            return orderSize;
        }


        /// <summary>
        /// Empty here, so a subclass without an override contributes no drawing commands.
        /// </summary>
        public virtual void Draw(List<Command> commands, Cabinet.Views views, XY location,
            object data)
        {

        }
    }
}
