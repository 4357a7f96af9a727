namespace Rendazo.MeinGeld.Services.PocoEntities.HelperClasses
{
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    /// <summary>
    /// Eine gespeicherte Änderung, die eine Prognose nachführen muss.
    /// </summary>
    public class NotificationInfo
    {
        /// <summary>
        /// Merkt die Prognose und die gespeicherte Änderung.
        /// </summary>
        public NotificationInfo(TerminPrognose terminPrognose, IStateInfo stateInfo)
        {
            TerminPrognose = terminPrognose;
            StateInfo = stateInfo;
        }

        /// <summary>Die betroffene Prognose.</summary>
        public TerminPrognose TerminPrognose { get; private set; }

        /// <summary>Die gespeicherte Änderung.</summary>
        public IStateInfo StateInfo { get; private set; }
    }
}
