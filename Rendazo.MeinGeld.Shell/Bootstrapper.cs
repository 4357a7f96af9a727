/*
 * Builds the program's Unity container and starts the program. Run determines the database file
 * and registers the non-UI services, which also opens the SQLite unit of work and publishes it
 * through the static DataProviderContainer. Next it registers the named dialog services and
 * initializes the online-banking component, then initializes the modules and shows the main
 * window. The order matters: the dialog step resolves services registered in the first step, and
 * the modules come last so they can resolve everything. Because RegisterServices is public and
 * static, tests can build the same non-UI registrations on their own container.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Rendazo.ApplicationModel;
using Rendazo.ApplicationModel.Controls;
using Rendazo.ApplicationModel.ModelVisualization;
using Rendazo.ApplicationModel.Services;
using Rendazo.ApplicationModel.ViewToRegionBinding;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Shell
{
    /// <summary>
    /// Joins the program: creates the Unity container, registers the application framework, Prism's
    /// event aggregator and region manager, the data store and the services of the parts, initializes
    /// the modules and shows the main window.
    /// </summary>
    public class Bootstrapper
    {
        #region Konstanten

        /// <summary>
        /// Key of the setting (App.config, appSettings) that names the database file.
        /// </summary>
        public const string DatenbankPfadSetting = "Datenbankpfad";

        #endregion

        #region Properties

        /// <summary>
        /// The program's container.
        /// </summary>
        public IUnityContainer Container { get; private set; }

        #endregion

        #region Public Methoden

        /// <summary>
        /// Starts the program: registers everything, initializes the modules and shows the main window.
        /// </summary>
        /// <param name="args">The start's arguments; the first one, if given, is the database file.</param>
        public void Run(string[] args)
        {
            // Each Run creates a fresh container and assigns it before any registration, so the
            // Container property always refers to the container the window was resolved from.
            Container = new UnityContainer();

            // The database path is resolved first because RegisterServices opens the database file
            // while registering.
            RegisterServices(Container, GetDatenbankPfad(args));
            // Must come after RegisterServices, because it resolves ITechDbService and
            // IAccountServices, which are registered there.
            RegisterPopupServices(Container);
            // Runs last, so the modules can resolve every service and dialog registered above.
            InitializeModules(Container);

            // The window is resolved from the container so that its dependencies are injected. It
            // is set as the application's main window before it is shown.
            var mainWindow = Container.Resolve<MainWindow>();
            Application.Current.MainWindow = mainWindow;
            mainWindow.Show();
        }

        /// <summary>
        /// Registers every service that is not UI; the tests call this too. Each part adds its lines in
        /// its own region.
        /// </summary>
        /// <param name="container">The program's container.</param>
        /// <param name="datenbankPfad">The database file (SQLite).</param>
        public static void RegisterServices(IUnityContainer container, string datenbankPfad)
        {
            #region Anwendungsrahmen (Rendazo.ApplicationModel)

            // ContainerControlledLifetimeManager makes each of these a single instance for the
            // container's lifetime.
            container.RegisterType<IApplicationModel, DefaultApplicationModel>(new ContainerControlledLifetimeManager());
            container.RegisterType<IModelVisualizationRegistry, ModelVisualizationRegistry>(new ContainerControlledLifetimeManager());
            // One binder per controller (transient): each remembers the views its controller bound.
            container.RegisterType<IViewToRegionBinder, ViewToRegionBinder>();
            // One shared event aggregator, so publishers and subscribers in different parts reach
            // the same event instances.
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());

            #endregion

            #region Datenzugriff: DataProviderContainer, SQLite-Arbeitseinheit

            // The static DataProviderContainer is given the container before the unit of work is
            // opened, so code that reaches services through it sees this container.
            DataProviderContainer.Container = container;
            // The database is opened once here. Every consumer below shares this single unit of
            // work.
            var unitOfWork = Rendazo.MeinGeld.DatabaseAccess.SqliteUnitOfWork.Open(datenbankPfad, new Rendazo.MeinGeld.Services.PocoEntities.ModelSetInfos());
            // The same object is registered as both IUnitOfWork and IUnitOfWorkProvider, so
            // resolution through either interface yields one instance.
            container.RegisterInstance<IUnitOfWork>(unitOfWork);
            container.RegisterInstance<IUnitOfWorkProvider>(unitOfWork);
            // The static defaults point to that same object. The parameterless WaehrungsCache
            // constructor reads DefaultUnitOfWork whenever it is accessed, so this assignment has
            // to happen before the cache is first used.
            DataProviderContainer.DefaultUnitOfWork = unitOfWork;
            DataProviderContainer.UnitOfWorkProvider = unitOfWork;

            #endregion

            #region Entitäten (Rendazo.MeinGeld.Services.PocoEntities)

            // One simple currency cache shared by the entities for the container's lifetime.
            container.RegisterType<Rendazo.MeinGeld.Services.Base.Interfaces.ISimpleWaehrungsCache, Rendazo.MeinGeld.Services.PocoEntities.HelperClasses.SimpleWaehrungsCache>(new ContainerControlledLifetimeManager());

            // Termine ausführen (Rendazo.MeinGeld.Services); die Prüfung der Umbuchungssplits ist zugleich der Regelmanager.
            container.RegisterType<Rendazo.MeinGeld.Services.PocoEntities.Interface.ICheckTermine, Rendazo.MeinGeld.Services.Terminverwaltung.CheckTermine>(new ContainerControlledLifetimeManager());
            // One RuleManager instance is registered under both interfaces, so rule management and
            // the transfer-split check work on the same object.
            var ruleManager = new Rendazo.MeinGeld.Services.Regeln.RuleManager();
            container.RegisterInstance<Rendazo.MeinGeld.Services.Interfaces.IRuleManager>(ruleManager);
            container.RegisterInstance<Rendazo.MeinGeld.Services.PocoEntities.Interface.IUmbuchungChecker>(ruleManager);

            #endregion

            #region Dialoge (Rendazo.MeinGeld.Services.Dialogs)

            // Single busy-state provider, so every part reports busy state to the same object.
            container.RegisterType<Rendazo.Utils.Interfaces.IBusyStateProvider, Rendazo.Utils.Classes.BusyStateProvider>(new ContainerControlledLifetimeManager());
            // An empty InjectionConstructor makes Unity use WaehrungsCache's parameterless
            // constructor. The cache then reads through DataProviderContainer.DefaultUnitOfWork
            // instead of Unity trying to supply a Func<IUnitOfWork>.
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.IWaehrungsCache, Rendazo.MeinGeld.Services.Waehrungen.WaehrungsCache>(new ContainerControlledLifetimeManager(), new Unity.Injection.InjectionConstructor());
            // The calculator is a single shared instance and keeps no state of its own.
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.IWaehrungsCalculator, Rendazo.MeinGeld.Services.Waehrungen.WaehrungsCalculator>(new ContainerControlledLifetimeManager());
            // An empty InjectionConstructor selects BaumManager's parameterless constructor.
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.IBaumManager, Rendazo.MeinGeld.Services.Kategorien.BaumManager>(new ContainerControlledLifetimeManager(), new Unity.Injection.InjectionConstructor());
            // Document creation and folder picking are single instances. The picker's dialog is
            // registered below under DocumentFolderPicker.DialogName.
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.IDocumentCreator, Rendazo.MeinGeld.Services.Dokumente.DocumentCreator>(new ContainerControlledLifetimeManager());
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.IDocumentFolderPicker, Rendazo.MeinGeld.Services.Dokumente.DocumentFolderPicker>(new ContainerControlledLifetimeManager());
            // Single instance of the BseManager.
            container.RegisterType<Rendazo.MeinGeld.Services.Schnellerfassung.Interfaces.IBseManager, Rendazo.MeinGeld.Services.Schnellerfassung.DataManager.BseManager>(new ContainerControlledLifetimeManager());

            #endregion

            #region Online-Banking (Rendazo.MeinGeld.Services.LetsTradeInterface)

            // The subscriber list container is one shared instance for everything registered in
            // this block.
            container.RegisterType<Rendazo.Utils.Interfaces.ISubscriberListContainer, Rendazo.Utils.Classes.SubscriberListContainer>(new ContainerControlledLifetimeManager());
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.ILt5UpdateService, Rendazo.MeinGeld.Services.Base.Lt5UpdateService>(new ContainerControlledLifetimeManager());
            // Registered as a single instance because RegisterPopupServices resolves and
            // initializes it, and later resolutions must get that same initialized instance.
            container.RegisterType<Rendazo.Kontoticker.Interfaces.ITechDbService, Rendazo.MeinGeld.Services.LetsTradeInterface.TechDbService>(new ContainerControlledLifetimeManager());
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.IDatentresorService, Rendazo.MeinGeld.Services.LetsTradeInterface.DatentresorService>(new ContainerControlledLifetimeManager());
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.ITransactionServices, Rendazo.MeinGeld.Services.LetsTradeInterface.TransactionServices>(new ContainerControlledLifetimeManager());
            // A single instance, so the commands it registers when created are registered once.
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.IAccountServices, Rendazo.MeinGeld.Services.LetsTradeInterface.AccountServices>(new ContainerControlledLifetimeManager());
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.IDashboardBlockManager, Rendazo.MeinGeld.Services.DashboardBlockManager>(new ContainerControlledLifetimeManager());
            // An IFileAccess registered before this call is kept, so a caller such as a test can
            // supply its own file access.
            if (!container.IsRegistered<Rendazo.MeinGeld.Services.FileAccess.IFileAccess>())
            {
                // Die SQLite-Datei hat kein Kennwort.
                container.RegisterInstance<Rendazo.MeinGeld.Services.FileAccess.IFileAccess>(new Rendazo.MeinGeld.Services.FileAccess.DateiZugriff(datenbankPfad, string.Empty));
            }

            #endregion

            #region Finanzierung (Rendazo.MeinGeld.Modules.Finanzierung)

            // Die Dienste des Finanzierungsmoduls für die anderen Module (Kreditkonten, Aufteilung von
            // Kreditbuchungen in Zins und Tilgung); welche Konten aufgeteilt werden, bestimmt jedes Konto.
            container.RegisterInstance<Rendazo.MeinGeld.Services.Interfaces.IFinanzierungManager>(
                new Rendazo.MeinGeld.Modules.Finanzierung.Manager.FinanzierungManager(container, true));
            // The static initialization runs after the FinanzierungManager is registered, at the
            // end of the non-UI registrations.
            Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung.FinanzGlobals.initialization();

            #endregion
        }

        /// <summary>
        /// The database file: the start's first argument, else the setting
        /// <see cref="DatenbankPfadSetting"/>, else MeinGeld\MeinGeld.db in the user's documents.
        /// </summary>
        public static string GetDatenbankPfad(string[] args)
        {
            // The ?. operator tolerates a null argument array. Only the first argument is
            // considered.
            var pfad = args?.FirstOrDefault();
            // Empty or whitespace-only arguments count as missing and fall through to the setting.
            if (string.IsNullOrWhiteSpace(pfad))
            {
                // A missing appSettings key yields null, which falls through to the default path.
                pfad = ConfigurationManager.AppSettings[DatenbankPfadSetting];
            }

            if (string.IsNullOrWhiteSpace(pfad))
            {
                // The default is a MeinGeld folder inside the user's documents folder.
                pfad = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MeinGeld", "MeinGeld.db");
            }

            // Relative paths are resolved against the current working directory, so a value like
            // data\MeinGeld.db becomes an absolute path.
            return Path.GetFullPath(pfad);
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Registers the dialogs: one popup service per view, under the name the code resolves.
        /// </summary>
        private static void RegisterPopupServices(IUnityContainer container)
        {
            #region Anwendungsrahmen (Rendazo.ApplicationModel)

            // Dialogs are named registrations of IPopupService. A dialog resolved under any other
            // name is not found, so each name must match the one the resolving code uses.
            container.RegisterInstance<IPopupService>("DialogBox", new PopupService<DialogBoxView>());

            #endregion

            #region Dialoge (Rendazo.MeinGeld.Services.Dialogs)

            // A new PopupService instance per dialog, each bound to its own view type.
            container.RegisterInstance<IPopupService>("GridColumnChooserDialog", new PopupService<Rendazo.MeinGeld.Services.Dialogs.GridColumnChooserDialog.GridColumnChooserDialog>());
            container.RegisterInstance<IPopupService>("ToolbarConfigurationDialog", new PopupService<Rendazo.MeinGeld.Services.Dialogs.ToolbarConfigurationDialog.ToolbarConfigurationDialogView>());
            container.RegisterInstance<IPopupService>("DatenImportTextEingabe", new PopupService<Rendazo.MeinGeld.Services.Dialogs.TextEingabeDialog.TextEingabeDialogView>());
            container.RegisterInstance<IPopupService>("UserPasswortDialog", new PopupService<Rendazo.MeinGeld.Services.Dialogs.UserPasswortDialog.UserPasswortView>());
            container.RegisterInstance<IPopupService>("Bankenuebersicht", new PopupService<Rendazo.MeinGeld.Services.Dialogs.BankenUebersichtDialog.BankenUebersichtDialogView>());
            container.RegisterInstance<IPopupService>("UndoUmbuchungDialog", new PopupService<Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog.UndoUmbuchungDialog>());
            // The name comes from DialogConst, so the registration and the code resolving it share
            // one constant.
            container.RegisterInstance<IPopupService>(Rendazo.MeinGeld.Services.Base.Consts.DialogConst.KontoAuswahlDialog, new PopupService<Rendazo.MeinGeld.Services.Dialogs.KontoAuswahlDialog.KontoAuswahlDialogView>());
            container.RegisterInstance<IPopupService>("KennzeichnungAnpassenDialog", new PopupService<Rendazo.MeinGeld.Services.Dialogs.KennzeichnungenDialog.KennzeichnungenAnpassenView>());
            container.RegisterInstance<IPopupService>(Rendazo.MeinGeld.Services.Base.Consts.DialogConst.UmbuchungDialog, new PopupService<Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog.UmbuchungDialogView>());
            container.RegisterInstance<IPopupService>(Rendazo.MeinGeld.Services.Base.Consts.DialogConst.BankverbindungSuche, new PopupService<Rendazo.MeinGeld.Services.Dialogs.BankverbindungenUebersichtDialog.BankverbindungenUebersichtDialogView>());
            container.RegisterInstance<IPopupService>("KategorieAuswahlMitSucheDialog", new PopupService<Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog.CategoryFilterSelectionView>());
            container.RegisterInstance<IPopupService>("AdressenZusammenfassenDialog", new PopupService<Rendazo.MeinGeld.Services.Dialogs.AdresseZusammenfuehren.AdressenZusammenfassenView>());
            container.RegisterInstance<IPopupService>("AdressenUebersichtDialog", new PopupService<Rendazo.MeinGeld.Services.Dialogs.AdressenUebersichtDialog.AdressenUebersichtDialogView>());
            // The name is taken from DocumentFolderPicker.DialogName, so the picker resolves the
            // dialog it expects.
            container.RegisterInstance<IPopupService>(Rendazo.MeinGeld.Services.Dokumente.DocumentFolderPicker.DialogName, new PopupService<Rendazo.MeinGeld.Services.Dialogs.DokumentOrdnerAuswahl.DokumentOrdnerAuswahlView>());
            container.RegisterInstance<IPopupService>("TransaktionsprotokollDialog", new PopupService<Rendazo.MeinGeld.Services.Dialogs.TransaktionsprotokollDialog.TransaktionsprotokollDialogView>());
            // A single category creator, registered together with the category selection dialog it
            // belongs to.
            container.RegisterType<Rendazo.MeinGeld.Services.Interfaces.ICategoryCreator, Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog.CategoryCreator>(new ContainerControlledLifetimeManager());

            #endregion

            #region Online-Banking (Rendazo.MeinGeld.Services.LetsTradeInterface)

            // The PIN dialog's name also comes from DialogConst.
            container.RegisterInstance<IPopupService>(Rendazo.MeinGeld.Services.Base.Consts.DialogConst.PinDialog, new PopupService<Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs.PinDialog>());
            container.RegisterInstance<IPopupService>("DatentresorverwaltungDialog", new PopupService<Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs.DatentresorverwaltungDialog>());
            container.RegisterInstance<IPopupService>("UmsatzabfrageDialogView", new PopupService<Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs.UmsatzabfrageDialogView>());
            container.RegisterInstance<IPopupService>("AuftragSendenDialog", new PopupService<Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.AuftragSendenDialog>());

            // Nur der Start richtet die Onlinebanking-Komponente auf ihren Ordner in den Anwendungsdaten ein;
            // die Tests richten sie selbst auf einen eigenen Ordner ein.
            var techDbService = container.Resolve<Rendazo.Kontoticker.Interfaces.ITechDbService>();
            // Resolving creates the single TechDbService instance. It is initialized with its own
            // Techdb value, so every later resolution gets this initialized instance.
            techDbService.InitTechDb(techDbService.Techdb);

            // Der Kontodienst meldet beim Erzeugen die Befehle zum Einrichten von Konten und zur Geldkarte an.
            container.Resolve<Rendazo.MeinGeld.Services.Interfaces.IAccountServices>();

            #endregion
        }

        /// <summary>
        /// Creates the modules through the container and initializes them; they add their main-module
        /// applications to the application model.
        /// </summary>
        private static void InitializeModules(IUnityContainer container)
        {
            // Finanzierung (Rendazo.MeinGeld.Modules.Finanzierung)
            container.Resolve<Rendazo.MeinGeld.Modules.Finanzierung.FinancingModule>().Initialize();
        }

        #endregion
    }
}
