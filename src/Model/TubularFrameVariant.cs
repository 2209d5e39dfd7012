/*
 * Tubular frame variants; the interior door drawing sheet maps five of the seven named ones to
 * material text.
 */
namespace Telderel.CAD.Model
{
    public enum TubularFrameVariant
    {
        Unbekannt,
        AluRS,
        AluT30,
        AluT90,
        AluT0,
        AluEI30,
        StlRS,
        StlT30,
    }
}
