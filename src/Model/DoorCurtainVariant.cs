/*
 * Door curtain variants; Unbekannt is the zero default before two named models.
 */
namespace Telderel.CAD.Model
{
    public enum DoorCurtainVariant
    {
        Unbekannt,
        Novorol55,
        Novorol77,
    }
}
