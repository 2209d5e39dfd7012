/*
 * Frame kinds; Unbekannt is zero, and the six numbered Blockzarge types follow plain Blockzarge as
 * separate values 8 to 13.
 */
namespace Telderel.CAD.Model
{
    public enum FrameKind
    {
        Unbekannt,
        Eckzarge,
        ZweiteiligeUmfassungszarge,
        Umfassungszarge,
        Gegenzarge,
        Ergänzungszarge,
        Klemmzarge,
        Blockzarge,
        BlockzargeTyp1, 
        BlockzargeTyp2,
        BlockzargeTyp3,
        BlockzargeTyp4,
        BlockzargeTyp5,
        BlockzargeTyp6,
    }
}
