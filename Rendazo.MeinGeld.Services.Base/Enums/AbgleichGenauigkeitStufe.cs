namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Wie genau die Buchungen eines Kontos mit der Bank abgeglichen werden (Spalte Konto.AbgleichGenauigkeit);
    /// keinAbgleich: das Konto wird nicht abgeglichen.
    /// </summary>
    public enum AbgleichGenauigkeitStufe
    {
        /// <summary>kein Abgleich</summary>
        keinAbgleich = 0
    }
}
