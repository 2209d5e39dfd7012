/*
 * Frame core filling choices; Unbekannt is zero, and four fillings follow.
 */
namespace Telderel.CAD.Model
{
    public enum FrameCoreFilling
    {
        Unbekannt,
        Mörtel,
        Mineralwolle,
        Brandschutzschaum,
        Gipskartonstreifen,
    }
}
