/*
 * Starts the change of a scheduled or standing order. ModifyTermin works on the main split order
 * when there is one. It stops early for unchangeable central SEPA orders on online accounts, and
 * for modified or deleted orders depending on outbox entries and the user's answer. Next it maps
 * the order type, SEPA flag, location and amount sign to a TransactionType. For central orders on
 * online accounts it checks that the account supports this type and offers a Bestandsabfrage,
 * built from GeTransactionTypes, which reloads the order. It ends by running the payment
 * transaction command with task Aendern.
 */
using Rendazo.ApplicationModel.Commands;
using Rendazo.ApplicationModel.Controls;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Commands;
using Rendazo.MeinGeld.Services.Commands.PaymentTransactionCommands;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.UI.Controls;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public class ModifyTerminHelper
    {
	    public void ModifyTermin(Termin terminParam)
	    {
		    try
		    {
			    if (terminParam == null)
				    return;

			    // A split part is changed through its main order, so every check and the command
			    // below use the main one.
			    var termin = terminParam.HauptSplittTermin ?? terminParam;

			    var transactionType = TransactionType.Unknown;

			    // An unchangeable order is stopped here only when it is SEPA, central and on an
			    // online account. Otherwise it goes on.
			    if (termin.IsSepa && termin.LocationEnum == Buchungsstandort.Zentral && termin.Konto.IsOnlineKonto)
			    {
				    if (termin.Changeable == false)
				    {
					    HinweisProvider.Show(HinweisKonstanten.HAuftragKannNichtGeaendertWerden);
					    return;
				    }
			    }
			    // Modified or deleted orders go on only when outbox entries exist for them and the
			    // answer is neither Yes nor Cancel. Without entries they are blocked.
			    if (termin.HasModified || termin.HasDeleted)
			    {
				    // Outbox entries count when they point at the order's own id or at its
				    // VerweisID.
				    if (DataProviderContainer.DefaultUnitOfWork.GetRepository<Ausgangskorb>().Any(a => a.TerminID == termin.VerweisID || a.TerminID == termin.TerminID))
				    {
					    var ergebnis = HinweisProvider.Show(HinweisKonstanten.HEintraegeVorhandenFuerTerminId);

					    if (ergebnis == HinweisResult.Yes)
					    {
						    // Yes switches to the online center so the pending outbox entries
						    // can be handled there.
						    MainApplicationCommands.ActivateModuleApplicationByNameApplicationCommand.Execute("Onlinecenter");
						    return;
					    }
					    
					    if (ergebnis == HinweisResult.Cancel)
					    {
						    return;
					    }
				    }
				    else
				    {
					    HinweisProvider.Show(HinweisKonstanten.HExternerAuftragGesperrt);
					    return;
				    }
			    }

			    // Order types not listed here leave transactionType as Unknown, and it is still
			    // passed to the command. Example: a local SEPA Termin with Betrag 50 gives
			    // TerminierteLastschriftGutschrift, and with Betrag -50 or 0 it gives
			    // TerminierteEinzuegeSepa.
			    switch (termin.TypeEnum)
			    {
				    case OrderType.Termin:
					    if (termin.IsSepa && termin.LocationEnum == Buchungsstandort.Lokal)
					    {
						    if (termin.Betrag > 0)
							    transactionType = TransactionType.TerminierteLastschriftGutschrift;
						    else
							    transactionType = TransactionType.TerminierteEinzuegeSepa;
					    }
					    else
					    {
						    // A non-SEPA order with a bank connection becomes a local domestic
						    // transfer. A SEPA order, or one without a bank connection, becomes
						    // TerminierteEinzuegeSepa.
						    transactionType = termin.IsSepa || !termin.HatBankverbindung ? TransactionType.TerminierteEinzuegeSepa : TransactionType.LokaleTerminierteUeberweisungInland;
					    }
					    break;
				    case OrderType.PersoneleDauerauftrag:
					    // With an unknown location the amount sign matters only for SEPA orders.
					    // For non-SEPA orders this gives the same result as the outer else branch.
					    if (termin.LocationEnum == Buchungsstandort.Unknown)
					    {
						    if (termin.IsSepa)
						    {
							    if (termin.Betrag > 0)
								    transactionType = TransactionType.TerminierteLastschriftGutschrift;
							    else
								    transactionType = TransactionType.DauerauftragEinzuegeSepa;
						    }
						    else
						    {
							    transactionType = termin.IsSepa || !termin.HatBankverbindung ? TransactionType.DauerauftragEinzuegeSepa : TransactionType.LokaleDauerauftragUeberweisungInland;
						    }
					    }
					    else
					    {
						    transactionType = termin.IsSepa || !termin.HatBankverbindung ? TransactionType.DauerauftragEinzuegeSepa : TransactionType.LokaleDauerauftragUeberweisungInland;
					    }
					    break;
				    case OrderType.SammelLastschriftGutschrift:
				    case OrderType.PersoneleEinzeugermandat:
						transactionType = TransactionType.TerminierteLastschriftGutschrift;
					    break;
				    case OrderType.TerminSammelUeberweisungUmbuchung:
				    case OrderType.PersoneleDauerSammelUeberweisung:
					    transactionType = TransactionType.TerminierteUeberweisungSepaSammel;
					    break;
				    case OrderType.Vormerkposten:
				    case OrderType.PersoneleEigenerDauerauftrag:
					    transactionType = TransactionType.IndividuelleDauerauftragsAenderung;
					    break;
			    }

			    if (termin.LocationEnum == Buchungsstandort.Zentral && termin.Konto.IsOnlineKonto)
			    {
				    try
				    {
					    //wenn der Termin für die Zentrale ist und ansonsten nicht geändert werden kann
					    if (termin.VonBank == true && termin.Konto != null &&
					        !termin.Konto.IsTransactionAvailable(new[] { transactionType }))
					    {
						    RendazoMessageBox.Show("Der Geschäftsvorfall wird von Ihrem Konto nicht unterstützt.",
							    LicenseService.ProduktConfig.ApplikationsName, RendazoMessageBoxButtons.OK,
							    RendazoMessageBoxIcon.Information);
						    return;
					    }

						// Bei irgendwelchen Termin-/Dauerauftragsänderungen im OC muss hier vorher eine Bestandsabfrage durchgeführt werden, damit 
						// später im OC sicher ist, dass die Ids gültig sind. 
						var ioc = DataProviderContainer.Resolve<IUnityContainer>();
						var ds                = ioc.Resolve<IPopupService>("DialogBox");
					    var vm                = new DialogBoxViewModel
                        {
							Title = LicenseService.ProduktConfig.ApplikationsName,
							Header = "Bestandsabfrage",
							Description = "Vor der Änderung eines externen Termin- oder Dauerauftrages muss eine Bestandsabfrage durchgeführt werden, damit die korrekte Auftragskennung verwendet wird.",
							HeaderIcon = new BitmapImage(new Uri("pack://application:,,,/Rendazo.Shared.UI.Resources;component/Images/help_48.png"))
					    };
					    vm.Options.Add(0, "Bestandsabfrage ausführen", "Es wird nun eine Bestandsabfrage ausgeführt.");
					    vm.Options.Add(1, "Bestandsabfrage nicht ausführen", "Es wurde erst vor kurzer Zeit eine Bestandsabfrage durchgeführt und es soll keine erneute Abfrage erfolgen.");

						// Closing the dialog without a choice ends the change without the command,
						// but the finally block still runs.
						var option = ds.ShowDialogBox(vm);
						if (option == null)
							return;
						switch ((int)option.Key)
						{
							case 0:
								{
									// The id is kept so the order can be read again from the
									// repository after the query.
									var terminId = termin.TerminID;
									var param = new MakeMultiKontoRequestParameter()
									{
										NurKonten = true,
										ShowAccountChooser = false,
										RestoreSelectionFromConfig = false,
										MakeBestandsabfrage = true,
										TransactionTypes = GeTransactionTypes(),
										SelectedKonten = new List<Konto>() { termin.Konto}
									};
									var tts = ioc.Resolve<ITransactionServices>();
									// The query covers only this order's account, with no account
									// chooser, and uses the licensed types from
									// GeTransactionTypes.
									tts.MakeMultiKontoRequest(param);

									// If no order with the saved id is found after the query,
									// termin becomes null, and the command then receives a null
									// Termin and Konto.
									Termin neuerTermin = DataProviderContainer.DefaultUnitOfWork.GetRepository<Termin>().FirstOrDefault(t => t.TerminID == terminId);
								termin = neuerTermin;
								}
								break;

							// Option 1 skips the query and keeps the current order.
							case 1:
								break;
						}
				    }
				    catch (Exception e)
				    {
					    // After a failure here the error is logged, the finally block still runs,
					    // and the command below is still executed.
					    DefaultLogging.Log(e);
				    }
				    finally
				    {
					    // OC Einträge nach holen
					    RequestLetstradeAccess.Instance.OpenLetstradeFromMgForOthers();
				    }
			    }
			    // Every path that did not return earlier reaches this point, including after a
			    // failed or skipped query.
			    PaymentTransactionCommand.Execute(new PaymentTransactionCommandArgs
			    {
				    Konto = termin?.Konto,
				    Termin = termin,
				    TransactionType = transactionType,
				    Task = PaymentTransactionTask.Aendern
			    });


		    }
		    catch (Exception e)
		    {
			    // Any other failure is logged and ends the change without a message to the user.
			    DefaultLogging.Log(e);
		    }
	    }

	    /// <summary>
	    /// Each licensed feature adds its own transaction types, and the last pair needs both
	    /// Dauerauftraege and TargetUeberweisung. Example: a license with only Dauerauftraege gives
	    /// two types, and with TargetUeberweisung as well it gives five. With no feature licensed
	    /// the array is empty.
	    /// </summary>
	    public static TransactionType[] GeTransactionTypes()
	    {
		    var TransactionTypes = new List<TransactionType>();
		    if (LicenseService.ProduktConfig.Features.IsAllowed(Rendazo.MeinGeld.Services.LicenseAccess.TransactionTypes.TerminierteCamt054))
		    {
			    TransactionTypes.Add(TransactionType.RecordTerminierterLastschrifteinzug);
			    TransactionTypes.Add(TransactionType.ExportTerminierterLastschrifteinzug);
		    }

		    if (LicenseService.ProduktConfig.Features.IsAllowed(Rendazo.MeinGeld.Services.LicenseAccess.TransactionTypes.TerminierteCamt053))
		    {
			    TransactionTypes.Add(TransactionType.RecordTerminierteUeberweisungEinzeln);
			    TransactionTypes.Add(TransactionType.ExportTerminierteUeberweisungEinzeln);
		    }

		    if (LicenseService.ProduktConfig.Features.IsAllowed(Rendazo.MeinGeld.Services.LicenseAccess.TransactionTypes.TargetUeberweisung))
		    {
			    TransactionTypes.Add(TransactionType.BestandsabfrageTerminierteUeberweisungEinzelnSepa);
		    }

			if (LicenseService.ProduktConfig.Features.IsAllowed(Rendazo.MeinGeld.Services.LicenseAccess.TransactionTypes.Dauerauftraege))
		    {
			    TransactionTypes.Add(TransactionType.DauerauftragEinzueged);
			    TransactionTypes.Add(TransactionType.DauerauftragUeberweisungSepa);
		    }

			if (LicenseService.ProduktConfig.Features.IsAllowed(Rendazo.MeinGeld.Services.LicenseAccess.TransactionTypes.Dauerauftraege) && LicenseService.ProduktConfig.Features.IsAllowed(Rendazo.MeinGeld.Services.LicenseAccess.TransactionTypes.TargetUeberweisung))
			{
				TransactionTypes.Add(TransactionType.DauerseitenRegisterDauerauftragEinzueged);
				TransactionTypes.Add(TransactionType.DauerseitenRegisterLokaleDauerauftragUeberweisung);
			}

			return TransactionTypes.ToArray();
	    }
	}
}
