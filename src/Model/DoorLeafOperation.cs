/*
 * Door leaf operation choices; members marked Obsolete still compile but raise a warning wherever
 * code references them, and all keep implicit sequential values.
 */
using System;

namespace Telderel.CAD.Model
{
    public enum DoorLeafOperation
    {
        Unbekannt,
        Handbetätigt,
        Novoport,

        [Obsolete("Replaced by Novomatic 443")]
        Novomatic423,

        [Obsolete("Replaced by Novomatic 573S")]
        Novomatic563S,

        Novomatic823S,

        Novomatic443,

        Novomatic573S
    }
}
