using System;
using System.Globalization;
using System.Text;
using DevExpress.XtraReports.UI;
using LT5Banking.Response;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    /// <summary>
    /// Bericht für einen elektronischen Kontoauszug im Format 1 (Buchungen): Kopf mit Konto, Auszugsnummer und Zeitraum,
    /// darunter die Zeilen des Auszugs, wie die Bank sie liefert.
    /// </summary>
    public class KontoauszugTyp1Report : XtraReport
    {
        #region ctor

        /// <summary>
        /// Baut den Bericht für den Auszug <paramref name="auszug"/> des Kontos <paramref name="konto"/>.
        /// </summary>
        public KontoauszugTyp1Report(Konto konto, IAcctStatement auszug)
        {
            var kopf = new ReportHeaderBand();
            kopf.Controls.Add(new XRLabel { Text = "Kontoauszug " + auszug.StatementNumber });
            kopf.Controls.Add(new XRLabel { Text = konto.Kontoname });
            kopf.Controls.Add(new XRLabel { Text = string.IsNullOrEmpty(konto.IBAN) ? konto.Kontonummer : konto.IBAN });
            kopf.Controls.Add(new XRLabel { Text = string.Format(CultureInfo.CurrentCulture, "Zeitraum: {0:d} bis {1:d}", auszug.StartDate, auszug.EndDate) });

            // Die Buchungen kommen als Hex-Zeichenfolge; jede Zeile des Textes wird eine Zeile des Berichts.
            var inhalt = Encoding.Default.GetString(Utils.Classes.Utils.HexStringToByteArray(auszug.BinaryData));
            foreach (var zeile in inhalt.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                kopf.Controls.Add(new XRLabel { Text = zeile });
            }

            Bands.Add(kopf);
        }

        #endregion
    }
}
