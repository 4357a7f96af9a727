/*
 * Declares the plain property contract for a Version entity with three string properties and a
 * byte-array SSMA_TimeStamp. Each string property has a one-argument and a two-argument SetXSafe
 * overload that returns bool.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse Version
    /// </summary>
    public interface IVersionPlain
    {
        String Modul { get; set; }
        bool SetModulSafe(String newContent);
        bool SetModulSafe(String newContent, bool exceptOnCut);
        String Version1 { get; set; }
        bool SetVersion1Safe(String newContent);
        bool SetVersion1Safe(String newContent, bool exceptOnCut);
        String DBVersion { get; set; }
        bool SetDBVersionSafe(String newContent);
        bool SetDBVersionSafe(String newContent, bool exceptOnCut);
        Byte[] SSMA_TimeStamp { get; set; }
    }
}
