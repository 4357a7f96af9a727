/*
 * Builds a one-page A4 receipt from a QuittungsblockViewModel, all within its constructor. Each
 * text line becomes a label in a single report header band, and the labels are stacked top to
 * bottom by a running offset. Zeile places a label at the current offset and moves the offset down
 * one row, while blank rows are made by advancing the offset directly. Betrag joins the euro and
 * cent parts of each amount. The band height is set last from the final offset, so every line must
 * be added before that step.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using Rendazo.MeinGeld.Services.Dialogs.Quittungsblock;

namespace Rendazo.MeinGeld.Services.PrintEngine.Reports.Dialogs
{
    /// <summary>
    /// Die Quittung des Quittungsblocks (A4): Nummer, Datum und Steuernummer, Netto, MwSt und Gesamtbetrag
    /// (auch in Worten), Aussteller, Empfänger und Zweck, wie sie im <see cref="QuittungsblockViewModel"/> stehen.
    /// </summary>
    public class QuittungsblockReport : XtraReport
    {
        #region Fields

        /// <summary>
        /// Label width; it fits inside the 707 units left between the two 60-unit margins of the
        /// 827-wide page.
        /// </summary>
        private const int Breite = 650;
        private const int Zeilenhoehe = 22;
        private readonly ReportHeaderBand _kopf = new ReportHeaderBand();
        /// <summary>
        /// Top of the next label: it starts at 0 and grows by 22 for every line or blank row.
        /// </summary>
        private int _y;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor: baut die Quittung aus den Angaben des Dialogs.
        /// </summary>
        public QuittungsblockReport(QuittungsblockViewModel quittung)
        {
            PaperKind = PaperKind.A4;
            Margins = new Margins(60, 60, 60, 60);
            PageWidth = 827;
            PageHeight = 1169;
            Bands.AddRange(new Band[] { _kopf });

            // Without a home currency the suffix is empty, and the amount lines then end in a bare
            // space.
            string waehrung = quittung.Hauswaehrung?.Kuerzel ?? string.Empty;
            Zeile("Quittung", 16f, true);
            Zeile("Nr. " + quittung.Nummer);
            Zeile("Datum: " + quittung.SelectedDate.ToString("dd.MM.yyyy", CultureInfo.CurrentCulture));
            // Without a tax number this line is skipped and everything below it moves up one row.
            if (!string.IsNullOrEmpty(quittung.Steuernr))
            {
                Zeile("Steuernummer: " + quittung.Steuernr);
            }
            _y += Zeilenhoehe;
            Zeile("Nettobetrag: " + Betrag(quittung.NettobetragEuro, quittung.NettobetragCent) + " " + waehrung);
            Zeile("zzgl. " + quittung.MwstValue.ToString("N2", CultureInfo.CurrentCulture) + " % MwSt: " + Betrag(quittung.MwstBetragEuro, quittung.MwstBetragCent) + " " + waehrung);
            Zeile("Gesamtbetrag: " + Betrag(quittung.GesamtbetragEuro, quittung.GesamtbetragCent) + " " + waehrung, 11f, true);
            Zeile("in Worten: " + quittung.GesamtbetragWort);
            _y += Zeilenhoehe;
            Zeile("von: " + (quittung.Von?.AuswahlAnzeige ?? string.Empty));
            Zeile("an: " + (quittung.SelectedEmpfaengerAdresse?.AuswahlAnzeige ?? string.Empty));
            Zeile("für: " + quittung.Fuer);
            _y += 3 * Zeilenhoehe;
            Zeile("Ort/Datum, Unterschrift des Empfängers");
            // The band must enclose every label: sixteen rows without a tax number give 16 × 22 =
            // 352, and with one the height is 374.
            _kopf.HeightF = _y;
        }

        #endregion

        #region Private Methoden

        private static string Betrag(decimal euro, string cent)
        {
            // Gives the euro part without decimals, then the culture's decimal separator, then the
            // cent text unchanged. Under German culture, 1234 and "50" give "1.234,50", and an
            // empty cent gives "1.234,00".
            return euro.ToString("N0", CultureInfo.CurrentCulture) + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + (string.IsNullOrEmpty(cent) ? "00" : cent);
        }

        private void Zeile(string text, float groesse = 10f, bool fett = false)
        {
            _kopf.Controls.Add(new XRLabel
            {
                Text = text,
                Font = new Font("Arial", groesse, fett ? FontStyle.Bold : FontStyle.Regular),
                LocationFloat = new PointFloat(0, _y),
                SizeF = new SizeF(Breite, Zeilenhoehe),
                Multiline = true
            });
            _y += Zeilenhoehe;
        }

        #endregion
    }
}
