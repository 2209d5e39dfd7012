/*
 * Slat model choices; Unbekannt is zero, then three models.
 */
namespace Telderel.CAD.Model
{
    public enum SlatModel
    {
        Unbekannt,
        Standard,
        Vision,
        Vented,
    }
}
