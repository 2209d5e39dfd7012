/*
 * Door glazing options; Ohne is zero, and four glazing kinds follow it.
 */
namespace Telderel.CAD.Model
{
    public enum DoorGlazing
    {
        Ohne,
        Normverglasung,
        Rundverglasung,
        Rautenverglasung,
        Sonderverglasung,
    }
}
