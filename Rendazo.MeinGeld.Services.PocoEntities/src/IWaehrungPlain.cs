/*
 * Declares the plain property contract for a Waehrung entity. Apart from the int WaehrungID, every
 * value is nullable or a reference type, including Kurs, Faktor and the bool? flags. Each of the
 * six string properties has a one-argument and a two-argument SetXSafe overload that returns bool.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse Waehrung
    /// </summary>
    public interface IWaehrungPlain
    {
        int WaehrungID { get; set; }
        String Bezeichnung { get; set; }
        bool SetBezeichnungSafe(String newContent);
        bool SetBezeichnungSafe(String newContent, bool exceptOnCut);
        String Kuerzel { get; set; }
        bool SetKuerzelSafe(String newContent);
        bool SetKuerzelSafe(String newContent, bool exceptOnCut);
        String Symbol { get; set; }
        bool SetSymbolSafe(String newContent);
        bool SetSymbolSafe(String newContent, bool exceptOnCut);
        Decimal? Kurs { get; set; }
        String WKN { get; set; }
        bool SetWKNSafe(String newContent);
        bool SetWKNSafe(String newContent, bool exceptOnCut);
        String ISIN { get; set; }
        bool SetISINSafe(String newContent);
        bool SetISINSafe(String newContent, bool exceptOnCut);
        /// <summary>
        /// Nullable bools, so each of these flags has three states: true, false or unset.
        /// </summary>
        bool? HausWaehrung { get; set; }
        bool? EWU { get; set; }
        DateTime? EWUSeit { get; set; }
        bool? Pseudowaehrung { get; set; }
        Int32? Aktualisieren { get; set; }
        String UnterEinheit { get; set; }
        bool SetUnterEinheitSafe(String newContent);
        bool SetUnterEinheitSafe(String newContent, bool exceptOnCut);
        /// <summary>
        /// A separate nullable int next to UnterEinheit; the interface defines no relation between
        /// the two.
        /// </summary>
        Int32? Faktor { get; set; }
        Byte[] SSMA_TimeStamp { get; set; }
    }
}
