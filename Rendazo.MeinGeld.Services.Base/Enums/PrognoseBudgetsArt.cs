namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Welche Budgets die Prognose berücksichtigt.
    /// </summary>
    public enum PrognoseBudgetsArt
    {
        Keine = 0,
        Alle = 1,
        Ausgaben = 2,
        Einnahmen = 3,
    }
}
