/*
 * Declares get/set properties for a record with a required Datum, an optional Id and IdTyp pair,
 * and a Meldung string with paired Set...Safe overloads.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface ILogDBPflegePlain
    {
        int LogDBPflegeID { get; set; }
        DateTime Datum { get; set; }
        int? Id { get; set; }
        int? IdTyp { get; set; }
        string Meldung { get; set; }
        bool SetMeldungSafe(string newContent);
        bool SetMeldungSafe(string newContent, bool exceptOnCut);
        byte[] SSMA_TimeStamp { get; set; }


    }
}
