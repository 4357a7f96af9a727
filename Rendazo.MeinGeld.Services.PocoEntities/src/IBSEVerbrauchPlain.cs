using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Declares one BSEVerbrauch record: a Zaehler as a nullable id and as text, a date, nullable
    /// decimals ZaehlerAnzeige and Verbrauch, two nullable flags and a note, with SetXSafe
    /// overloads for each string. No relation between ZaehlerAnzeige and Verbrauch is expressed in
    /// this contract.
    /// </summary>
    public interface IBSEVerbrauchPlain
    {
        int BSEVerbrauchID { get; set; }

        Nullable<int> ZaehlerID { get; set; }

        System.String Zaehler { get; set; }

        bool SetZaehlerSafe(System.String newContent);

        bool SetZaehlerSafe(System.String newContent, bool exceptOnCut);

        Nullable<System.DateTime> Datum { get; set; }

        Nullable<decimal> ZaehlerAnzeige { get; set; }

        Nullable<bool> Versorgerablese { get; set; }

        System.String Notiz { get; set; }

        bool SetNotizSafe(System.String newContent);

        bool SetNotizSafe(System.String newContent, bool exceptOnCut);

        Nullable<decimal> Verbrauch { get; set; }

        Nullable<bool> ZaehlerOffsetChanged { get; set; }

        byte[] SSMA_TimeStamp { get; set; }
    }
}
