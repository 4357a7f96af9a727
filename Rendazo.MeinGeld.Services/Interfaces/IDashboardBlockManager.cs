using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Pflegt die Blöcke der Startseite.
    /// </summary>
    public interface IDashboardBlockManager
    {
        /// <summary>
        /// Nimmt ein neues Konto in den Kontenblock der Startseite auf
        /// </summary>
        void ModifyKontenblock(Konto konto);
    }
}
