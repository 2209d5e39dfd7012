/*
 * Opening variants with explicit numbers; 4 and 7 are unused, and the lettered entries a to f
 * occupy 97 through 102.
 */
namespace Telderel.CAD.Model
{
    public enum Opening
    {
        Ohne = 0,
        Variante1 = 1,
        Variante2 = 2,
        Variante3 = 3,
        Variante5 = 5,
        Variante6 = 6,
        Variante8 = 8,
        Variante9 = 9,
        Variante1a = 97,//a
        Variante1b = 98,//b
        Lichtband = 99,//c
        LichtbandC = 100,//d
        LichtbandH = 101,//e
        Lüftungsgitter = 102,//f
    }
}
