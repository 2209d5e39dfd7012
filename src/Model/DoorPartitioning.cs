/*
 * Door partitioning choices: Unknown at zero, then single and double swing.
 */
namespace Telderel.CAD.Model
{
    public enum DoorPartitioning
    {
        Unknown,
        SingleSwing,
        DoubleSwing,
    }
}
