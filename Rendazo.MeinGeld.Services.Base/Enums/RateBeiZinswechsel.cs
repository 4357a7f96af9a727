namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Rate nach Ablauf der Zinsbindung: bleibt sie oder wird sie auf die Restschuld neu berechnet.
    /// </summary>
    public enum RateBeiZinswechsel
    {
        [Description("Rate nach Ablauf neu berechnen")]
        RateNachAblauf = 0,
        [Description("Rate reduzieren")]
        RateReduzieren = 1,
    }
}
