namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Art der Verrechnung eines Referenzkontos (Spalte Konto.Verrechnungstyp).
    /// </summary>
    public enum VerechnungsType
    {
        Keine = 0,
        Kreditkarte = 1,
        Sparplan = 2,
        Tilgung = 3,
    }
}
