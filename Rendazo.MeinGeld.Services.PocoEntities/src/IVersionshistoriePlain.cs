/*
 * Declares the plain property contract for a Versionshistorie entity. It has an int
 * VersionshistorieID and a nullable UpdateDatum. Its four string properties each have a pair of
 * bool-returning SetXSafe overloads, and it carries a byte-array SSMA_TimeStamp.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse Versionshistorie
    /// </summary>
    public interface IVersionshistoriePlain
    {
        int VersionshistorieID { get; set; }
        String VonVersion { get; set; }
        bool SetVonVersionSafe(String newContent);
        bool SetVonVersionSafe(String newContent, bool exceptOnCut);
        String NachVersion { get; set; }
        bool SetNachVersionSafe(String newContent);
        bool SetNachVersionSafe(String newContent, bool exceptOnCut);
        /// <summary>
        /// Nullable, so implementers must accept an entry without a date.
        /// </summary>
        DateTime? UpdateDatum { get; set; }
        String Produkt { get; set; }
        bool SetProduktSafe(String newContent);
        bool SetProduktSafe(String newContent, bool exceptOnCut);
        String ProgrammVersion { get; set; }
        bool SetProgrammVersionSafe(String newContent);
        bool SetProgrammVersionSafe(String newContent, bool exceptOnCut);
        Byte[] SSMA_TimeStamp { get; set; }
    }
}
