/*
 * Emergency exit device options; Ohne is zero, and two devices follow.
 */
namespace Telderel.CAD.Model
{
    public enum EmergencyExitDevice
    {
        Ohne,
        Druckstange,
        Panikstange
    }
}
