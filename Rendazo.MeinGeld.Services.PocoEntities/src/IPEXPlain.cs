/*
 * Declares get/set properties with no key or string members: a required Datum and ten non-nullable
 * decimals, Jahr1 to Jahr10, so every slot always holds a value.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IPEXPlain
    {
        DateTime Datum { get; set; }
        decimal Jahr1 { get; set; }
        decimal Jahr2 { get; set; }
        decimal Jahr3 { get; set; }
        decimal Jahr4 { get; set; }
        decimal Jahr5 { get; set; }
        decimal Jahr6 { get; set; }
        decimal Jahr7 { get; set; }
        decimal Jahr8 { get; set; }
        decimal Jahr9 { get; set; }
        decimal Jahr10 { get; set; }
        byte[] SSMA_TimeStamp { get; set; }

    }
}
