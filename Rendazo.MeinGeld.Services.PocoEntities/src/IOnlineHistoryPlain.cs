/*
 * Declares get/set properties for a record keyed by OnlineHistoryID, with a nullable Datum and
 * five strings, each paired with two bool-returning Set...Safe overloads.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IOnlineHistoryPlain
    {
        int OnlineHistoryID { get; set; }
        /// <summary>
        /// Konto is a string, not an int key, so it is set through SetKontoSafe or the plain setter
        /// like the other text members.
        /// </summary>
        string Konto { get; set; }
        bool SetKontoSafe(string newContent);
        bool SetKontoSafe(string newContent, bool exceptOnCut);
        DateTime? Datum { get; set; }
        string Aktion { get; set; }
        bool SetAktionSafe(string newContent);
        bool SetAktionSafe(string newContent, bool exceptOnCut);
        string Fehlerstatus { get; set; }
        bool SetFehlerstatusSafe(string newContent);
        bool SetFehlerstatusSafe(string newContent, bool exceptOnCut);
        string Info { get; set; }
        bool SetInfoSafe(string newContent);
        bool SetInfoSafe(string newContent, bool exceptOnCut);
        string MText2 { get; set; }
        bool SetMText2Safe(string newContent);
        bool SetMText2Safe(string newContent, bool exceptOnCut);
        byte[] SSMA_TimeStamp { get; set; }


    }
}
