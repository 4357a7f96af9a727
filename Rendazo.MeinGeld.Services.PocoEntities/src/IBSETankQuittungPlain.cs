using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Declares the fields of one BSETankQuittung record: Fahrzeug and Tankstelle, each given both
    /// as a nullable id and as text, a date, several nullable decimals, a Vollgetankt flag and a
    /// note. Each string has SetXSafe overloads returning bool.
    /// </summary>
    public interface IBSETankQuittungPlain
    {
        int BSETankQuittungID { get; set; }

        Nullable<int> FahrzeugID { get; set; }

        System.String Fahrzeug { get; set; }

        bool SetFahrzeugSafe(System.String newContent);

        bool SetFahrzeugSafe(System.String newContent, bool exceptOnCut);

        Nullable<System.DateTime> Datum { get; set; }

        Nullable<decimal> KilometerGesamt { get; set; }

        Nullable<decimal> Tageskilometer { get; set; }

        /// <summary>
        /// Liter, GesamtPreis and LiterPreis are independent properties here. Lifted arithmetic
        /// such as Liter * LiterPreis gives null when either operand is null; for example, 40m *
        /// null is null.
        /// </summary>
        Nullable<decimal> Liter { get; set; }

        Nullable<decimal> GesamtPreis { get; set; }

        Nullable<decimal> LiterPreis { get; set; }

        Nullable<bool> Vollgetankt { get; set; }

        System.String Notiz { get; set; }

        bool SetNotizSafe(System.String newContent);

        bool SetNotizSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> Kraftstoff { get; set; }

        System.String Tankstelle { get; set; }

        bool SetTankstelleSafe(System.String newContent);

        bool SetTankstelleSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> TankstelleID { get; set; }

        byte[] SSMA_TimeStamp { get; set; }
    }
}
