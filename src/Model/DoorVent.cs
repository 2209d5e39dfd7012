/*
 * Door vent options; Ohne is zero, then two vent kinds.
 */
namespace Telderel.CAD.Model
{
    public enum DoorVent
    {
        Ohne,
        Stahl,
        Gitter338x132,
    }
}
