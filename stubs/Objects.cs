// Stand-in for the WW.Cad.Model.Objects part of the outside CAD library, which no registry serves.
// Written from the project's call sites: the model layout and the paper-space layouts.
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.Model.Objects
{
    public class DxfLayout
    {
        public string Name { get; set; }
        public bool PaperSpace { get; set; }
        public DxfEntityCollection Entities { get; } = new DxfEntityCollection();
        public DxfUcs Ucs { get; set; } = new DxfUcs();

        /// <summary>Paper width and height in mm, as the DXF layout keeps them.</summary>
        public Vector2D PlotPaperSize { get; set; }
    }

    public class DxfLayoutCollection : DxfNamedCollection<DxfLayout>
    {
        public DxfLayoutCollection() : base(l => l.Name) { }
    }
}
