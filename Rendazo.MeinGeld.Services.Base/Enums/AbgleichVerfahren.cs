namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Verfahren, mit dem ein Online-Konto mit der Bank abgeglichen wird.
    /// </summary>
    public enum AbgleichVerfahren
    {
        /// <summary>
        /// Abgleich über die Umsatzabfrage
        /// </summary>
        Umsaetze = 0,

        /// <summary>
        /// Abgleich nur über die Saldenabfrage
        /// </summary>
        Salden = 1,

        /// <summary>
        /// Umsätze im MT940-Format, der Kontostand kommt aus der Saldenabfrage
        /// </summary>
        MT940_3 = 2
    }
}
