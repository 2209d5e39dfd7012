/*
 * Spring technology choices; Unbekannt is zero, and three spring setups follow.
 */
namespace Telderel.CAD.Model
{
    public enum SpringTechnology
    {
        Unbekannt,
        Zugfeder,
        TorsionfederVorneliegend,
        TorsionfederHintenliegend
    }
}
