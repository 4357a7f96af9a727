namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Wie eine Arbeitseinheit über Änderungen ihrer Mengen benachrichtigt.
    /// </summary>
    public enum NotificationMethod
    {
        /// <summary>
        /// Jede Änderung wird einzeln gemeldet.
        /// </summary>
        ForceDetail
    }

    /// <summary>
    /// Erzeugt weitere Arbeitseinheiten auf derselben Datenbank.
    /// </summary>
    public interface IUnitOfWorkProvider
    {
        /// <summary>
        /// Öffnet eine eigene Arbeitseinheit.
        /// </summary>
        /// <param name="name">Name des Verwenders (für Diagnose)</param>
        /// <param name="notificationMethod">Art der Benachrichtigung</param>
        IUnitOfWork GetUnitOfWork(string name, NotificationMethod notificationMethod);
    }
}
