namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces
{
    /// <summary>
    /// Art eines Finanzierungsbausteins (IBaustein.KreditType): wählt die Bearbeitungsansicht und
    /// das Rechenobjekt des Bausteins.
    /// </summary>
    public enum BausteinType
    {
        /// <summary>Annuitätendarlehen mit festem Zins (Hypoth.HypoFest).</summary>
        HypothekDarlehen = 0,

        /// <summary>Annuitätendarlehen mit variablem Zins (Hypoth.HypoVar).</summary>
        HypothekVariableDarlehen = 1,

        /// <summary>Tilgungsdarlehen mit gleichbleibender Tilgung (Hypoth.HypoTilg).</summary>
        HypothekTilgungsdarlehen = 2,

        /// <summary>Tilgungsfreies Darlehen (Hypoth.HypoTilgFrei, BSVor.HypoTilgFrei).</summary>
        HypothekTilgungsfreiesDarlehen = 3,

        /// <summary>Lebensversicherung mit Darlehen (Leben.LVKredit).</summary>
        Lebensversicherung = 4,

        /// <summary>Bausparvertrag (Bauspar.BSVKredit).</summary>
        Bausparvertrag = 5,
    }
}
