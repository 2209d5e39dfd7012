/*
 * Sheet variants that drawing sheets branch on; None is the zero default.
 */
namespace Telderel.CAD.Cabinet
{
    public enum SheetVariant
    {
        None,
        Assembly,
        Details,
        Shop
    }
}
