/*
 * Track guidance codes; Unbekannt is zero, and three codes take 1 to 3.
 */
namespace Telderel.CAD.Model
{
    public enum TrackGuidance
    {
        Unbekannt,
        BD20,
        BD30,
        BD40
    }
}
