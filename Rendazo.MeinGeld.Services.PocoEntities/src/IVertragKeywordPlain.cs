/*
 * Declares the plain property contract for a VertragKeyword entity. It links an optional KeywordID
 * and VertragID to the value fields Wert, Datum, Betrag, Waehrung and AdresseID, any of which may
 * be null. Wert and Waehrung each have two bool-returning SetXSafe overloads.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse VertragKeyword
    /// </summary>
    public interface IVertragKeywordPlain
    {
        int VertragKeywordID { get; set; }
        Int32? KeywordID { get; set; }
        Int32? VertragID { get; set; }
        String Wert { get; set; }
        bool SetWertSafe(String newContent);
        bool SetWertSafe(String newContent, bool exceptOnCut);
        DateTime? Datum { get; set; }
        Decimal? Betrag { get; set; }
        String Waehrung { get; set; }
        bool SetWaehrungSafe(String newContent);
        bool SetWaehrungSafe(String newContent, bool exceptOnCut);
        Int32? AdresseID { get; set; }
        Byte[] SSMA_TimeStamp { get; set; }
    }
}
