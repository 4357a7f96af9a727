namespace Rendazo.MeinGeld.Services.Base.Enums
{
    /// <summary>
    /// Entscheidung über die Gegenbuchung einer Umbuchung.
    /// </summary>
    public enum ValidateGegenbuchungType
    {
        Undefined = 0,
        Cancel = 1,
        NewGegenbuchung = 2,
        UpdateGegenbuchung = 3,
        existingBookingNotValid = 4,
    }
}
