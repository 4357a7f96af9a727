/*
 * Holds one row of the rebooking grid: either an account row or a booking row, each filled by its
 * own constructor from the entity's fields into the same display columns. Id and ParentId are set
 * by the factory and link each booking row to its account row.
 */
using System;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog
{
    public class UmbuchungItem
    {
        public int Id { get; set; }

        public int ParentId { get; set; }

        public Konto Konto { get; set; }

        public Buchung Buchung { get; set; }

        public string KontonameValuta { get; set; }

        public string InhaberEmpfaenger { get; set; }

        public string KontonummerIban { get; set; }

        public string BlzBic { get; set; }

        public string Typ { get; set; }

        public decimal? Betrag { get; set; }

        public string Waehrung { get; set; }

        public string Icon { get; set; }

        public string Kategorie1 { get; set; }

        public string Kategorie2 { get; set; }

        public string Kategorie3 { get; set; }

        public string Kategorie4 { get; set; }

        public string Kategorie5 { get; set; }

        /// <summary>
        /// Shows Umbuchung in place of the Keine default for rebookings without a first category;
        /// every other row shows Kategorie1 unchanged. Account rows leave Kategorie1 null and
        /// IsUmbuchung false, so they show null.
        /// </summary>
        public string KategorienameWithUmbuchung => IsUmbuchung && Kategorie1 == "Keine" ? "Umbuchung" : Kategorie1;

        public bool IsUmbuchung { get; set; }

        public bool IsUmbuchungWithGegenbuchung { get; set; }

        public string GegenbuchungKontoName { get; set; }

        /// <summary>
        /// Set by the factory: true for every second account row and for that account's booking
        /// rows.
        /// </summary>
        public bool AlternationCount { get; set; }

        public bool DrawGray { get; set; }

        public bool Kursiv { get; set; }

        /// <summary>
        /// Account row: Buchung, Betrag and all categories stay unset. Both konto and its Kontotyp
        /// are dereferenced, so neither may be null.
        /// </summary>
        public UmbuchungItem(Konto konto)
        {
            Konto = konto;
            KontonameValuta = konto.Kontoname;
            InhaberEmpfaenger = konto.Kontoinhaber;
            KontonummerIban = konto.Kontonummer;
            BlzBic = konto.BLZ;
            Typ = konto.Kontotyp.Bezeichnung;
            Icon = konto.Logo;
        }

        /// <summary>
        /// Booking row: Konto stays null, which is how the view model tells the two kinds of row
        /// apart. current is the source account the dialog was opened for.
        /// </summary>
        public UmbuchungItem(Buchung buchung, Konto current)
        {
            Buchung = buchung;
            KontonameValuta = buchung.ValutaDisplayText;
            InhaberEmpfaenger = buchung.Empfaenger;
            KontonummerIban = buchung.EmpfKontonummer;
            BlzBic = buchung.EmpfBLZ;
            // Line breaks in the purpose text are replaced by spaces so it reads on one line; null
            // or empty text becomes an empty string.
            Typ = !string.IsNullOrEmpty(buchung.Verwendungszweck) ? buchung.Verwendungszweck.Replace(Environment.NewLine, " ") : string.Empty;
            Betrag = buchung.Betrag;
            Waehrung = buchung.WaehrungSymbol;

            // Gray marks a booking that is already a rebooking with a counter-booking, or a
            // rebooking without one whose counter-account is some account other than current.
            // SetSelectedItem skips gray rows when choosing the start selection.
            if (buchung.IsUmbuchungWithGegenbuchung)
            {
                DrawGray = true;
            }
            if (buchung.IsUmbuchungWithoutGegenbuchung && buchung.GegenkontoID != current.KontoID)
            {
                DrawGray = true;

            }
            Kursiv = buchung.BuchungstypEnum == Base.Enums.BuchungsTyp.Forderung;
            
            // Missing categories read Keine, which KategorienameWithUmbuchung relies on.
            Kategorie1 = buchung.Kategorie1?.Kategoriename ?? "Keine";
            Kategorie2 = buchung.Kategorie2?.Kategoriename ?? "Keine";
            Kategorie3 = buchung.Kategorie3?.Kategoriename ?? "Keine";
            Kategorie4 = buchung.Kategorie4?.Kategoriename ?? "Keine";
            Kategorie5 = buchung.Kategorie5?.Kategoriename ?? "Keine";

            IsUmbuchung = buchung.IsUmbuchung;
            IsUmbuchungWithGegenbuchung = buchung.IsUmbuchungWithGegenbuchung;
            if (IsUmbuchung && buchung.GegenKonto != null)
            {
                GegenbuchungKontoName = buchung.GegenKonto.Kontoname;
            }
        }
    }
}
