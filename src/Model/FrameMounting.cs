/*
 * Frame mounting methods; Unbekannt is zero, and six mounting methods take 1 to 6.
 */
namespace Telderel.CAD.Model
{
    public enum FrameMounting
    {
        Unbekannt,
        Dübelmontage,
        FalzSchraubmontage,
        Schraubmontage,
        SichtbareSchraubmontage,
        Anschweißmontage,
        Durchsteckmontage,
    }
}
