/*
 * Declares get/set properties for a record keyed by ProgrammMeldungID. It holds a nullable date,
 * nullable int codes, an optional KontoID reference, three strings with paired Set...Safe
 * overloads, and two nullable bools.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IProgrammMeldungPlain
    {
        int ProgrammMeldungID { get; set; }
        DateTime? Datum { get; set; }
        int? AnzeigeTyp { get; set; }
        int? Klasse { get; set; }
        string Header { get; set; }
        bool SetHeaderSafe(string newContent);
        bool SetHeaderSafe(string newContent, bool exceptOnCut);
        string Meldung { get; set; }
        bool SetMeldungSafe(string newContent);
        bool SetMeldungSafe(string newContent, bool exceptOnCut);
        /// <summary>
        /// Gelesen and Angezeigt are bool?, so each has an unset state besides true and false.
        /// </summary>
        bool? Gelesen { get; set; }
        string Details { get; set; }
        bool SetDetailsSafe(string newContent);
        bool SetDetailsSafe(string newContent, bool exceptOnCut);
        int? AnzeigeVerhalten { get; set; }
        int? KontoID { get; set; }
        bool? Angezeigt { get; set; }
        byte[] SSMA_TimeStamp { get; set; }


    }
}
