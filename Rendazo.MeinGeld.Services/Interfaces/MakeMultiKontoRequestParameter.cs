using System.Collections.Generic;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Parameter von <see cref="ITransactionServices.MakeMultiKontoRequest"/>.
    /// </summary>
    public class MakeMultiKontoRequestParameter
    {
        /// <summary>
        /// Nur Konten abfragen, ohne Währungs- und Wertpapierkurse
        /// </summary>
        public bool NurKonten { get; set; }

        /// <summary>
        /// Vor dem Senden die Kontenauswahl zeigen
        /// </summary>
        public bool ShowAccountChooser { get; set; }

        /// <summary>
        /// Die Auswahl der Kontenauswahl aus den Einstellungen wiederherstellen
        /// </summary>
        public bool RestoreSelectionFromConfig { get; set; }

        /// <summary>
        /// Schlüssel, unter dem die Auswahl in den Einstellungen steht
        /// </summary>
        public string RestoreConfigString { get; set; }

        /// <summary>
        /// Bestandsabfragen auch ohne die Kontoeinstellung "automatische Bestandsabfrage" senden
        /// </summary>
        public bool MakeBestandsabfrage { get; set; }

        /// <summary>
        /// Die zu sendenden Abfragen; ohne Angabe die Umsatzabfrage
        /// </summary>
        public TransactionType[] TransactionTypes { get; set; }

        /// <summary>
        /// Die abzufragenden Konten; ohne Angabe wählt der Anwender in der Kontenauswahl
        /// </summary>
        public IList<Konto> SelectedKonten { get; set; }

        /// <summary>
        /// Die Kurs-Scheinkonten übernehmen ihren zuletzt gewählten Zustand
        /// </summary>
        public bool UseStateForServices { get; set; }
    }
}
