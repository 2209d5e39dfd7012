/*
 * Section flags, one bit each, so a door can combine several; Bodensektion | Kopfsektion, for
 * example, gives 9.
 */
using System;

namespace Telderel.CAD.Model
{
    [Flags]
    public enum SectionModel
    {
        Unbekannt = 0,
        Bodensektion = 1,
        Schlosssektion = 2,
        Mittelsektion = 4,
        Kopfsektion = 8,
        Schlupftürbodensektion = 16,
        Schlupftürschlosssektion = 32,
        Schlupftürmiddelsektion = 64,
        Schlupftürkopfsektion = 128
    }
}
