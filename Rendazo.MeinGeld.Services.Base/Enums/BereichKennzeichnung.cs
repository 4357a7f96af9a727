namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Programmbereich, zu dem eine Kennzeichnung gehört.
    /// </summary>
    public enum BereichKennzeichnung
    {
        Unbenutzt = 0,
        Buchungen = 1,
        Termine = 2,
        Adressen = 3,
        Dokumente = 4,
        Vertraege = 5,
    }
}
