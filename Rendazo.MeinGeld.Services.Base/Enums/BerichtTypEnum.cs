namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Nummern der Berichtsarten (Spalte Bericht.BerichtTyp, eine Zahl).
    /// </summary>
    public static class BerichtTypEnum
    {
        /// <summary>Bericht über die Depotbestände ausgewählter Konten.</summary>
        public const int Portfoliobericht = 57;
    }
}
