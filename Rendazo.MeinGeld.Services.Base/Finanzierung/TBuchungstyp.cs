namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    /// <summary>
    /// Art einer Buchung der Kreditberechnung (IHypo.SchreibeBuchung). Der Wert steht als iTyp in der
    /// Arbeitsliste und in den Zeilen des Tilgungsplans.
    /// </summary>
    public enum TBuchungstyp
    {
        /// <summary>Zinssatz (Betrag in % p.a.) ab dem Datum.</summary>
        NomZins = 1,

        /// <summary>Auszahlung der Darlehenssumme.</summary>
        Darlehenssumme = 2,

        /// <summary>Anfangstilgung (Betrag in % p.a.); ab dem Datum laufen die Raten.</summary>
        AnfTilg = 3,

        /// <summary>Rate zum Datum aus Restschuld, Zins und Anfangstilgung neu bilden.</summary>
        RatenKonsolidierung = 4,

        /// <summary>(Teil-)Auszahlung.</summary>
        Auszahlung = 5,

        /// <summary>Sonderzahlung, die das Konto tilgt (Beitrag, Sondertilgung des Darlehens).</summary>
        SDarlTilg = 6,

        /// <summary>Sondertilgung; ein Betrag von 0 löst den ganzen Saldo ab.</summary>
        Sondertilgung = 7,

        /// <summary>Neue Tilgung (Betrag in % p.a.) ab dem Datum; die Rate wird neu gebildet.</summary>
        Tilgen = 8,

        /// <summary>Zinssatz (Betrag in % p.a.), verrechnet im Intervall der Buchung.</summary>
        ZINS = 9,

        /// <summary>Mitfinanzierte Gebühr: wird dem Konto belastet.</summary>
        KREDIT = 10,

        /// <summary>Gebühr, die gesondert gezahlt wird (berührt das Konto nicht).</summary>
        TILGUNG = 11,

        /// <summary>Feste Rate (Betrag) im Intervall, Anzahl-mal oder bis zum Ende.</summary>
        RATE = 12,

        /// <summary>Einmalige Zahlung auf das Konto.</summary>
        ZUSATZ = 13,

        /// <summary>Mitfinanzierte Kontogebühr im Intervall.</summary>
        KB_KREDIT = 14,

        /// <summary>Gesondert gezahlte Kontogebühr im Intervall.</summary>
        KB_TILGUNG = 15,

        /// <summary>Gesondert gezahlte Kontogebühr im Intervall (Kontogebühr Sparphase).</summary>
        KG_TILGUNG = 16,

        /// <summary>Ende des Plans: der Saldo wird zum Datum ausgeglichen.</summary>
        TILG_ENDE = 17,

        /// <summary>Effektivzins/Rendite (Betrag in % p.a.), verrechnet im Intervall der Buchung.</summary>
        Effektivzins = -1000,
    }
}
