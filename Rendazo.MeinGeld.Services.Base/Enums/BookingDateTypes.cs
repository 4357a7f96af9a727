namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Welches Datum ein Buchungsfilter prüft (Spalte Filter.DatumTyp).
    /// </summary>
    public enum BookingDateTypes
    {
        Bewegung = 0,
        Buchungsdatum = 1,
        Valuta = 2,
        Auswertungsdatum = 3,
    }
}
