using System;
using System.Windows;
using Rendazo.MeinGeld.Services.LicenseAccess;

namespace Rendazo.MeinGeld.Services.Hinweise
{
    /// <summary>
    /// Zeigt Hinweise an und gibt die Antwort des Benutzers zurück. Angezeigt wird über
    /// <see cref="Anzeige"/>; ohne eigene Anzeige als Meldungsfenster.
    /// </summary>
    public static partial class HinweisProvider
    {
        /// <summary>
        /// Zeigt einen Hinweis mit dem eingesetzten Wert und gibt die Antwort zurück (der Start setzt sie;
        /// null = Meldungsfenster).
        /// </summary>
        public static Func<Hinweis, string, HinweisResult> Anzeige { get; set; }

        /// <summary>
        /// Zeigt den Hinweis.
        /// </summary>
        /// <param name="hinweis">Hinweis aus <see cref="HinweisKonstanten"/></param>
        /// <returns>Antwort des Benutzers</returns>
        public static HinweisResult Show(Hinweis hinweis)
        {
            return Show(hinweis, null);
        }

        /// <summary>
        /// Zeigt den Hinweis mit dem Wert <paramref name="wert"/> für den Platzhalter.
        /// </summary>
        /// <param name="hinweis">Hinweis aus <see cref="HinweisKonstanten"/></param>
        /// <param name="wert">Wert für den Platzhalter {0}</param>
        /// <returns>Antwort des Benutzers</returns>
        public static HinweisResult Show(Hinweis hinweis, string wert)
        {
            if (hinweis == null)
            {
                throw new ArgumentNullException(nameof(hinweis));
            }
            return Anzeige != null ? Anzeige(hinweis, wert) : ShowMessageBox(hinweis, wert);
        }

        private static HinweisResult ShowMessageBox(Hinweis hinweis, string wert)
        {
            MessageBoxButton buttons;
            switch (hinweis.Buttons)
            {
                case HinweisButtons.OKCancel: buttons = MessageBoxButton.OKCancel; break;
                case HinweisButtons.YesNo: buttons = MessageBoxButton.YesNo; break;
                case HinweisButtons.YesNoCancel: buttons = MessageBoxButton.YesNoCancel; break;
                default: buttons = MessageBoxButton.OK; break;
            }
            MessageBoxImage image;
            switch (hinweis.Art)
            {
                case HinweisArt.Frage: image = MessageBoxImage.Question; break;
                case HinweisArt.Warnung: image = MessageBoxImage.Warning; break;
                case HinweisArt.Fehler: image = MessageBoxImage.Error; break;
                default: image = MessageBoxImage.Information; break;
            }
            return (HinweisResult)MessageBox.Show(hinweis.Format(wert), LicenseService.ProduktConfig.ApplikationsName, buttons, image);
        }
    }
}
