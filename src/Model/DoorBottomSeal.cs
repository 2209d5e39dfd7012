/*
 * Door bottom seal options; Ohne is the zero default, followed by six seal codes.
 */
namespace Telderel.CAD.Model
{
    public enum DoorBottomSeal
    {
        Ohne,
        RS1,
        RS1x2,
        RS1V,
        RS2,
        RS3,
        DS
    }
}
