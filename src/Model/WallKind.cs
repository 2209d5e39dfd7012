/*
 * Wall kind choices; Unbekannt is zero, and five wall types follow.
 */
namespace Telderel.CAD.Model
{
    public enum WallKind
    {
        Unbekannt,
        MauerwerkBeton,
        SichtmauerwerkSichtbeton,
        Porenbeton,
        StänderwandStahl,
        StänderwandHolz
    }
}
