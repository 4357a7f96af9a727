/*
 * Declares the plain property contract for a Wertpapier entity: the int WertpapierID plus nullable
 * numbers, dates and flags. Each of the eight string properties (Wertpapiername, WKN, ISIN,
 * Ticker, Waehrung, Bemerkung, Basiswert, VTC6_Symbol) has a one-argument and a two-argument
 * SetXSafe overload that returns bool. Waehrung is held as text here, not as an id.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Definition des Interfaces für die Klasse Wertpapier
    /// </summary>
    public interface IWertpapierPlain
    {
        int WertpapierID { get; set; }
        Int32? Wertpapiertyp { get; set; }
        String Wertpapiername { get; set; }
        bool SetWertpapiernameSafe(String newContent);
        bool SetWertpapiernameSafe(String newContent, bool exceptOnCut);
        String WKN { get; set; }
        bool SetWKNSafe(String newContent);
        bool SetWKNSafe(String newContent, bool exceptOnCut);
        String ISIN { get; set; }
        bool SetISINSafe(String newContent);
        bool SetISINSafe(String newContent, bool exceptOnCut);
        String Ticker { get; set; }
        bool SetTickerSafe(String newContent);
        bool SetTickerSafe(String newContent, bool exceptOnCut);
        /// <summary>
        /// PlatzID, LandID, BrancheID and SegmentID are nullable ints, so a Wertpapier may lack any
        /// of these references.
        /// </summary>
        Int32? PlatzID { get; set; }
        Int32? LandID { get; set; }
        Int32? BrancheID { get; set; }
        Int32? SegmentID { get; set; }
        String Waehrung { get; set; }
        bool SetWaehrungSafe(String newContent);
        bool SetWaehrungSafe(String newContent, bool exceptOnCut);
        /// <summary>
        /// Kursfaktor and KursfaktorDatum are separate nullables and can be set independently.
        /// </summary>
        Decimal? Kursfaktor { get; set; }
        DateTime? KursfaktorDatum { get; set; }
        Int32? Nachkommastellen { get; set; }
        DateTime? Emissionsdatum { get; set; }
        Int32? BasisWKN { get; set; }
        /// <summary>
        /// The eight Handle properties are independent nullable ints; the interface gives them no
        /// order or range.
        /// </summary>
        Int32? CloseHandle { get; set; }
        Int32? KassaHandle { get; set; }
        Int32? VolumeHandle { get; set; }
        Int32? OpenHandle { get; set; }
        Int32? HighHandle { get; set; }
        Int32? LowHandle { get; set; }
        Int32? KontraktHandle { get; set; }
        Int32? OIHandle { get; set; }
        String Bemerkung { get; set; }
        bool SetBemerkungSafe(String newContent);
        bool SetBemerkungSafe(String newContent, bool exceptOnCut);
        DateTime? HalbeinkuenfteDatum { get; set; }
        String Basiswert { get; set; }
        bool SetBasiswertSafe(String newContent);
        bool SetBasiswertSafe(String newContent, bool exceptOnCut);
        String VTC6_Symbol { get; set; }
        bool SetVTC6_SymbolSafe(String newContent);
        bool SetVTC6_SymbolSafe(String newContent, bool exceptOnCut);
        /// <summary>
        /// LetztesKursDatum, AktKurs and AktExchRate are separate nullables, so any one of them can
        /// be set without the others.
        /// </summary>
        DateTime? LetztesKursDatum { get; set; }
        Decimal? AktKurs { get; set; }
        Decimal? AktExchRate { get; set; }
        Int32? Aktualisieren { get; set; }
        bool? KursVomKursdienst { get; set; }
        Byte[] SSMA_TimeStamp { get; set; }
    }
}
