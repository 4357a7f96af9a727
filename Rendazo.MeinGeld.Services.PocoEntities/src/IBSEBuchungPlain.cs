/*
 * Declares the read/write data of one BSEBuchung record: nullable ids (KontoID, EmpfaengerID,
 * KategorieID, ArtID, SplittID), a date, a nullable amount and MwSt, and three strings, each with
 * two SetXSafe overloads whose bool result the implementer defines. Betrag and MwSt are
 * Nullable<decimal>, so lifted arithmetic such as Betrag * MwSt is null whenever either operand is
 * null.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBSEBuchungPlain
    {
        int BSEBuchungID { get; set; }

        Nullable<int> KontoID { get; set; }

        Nullable<int> EmpfaengerID { get; set; }

        Nullable<int> KategorieID { get; set; }

        System.String Empfaenger { get; set; }

        bool SetEmpfaengerSafe(System.String newContent);

        bool SetEmpfaengerSafe(System.String newContent, bool exceptOnCut);

        Nullable<System.DateTime> Datum { get; set; }

        Nullable<decimal> Betrag { get; set; }

        System.String Verwendung { get; set; }

        bool SetVerwendungSafe(System.String newContent);

        bool SetVerwendungSafe(System.String newContent, bool exceptOnCut);

        System.String Art { get; set; }

        bool SetArtSafe(System.String newContent);

        bool SetArtSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> ArtID { get; set; }

        Nullable<decimal> MwSt { get; set; }

        Nullable<int> SplittID { get; set; }

        byte[] SSMA_TimeStamp { get; set; }
    }
}
