/*
 * Enumerates three frame cover profile sets with explicit integer values.
 */
namespace Telderel.CAD.Model
{
    public enum FrameCoverProfileSet
    {
        /// <summary>
        /// Being zero, Ohne is the default for any unassigned value.
        /// </summary>
        Ohne = 0,
        Standard = 1,
        Breit = 2
    }
}
