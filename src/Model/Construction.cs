/*
 * Defines the abstract base for door constructions: it holds wall-opening, wall and floor
 * dimensions with default values, a set of internal drafting flags, and an overridable Draw hook
 * that adds drawing commands for a view at a location. The XmlInclude attributes let XML
 * serialization read and write the listed derived construction types through a reference typed as
 * this base class.
 */
using Telderel.CAD.Drafting;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telderel.CAD.Model
{
    /// <summary>
    /// A construction of sectional or rolling door.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(SectionalDoorConstruction))]
    [XmlInclude(typeof(RollerDoorConstruction))]
    [XmlInclude(typeof(SteelDoorConstruction))]
    [XmlInclude(typeof(HingedGarageDoorConstruction))]
    [XmlInclude(typeof(TubularFrameConstruction))]
    public abstract class Construction
    {
        /// <summary>
        /// These defaults give a new construction usable dimensions before any are set; the setters
        /// below accept any value, including zero or negative.
        /// </summary>
        private double _wallOpeningWidth = 2500;
        private double _wallOpeningHeight = 2125;
        private double _wallThickness = 210;
        private double _floorThickness = 240;
        private DraftingOptions _options;

        /// <summary>
        /// Creates an instance of the construction class.
        /// </summary>
        public Construction() { }

        public double WallOpeningWidth
        {
            get { return _wallOpeningWidth; }
            set { _wallOpeningWidth = value; }
        }

        public double WallOpeningHeight
        {
            get { return _wallOpeningHeight; }
            set { _wallOpeningHeight = value; }
        }

        public double WallThickness
        {
            get { return _wallThickness; }
            set { _wallThickness = value; }
        }

        public double FloorThickness
        {
            get { return _floorThickness; }
            set { _floorThickness = value; }
        }

        /// <summary>
        /// Being internal, this property is skipped by XmlSerializer, which handles only public
        /// members, so drafting flags are not saved with the model.
        /// </summary>
        internal DraftingOptions Options { get => _options; set => _options = value; }

        /// <summary>
        /// Draws the construction using the specified drawing commands.
        /// </summary>
        /// <param name="commands">The drawing commands.</param>
        public virtual void Draw(List<Command> commands, Cabinet.Views views, XY location, object data)
        {
        }

        /// <summary>
        /// The values are bit flags meant to be combined; for example Mirror | ContinousLinetype
        /// gives 5, and each flag is tested with a bitwise AND.
        /// </summary>
        [Flags]
        internal enum DraftingOptions
        {
            None = 0,
            Mirror = 1 << 0, // Mirror horizontally
            HideProjection = 1 << 1,
            ContinousLinetype = 1 << 2,
        }
    }
}
