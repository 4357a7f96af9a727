/*
 * Drives a multi-page wizard that adds one credit building block to the financing plan held in
 * FPlanMaster. The start page uses this class as its DataContext, so Baustein and Bezeichnung are
 * chosen there. Leaving page 1 calls InitPages, which creates one detail view model for that kind,
 * binds every further page to it and appends those pages to WizardPages. OnDetailsViewModelChanged
 * watches the detail view model's property changes, inserts or removes optional pages and keeps
 * AllPages equal to the number of pages. MoveToLastPage_Execute on page 2 drops all detail pages
 * again, and Ok_Execute writes the detail values into a new entity through the unit of work and
 * saves it.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog.Pages;
using Rendazo.MeinGeld.Modules.Finanzierung.Interfaces;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.UI.Controls;
using Microsoft.Practices.Unity;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
    public class HinzufuegenDialogViewModel : WizardBaseViewModel
    {
        #region member variables
        /// <summary>
        /// Handed to every detail view model that InitPages creates and not used for anything else
        /// here.
        /// </summary>
        private readonly IUnityContainer _container;
        string _bezeichnung;
        /// <summary>
        /// Set while page 1 is shown. It decides which pages InitPages builds, which AllPages
        /// values OnDetailsViewModelChanged sets and which Create method Ok_Execute calls.
        /// </summary>
        Kreditbaustein _baustein;
        #endregion


        #region constructors
        public HinzufuegenDialogViewModel(NavigationService navigationService, IUnitOfWork unitOfWork, FPlanMaster fPlanMaster, IUnityContainer container)
            : base(navigationService)
        {
            _container = container;
            UnitOfWork = unitOfWork;
            FPlanMaster = fPlanMaster;

            // The start page plus one placeholder. InitPages sets the real count once the Baustein
            // is known, and MoveToLastPage_Execute resets it to 2 when it drops the detail pages.
            AllPages = 2;
            CurrentPage = 1;
            Titel = "Kreditbaustein hinzufügen";

            // Only the start page uses this dialog view model as its DataContext. Every page added
            // later is bound to the detail ViewModel instead.
            System.Windows.Controls.Page startPage = new StartPage() { DataContext = this };
            WizardPages.Add(startPage);

            // Only the start page exists at this point, so the wizard opens on index 0.
            NavigationService.Navigate(WizardPages[0]);
        }
        #endregion


        #region overrided methods
        protected override void NavigatedCompleted(Object currentPage)
        {
            // The help text for choosing the kind of credit and a name.
            if (CurrentPage == 1)
            {
                HelpContent = new RendazoHtmlTextBlock()
                {
                    Html = "Bitte wählen Sie aus, welche Art von Kredit Sie als Baustein in Ihren Finanzierungsplan " +
                        "einbringen möchten! Um Ihre Bausteinliste übersichtlich zu halten, sollten Sie auch eine " +
                        "Bezeichnung vergeben.",
                    TextWrapping = TextWrapping.Wrap
                };
            }
            // This is checked after the page-1 branch, so if both conditions held, the last-page
            // text would replace the first. Pages in between keep whatever HelpContent was set
            // last, including text pushed through the detail view model's Info property.
            if (IsLastPage)
            {
                HelpContent = new RendazoHtmlTextBlock()
                {
                    Html = "Unter dem hier eingegebenen [b]Namen[/b] wird das Darlehen gespeichert und in den Bausteinlisten  " +
                        "geführt. Nach Klick auf [b]Fertigstellen[/b] wird der Assistent beendet. Das erstellte Darlehen können " +
                        "Sie nun in der Liste weiter bearbeiten. Die Zahlungsverläufe zum Darlehen rufen Sie bitte ebenfalls von " +
                        "dort aus auf.",
                    TextWrapping = TextWrapping.Wrap
                };
            }
            base.NavigatedCompleted(currentPage);
        }
        #endregion


        #region properties
        public FPlanMaster FPlanMaster { get; set; }
        public IUnitOfWork UnitOfWork { get; set; }
        public string Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                _bezeichnung = value;
                OnPropertyChanged("Bezeichnung", "Bezeichnung");
            }
        }
        public Kreditbaustein Baustein
        {
            get { return _baustein; }
            set
            {
                _baustein = value;
                OnPropertyChanged("Baustein", "Baustein");
            }
        }

        /// <summary>
        /// The detail view model for the chosen Baustein. It is null until InitPages first runs and
        /// is replaced each time InitPages runs again.
        /// </summary>
        public BausteinBaseViewModel ViewModel { get; set; }
        #endregion



        #region overrided commands
        /// <summary>
        /// Page 1 has nothing to validate. Later pages ask the detail view model and pass it the
        /// page object being left.
        /// </summary>
        protected override bool MoveToNextPage_CanExecute(object arg)
        {
            if (CurrentPage == 1)
            {
                return true;
            }

            // CurrentPage is 1-based, so on page 3 the page passed in is WizardPages[2].
            return ViewModel.CheckMoveToNextPage(WizardPages[CurrentPage - 1]);
        }

        protected override void MoveToNextPage_Execute(object obj)
        {
            try
            {
                if (CurrentPage == 1)   // die WizardPages sollen erst nach dem Aktivieren des ordendlichen Bausteins generiert werden
                {
                    // InitPages only appends to WizardPages, so the detail pages must exist before
                    // the base step moves past page 1.
                    InitPages(Baustein);
                }

                base.MoveToNextPage_Execute(obj);

                if (CurrentPage > 1)
                {
                    // Schritt counts the detail pages from 1: CurrentPage 2 gives Schritt 1, and
                    // CurrentPage 5 gives Schritt 4.
                    ViewModel.Schritt = CurrentPage - 1;
                }


                #region In Abhängigkeit von der Teilauszahlung sind mehrere Werte voneinander abhängig
                // This runs only when the move has arrived on the last page and the detail view
                // model is a HypoViewModel (or derives from it). Other kinds skip this adjustment.
                if (IsLastPage && ViewModel is HypoViewModel)
                {
                    (ViewModel as HypoViewModel).AdjustTeilauszahlung();
                }
                #endregion
            }
            catch (Exception)
            {
                // Any exception from building pages or navigating ends up here. It is shown as a
                // generic message and is not rethrown.
                HinweisProvider.Show(HinweisKonstanten.HFehlermeldung, "Es ist ein Fehler aufgetreten.");
            }
        }

        protected override void MoveToLastPage_Execute(object obj)
        {
            // The start page has no earlier page, so nothing happens.
            if (CurrentPage == 1)
            {
                return;
            }
            if (CurrentPage == 2)
            {
                Titel = "Kreditbaustein hinzufügen";
                AllPages = 2;
                // Removes every page except the start page at index 0, counting down so that
                // indices of the pages not yet removed stay valid. InitPages only appends, so
                // without this removal the next pass over page 1 would add a second set of detail
                // pages. Example: a Hypothek with the partial-payout pages has 11 pages, and
                // indices 10 down to 1 are removed.
                for (int i = WizardPages.Count - 1; i > 0; i--)
                {
                    WizardPages.RemoveAt(i);
                }
            }

            base.MoveToLastPage_Execute(obj);

            // Same step numbering as in MoveToNextPage_Execute, so the detail view model knows
            // which of its pages is now shown.
            if (CurrentPage > 1)
            {
                ViewModel.Schritt = CurrentPage - 1;
            }
        }

        public override bool Ok_CanExecute(Window arg)
        {
            // Before InitPages has run there is no detail view model, so finishing is not allowed.
            if (ViewModel == null)
            {
                return false;
            }
            // Only the detail view model's Bezeichnung is checked, not this dialog's own
            // Bezeichnung property.
            return !string.IsNullOrEmpty(ViewModel.Bezeichnung);
        }

        public override void Ok_Execute(Window obj)
        {
            // Each Baustein maps to one Create method. A value with no branch saves nothing, and
            // base.Ok_Execute runs in every case.
            if (Baustein == Kreditbaustein.Hypothek)
            {
                CreateHypothek();
            }
            else if (Baustein == Kreditbaustein.HypothekVar)
            {
                CreateHypothekVariabel();
            }
            else if (Baustein == Kreditbaustein.Tilgungsdarlehen)
            {
                CreateTilgungsdarlehen();
            }
            else if (Baustein == Kreditbaustein.TilgungsfreiesDarlehen)
            {
                CreateTilgFreiDarlehen();
            }
            else if (Baustein == Kreditbaustein.Lebensversicherung)
            {
                CreateLebensversicherung();
            }
            else if (Baustein == Kreditbaustein.Bauspardarlehen)
            {
                CreateBausparvertrag();
            }

            base.Ok_Execute(obj);
        }
        #endregion


        #region private help methods
        /// <summary>
        /// Every branch follows the same order. It detaches the handler from the previous detail
        /// view model so that model can no longer change WizardPages, then creates the new model
        /// with the container and the current Bezeichnung. It then subscribes, loads the model's
        /// values with GetValues and appends its pages, each bound to that same model, ending with
        /// FertigstellenPage.
        /// </summary>
        private void InitPages(Kreditbaustein baustein)
        {
            //######### Hypotheken
            if (baustein == Kreditbaustein.Hypothek)
            {
                // One start page plus seven Hypo steps plus FertigstellenPage gives 1 + 7 + 1 = 9
                // pages.
                AllPages = 9;
                Titel = "Festverzinsliches Hypothekendarlehen";
                if (ViewModel != null)
                {
                    // Detaching first means a discarded view model cannot keep inserting or
                    // removing pages through OnDetailsViewModelChanged.
                    ViewModel.PropertyChanged -= OnDetailsViewModelChanged;
                }
                ViewModel = new HypoViewModel(_container, null, Bezeichnung);
                ViewModel.PropertyChanged += OnDetailsViewModelChanged;
                ViewModel.GetValues();

                System.Windows.Controls.Page hyposchritt1Page = new HypoSchritt1Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt1Page);
                System.Windows.Controls.Page hyposchritt2Page = new HypoSchritt2Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt2Page);
                System.Windows.Controls.Page hyposchritt3Page = new HypoSchritt3Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt3Page);
                System.Windows.Controls.Page hyposchritt4Page = new HypoSchritt4Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt4Page);
                System.Windows.Controls.Page hyposchritt5Page = new HypoSchritt5Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt5Page);
                System.Windows.Controls.Page hyposchritt6Page = new HypoSchritt6Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt6Page);
                System.Windows.Controls.Page hyposchritt7Page = new HypoSchritt7Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt7Page);

                FertigstellenPage fertigstellenPage = new FertigstellenPage() { DataContext = ViewModel };
                WizardPages.Add(fertigstellenPage);
            }
            //######### Hypothek variabel
            else if (baustein == Kreditbaustein.HypothekVar)
            {
                // The same pages and page count as the fixed-rate Hypothek; only the detail view
                // model type differs.
                AllPages = 9;
                Titel = "Variables Hypothekendarlehen";
                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged -= OnDetailsViewModelChanged;
                }
                ViewModel = new HypoVarViewModel(_container, null, Bezeichnung);
                ViewModel.PropertyChanged += OnDetailsViewModelChanged;
                ViewModel.GetValues();

                System.Windows.Controls.Page hyposchritt1Page = new HypoSchritt1Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt1Page);
                System.Windows.Controls.Page hyposchritt2Page = new HypoSchritt2Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt2Page);
                System.Windows.Controls.Page hyposchritt3Page = new HypoSchritt3Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt3Page);
                System.Windows.Controls.Page hyposchritt4Page = new HypoSchritt4Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt4Page);
                System.Windows.Controls.Page hyposchritt5Page = new HypoSchritt5Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt5Page);
                System.Windows.Controls.Page hyposchritt6Page = new HypoSchritt6Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt6Page);
                System.Windows.Controls.Page hyposchritt7Page = new HypoSchritt7Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt7Page);

                FertigstellenPage fertigstellenPage = new FertigstellenPage() { DataContext = ViewModel };
                WizardPages.Add(fertigstellenPage);
            }

            //######### Tilgungsdarlehen
            else if (baustein == Kreditbaustein.Tilgungsdarlehen)
            {
                // The Tilgungsdarlehen also reuses all seven Hypo steps, giving 9 pages.
                AllPages = 9;
                Titel = "Tilgungsdarlehen";
                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged -= OnDetailsViewModelChanged;
                }
                ViewModel = new TilgungsdarlehenViewModel(_container, null, Bezeichnung);
                ViewModel.PropertyChanged += OnDetailsViewModelChanged;
                ViewModel.GetValues();

                System.Windows.Controls.Page hyposchritt1Page = new HypoSchritt1Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt1Page);
                System.Windows.Controls.Page hyposchritt2Page = new HypoSchritt2Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt2Page);
                System.Windows.Controls.Page hyposchritt3Page = new HypoSchritt3Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt3Page);
                System.Windows.Controls.Page hyposchritt4Page = new HypoSchritt4Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt4Page);
                System.Windows.Controls.Page hyposchritt5Page = new HypoSchritt5Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt5Page);
                System.Windows.Controls.Page hyposchritt6Page = new HypoSchritt6Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt6Page);
                System.Windows.Controls.Page hyposchritt7Page = new HypoSchritt7Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt7Page);

                FertigstellenPage fertigstellenPage = new FertigstellenPage() { DataContext = ViewModel };
                WizardPages.Add(fertigstellenPage);
            }
            //######### Tilgungsfreies Darlehen
            else if (baustein == Kreditbaustein.TilgungsfreiesDarlehen)
            {
                // Hypo steps 3 and 5 are left out here, giving 1 + 5 + 1 = 7 pages.
                // OnDetailsViewModelChanged relies on this base of 7.
                AllPages = 7;
                Titel = "Tilgungsfreies Darlehen";
                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged -= OnDetailsViewModelChanged;
                }
                ViewModel = new TilgFreiViewModel(_container, null, Bezeichnung);
                ViewModel.PropertyChanged += OnDetailsViewModelChanged;
                ViewModel.GetValues();

                System.Windows.Controls.Page hyposchritt1Page = new HypoSchritt1Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt1Page);
                System.Windows.Controls.Page hyposchritt2Page = new HypoSchritt2Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt2Page);
                System.Windows.Controls.Page hyposchritt4Page = new HypoSchritt4Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt4Page);
                System.Windows.Controls.Page hyposchritt6Page = new HypoSchritt6Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt6Page);
                System.Windows.Controls.Page hyposchritt7Page = new HypoSchritt7Page() { DataContext = ViewModel };
                WizardPages.Add(hyposchritt7Page);

                FertigstellenPage fertigstellenPage = new FertigstellenPage() { DataContext = ViewModel };
                WizardPages.Add(fertigstellenPage);
            }
            //######### Lebensversicherungen
            else if (baustein == Kreditbaustein.Lebensversicherung)
            {
                // One start page plus five Lebensversicherung steps plus FertigstellenPage gives 7
                // pages.
                AllPages = 7;
                Titel = "Versicherungsdarlehen";
                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged -= OnDetailsViewModelChanged;
                }
                ViewModel = new LebensversicherungViewModel (_container, null, Bezeichnung);
                ViewModel.PropertyChanged += OnDetailsViewModelChanged;
                ViewModel.GetValues();

                System.Windows.Controls.Page lebensSchritt1Page = new LebensversicherungSchritt1Page() { DataContext = ViewModel };
                WizardPages.Add(lebensSchritt1Page);
                System.Windows.Controls.Page lebensSchritt2Page = new LebensversicherungSchritt2Page() { DataContext = ViewModel };
                WizardPages.Add(lebensSchritt2Page);
                System.Windows.Controls.Page lebensSchritt3Page = new LebensversicherungSchritt3Page() { DataContext = ViewModel };
                WizardPages.Add(lebensSchritt3Page);
                System.Windows.Controls.Page lebensSchritt4Page = new LebensversicherungSchritt4Page() { DataContext = ViewModel };
                WizardPages.Add(lebensSchritt4Page);
                System.Windows.Controls.Page lebensSchritt5Page = new LebensversicherungSchritt5Page() { DataContext = ViewModel };
                WizardPages.Add(lebensSchritt5Page);

                FertigstellenPage fertigstellenPage = new FertigstellenPage() { DataContext = ViewModel };
                WizardPages.Add(fertigstellenPage);
            }
            //######### Bauspar
            if (baustein == Kreditbaustein.Bauspardarlehen)
            {
                // One start page, seven Bauspar pages and FertigstellenPage give 9 pages. The
                // default order is Auswahl, Vertragsangaben, Sparphase, Kreditphase, the two Hypo
                // pages, Sofort, then Fertigstellen, and the Vertragsart handling below depends on
                // these positions.
                AllPages = 9;
                Titel = "Bausparvertrag erfassen";
                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged -= OnDetailsViewModelChanged;
                }
                ViewModel = new BausparvertragViewModel(_container, null, Bezeichnung, true);
                ViewModel.PropertyChanged += OnDetailsViewModelChanged;
                ViewModel.GetValues();
                System.Windows.Controls.Page bausparSchritt1Page = new BausparAuswahlPage() { DataContext = ViewModel };
                WizardPages.Add(bausparSchritt1Page);
                System.Windows.Controls.Page bausparSchritt2Page = new BausparVertragsangabenPage() { DataContext = ViewModel };
                WizardPages.Add(bausparSchritt2Page);
                System.Windows.Controls.Page bausparSchritt3Page = new BausparSparphasePage() { DataContext = ViewModel };
                WizardPages.Add(bausparSchritt3Page);
                System.Windows.Controls.Page bausparSchritt4Page = new BausparKreditphasePage() { DataContext = ViewModel };
                WizardPages.Add(bausparSchritt4Page);
                // The Hypo step pages are reused with a caption passed to their constructor.
                HypoSchritt3Page hyposchritt3Page = new HypoSchritt3Page("Kreditphase: Zahlungsweisen der Rate") { DataContext = ViewModel };
                WizardPages.Add(hyposchritt3Page);
                HypoSchritt4Page hyposchritt4Page = new HypoSchritt4Page("Verrechnungsweisen der Rate") { DataContext = ViewModel };
                WizardPages.Add(hyposchritt4Page);
                System.Windows.Controls.Page BausparSofortPage = new BausparSofortPage() { DataContext = ViewModel };
                WizardPages.Add(BausparSofortPage);

                FertigstellenPage fertigstellenPage = new FertigstellenPage() { DataContext = ViewModel };
                WizardPages.Add(fertigstellenPage);
            }
        }

        /// <summary>
        /// If the detail view model is not a HypoViewModel, nothing is created or saved. Otherwise
        /// FinanzGlobals.initialization runs first and the unit of work creates a new Hypoth.
        /// SetValues is called on the view model before its KreditHypoObject is read into HypoFest.
        /// The entity is then linked to FPlanMaster, added to the Hypoth repository and saved.
        /// </summary>
        private void CreateHypothek()
        {
            HypoViewModel vm = ViewModel as HypoViewModel;
            if (vm != null)
            {
                FinanzGlobals.initialization();
                Hypoth hypo = UnitOfWork.CreateObject<Hypoth>();
                vm.SetValues();
                hypo.HypoFest = vm.KreditHypoObject;
                hypo.FPlanMaster = FPlanMaster;
                var repo = UnitOfWork.GetRepository<Hypoth>();
                repo.Add(hypo);
                UnitOfWork.Save();
            }
        }

        /// <summary>
        /// The same steps as CreateHypothek, but the credit object goes into HypoVar of the same
        /// Hypoth entity type.
        /// </summary>
        private void CreateHypothekVariabel()
        {
            HypoVarViewModel vm = ViewModel as HypoVarViewModel;
            if (vm != null)
            {
                FinanzGlobals.initialization();
                Hypoth hypo = UnitOfWork.CreateObject<Hypoth>();
                vm.SetValues();
                hypo.HypoVar = vm.KreditHypoObject;
                hypo.FPlanMaster = FPlanMaster;
                var repo = UnitOfWork.GetRepository<Hypoth>();
                repo.Add(hypo);
                UnitOfWork.Save();
            }
        }

        /// <summary>
        /// This also produces a Hypoth entity; here KreditTilgObject is stored in HypoTilg.
        /// </summary>
        private void CreateTilgungsdarlehen()
        {
            TilgungsdarlehenViewModel vm = ViewModel as TilgungsdarlehenViewModel;
            if (vm != null)
            {
                FinanzGlobals.initialization();
                Hypoth  tilg = UnitOfWork.CreateObject<Hypoth>();
                vm.SetValues();
                tilg.HypoTilg = vm.KreditTilgObject;
                tilg.FPlanMaster = FPlanMaster;
                var repo = UnitOfWork.GetRepository<Hypoth>();
                repo.Add(tilg);
                UnitOfWork.Save();
            }
        }

        /// <summary>
        /// A Hypoth entity again, with KreditTilgFreiObject stored in HypoTilgFrei.
        /// </summary>
        private void CreateTilgFreiDarlehen()
        {
            TilgFreiViewModel vm = ViewModel as TilgFreiViewModel;
            if (vm != null)
            {
                FinanzGlobals.initialization();
                Hypoth tilgFrei = UnitOfWork.CreateObject<Hypoth>();
                vm.SetValues();
                tilgFrei.HypoTilgFrei = vm.KreditTilgFreiObject;
                tilgFrei.FPlanMaster = FPlanMaster;
                var repo = UnitOfWork.GetRepository<Hypoth>();
                repo.Add(tilgFrei);
                UnitOfWork.Save();
            }
        }

        /// <summary>
        /// Uses the Leben entity and its own repository, storing KreditLebenObject in LVKredit.
        /// </summary>
        private void CreateLebensversicherung()
        {
            LebensversicherungViewModel vm = ViewModel as LebensversicherungViewModel;
            if (vm != null)
            {
                FinanzGlobals.initialization();
                Leben leben = UnitOfWork.CreateObject<Leben>();
                vm.SetValues();
                leben.LVKredit = vm.KreditLebenObject;
                leben.FPlanMaster = FPlanMaster;
                var repo = UnitOfWork.GetRepository<Leben>();
                repo.Add(leben);
                UnitOfWork.Save();
            }
        }

        /// <summary>
        /// Uses the Bauspar entity and its own repository, storing KreditBauObject in BSVKredit.
        /// </summary>
        private void CreateBausparvertrag()
        {
            BausparvertragViewModel vm = ViewModel as BausparvertragViewModel;
            if (vm != null)
            {
                FinanzGlobals.initialization();
                Bauspar bauspar = UnitOfWork.CreateObject<Bauspar>();
                vm.SetValues();
                bauspar.BSVKredit = vm.KreditBauObject;
                bauspar.FPlanMaster = FPlanMaster;
                var repo = UnitOfWork.GetRepository<Bauspar>();
                repo.Add(bauspar);
                UnitOfWork.Save();
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn sich im Detail-ViewModel was ändert,
        /// hier z.B. für die Teilauszahlung Seiten hinzugefügt werden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDetailsViewModelChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            #region Teilauszahlung
            // Events arrive from whichever detail view model InitPages subscribed last, and they
            // are told apart by property name.
            if (e.PropertyName == "AufWunschTeilauszahlung")
            {
                // wird die Teilauszahlung aktiviert, müssen zwei weitere Seiten angezeigt werden
                if ((ViewModel as ITeilauszahlungProvider).AufWunschTeilauszahlung == JaNein.Ja)
                {
                    // The two pages go in before FertigstellenPage. Example: a Hypothek has 9
                    // pages with Fertigstellen at index 8. Step 8 is inserted at index 8, which
                    // moves Fertigstellen to index 9. Step 9 is then inserted at index 9, giving
                    // steps 8, 9 and then Fertigstellen.
                    int lastPageIndex = WizardPages.Count;
                    System.Windows.Controls.Page hyposchritt8Page = new HypoSchritt8Page() { DataContext = ViewModel };
                    WizardPages.Insert(lastPageIndex - 1, hyposchritt8Page);
                    System.Windows.Controls.Page hyposchritt9Page = new HypoSchritt9Page() { DataContext = ViewModel };
                    WizardPages.Insert(lastPageIndex, hyposchritt9Page);
                    // Two pages are added to the counts from InitPages: 7 + 2 = 9 for
                    // Lebensversicherung and the tilgungsfrei loan, and 9 + 2 = 11 for the others.
                    AllPages = (Baustein == Kreditbaustein.Lebensversicherung ||
                        Baustein == Kreditbaustein.TilgungsfreiesDarlehen) ? 9 : 11;
                }
                // oder wird wieder deaktiviert, müssen die weiteren Seiten wieder ausgeblendet werden
                else
                {
                    // The pages are found by type, so they are removed wherever they sit. AllPages
                    // returns to the counts set by InitPages.
                    WizardPages.Remove(WizardPages.FirstOrDefault(p => p.GetType() == typeof(HypoSchritt8Page)));
                    WizardPages.Remove(WizardPages.FirstOrDefault(p => p.GetType() == typeof(HypoSchritt9Page)));
                    AllPages = (Baustein == Kreditbaustein.Lebensversicherung ||
                        Baustein == Kreditbaustein.TilgungsfreiesDarlehen) ? 7 : 9;
                }
            }
            #endregion Teilauszahlung

            #region Sofortfinanzierung
            if (e.PropertyName == "Sofortfinanzierung")
            {
                // wird die Sofortfinanzierung aktiviert, muss eine weitere Seite angezeigt werden
                if ((ViewModel as BausparvertragViewModel).Sofortfinanzierung == JaNein.Ja)
                {
                    // The page is inserted right before FertigstellenPage, so the 9 Bauspar pages
                    // become 10, matching AllPages.
                    int lastPageIndex = WizardPages.Count;
                    System.Windows.Controls.Page bausparVorausdarlehenPage = new BausparVorausdarlehenPage() { DataContext = ViewModel };
                    WizardPages.Insert(lastPageIndex - 1, bausparVorausdarlehenPage);
                    AllPages = 10;
                }
                // oder wird wieder deaktiviert, muss die Seite wieder ausgeblendet werden
                else
                {
                    WizardPages.Remove(WizardPages.FirstOrDefault(p => p.GetType() == typeof(BausparVorausdarlehenPage)));
                    // Back to the 9 pages built by InitPages for a Bauspar contract.
                    AllPages = 9;
                }
            }
            #endregion Sofortfinanzierung

            #region Vertragsart
            if (e.PropertyName == "Vertragsart")
            {
                //Konstantspardarlehen
                if ((ViewModel as BausparvertragViewModel).Vertragsart == BausparVertragsart.Konstantspardarlehen)
                {
                    // The count check keeps a repeated Konstantspardarlehen notification from
                    // adding the page twice.
                    if (WizardPages.Count(p => p.GetType() == typeof(BausparKonstantModellPage)) == 0)
                    {
                        // Index 3 comes right after the start, Auswahl and Vertragsangaben pages,
                        // which is where Sparphase sits by default. The Sparphase, Sofort and
                        // Vorausdarlehen pages are then removed. With Vorausdarlehen shown this
                        // gives 10 + 1 − 3 = 8, and without it 9 + 1 − 2 = 8 if looking up the
                        // missing page removes nothing.
                        int lastPageIndex = 3;
                        WizardPages.Insert(lastPageIndex, new BausparKonstantModellPage() { DataContext = ViewModel });

                        WizardPages.Remove(WizardPages.FirstOrDefault(p => p.GetType() == typeof(BausparSparphasePage)));
                        WizardPages.Remove(WizardPages.FirstOrDefault(p => p.GetType() == typeof(BausparSofortPage)));
                        WizardPages.Remove(WizardPages.FirstOrDefault(p => p.GetType() == typeof(BausparVorausdarlehenPage)));
                        AllPages = 8;
                    }
                }
                // oder andere Auswahl, dann Konstantspardarlehen ausblenden
                else
                {
                    // The Konstant layout is undone only if its page is present, so switching
                    // between other contract types changes nothing.
                    if (WizardPages.Count(p => p.GetType() == typeof(BausparKonstantModellPage)) == 1)
                    {
                        WizardPages.Remove(WizardPages.FirstOrDefault(p => p.GetType() == typeof(BausparKonstantModellPage)));
                        // After the removal there are 7 pages: start, Auswahl, Vertragsangaben,
                        // Kreditphase, the two Hypo pages and Fertigstellen. Sparphase goes in at
                        // index 3, then Sofort at index 7 before Fertigstellen, which restores the
                        // 9-page order from InitPages. The Vorausdarlehen page is added again only
                        // by a later Sofortfinanzierung change to Ja.
                        WizardPages.Insert(3, new BausparSparphasePage() { DataContext = ViewModel });
                        WizardPages.Insert(7, new BausparSofortPage() { DataContext = ViewModel });
                        AllPages = 9;
                    }
                }
            }
            #endregion Vertragsart

            #region Info
            if (e.PropertyName == "Info")
            {
                // The sender is used here, so the text comes from whichever view model raised the
                // event.
                BausteinBaseViewModel viewModel = sender as BausteinBaseViewModel;
                if (viewModel != null)
                {
                    // The help area shows the detail view model's Info text until navigation or
                    // the next Info change replaces it.
                    HelpContent = new RendazoHtmlTextBlock()
                    {
                        Html = viewModel.Info,
                        TextWrapping = TextWrapping.Wrap
                    };
                }
            }
            #endregion Info
        }
        #endregion

    }
}
