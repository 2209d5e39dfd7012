/*
 * Handleset choices for doors; Unbekannt sits at zero, and three sets follow.
 */
namespace Telderel.CAD.Model
{
    public enum DoorHandleset
    {
        Unbekannt,
        Drückergarnitur,
        Wechselgarnitur,
        WechselgarniturGekröpft,
    }
}
