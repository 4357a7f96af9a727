using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Dienste des Finanzierungsmoduls für andere Module (Finanzierungspläne, Kredite,
    /// Aufteilung von Kreditbuchungen, künftige Buchungen). Registriert im DataProviderContainer.
    /// </summary>
    public interface IFinanzierungManager
    {
        #region Properties

        /// <summary>
        /// Ist die Kreditaufteilung eingeschaltet.
        /// </summary>
        bool IsEnabled { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Konten, deren Buchungen in Zins und Tilgung aufgeteilt werden.
        /// </summary>
        Collection<Konto> GetAvailabelAccounts(IUnitOfWork unitOfWork);

        /// <summary>
        /// Teilt eine Kreditbuchung in Zins und Tilgung auf.
        /// </summary>
        SplitResult SplittBuchung(Buchung buchung, Konto konto, out Collection<Buchung> splittBuchungen, IUnitOfWork unitOfWork);

        /// <summary>
        /// Alle Finanzierungspläne.
        /// </summary>
        Collection<FPlanMaster> GetFPlans();

        /// <summary>
        /// Die Hypotheken eines Finanzierungsplans.
        /// </summary>
        Collection<Hypoth> GetHypotheken(FPlanMaster fPlan);

        /// <summary>
        /// Die Bausparverträge eines Finanzierungsplans.
        /// </summary>
        Collection<Bauspar> GetBausparvertraege(FPlanMaster fPlan);

        /// <summary>
        /// Alle Bausteine eines Finanzierungsplans.
        /// </summary>
        Collection<IBaustein> GetBausteine(FPlanMaster fPlan);

        /// <summary>
        /// Der mit einem Kreditkonto verknüpfte Baustein.
        /// </summary>
        IBaustein GetBaustein(Konto kreditKonto);

        /// <summary>
        /// Die nächsten geplanten Buchungen eines Kreditkontos ab dem Datum.
        /// </summary>
        bool GetBuchungenFuture(Konto kreditKonto, int art, ref DateTime datum, out TBuchungSmallList futureList);

        /// <summary>
        /// Prüft vor dem Speichern eines Kontos die Verknüpfung mit dem Finanzierungsplan.
        /// </summary>
        void CheckBeforeSave(Konto selectedEntity);

        /// <summary>
        /// Prüft vor dem Speichern eines Kontos die geänderten Eigenschaften.
        /// </summary>
        void CheckBeforeSave(Konto selectedEntity, List<string> modProps);

        /// <summary>
        /// Prüft vor dem Speichern eines Kontos die geänderten Eigenschaften, mit Rückfrage über den Callback.
        /// </summary>
        void CheckBeforeSave(Konto selectedEntity, List<string> modProps, HinweisCallback callback);

        #endregion
    }
}
