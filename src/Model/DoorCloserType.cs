/*
 * Door closer type options; Ohne is zero, the value of a new field.
 */
namespace Telderel.CAD.Model
{
    public enum DoorCloserType
    {
        Ohne,
        Gleitschiene,
        Gestänge,
        Integriert,
        Bodentürschließer,
    }
}
