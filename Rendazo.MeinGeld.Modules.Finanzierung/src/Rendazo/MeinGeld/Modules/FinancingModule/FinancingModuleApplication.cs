/*
 * Controls the financing module's life in the shell. The constructor registers the financing view
 * as a container-held singleton, maps FinanzierungViewModel to that view, and registers one named
 * popup service per dialog. It defers creating the view model to an initialization method. On
 * first activation the view model is placed in MainRegion, and on each activation a
 * toolbar-configuration entry is pushed to the view menu. Closing clears the held view, and
 * disposing releases its lifetime manager.
 */
using Rendazo.ApplicationModel;
using Rendazo.ApplicationModel.ModelVisualization;
using Rendazo.ApplicationModel.ObjectFactory;
using Rendazo.ApplicationModel.Services;
using Rendazo.ApplicationModel.ViewToRegionBinding;
using Rendazo.MeinGeld.Modules.Finanzierung;
using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Modules.FinancingModule.Interfaces;
using Rendazo.MeinGeld.Services.Commands;
using Rendazo.UI.Controls;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Collections.Generic;

namespace Rendazo.MeinGeld.Modules.FinancingModule
{
    public class FinancingModuleApplication : ActiveAwareModuleApplicationController
    {
        #region Member

        private IApplicationModel _applicationModel;
        private FinanzierungViewModel _finanzierungViewModel;
        /// <summary>
        /// Shared by the IFinanzierungView registration. Holding it here lets OnClose drop the
        /// cached view and Dispose release the manager.
        /// </summary>
        private ContainerControlledLifetimeManager _lifetimeManager;

        #endregion


        #region Constructors

        public FinancingModuleApplication(IApplicationModel applicationModel,
                                          IViewToRegionBinder viewtoToRegionBinder,
                                          IUnityContainer container,
                                          IModelVisualizationRegistry modelVisualizationRegistry,
                                          IRegionManager regionManager,
                                          IEventAggregator eventAggregator,
                                          ObjectFactory<FinanzierungViewModel> finanzierungViewModelFactory) : base(viewtoToRegionBinder, eventAggregator)
        {
            // A ContainerControlledLifetimeManager keeps one instance per manager, so each resolve
            // of IFinanzierungView returns the same view until the value is removed.
            _lifetimeManager = new ContainerControlledLifetimeManager();

            // Finanzierung View registrieren
            container.RegisterType<IFinanzierungView, Rendazo.MeinGeld.Modules.Finanzierung.View.FinanzierungView>(_lifetimeManager);
            // Maps the view model type to FinanzierungView so a FinanzierungViewModel can be shown
            // through that view.
            modelVisualizationRegistry.Register<FinanzierungViewModel, Rendazo.MeinGeld.Modules.Finanzierung.View.FinanzierungView>();

            _applicationModel = applicationModel;

            // Deferred to the base class's initialization step. Until it runs,
            // _finanzierungViewModel is null, and OnActivate would throw when it reads
            // ToolbarAnpassenCommand.
            AddInitializationMethods(() =>
            {
                _finanzierungViewModel = finanzierungViewModelFactory.CreateNewInstance();
                //hier kommen Dinge die beim ersten Öffnen des Modul ausgeführt werden sollen
            });

            // Each dialog gets an IPopupService registered under its own name, so consumers
            // resolve it by that key. Registering an existing name again replaces the earlier
            // instance.
            container.RegisterInstance<IPopupService>("BearbeitenView", new PopupService<BearbeitenView>());
            container.RegisterInstance<IPopupService>("SpeichernUnter", new PopupService<SpeichernUnterView>());
            container.RegisterInstance<IPopupService>("NominalbetragBearbeiten", new PopupService<NominalbetragBearbeitenView>());
            container.RegisterInstance<IPopupService>("JahreInMonat", new PopupService<JahreInMonatView>());
            container.RegisterInstance<IPopupService>("RateIntervall", new PopupService<RateIntervallView>());
            container.RegisterInstance<IPopupService>("Nominalzins", new PopupService<NominalzinsView>());
            container.RegisterInstance<IPopupService>("RateLaufzeit", new PopupService<RateLaufzeitView>());
            container.RegisterInstance<IPopupService>("ZinsTilgung", new PopupService<ZinsTilgungView>());
            container.RegisterInstance<IPopupService>("RestschuldAm", new PopupService<RestschuldAmView>());
            container.RegisterInstance<IPopupService>("Notizen", new PopupService<NotizenView>());
            container.RegisterInstance<IPopupService>("KritischerZins", new PopupService<KritischerZinsView>());
            container.RegisterInstance<IPopupService>("Bereitstellungszinsen", new PopupService<BereitstellungszinsenView>());
            container.RegisterInstance<IPopupService>("Vorfaelligkeit", new PopupService<VorfaelligkeitView>());
            container.RegisterInstance<IPopupService>("Abzinsungskonto", new PopupService<AbzinsungskontoView>());
            container.RegisterInstance<IPopupService>("Tilgungsrate", new PopupService<TilgungsrateView>());
            container.RegisterInstance<IPopupService>("Beitragsberechnung", new PopupService<BeitragsberechnungView>());
            container.RegisterInstance<IPopupService>("Zuteilungstermin", new PopupService<ZuteilungsterminView>());
            container.RegisterInstance<IPopupService>("Tilgungsbeitrag", new PopupService<TilgungsbeitragView>());
        }

        #endregion

        #region Properties

        public override string Name { get { return "Finanzierung"; } }

        #endregion

        #region Overrides

        protected override void OnFirstActivation()
        {
            // Adds the view model created in the initialization method to MainRegion; the third
            // argument is false.
            ViewToRegionBinder.Add("MainRegion", _finanzierungViewModel, false);
        }

        public override void OnClose()
        {
            // Clears the singleton held by the lifetime manager so the next resolve of
            // IFinanzierungView creates a fresh view. The registration itself stays in place.
            _lifetimeManager.RemoveValue();
            base.OnClose();
        }

        protected override void OnActivate()
        {
            // Builds the module's view-menu entries anew on each activation; here that is a single
            // toolbar-configuration item bound to the view model's command.
            IList<RendazoMenuItem> rendazoMenuItems = new List<RendazoMenuItem>();

            var konfigurationMenuItem = new RendazoMenuItem
            {
                Header = "Toolbar konfigurieren",
                Command = _finanzierungViewModel.ToolbarAnpassenCommand
            };

            rendazoMenuItems.Add(konfigurationMenuItem);

            RegisterAnsichtMenuCommandParameter registerAnsichtMenuCommandParameter = new RegisterAnsichtMenuCommandParameter(this)
            {
                RendazoMenuItems = rendazoMenuItems
            };
            // Hands the entries, with this controller as owner, to the shared command before the
            // base activation runs.
            MainCommands.RegisterAnsichtMenuCommand.Execute(registerAnsichtMenuCommandParameter);

            base.OnActivate();
        }

        protected override void Dispose(bool disposing)
        {
            // The null check and reset make repeated Dispose calls harmless, and only the managed
            // path touches the lifetime manager.
            if (disposing && _lifetimeManager != null)
            {
                _lifetimeManager.Dispose();
                _lifetimeManager = null;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
