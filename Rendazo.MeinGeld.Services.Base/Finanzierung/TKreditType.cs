namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    /// <summary>
    /// Art eines Tilgungsplans (IHypo.KreditType); bestimmt, wie die Anfangstilgung die Raten bildet.
    /// </summary>
    public enum TKreditType
    {
        /// <summary>Annuitätendarlehen (Hypothek fest oder variabel): gleichbleibende Rate aus Zins und Tilgung.</summary>
        HypothekBauspar = 0,

        /// <summary>Darlehen einer Lebensversicherung: nur Zinsen, getilgt am Ende aus der Versicherung.</summary>
        LVersicherungAusgezahlt = 1,

        /// <summary>Beiträge einer Lebensversicherung (Sparplan).</summary>
        LVersicherungBeitraege = 2,

        /// <summary>Ansparphase eines Bausparvertrags (Sparplan).</summary>
        ANSPARPHASE = 3,

        /// <summary>Darlehensphase eines Bausparvertrags (Annuität).</summary>
        Bauspardarlehen = 4,

        /// <summary>Tilgungsdarlehen: gleichbleibende Tilgung, die Zinsen kommen hinzu.</summary>
        Annuitaet = 5,

        /// <summary>Tilgungsfreies Darlehen: nur Zinsen, getilgt am Ende.</summary>
        KTILG_FREI = 6,
    }
}
