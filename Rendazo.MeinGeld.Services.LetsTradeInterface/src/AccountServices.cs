/*
 * Registers handlers on the shared AccountCommands composite commands for three tasks: creating an
 * account through a setup wizard, setting up the chip card reader, and reading a money card into a
 * Konto. CreateKonto_Execute takes exclusive LetsTrade access, may run an update check, opens the
 * data safe and shows the wizard. After the wizard it deletes leftover expected transactions for
 * the new accounts, recalculates their balances, runs ICheckTermine and saves the default unit of
 * work. A finally block releases LetsTrade access on every path. ChangeZugangsart reuses the same
 * wizard view model and closing handler, and both methods resolve services from a static container
 * field.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using LT5Banking.Interface;
using Rendazo.MeinGeld.Services.Commands;
using Rendazo.MeinGeld.Services.Dialogs.WizardComponents;
using Rendazo.MeinGeld.Services.Events;
using Rendazo.MeinGeld.Services.Hinweise;
using Microsoft.Practices.Unity;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup;
using Rendazo.MeinGeld.Services.Interface;
using Microsoft.Practices.Prism.Commands;
using Rendazo.MeinGeld.Services.Interfaces;
using System.Windows;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public class AccountServices : IAccountServices
    {

        /// <summary>
        /// Static, so each construction overwrites it, and every instance resolves services from
        /// the container passed most recently.
        /// </summary>
        private static IUnityContainer _container;
        
        public AccountServices(IUnityContainer container)
        {
            _container = container;

            AccountCommands.OpenAccountWizzardAndCreateAccount.RegisterCommand(new DelegateCommand<object>(CreateKonto_Execute));
            AccountCommands.SetupChipCardReader.RegisterCommand(new DelegateCommand<object>(SetupChipCardReader_Execute));
            // Only this command gets a CanExecute check, so it can run only for money-card
            // accounts.
            AccountCommands.ReadDataFromMoneyCard.RegisterCommand(new DelegateCommand<object>(ReadDataFromMoneyCard_Execute, ReadDataFromMoneyCard_CanExecute));

        }

        /// <summary>
        /// arg selects the wizard's starting point: an int account type, an IAccount to preselect,
        /// or anything else for the default start.
        /// </summary>
        public async void CreateKonto_Execute(object arg)
        {
            try
            {
                var busyProvider = DataProviderContainer.Resolve<Utils.Interfaces.IBusyStateProvider>();

                // Returning here still runs the outer finally, so OpenLetstradeFromMgForOthers is
                // called even when exclusive access was not granted.
                if (!RequestLetstradeAccess.Instance.GetExklusiveLetradeForMg())
                    return;

                // The update check is skipped when an IAccount is passed. A failed check aborts
                // setup unless its ExceptionType is StartAddKonto, in which case setup continues.
                if (arg is LT5Banking.Interface.IAccount == false)
                {
                    var updateService = _container.Resolve<ILt5UpdateService>();
                    if (!await updateService.CheckAndInstallUpdate(false).ConfigureAwait(true))
                    {
                        if (updateService.ExceptionType != LetsTrade.Contracts.LT5Types.Update.ExceptionType.StartAddKonto)
                            return;
                    }
                }
                // ---------------------------------------------------
                // Eventuell Datentresor öffnen
                var datenTresorServ = _container.Resolve<IDatentresorService>();
                datenTresorServ.OpenDt();
                var guiAggr = _container.Resolve<IEventAggregator>();
                // Published with a null payload before the wizard is created.
                guiAggr.GetEvent<KontoEinrichtungStartetEvent>().Publish(null);

                // Wizard anlegen
                var wizard = new Wizard();
                // Attached before the wizard is shown and detached in the inner finally, so it
                // stays subscribed only while the wizard is open.
                wizard.Closing += OnWizard_Closing;

                // ViewModel für den Wizard übergeben. Wird benötigt, um den Wizard zu steuern.
                var viewModel = new AccountSetupWizardViewModel(wizard.NavigationService);

                wizard.DataContext = viewModel;


                if (arg is int)
                {
                    viewModel.MoveToAccountType((int)arg);
                }
                else if (arg is IAccount)
                {
                    viewModel.MoveToSelectAccountPage((IAccount)arg);
                }

                try
                {
                    // Pushed before the wizard opens; the matching Pop in the finally runs even
                    // when the wizard is cancelled.
                    busyProvider.Push(Utils.Interfaces.BusyState.WindowOfInterest, null);

                    try
                    {
                        // A result other than true returns and skips cleanup, the ICheckTermine
                        // run and the save. An exception from ShowWizard is only logged, and the
                        // code then goes on to the post-wizard cleanup.
                        if (WizardManager.ShowWizard(wizard) != true)
                            return;
                    }
                    catch (Exception ex)
                    {
                        DefaultLogging.Log(ex);
                    }


                    // ---------------------------------------------------
                    var neueAccounts = DataProviderContainer.DefaultUnitOfWork.GetRepository<Konto>().GetAll();
                    var buchungRepo = DataProviderContainer.DefaultUnitOfWork.GetRepository<Buchung>();
                    foreach (var neuesKonto in viewModel.GetNewAccounts())
                    {
                        // Each new account is looked up by KontoID among all stored Konto entries;
                        // an account that is not found is skipped for both deletion and
                        // recalculation.
                        var masterKonto = neueAccounts.FirstOrDefault(k => k.KontoID == neuesKonto.KontoID);
                        if (masterKonto != null)
                            DeleteRemainingExpectedTransactions(masterKonto, buchungRepo);

                        masterKonto?.CalculateAccountBalance(false, true);
                    }
                }
                finally
                {
                    busyProvider.Pop(Utils.Interfaces.BusyState.WindowOfInterest);
                    wizard.Closing -= OnWizard_Closing;
                }
                // ---------------------------------------------------
                // Anstößige Termine prüfen
                var termine = _container.Resolve<ICheckTermine>();
                // Runs only after a wizard that returned true. The unit of work is saved only if
                // it reports changes, which include the deletions above.
                termine.PruefeAusstehendeTermine(false, DataProviderContainer.DefaultUnitOfWork);

                if (DataProviderContainer.DefaultUnitOfWork.Changed())
                    DataProviderContainer.DefaultUnitOfWork.Save();
            }
            finally
            {
                // Letstrade für MG freigeben
                RequestLetstradeAccess.Instance.OpenLetstradeFromMgForOthers();
            }
        }

        /// <summary>
        /// Löscht erwartete Buchungen, die nach dem Abgleich noch nicht gelöscht worden sind.
        /// </summary>
        private void DeleteRemainingExpectedTransactions(Konto konto, IEntityRepository<Buchung> repository)
        {
            // Selects entries with Buchungstyp 2 whose GegenkontoID equals the account's KontoID.
            var toDeleteErwarteteBuchungen = repository.Where(b => b.Buchungstyp == 2 && b.GegenkontoID == konto.KontoID);
            // ToList copies the matches first, so entries are deleted while a separate list is
            // enumerated rather than the repository query itself.
            foreach (var buchung in toDeleteErwarteteBuchungen.ToList())
            {
                repository.Delete(buchung);
            }
        }

        /// <summary>
        /// Dem Wizard wird ein abweichendes Close-Handling gegeben.
        /// </summary>
        /// <param name="sender">Objekt, das den Close ausgelöst hat.</param>
        /// <param name="e">Eventzusatzinformationen</param>
        private void OnWizard_Closing(object sender, CancelEventArgs e)
        {
            var viewModel = (sender as FrameworkElement)?.DataContext as AccountSetupWizardViewModel;

            // Cancel is set from PreventClose; with no matching view model, closing is not
            // cancelled.
            e.Cancel = viewModel?.PreventClose() ?? false;
        }


        /// <summary>
        /// Startet die Einrichtung des Chipkartenlesers.
        /// </summary>
        private static void SetupChipCardReader_Execute(object obj)
        {
            // Does nothing when no adapter is returned.
            LetsTradeApp.Instance.GetAdapter()?.ChipcardReaderSetup();
        }


        /// <summary>
        /// Returns true only for a Konto whose KontotypID is 103; null or any non-Konto argument
        /// gives false.
        /// </summary>
        private static bool ReadDataFromMoneyCard_CanExecute(object arg)
        {
            if (arg == null)
            {
                return false;
            }

            var konto = arg as Konto;

            return konto != null && konto.KontotypID == 103;
        }


        private void ReadDataFromMoneyCard_Execute(object arg)
        {
            // A non-empty Message marks a failed read; balance and transactions are only used when
            // it is empty.
            var content = LetsTradeApp.Instance.GetAdapter().GetContentGeldkarte();

            if (!string.IsNullOrEmpty(content.Message))
            {
                // With no card inserted, Yes starts the chip card reader setup and No retries the
                // read; every other message shows a read error.
                if (content.Message == @"Keine Karte eingelegt")
                {
                    // Any result other than Yes or No does nothing and ends the method.
                    switch (HinweisProvider.Show(HinweisKonstanten.HGeldkarteEinrichten))
                    {
                        case HinweisResult.Yes:
                            AccountCommands.SetupChipCardReader.Execute(null);
                            break;

                        case HinweisResult.No:
                            // Each No answer starts another read, so the retry repeats as long as
                            // the user keeps choosing No and no card is present.
                            ReadDataFromMoneyCard_Execute(arg);
                            break;
                    }
                }
                else
                {
                    HinweisProvider.Show(HinweisKonstanten.HFehlerLesenGeldkarte);
                }

                return;
            }

            // A successful read is stored only when arg is a Konto.
            if (!(arg is Konto konto))
                return;


            // Bank code is checked before card number, and the first mismatch shows its own note
            // and returns, so the Konto is left unchanged.
            if (content.BankCode != konto.BLZ)
            {
                HinweisProvider.Show(HinweisKonstanten.HBlzGeldkarteStimmtNicht);
                return;
            }

            if (content.CardNumber != konto.Kontonummer)
            {
                HinweisProvider.Show(HinweisKonstanten.HKartenNummerGeldkarteStimmtNicht);
                return;
            }

            // Balance and card transactions are applied to the same unit of work, so the single
            // Save persists both.
            konto.Kontostand = content.Balance;
            var transactionServicesHelper = new TransactionServicesHelper(DataProviderContainer.DefaultUnitOfWork);
            transactionServicesHelper.SaveMoneyCardTransactions(content.GKTransactions, konto, true);
            DataProviderContainer.DefaultUnitOfWork.Save();
        }

        /// <summary>
        /// Returns false for a null konto, for any failed update check (no StartAddKonto exception
        /// here), or when the wizard does not return true.
        /// </summary>
        public async Task<bool> ChangeZugangsart(Konto konto)
        {
            if (konto == null)
            {
                return false;
            }

            if (!await _container.Resolve<ILt5UpdateService>().CheckAndInstallUpdate(false).ConfigureAwait(true))
            {
                return false;
            }

            var wizard = new Wizard();
            wizard.Closing += OnWizard_Closing;

            var viewModel = new AccountSetupWizardViewModel(wizard.NavigationService);

            wizard.DataContext = viewModel;

            // Puts the wizard into the change-access-type flow for this account before it is
            // shown.
            viewModel.StartChangeAccessType(konto);


            var wizardResult = WizardManager.ShowWizard(wizard);

            // Detached only after ShowWizard returns.
            wizard.Closing -= OnWizard_Closing;
            return wizardResult == true;
        }
    }
}
