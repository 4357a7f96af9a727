namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Vom System angelegter Startseiten-Block (Spalte StartseitenBlock.SysID).
    /// </summary>
    public enum BlockSysType
    {
        Keiner = 0,
        Konten = 1,
        OffenePosten = 2,
        Berichte = 3,
        Kurse = 4,
        Budgets = 5,
        Prognose = 6,
        Erinnerungen = 7,
    }
}
