/*
 * Builds the display texts for a reminder given as IErinnerungPlain: the plain message, a one-line
 * calendar entry and a multi-line start-page tooltip. Periodic reminders that are not clones get
 * the placeholders in their message expanded with a counter and with the years and months elapsed
 * since their start date. All other reminders show their message unchanged. The calendar and
 * tooltip texts both start from DisplayMeldung and then add the due date or time.
 */
using Rendazo.MeinGeld.Services.PocoEntities.Interfaces.Basis;
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Rendazo.MeinGeld.Services.PocoEntities.HelperClasses
{
    public static class ErinnerungHelper
    {
        public static string DisplayMeldung(IErinnerungPlain erinnerung)
        {
            // A missing KlonID counts as 0, so only non-cloned periodic reminders are expanded
            // here.
            if (erinnerung.Turnus>0 && erinnerung.KlonID.GetValueOrDefault()==0)
            {
                return ReplaceParametersInMeldung(erinnerung, erinnerung.ExecuteCounter);
            }
            return erinnerung.Meldung;
        }

        public static string DisplayMeldungForKalender(IErinnerungPlain erinnerung)
        {
            string result = DisplayMeldung(erinnerung);
            if (!string.IsNullOrEmpty(result))
                result = Regex.Replace(result, @"\s+", " ").Trim();
            if (erinnerung.FaelligAm.HasValue)
            {
                // Uhrzeit-Teil menschenlesbar einschieben (d.h. nicht 00:00 => weglassen).
                if (erinnerung.FaelligAm.Value.TimeOfDay.TotalMinutes > 0)
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} ({1:HH:mm})", result, erinnerung.FaelligAm);
            }

            return result;
        }

        /// <summary>
        /// Ersetze die Parameterzeichen im Meldungstext durch die tatsächlichen Inhalte.
        /// </summary>
        /// <param name="counter">Der bisher gesetzte TodoCounter</param>
        public static string ReplaceParametersInMeldung(IErinnerungPlain erinnerung, int? counter)
        {
            string expandedText;
            if (erinnerung.Turnus <= 0) return erinnerung.Meldung;   // nur periodische Erinnerungen expandieren
            // A missing counter is shown as 1.
            counter = counter ?? 1;

            expandedText = erinnerung.Meldung.Replace("%n%", counter.ToString()).Replace("%N%", counter.ToString());
            if (erinnerung.StartDatum != null)
            {
                // Without a due date, the elapsed values are measured up to today.
                DateTime faellig = (erinnerung.FaelligAm ?? DateTime.Today);
                int calendarYears = faellig.Year - erinnerung.StartDatum.Value.Year;
                // Only year and month count, not the day. For example, with a start in 2020-11 and
                // a due date in 2022-02, calendarYears is 2, months is 2*12+(2-11)=15 and years is
                // 15/12=1.
                int months = (faellig.Year - erinnerung.StartDatum.Value.Year) * 12 + (faellig.Month - erinnerung.StartDatum.Value.Month);
                int years = months / 12;
                expandedText = expandedText.Replace("%yy%", calendarYears.ToString(CultureInfo.InvariantCulture)).Replace("%YY%", calendarYears.ToString(CultureInfo.InvariantCulture));
                expandedText = expandedText.Replace("%y%", years.ToString(CultureInfo.InvariantCulture)).Replace("%Y%", years.ToString(CultureInfo.InvariantCulture));
                expandedText = expandedText.Replace("%m%", months.ToString(CultureInfo.InvariantCulture)).Replace("%M%", months.ToString(CultureInfo.InvariantCulture));
            }

            return expandedText;
        }

        public static string TooltipForStartseite(IErinnerungPlain erinnerung)
        {
            StringBuilder text = new StringBuilder();

            text.Append(DisplayMeldung(erinnerung));
            if (erinnerung.FaelligAm != null)
            {
                text.Append(Environment.NewLine);
                // The due time is shown only when it is not midnight, matching
                // DisplayMeldungForKalender.
                if (erinnerung.FaelligAm.Value.TimeOfDay.TotalMinutes > 0)
                        text.Append(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Fällig am {0:dd.MM.yyyy HH:mm}", erinnerung.FaelligAm));
                else
                    text.Append(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Fällig am {0:dd.MM.yyyy}", erinnerung.FaelligAm));
            }
            // The follow-up line appears only when the reminder date lies after the due date, and
            // it always includes the time.
            if (erinnerung.FaelligAm != null && erinnerung.ErinnernAm != null)
                if (erinnerung.ErinnernAm > erinnerung.FaelligAm)
                {
                    text.Append(Environment.NewLine);
                    text.Append(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Wiedervorlage am {0:dd.MM.yyyy HH:mm}", erinnerung.ErinnernAm));
                }

            return text.ToString();
        }
    }
}
