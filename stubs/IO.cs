// Stand-in for the DXF/DWG reading and writing of the outside CAD library, which no registry serves.
// PLACEHOLDER: compiles only; the issue "DXF out and in, DWG out" gives these their work.
using WW.Cad.Model;

namespace WW.Cad.IO
{
    public static class DxfReader
    {
        public static DxfModel Read(Stream stream) => throw new NotImplementedException();
    }

    public class DxfWriter
    {
        public DxfWriter(Stream stream, DxfModel model, bool binary) { }
        public bool AutoCloseStream { get; set; }
        public void Write() => throw new NotImplementedException();
    }

    public class DwgWriter
    {
        public DwgWriter(Stream stream, DxfModel model) { }
        public bool AutoCloseStream { get; set; }
        public void Write() => throw new NotImplementedException();
    }
}
