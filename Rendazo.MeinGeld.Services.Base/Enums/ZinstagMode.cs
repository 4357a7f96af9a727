/*
 * Day-count conventions; Hypo.Zeitanteil casts UseUsance to this enum, using 30/360 day numbers
 * for Deutsch and calendar days otherwise, divided by 365, 360 or 365.25, or by 366/365 for
 * Amerikanisch.
 */
namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Zinstage-Methode (Usance) eines Kredits; Wert wie HypoDarlehen.Usance (0 bis 4).
    /// </summary>
    public enum ZinstagMode
    {
        [Description("360 / 360 (GE)")]
        Deutsch = 0,
        [Description("aktuell / 365 (UK)")]
        Englisch = 1,
        [Description("aktuell / 360 (FR)")]
        Franzoesisch = 2,
        [Description("aktuell / 365,25 (DK)")]
        Daenisch = 3,
        [Description("aktuell / aktuell (US)")]
        Amerikanisch = 4,
    }
}
