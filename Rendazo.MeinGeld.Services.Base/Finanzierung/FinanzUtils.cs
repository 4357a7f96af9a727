namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Tageszahlen der Kreditberechnung: jedes Jahr hat 360 Tage, jeder Monat 30 (30/360). Die
    /// Tageszahl eines Datums ist Jahr * 360 + Monat * 30 + Tag, der 31. zählt als 30.
    /// </summary>
    public static class FinanzUtils
    {
        #region Tageszahlen

        /// <summary>
        /// Die Tageszahl eines Datums; der Monatsletzte zählt als 30.
        /// </summary>
        public static int DateToInt(this DateTime datum)
        {
            var tag = datum.Day == DateTime.DaysInMonth(datum.Year, datum.Month) ? 30 : datum.Day;
            return datum.Year * 360 + datum.Month * 30 + tag;
        }

        /// <summary>
        /// Zerlegt eine Tageszahl in Jahr, Monat und Tag (Tag 1 bis 30).
        /// </summary>
        public static void DecodeIntDate(int datum, out int jahr, out int monat, out int tag)
        {
            jahr = (datum - 31) / 360;
            var rest = datum - jahr * 360;
            monat = (rest - 1) / 30;
            tag = rest - monat * 30;
        }

        /// <summary>
        /// Das Datum einer Tageszahl; Tag 30 im Februar wird der Monatsletzte.
        /// </summary>
        public static DateTime IntDateToDateTime(this int datum)
        {
            DecodeIntDate(datum, out var jahr, out var monat, out var tag);
            return EncodeDatum(jahr, monat, tag);
        }

        /// <summary>
        /// Das Kalenderdatum einer Tageszahl.
        /// </summary>
        public static DateTime IntDateToReal(int datum)
        {
            return IntDateToDateTime(datum);
        }

        /// <summary>
        /// Erstellt ein Datum; Monate über 12 gehen ins Folgejahr, ein Tag über dem Monatsende wird
        /// der Monatsletzte.
        /// </summary>
        public static DateTime EncodeDatum(int jahr, int monat, int tag)
        {
            jahr += (monat - 1) / 12;
            monat = (monat - 1) % 12 + 1;
            if (monat < 1)
            {
                monat += 12;
                jahr--;
            }

            tag = Math.Max(1, Math.Min(tag, DateTime.DaysInMonth(jahr, monat)));
            return new DateTime(jahr, monat, tag);
        }

        /// <summary>
        /// Die Dauer zwischen zwei Daten in ganzen Monaten (30/360).
        /// </summary>
        public static int GetDauer(DateTime von, DateTime bis)
        {
            return (DateToInt(bis) - DateToInt(von)) / 30;
        }

        /// <summary>
        /// Das Datum plus Monate.
        /// </summary>
        public static DateTime AddMonth(DateTime datum, int monate)
        {
            return datum.AddMonths(monate);
        }

        /// <summary>
        /// Die Tageszahl eines Datums in Textform (aktuelle Kultur).
        /// </summary>
        public static int DateStrToInt(string datum)
        {
            return DateToInt(DateTime.Parse(datum, CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Das Datum ohne Uhrzeit.
        /// </summary>
        public static DateTime NoTime(DateTime datum)
        {
            return datum.Date;
        }

        #endregion

        #region Tilgungsplan

        /// <summary>
        /// Die Zeilen des Tilgungsplans zur Anzeige. Ohne <paramref name="details"/> nur die Zeilen
        /// mit Bewegung, Zinsen oder Tilgung; <paramref name="intervall"/> "jährlich" fasst je Jahr
        /// zusammen, "Kalendertage" zeigt Kalenderdaten, sonst die Zinstage-Daten.
        /// </summary>
        public static IEnumerable<TilgungsplanItem> GetTilgungsplanItems(IHypo hypo, bool details, string intervall)
        {
            var result = new List<TilgungsplanItem>();
            if (hypo == null)
            {
                return result;
            }

            if (hypo.PlanLst.Count == 0)
            {
                hypo.BuildPlan(600);
            }

            var jaehrlich = intervall == "jährlich";
            TilgungsplanItem jahresItem = null;
            foreach (TZahlung zahlung in hypo.PlanLst)
            {
                var z = zahlung.rZahlung;
                var leer = Math.Abs(z.rBewegung) < 0.005 && Math.Abs(z.rZins) < 0.005 && Math.Abs(z.rTilg) < 0.005
                           && Math.Abs(zahlung.Gebuehr) < 0.005;
                if (!details && leer)
                {
                    continue;
                }

                var datum = intervall == "Kalendertage" ? z.dStart : IntDateToDateTime(z.lStart360);
                if (jaehrlich)
                {
                    if (jahresItem == null || jahresItem.Datum.Year != datum.Year)
                    {
                        jahresItem = new TilgungsplanItem { Name = z.KreditName, Datum = new DateTime(datum.Year, 12, 31), Text = datum.Year.ToString(CultureInfo.CurrentCulture) };
                        result.Add(jahresItem);
                    }

                    jahresItem.Zahlung += z.rBewegung;
                    jahresItem.Zins += -z.rZins;
                    jahresItem.Tilgung += -z.rTilg;
                    jahresItem.Kapitalrest = -z.rKapitalRest;
                    jahresItem.Saldo = -z.rSaldo;
                    jahresItem.PlusZins = -z.rZinsVor;
                    jahresItem.Bewegung = jahresItem.Zahlung.ToString("N2", CultureInfo.CurrentCulture);
                    continue;
                }

                result.Add(new TilgungsplanItem
                {
                    Name = z.KreditName,
                    Datum = datum,
                    Text = z.sComment,
                    Bewegung = z.rBewegung.ToString("N2", CultureInfo.CurrentCulture),
                    Zahlung = z.rBewegung,
                    Zins = -z.rZins,
                    Tilgung = -z.rTilg,
                    Kapitalrest = -z.rKapitalRest,
                    Saldo = -z.rSaldo,
                    PlusZins = -z.rZinsVor,
                    Belastung = z.rBewegung + zahlung.Gebuehr,
                });
            }

            return result;
        }

        #endregion
    }
}
