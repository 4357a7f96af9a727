/*
 * Runs a multi-step wizard that either creates new accounts or changes an existing account's
 * access type, with every page's view model sharing one AccountSetupModel. The constructor
 * registers the fixed pages and shows account-type selection. DoMoveNext then picks the next page
 * from the current page's type and the model's state (account type, MakeOffline, licensed
 * features), passing a step number and step total to MoveToPage. Online setup appends a fresh
 * DynamicPage for each step until the model reports completion or an error, and failures add an
 * ErrorPage. Account creation finishes through the CreateAccountsCompleted event:
 * _disableNavigation locks the buttons until then, and Ok_Execute waits on a nested
 * DispatcherFrame in the offline case before saving.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.Dialogs.WizardComponents;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Pages;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using Rendazo.Utils.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup
{
    public class AccountSetupWizardViewModel : WizardBaseViewModel
    {
        /// <summary>
        /// Single model shared by every page view model, including dynamic and error pages created
        /// later, so input from one page is visible to the others; Save, Undo and CleanUp all act
        /// on it.
        /// </summary>
        private readonly AccountSetupModel _model;
        /// <summary>
        /// Nested frame pushed in Ok_Execute and released by OnCreateAccountsCompleted when
        /// MakeOffline is set; the same instance is used for every push.
        /// </summary>
        private readonly DispatcherFrame _frame;
        /// <summary>
        /// Set only by StartChangeAccessType; it sends DynamicPage and SelectAccountPage to
        /// ChangeAccessType and FinishPage instead of account creation, and makes Ok_Execute skip
        /// offline creation.
        /// </summary>
        private bool _changeAccessType;
        /// <summary>
        /// While true, next, back and cancel are disabled and PreventClose returns true; set during
        /// account creation and cleared when CreateAccountsCompleted fires.
        /// </summary>
        private bool _disableNavigation;

        /// <summary>
        /// CanExecute for these commands is routed through the overrides below, which all return
        /// false while _disableNavigation is set.
        /// </summary>
        public DelegateCommand<object> NextPageCommand { get; set; }
        public DelegateCommand<object> LastPageCommand { get; set; }
        public DelegateCommand<Window> CancelCommand { get; set; }

        /// <summary>
        /// Legt das Model und die Seiten an und zeigt die erste Seite (Auswahl der Kontoart).
        /// </summary>
        public AccountSetupWizardViewModel(NavigationService navigationService)
            : base(navigationService)
        {
            _model = new AccountSetupModel();
            _frame = new DispatcherFrame();
            // Whenever the model raises SetupProcessCompleted, the wizard jumps to
            // SelectAccountPage; the handler is never detached.
            _model.SetupProcessCompleted += OnSetupProcessCompleted;

            NextPageCommand = new DelegateCommand<object>(MoveToNextPage_Execute, MoveToNextPage_CanExecute);
            LastPageCommand = new DelegateCommand<object>(MoveToLastPage_Execute, MoveToLastPage_CanExecute);
            CancelCommand = new DelegateCommand<Window>(Cancel_Execute, Cancel_CanExecute);

            Titel = "Konto einrichten";
            HelpContent = new FaqsHelpPanel();
            RegisterPages();
            // Arguments are the step number and the step total shown to the user, here step 1 of
            // 4.
            MoveToPage<SimpleSelectAccountTypePage>(1, 4);
        }

        /// <summary>
        /// Re-enables navigation and detaches itself, so a later CreateAccounts call does not run
        /// this handler twice. In offline mode it only ends the nested frame, letting Ok_Execute
        /// continue with Save; otherwise it advances to FinishPage.
        /// </summary>
        private void OnCreateAccountsCompleted(object sender, EventArgs e)
        {
            _disableNavigation = false;
            RaiseCommandExecutes();
            _model.CreateAccountsCompleted -= OnCreateAccountsCompleted;
            if (_model.MakeOffline)
            {
                IsLastPage = true;
                if (_frame != null)
                {
                    _frame.Continue = false;
                }
            }
            else
            {
                MoveToPage<FinishPage>(base.CurrentPage + 1, AllPages);
                IsLastPage = true;
            }
        }

        private void OnSetupProcessCompleted(object sender, EventArgs e)
        {
            // Always advances one step without changing the total, whichever page is current.
            MoveToPage<SelectAccountPage>(base.CurrentPage + 1, AllPages);
        }

        /// <summary>
        /// Each page gets its own view model over the shared _model. DynamicPage and ErrorPage are
        /// not registered here; they are added on demand while navigating.
        /// </summary>
        private void RegisterPages()
        {
            AddPage(new SimpleSelectAccountTypePage
            {
                DataContext = new SimpleSelectAccountTypeViewModel(_model)
            });
            // Elemente für CurrencyAndAccountNumberPage anlegen
            AddPage(new CurrencyAndAccountNumberPage
            {
                DataContext = new CurrencyAndAccountNumberViewModel(_model)
            });
            // Elemente fuer OwnerAndAccountNamePage anlegen
            AddPage(new OwnerAndAccountNamePage
            {
                DataContext = new OwnerAndAccountNameViewModel(_model)
            });
            // Elemente fuer SelectBankPage anlegen
            AddPage(new SelectBankPage
            {
                DataContext = new SelectBankViewModel(_model)
            });
            // Elemente fuer OtherAccountTypesPage anlegen
            AddPage(new OtherAccountTypesPage()
            {
                DataContext = new OtherAccountTypesViewModel(_model)
            });
            // Elemente fuer SelectHypothekPage anlegen
            AddPage(new SelectHypothekPage
            {
                DataContext = new SelectHypothekViewModel(_model)
            });
            // Elemente fuer CreditcardPage anlegen
            AddPage(new CreditcardPage
            {
                DataContext = new CreditcardViewModel(_model)
            });
            //Elemente für SelectAccountPage anlegen
            AddPage(new SelectAccountPage
            {
                DataContext = new SelectAccountViewModel(_model)
            });
            // Elemente für FinishPage anlegen
            AddPage(new FinishPage
            {
                DataContext = new FinishViewModel(_model)
            });
        }

        /// <summary>
        /// With the HBCI transactions feature licensed, starts the model's setup process and
        /// appends a new DynamicPage, raising the total by one because that step was not counted
        /// yet; otherwise falls back to manual currency and account number entry with the total
        /// unchanged.
        /// </summary>
        private void StartSetupProcess()
        {
            if (LicenseService.ProduktConfig.Features.IsAllowed(TransactionTypes.LatestTransacionsHbci))
            {
                _model.StartSetupProcess();
                var dynamicPage = new DynamicPage
                {
                    DataContext = new DynamicViewModel(_model)
                };

                AddPage(dynamicPage);
                MoveToPage(dynamicPage, base.CurrentPage + 1, AllPages + 1);
            }
            else
            {
                MoveToPage<CurrencyAndAccountNumberPage>(base.CurrentPage + 1, AllPages);
            }
        }

        /// <summary>
        /// Finds the first page whose view model is an OtherAccountTypesViewModel, preselects
        /// kontotypId and initialises it, then shows that page as step 2 of 5. If no such view
        /// model exists, only the navigation happens.
        /// </summary>
        public void MoveToAccountType(int kontotypId)
        {
            const int schrittSonstigeKontoarten = 2;
            var seiteInhandGeld = WizardPages
                .Select(c => c.DataContext as OtherAccountTypesViewModel)
                .FirstOrDefault(e => e != null);
            seiteInhandGeld?.SetSelectedKontoart(kontotypId);
            seiteInhandGeld?.InitPage();
            MoveToPage<OtherAccountTypesPage>(schrittSonstigeKontoarten, 5);
        }

        /// <summary>
        /// Seeds the model from the existing account and resets the counter to 0 of 1, so
        /// StartSetupProcess shows the first page as step 1 of 2 with the HBCI feature (dynamic
        /// page) or 1 of 1 without it.
        /// </summary>
        public void StartChangeAccessType(Konto konto)
        {
            _changeAccessType = true;
            _model.AccountToChange = konto;
            _model.AccountType = konto.Kontotyp.AccountType;
            _model.Bank = konto.Bank;

            base.CurrentPage = 0;
            AllPages = 1;
            StartSetupProcess();
        }

        /// <summary>
        /// Initialises the model from one banking account and skips straight to account selection
        /// as step 1 of 2.
        /// </summary>
        public void MoveToSelectAccountPage(LT5Banking.Interface.IAccount account)
        {
            _model.InitBySingleAccount(account);
            MoveToPage<SelectAccountPage>(1, 2);
        }

        /// <summary>
        /// Exceptions from a page's InitPage are not rethrown: an ErrorPage carrying the message is
        /// appended and shown, and the page type, message and stack trace are logged.
        /// </summary>
        protected override void InitPage(Page currentPage)
        {
            try
            {
                (currentPage.DataContext as WizardPageBaseViewModel)?.InitPage();
            }
            catch (Exception e)
            {
                var errorPage = new ErrorPage
                {
                    DataContext = new ErrorViewModel(_model) { ErrorMessage = e.Message }
                };

                AddPage(errorPage);
                MoveToPage(errorPage, base.CurrentPage + 1, AllPages);
                DefaultLogging.LogExceptionMessage(currentPage.GetType() + " --> " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// Clears the error panel before validating so errors from an earlier attempt do not
        /// linger. Leaving needs both ValidatePage's return value and IsValid to be true; a null
        /// page or one without a WizardPageBaseViewModel may always be left.
        /// </summary>
        protected override bool AllowLeavePage(Page currentPage)
        {
            var validatePage = currentPage?.DataContext as WizardPageBaseViewModel;

            if (validatePage != null)
            {
                ShowErrorPanel = false;
                ErrorList = null;
                
                var pageValid = validatePage.ValidatePage();

                ShowErrorPanel = !validatePage.IsValid;
                ErrorList = validatePage.ValidationList;
                
                return validatePage.IsValid && pageValid;
            }
            return true;
        }

        /// <summary>
        /// Only pages whose DataContext is a WizardPageBaseViewModel get the refresh of command
        /// state, the help content swap and focus.
        /// </summary>
        protected override void NavigatedCompleted(object currentPage)
        {

            if (!(currentPage is FrameworkElement element))
            {
                return;
            }

            if (!(element.DataContext is WizardPageBaseViewModel view))
            {
                return;
            }

            RaiseCommandExecutes();

            SetHelpContent(view.HelpObject);
            view.SetFocus();
        }

        /// <summary>
        /// Example: leaving a DynamicPage backwards with a total of 5 makes it 4, undoing the +1
        /// added when that dynamic step was appended.
        /// </summary>
        protected override void DoMoveBack(Page currentPage)
        {
            // falls bei Dynamik ein Fehler aufgetreten ist, wurde die Seite aus
            // der Seitenliste entfernt. Dabei muss AllPages-1 gesetzt werden, da wir immer
            // von einer Dynamik Seite kommen
            if (currentPage is DynamicPage)
            {
                AllPages -= 1;
            }
        }

        /// <summary>
        /// Disables the buttons and pushes a blocking busy state, commits the current page, then
        /// branches on its type. Because the method is async void, the finally block, which pops
        /// the busy state and re-enables the buttons, runs only after the awaited update check has
        /// completed. Any exception in the branches shows an appended ErrorPage instead.
        /// </summary>
        protected override async void DoMoveNext(Page currentPage)
        {
            try
            {
                ButtonEnable = false;
                Dispatcher.CurrentDispatcher.Wait(100);
                DataProviderContainer.Resolve<IBusyStateProvider>()
                    .Push(BusyState.BlockingAction);

                ShowErrorPanel = false;

                // Änderungen bei der aktuellen Seite bestätigen
                (currentPage?.DataContext as WizardPageBaseViewModel)?.HandleMoveNext();

                // HandleMoveNext has to run before this branch, because the branches read
                // AccountType, MakeOffline and other model values that it commits from the page.
                // Totals passed below count the remaining steps.
                if (currentPage is SimpleSelectAccountTypePage)
                {
                    // Card billing accounts go to bank selection as 2 of 4; securities depots go
                    // to currency entry (2 of 3) only when the currency feature is licensed,
                    // otherwise straight to owner and name as 2 of 2. AccountType values not
                    // listed here trigger no navigation.
                    switch (_model.AccountType)
                    {
                        case AccountType.KartenAbrechnungskonto:
                            MoveToPage<SelectBankPage>(2, 4);
                            break;
                        case AccountType.Wertpapierdepot:
                            if (LicenseService.ProduktConfig.Features.IsAllowed(DevisenFeatures.Devisen))
                            {
                                MoveToPage<CurrencyAndAccountNumberPage>(2, 3);
                            }
                            else
                            {
                                // anscheinend steht keine Währung zur Auswahl an.
                                MoveToPage<OwnerAndAccountNamePage>(2, 2);
                            }
                            break;
                        case AccountType.Sonstige:
                            MoveToPage<OtherAccountTypesPage>(2, 5);
                            break;
                    }
                }
                else if (currentPage is CurrencyAndAccountNumberPage)
                {
                    MoveToPage<OwnerAndAccountNamePage>(base.CurrentPage + 1, base.AllPages); ;
                }
                else if (currentPage is SelectBankPage)
                {
                    // Offline setup shows the currency and account number page only when the model
                    // needs either value. Example at step 2: that page becomes 3 of 4, while
                    // skipping it makes owner and name 3 of 3.
                    if (_model.MakeOffline)
                    {
                        if (_model.CheckShowAccountNumber()
                            || _model.CheckShowCurrency())
                        {
                            MoveToPage<CurrencyAndAccountNumberPage>(base.CurrentPage + 1, base.CurrentPage + 2);
                        }
                        else
                        {
                            MoveToPage<OwnerAndAccountNamePage>(base.CurrentPage + 1, base.CurrentPage + 1);
                        }
                    }
                    else
                    {
                        // Meldung für LT5Update ausgeben
                        if (_model.Bank != null)
                        {
                            // The bank's update check is awaited, so the busy state stays pushed
                            // until it returns; a true result only shows a notice and the flow
                            // continues.
                            var service = DataProviderContainer.Resolve<IUnityContainer>().Resolve<ILt5UpdateService>();
                            var updateResult = await service.CheckUpdateForBank(_model.Bank.BLZ);
                            if (updateResult)
                            {
                                HinweisProvider.Show(HinweisKonstanten.HLTUpdateForBank);
                            }
                        }

                        if (LicenseService.ProduktConfig.Features.IsAllowed(TransactionTypes.LatestTransacionsHbci))
                        {
                            StartSetupProcess();
                        }
                        else
                        {
                            MoveToPage<CurrencyAndAccountNumberPage>(base.CurrentPage + 1, AllPages);
                        }
                    }
                }
                else if (currentPage is DynamicPage)
                {
                    // Checked in order: offline switch, then model error, then an unfinished
                    // process, which appends one more DynamicPage and raises the total by one per
                    // round, and finally the completed process.
                    if (_model.MakeOffline)
                    {
                        if (_changeAccessType)
                        {
                            _model.ChangeAccessType();
                            MoveToPage<FinishPage>(base.CurrentPage + 1, base.CurrentPage + 1);
                        }
                        else
                        {
                            if (_model.AccountType == AccountType.Geldkarte || _model.AccountType == AccountType.PayPal)
                            {
                                // Money cards and PayPal continue to currency entry with the total
                                // reduced by one.
                                MoveToPage<CurrencyAndAccountNumberPage>(base.CurrentPage + 1, AllPages - 1);
                            }
                            else if (!_model.CheckShowAccountNumber()
                                     && !_model.CheckShowCurrency())
                            {
                                MoveToPage<OwnerAndAccountNamePage>(base.CurrentPage + 1, base.CurrentPage + 1);
                            }
                            else
                            {
                                MoveToPage<CurrencyAndAccountNumberPage>(base.CurrentPage + 1, AllPages);
                            }
                        }
                    }
                    else if (_model.ErrorOccured)
                    {
                        var errorPage = new ErrorPage { DataContext = new ErrorViewModel(_model) };
                        AddPage(errorPage);
                        MoveToPage(errorPage, base.CurrentPage + 1, AllPages);
                    }
                    else if (!_model.ProcessCompleted)
                    {
                        var dynamicPage = new DynamicPage
                        {
                            DataContext = new DynamicViewModel(_model)
                        };

                        AddPage(dynamicPage);
                        MoveToPage(dynamicPage, base.CurrentPage + 1, AllPages + 1);
                    }
                    else
                    {
                        if (_changeAccessType)
                        {
                            // If the model finds the account being changed, its access type is
                            // changed and the wizard finishes; otherwise the user picks the
                            // account as an extra step.
                            if (_model.TryFindAccountToChange())
                            {
                                _model.ChangeAccessType();
                                MoveToPage<FinishPage>(base.CurrentPage + 1, base.CurrentPage + 1);
                            }
                            else
                            {
                                MoveToPage<SelectAccountPage>(base.CurrentPage + 1, AllPages + 1);
                            }
                        }
                        else
                        {
                            MoveToPage<SelectAccountPage>(base.CurrentPage + 1, AllPages);
                        }
                    }
                }
                else if (currentPage is OtherAccountTypesPage)
                {
                    // Cash, depot and prepaid types use the same currency-or-owner rule as offline
                    // bank selection. A building loan moves on only when StartMoneyCardSetup
                    // returns true. Fixed deposits and instalment loans insert the financing
                    // selection as an extra step when a financing exists, and credit cards insert
                    // the credit card page. All remaining types go to bank selection as 3 of 5.
                    switch (_model.AccountType)
                    {
                        case AccountType.Kasse:
                        case AccountType.Wertpapierdepot:                   // Wertpapierdepot
                        case AccountType.Prepaid:                           // Prepaid Konto
                        case AccountType.Aktiendepot:                       // Aktiendepot
                        case AccountType.Fondsdepot:

                            if (_model.CheckShowCurrency()
                                   || _model.CheckShowAccountNumber())
                            {
                                MoveToPage<CurrencyAndAccountNumberPage>(base.CurrentPage + 1, base.CurrentPage + 2);
                            }
                            else
                            {
                                MoveToPage<OwnerAndAccountNamePage>(base.CurrentPage + 1, base.CurrentPage + 1);
                            }

                            break;
                        case AccountType.PayPal:
                        case AccountType.Geldkarte:
                            if (LicenseService.ProduktConfig.Features.IsAllowed(TransactionTypes.LatestTransacionsHbci))
                            {
                                StartSetupProcess();
                            }
                            else
                            {
                                // Without the HBCI feature, PayPal and money cards go to currency
                                // entry with the total reduced by one, the same as the offline
                                // dynamic branch.
                                MoveToPage<CurrencyAndAccountNumberPage>(base.CurrentPage + 1, base.AllPages - 1);
                            }

                            break;
                        case AccountType.Baudarlehenskonto:
                            if (_model.StartMoneyCardSetup())
                            {
                                MoveToPage<OwnerAndAccountNamePage>(base.CurrentPage + 1, base.CurrentPage + 1);
                            }
                            break;
                        case AccountType.Festgeld:
                        case AccountType.Ratenkredit:
                            if (_model.CheckFinancingExists())
                            {
                                MoveToPage<SelectHypothekPage>(base.CurrentPage + 1, AllPages + 1);
                            }
                            else
                            {
                                MoveToPage<SelectBankPage>(base.CurrentPage + 1, AllPages);
                            }
                            break;
                        case AccountType.Kreditkarte:
                            MoveToPage<CreditcardPage>(base.CurrentPage + 1, AllPages + 1);
                            break;
                        default:
                            MoveToPage<SelectBankPage>(3, 5);
                            break;
                    }
                }
                else if (currentPage is SelectHypothekPage)
                {
                    // Both the financing and credit card pages lead on to bank selection with the
                    // total unchanged.
                    MoveToPage<SelectBankPage>(base.CurrentPage + 1, AllPages);
                }
                else if (currentPage is CreditcardPage)
                {
                    MoveToPage<SelectBankPage>(base.CurrentPage + 1, AllPages);
                }
                else if (currentPage is SelectAccountPage)
                {
                    // Changing the access type finishes at once. For new accounts, navigation is
                    // locked and the handler is attached before CreateAccounts, so it is in place
                    // even if the event is raised during that call; the handler then moves to
                    // FinishPage.
                    if (_changeAccessType) // Zugang wurde geändert
                    {
                        _model.ChangeAccessType();
                        MoveToPage<FinishPage>(base.CurrentPage + 1, base.CurrentPage + 1);
                    }
                    else
                    {
                        _disableNavigation = true;
                        RaiseCommandExecutes();
                        _model.CreateAccountsCompleted += OnCreateAccountsCompleted;
                        _model.CreateAccounts();
                    }
                }
            }
            catch (Exception e)
            {
                // Same recovery as in InitPage: the error is shown on an appended page, and it is
                // logged only when the current page is known.
                var errorPage = new ErrorPage { DataContext = new ErrorViewModel(_model) { ErrorMessage = e.Message } };
                AddPage(errorPage);
                MoveToPage(errorPage, base.CurrentPage + 1, AllPages);
                if (currentPage != null)
                {
                    DefaultLogging.LogExceptionMessage(currentPage.GetType() + " --> " + e.Message + Environment.NewLine + e.StackTrace);
                }
            }
            finally
            {
                DataProviderContainer.Resolve<IBusyStateProvider>()
                    .Pop(BusyState.BlockingAction);
                ButtonEnable = true;
            }
        }

        /// <summary>
        /// For new accounts set up offline, locks navigation, commits the current page, then
        /// creates accounts and blocks in the nested frame until OnCreateAccountsCompleted ends it,
        /// so Save runs only after creation. On failure the exception is logged, a notice is shown
        /// and the model is undone; base.Ok_Execute runs in every case.
        /// </summary>
        public override void Ok_Execute(Window obj)
        {
            try
            {
                if (_model.MakeOffline && !_changeAccessType)
                {
                    _disableNavigation = true;
                    LastPageCommand.RaiseCanExecuteChanged();
                    NextPageCommand.RaiseCanExecuteChanged();

                    // Änderungen bei der aktuellen Seite vor dem Update des AccountSetups bestätigen.
                    (GetCurrentPage()?.DataContext as WizardPageBaseViewModel)?.HandleMoveNext();

                    _model.CreateAccountsCompleted += OnCreateAccountsCompleted;
                    _model.CreateAccounts();
                    // PushFrame keeps processing dispatcher messages, so the completion event can
                    // still be handled while this call waits.
                    Dispatcher.PushFrame(_frame);
                }

                _model.Save(); // Im _model werden die Auswahl vom User in AM Werte überschrieben
            }
            catch (Exception e)
            {
                DefaultLogging.Log(e);
                HinweisProvider.Show(HinweisKonstanten.HFehlerBeimSpeichernSupport);
                _model?.Undo();
            }
            base.Ok_Execute(obj);
        }

        /// <summary>
        /// Marks the wizard busy and defers the undo and the base cancel to ContextIdle priority,
        /// which lets render work queued at higher priority show the busy state first; the deferred
        /// part then clears it again.
        /// </summary>
        public override void Cancel_Execute(Window obj)
        {
            DataProviderContainer.Resolve<IBusyStateProvider>()
                .Push(BusyState.BlockingAction);
            ButtonEnable = false;
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(Cancel));

            void Cancel()
            {
                _model?.Undo();
                ButtonEnable = true;
                DataProviderContainer.Resolve<IBusyStateProvider>()
                    .Pop(BusyState.BlockingAction);
                base.Cancel_Execute(obj);
            }
        }

        public override void OnClosed(bool? result)
        {
            // The model is cleaned up before the base close logic runs.
            _model.CleanUp();
            base.OnClosed(result);
        }

        public override bool Cancel_CanExecute(Window arg)
        {
            if (_disableNavigation)
            {
                return false;
            }
            return base.Cancel_CanExecute(arg);
        }

        /// <summary>
        /// Next is also disabled on the account selection page while the model offers no accounts
        /// to pick.
        /// </summary>
        protected override bool MoveToNextPage_CanExecute(object arg)
        {
            if (_disableNavigation)
            {
                return false;
            }

            if (GetCurrentPage() is SelectAccountPage && !_model.GetContactAccounts().Any())
            {
                return false;
            }

            return base.MoveToNextPage_CanExecute(arg);
        }

        protected override bool MoveToLastPage_CanExecute(object arg)
        {
            if (_disableNavigation)
            {
                return false;
            }


            return base.MoveToLastPage_CanExecute(arg);
        }

        /// <summary>
        /// Needed after every change of _disableNavigation or the page, since the buttons otherwise
        /// keep their last CanExecute state.
        /// </summary>
        private void RaiseCommandExecutes()
        {
            NextPageCommand.RaiseCanExecuteChanged();
            LastPageCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Clears the FAQs first and sets them only from a non-empty Dictionary&lt;string,
        /// string&gt;, so a page without help leaves the panel empty instead of showing the
        /// previous page's FAQs.
        /// </summary>
        private void SetHelpContent(object helpObject)
        {
            if (!(HelpContent is FaqsHelpPanel faqsHelpPanel))
            {
                return;
            }

            faqsHelpPanel.Faqs = null;
            if (!(helpObject is Dictionary<string, string> dictionaryFaqs))
            {
                return;
            }

            if (dictionaryFaqs.Any() != true)
            {
                return;
            }

            faqsHelpPanel.Faqs = dictionaryFaqs;
        }

        /// <summary>
        /// True while account creation is running.
        /// </summary>
        public bool PreventClose()
        {
            return _disableNavigation;
        }

        public IEnumerable<Konto> GetNewAccounts()
        {
            return _model.NewAccounts;
        }
    }
}
