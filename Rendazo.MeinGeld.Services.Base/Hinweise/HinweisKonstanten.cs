namespace Rendazo.MeinGeld.Services.Hinweise
{
    /// <summary>
    /// Die Hinweise des Programms (Text, Art, Schaltflächen). Die Teile des Programms ergänzen ihre
    /// Hinweise in eigenen Dateien dieser Klasse.
    /// </summary>
    public static partial class HinweisKonstanten
    {
        #region Dialoge

        /// <summary>Allgemeine Meldung, der Text kommt vom Aufrufer.</summary>
        public static readonly Hinweis HHinweisMeldung =
            new Hinweis("{0}");

        /// <summary>Adressen konnten nicht zusammengeführt werden.</summary>
        public static readonly Hinweis HFehlerBeiAdressenZusammenfuehren =
            new Hinweis("Beim Zusammenführen der Adressen ist ein Fehler aufgetreten. Es wurden keine Änderungen gespeichert.", HinweisArt.Fehler);

        /// <summary>Hinweis vor der Auswahl einer Steuerkategorie.</summary>
        public static readonly Hinweis HSteuerkategorie =
            new Hinweis("Bitte beachten Sie: Die Steuerkategorien sind nach der Struktur der Steuererklärung gegliedert. " +
                        "Wählen Sie die Kategorie, unter der die Buchung in der Steuererklärung erscheinen soll.");

        /// <summary>Quittung: Buchung ohne Konto.</summary>
        public static readonly Hinweis HZuerstKontoWaehlen =
            new Hinweis("Bitte wählen Sie zuerst das Konto, auf dem die Buchung erzeugt werden soll.", HinweisArt.Warnung);

        /// <summary>Quittung ohne Betrag.</summary>
        public static readonly Hinweis HZuerstBetragWaehlen =
            new Hinweis("Bitte geben Sie zuerst einen Betrag ein.", HinweisArt.Warnung);

        #endregion

        #region Umbuchungen

        /// <summary>Splittbuchungen können nicht umgebucht werden.</summary>
        public static readonly Hinweis HUmbuchenVonSplittbuchungen =
            new Hinweis("Splittbuchungen können nicht als Ganzes umgebucht werden. Bitte legen Sie die Umbuchung in den einzelnen Splittbuchungen an.", HinweisArt.Warnung);

        /// <summary>Die gewählte Gegenbuchung gehört zu einer Umbuchung auf ein anderes Konto.</summary>
        public static readonly Hinweis HUmbuchungZuAnderemKonto =
            new Hinweis("Die gewählte Gegenbuchung ist bereits eine Umbuchung zum Konto \"{0}\". Soll sie trotzdem als Gegenbuchung verwendet werden?", HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Die gewählte Gegenbuchung hat schon eine Gegenbuchung.</summary>
        public static readonly Hinweis HBuchungHatGegenbuchung =
            new Hinweis("Die gewählte Buchung ist bereits mit einer anderen Gegenbuchung verknüpft. Soll die Verknüpfung ersetzt werden?", HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Nach Änderung des Betrags einer Umbuchung: Gegenbuchung anpassen?</summary>
        public static readonly Hinweis BetragAnGegenbuchungAendern =
            new Hinweis("Der Betrag einer Umbuchung wurde geändert. Soll der Betrag der Gegenbuchung ebenfalls angepasst werden?", HinweisArt.Frage, HinweisButtons.YesNo);

        #endregion
    }
}
