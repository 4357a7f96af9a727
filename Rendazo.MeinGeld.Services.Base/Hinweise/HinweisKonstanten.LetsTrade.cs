namespace Rendazo.MeinGeld.Services.Hinweise
{
    /// <summary>
    /// Hinweise des Onlinebankings.
    /// </summary>
    public static partial class HinweisKonstanten
    {
        #region Aufträge

        /// <summary>Ein zentral geführter SEPA-Auftrag kann nicht geändert werden.</summary>
        public static readonly Hinweis HAuftragKannNichtGeaendertWerden =
            new Hinweis("Dieser Auftrag wird von der Bank geführt und kann nicht geändert werden.", HinweisArt.Warnung);

        /// <summary>Zum Termin liegen noch Aufträge im Auftragscenter: Ja öffnet das Onlinecenter, Nein bearbeitet trotzdem, Abbrechen bricht ab.</summary>
        public static readonly Hinweis HEintraegeVorhandenFuerTerminId =
            new Hinweis("Zu diesem Auftrag liegen noch nicht gesendete Änderungen im Auftragscenter.\n\nJa: zum Onlinecenter wechseln\nNein: den Auftrag trotzdem bearbeiten\nAbbrechen: nichts tun", HinweisArt.Frage, HinweisButtons.YesNoCancel);

        /// <summary>Ein extern geänderter Auftrag ist gesperrt.</summary>
        public static readonly Hinweis HExternerAuftragGesperrt =
            new Hinweis("Dieser Auftrag wurde außerhalb des Programms geändert und ist gesperrt, bis er mit einer Bestandsabfrage aktualisiert wurde.", HinweisArt.Warnung);

        /// <summary>Vor der Auswahl eines Mandats muss ein Empfänger gewählt sein.</summary>
        public static readonly Hinweis HEmpfaengerauswahlVorMandatsAuswahl =
            new Hinweis("Bitte wählen Sie zuerst den Zahlungspflichtigen aus.", HinweisArt.Warnung);

        /// <summary>Zum Empfänger sind keine Mandate hinterlegt.</summary>
        public static readonly Hinweis HKeineMandateVorhanden =
            new Hinweis("Für diesen Zahlungspflichtigen sind keine Mandate hinterlegt.");

        /// <summary>Die Empfänger der zusammenzuführenden Buchungen unterscheiden sich: Ja öffnet das Zusammenführen der Adressen, Nein führt trotzdem zusammen, Abbrechen bricht ab.</summary>
        public static readonly Hinweis HUnterschiedlicheEmpfaengerZusammenfuehren =
            new Hinweis("Die Buchungen haben unterschiedliche Empfänger.\n\nJa: die Adressen zusammenführen\nNein: die Buchungen trotzdem zusammenführen\nAbbrechen: nicht zusammenführen", HinweisArt.Frage, HinweisButtons.YesNoCancel);

        #endregion

        #region Kontoeinrichtung

        /// <summary>Beim Speichern ist ein Fehler aufgetreten.</summary>
        public static readonly Hinweis HFehlerBeimSpeichernSupport =
            new Hinweis("Beim Speichern ist ein Fehler aufgetreten. Die Änderungen wurden verworfen. Sollte der Fehler erneut auftreten, wenden Sie sich bitte an den Support.", HinweisArt.Fehler);

        /// <summary>Für die Bank liegt eine Aktualisierung der Onlinebanking-Komponente vor.</summary>
        public static readonly Hinweis HLTUpdateForBank =
            new Hinweis("Für Ihre Bank liegt eine Aktualisierung der Onlinebanking-Komponente vor. Bitte installieren Sie sie, bevor Sie das Konto einrichten.");

        /// <summary>Die Bankleitzahl ist unbekannt: Ja richtet online ein, Nein offline, Abbrechen bleibt auf der Seite.</summary>
        public static readonly Hinweis HUnbekannteBLZ =
            new Hinweis("Die Bank \"{0}\" ist nicht bekannt.\n\nJa: trotzdem online einrichten\nNein: das Konto offline führen\nAbbrechen: die Eingabe korrigieren", HinweisArt.Frage, HinweisButtons.YesNoCancel);

        /// <summary>Für die Chipkarte fehlt das Sicherheitsverfahren: Ja wählt die Chipkarte, Nein die Schlüsseldatei.</summary>
        public static readonly Hinweis HHbciSicherheitsVerfahrenFehlt =
            new Hinweis("Für dieses Konto ist kein Sicherheitsverfahren hinterlegt.\n\nJa: Chipkarte\nNein: Schlüsseldatei", HinweisArt.Frage, HinweisButtons.YesNo);

        #endregion

        #region Geldkarte

        /// <summary>Keine Geldkarte im Leser: Ja richtet den Leser ein, Nein liest erneut, Abbrechen bricht ab.</summary>
        public static readonly Hinweis HGeldkarteEinrichten =
            new Hinweis("Es ist keine Geldkarte eingelegt.\n\nJa: den Chipkartenleser einrichten\nNein: die Karte erneut lesen\nAbbrechen: abbrechen", HinweisArt.Frage, HinweisButtons.YesNoCancel);

        /// <summary>Die Geldkarte konnte nicht gelesen werden.</summary>
        public static readonly Hinweis HFehlerLesenGeldkarte =
            new Hinweis("Die Geldkarte konnte nicht gelesen werden.", HinweisArt.Fehler);

        /// <summary>Die Bankleitzahl der Geldkarte passt nicht zum Konto.</summary>
        public static readonly Hinweis HBlzGeldkarteStimmtNicht =
            new Hinweis("Die eingelegte Geldkarte gehört zu einer anderen Bank als dieses Konto.", HinweisArt.Warnung);

        /// <summary>Die Kartennummer der Geldkarte passt nicht zum Konto.</summary>
        public static readonly Hinweis HKartenNummerGeldkarteStimmtNicht =
            new Hinweis("Die Kartennummer der eingelegten Geldkarte passt nicht zu diesem Konto.", HinweisArt.Warnung);

        /// <summary>Die HBCI-Chipkarte für das Konto einlegen; Abbrechen bricht ab.</summary>
        public static readonly Hinweis HHBCIChipkarteFuerKontoEinlegen =
            new Hinweis("Bitte legen Sie die Chipkarte für \"{0}\" in den Leser ein.", HinweisArt.Information, HinweisButtons.OKCancel);

        /// <summary>Die Schlüsseldatei wurde nicht gefunden; OK wählt sie aus, Abbrechen bricht ab.</summary>
        public static readonly Hinweis HSchluesseldateiNichtGefunden =
            new Hinweis("Die Schlüsseldatei für \"{0}\" wurde nicht gefunden. Bitte wählen Sie die Schlüsseldatei aus.", HinweisArt.Warnung, HinweisButtons.OKCancel);

        #endregion

        #region Datentresor

        /// <summary>Der Name des Datentresors ist zu kurz.</summary>
        public static readonly Hinweis HDatentresornameMind3StellenLang =
            new Hinweis("Der Name des Datentresors muss mindestens 3 Zeichen lang sein.", HinweisArt.Warnung);

        /// <summary>Das Kennwort des Datentresors hat eine unzulässige Länge.</summary>
        public static readonly Hinweis HDatentresorkennwortMin8Max23Stellen =
            new Hinweis("Das Kennwort des Datentresors muss zwischen 8 und 23 Zeichen lang sein.", HinweisArt.Warnung);

        /// <summary>Die beiden eingegebenen Kennwörter stimmen nicht überein.</summary>
        public static readonly Hinweis HKennwortDoppelFalsch =
            new Hinweis("Die beiden Kennwörter stimmen nicht überein.", HinweisArt.Warnung);

        /// <summary>Das Kennwort des Datentresors ist falsch.</summary>
        public static readonly Hinweis HKennwortDatentresorFalsch =
            new Hinweis("Das Kennwort des Datentresors ist falsch.", HinweisArt.Fehler);

        /// <summary>Es wurde kein Datentresor erstellt.</summary>
        public static readonly Hinweis HKeinDatentresorErstellt =
            new Hinweis("Es wurde kein Datentresor erstellt. PINs können erst gespeichert werden, wenn ein Datentresor angelegt ist.", HinweisArt.Warnung);

        /// <summary>Das Konto steht schon im Datentresor; Ja öffnet den Datentresor.</summary>
        public static readonly Hinweis HKontotypExistiertDatentresorOeffnen =
            new Hinweis("Das {0} ist bereits im Datentresor gespeichert. Möchten Sie den Datentresor öffnen?", HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Das Konto wurde in den Datentresor übernommen; Ja öffnet den Datentresor.</summary>
        public static readonly Hinweis HKontotypInDatentresorUebernommenOeffnen =
            new Hinweis("Das {0} wurde in den Datentresor übernommen. Möchten Sie den Datentresor öffnen?", HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Das Konto konnte nicht in den Datentresor übernommen werden; Ja öffnet den Datentresor.</summary>
        public static readonly Hinweis HKontotypNichtUebernommenDatentresorOeffnen =
            new Hinweis("Das {0} konnte nicht in den Datentresor übernommen werden. Möchten Sie den Datentresor öffnen?", HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Das Konto wurde aus dem Datentresor entfernt; Ja öffnet den Datentresor.</summary>
        public static readonly Hinweis HKontotypEntferntDatentresorOeffnen =
            new Hinweis("Das {0} wurde aus dem Datentresor entfernt. Möchten Sie den Datentresor öffnen?", HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Das Konto konnte nicht aus dem Datentresor entfernt werden; Ja öffnet den Datentresor.</summary>
        public static readonly Hinweis HKontotypNichtEntferntDatentresorOeffnen =
            new Hinweis("Das {0} konnte nicht aus dem Datentresor entfernt werden. Möchten Sie den Datentresor öffnen?", HinweisArt.Frage, HinweisButtons.YesNo);

        /// <summary>Die Onlinebanking-Komponente wird von einem anderen Programm (Kontoticker) verwendet.</summary>
        public static readonly Hinweis HLetstradeNichtExklusiv =
            new Hinweis("Die Onlinebanking-Komponente wird gerade von einem anderen Programm (z. B. dem Kontoticker) verwendet. Bitte versuchen Sie es in einigen Sekunden erneut.", HinweisArt.Warnung);

        #endregion

        #region Kontoauszüge

        /// <summary>Vor dem Abholen der Kontoauszüge muss ein Dokumentenordner gewählt sein.</summary>
        public static readonly Hinweis HErstDokumentenordnerAuswaehlen =
            new Hinweis("Bitte wählen Sie zuerst einen Dokumentenordner für die Kontoauszüge aus.", HinweisArt.Warnung);

        /// <summary>Der Dokumentenordner ist nicht gültig.</summary>
        public static readonly Hinweis HDokumentenordnerNichtGueltig =
            new Hinweis("Der gewählte Dokumentenordner ist nicht gültig.", HinweisArt.Warnung);

        #endregion
    }
}
