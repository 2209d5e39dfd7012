/*
 * Hinge model choices; Unbekannt is zero, and five models take 1 through 5.
 */
namespace Telderel.CAD.Model
{
    public enum DoorHingeModel
    {
        Unbekannt,
        Anschraubband2tlg,
        Anschraubband3tlg,
        Rollenband3tlg,
        Anschweissband2D,
        Anschweissband3D,
    }
}
