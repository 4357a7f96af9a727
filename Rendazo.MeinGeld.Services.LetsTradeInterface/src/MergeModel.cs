/*
 * Decides whether a booking (main) may be merged with selected expected items.
 * GetCommitExpectedTransactionCase sorts the pair into a case. It checks main as split, then
 * rebooking, then simple, and it checks whether one item or several are selected and the kind of
 * the first one. AllowMerge accepts only five single-item cases. For those it checks that the
 * amounts match, and a handler of AmountIsDifferent may allow a mismatch. It then checks the
 * addresses, asks the user and may show an address merge dialog. Every other case is logged and
 * refused.
 */
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.ClassExtensions;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Dialogs.AdresseZusammenfuehren;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    /// <summary>
    /// Allow starts false, and a handler sets it to true to let a merge with unequal amounts go on.
    /// </summary>
    public class AmountIsDifferentEventArgs : EventArgs
    {
	    public bool Allow { get; set; }
	    public IMergeable Main { get; set; }
	    public IMergeable Italic { get; set; }
    }

	public class MergeModel
	{
		public event EventHandler<AmountIsDifferentEventArgs> AmountIsDifferent;

	    /// <summary>
	    /// Expects at least one selected item, because index 0 is read in every branch. Example: a
	    /// main with SplitCount 2 and one selected rebooking item gives
	    /// SplittedBookingSingleRebookingExpected.
	    /// </summary>
	    public CommitExpectedTransactionCase GetCommitExpectedTransactionCase(IMergeable main, IList<IMergeable> selectedItalics)
		{
		    if (main.SplitCount > 0)
		    {
			    if (selectedItalics.Count == 1)
			    {
				    if (selectedItalics[0].SplitCount > 0)
					    return CommitExpectedTransactionCase.SplittedBookingSingleSplittedExpected;
				    if (selectedItalics[0].IsUmbuchung)
					    return CommitExpectedTransactionCase.SplittedBookingSingleRebookingExpected;
				    return CommitExpectedTransactionCase.SplittedBookingSingleSimpleExpected;
			    }

			    // With several selected items, only the first item's kind decides the case.
			    if (selectedItalics[0].SplitCount > 0)
				    return CommitExpectedTransactionCase.SplittedBookingMultipleSplittedExpected;
			    if (selectedItalics[0].IsUmbuchung)
				    return CommitExpectedTransactionCase.SplittedBookingMultipleRebookingExpected;
			    return CommitExpectedTransactionCase.SplittedBookingMultipleSimpleExpected;
		    }

		    if (main.IsUmbuchung)
		    {
				if (selectedItalics.Count == 1)
				{
					if (selectedItalics[0].SplitCount > 0)
						return CommitExpectedTransactionCase.RebookingBookingSingleSplittedExpected;
					if (selectedItalics[0].IsUmbuchung)
						return CommitExpectedTransactionCase.RebookingBookingSingleRebookingExpected;
					return CommitExpectedTransactionCase.RebookingBookingSingleSimpleExpected;
				}

				if (selectedItalics[0].SplitCount > 0)
					return CommitExpectedTransactionCase.RebookingBookingMultipleSplittedExpected;
				if (selectedItalics[0].IsUmbuchung)
					return CommitExpectedTransactionCase.RebookingBookingMultipleRebookingExpected;
				return CommitExpectedTransactionCase.RebookingBookingMultipleSimpleExpected;
			}

		    if (selectedItalics.Count == 1)
		    {
			    if (selectedItalics[0].SplitCount > 0)
				    return CommitExpectedTransactionCase.SimpleBookingSingleSplittedExpected;
			    if (selectedItalics[0].IsUmbuchung)
				    return CommitExpectedTransactionCase.SimpleBookingSingleRebookingExpected;
			    return CommitExpectedTransactionCase.SimpleBookingSingleSimpleExpected;
		    }

		    if (selectedItalics[0].SplitCount > 0)
			    return CommitExpectedTransactionCase.SimpleBookingMultipleSplittedExpected;
		    if (selectedItalics[0].IsUmbuchung)
			    return CommitExpectedTransactionCase.SimpleBookingMultipleRebookingExpected;
		    return CommitExpectedTransactionCase.SimpleBookingMultipleSimpleExpected;
		}

		public bool AllowMerge(IMergeable main, IMergeable italic, CommitExpectedTransactionCase transactionCase)
		{
			// A missing amount on either side is logged and refuses the merge.
			if (main.Betrag == null || italic.Betrag == null)
			{
				DefaultLogging.LogExceptionMessage("'BuchungViewModel.ComitExpectedTransactionsManually' darf nur ausgeführt werden, wenn Buchung.Betrag und erwartete.Betrag ungleich null!");
				return false;
			}

			// Only these cases are supported: a simple booking with any single item, and a
			// rebooking with a single simple or rebooking item. Split mains, multiple selections
			// and a rebooking with a split item fall through to the log at the end.
			if (transactionCase == CommitExpectedTransactionCase.SimpleBookingSingleSimpleExpected ||
                transactionCase == CommitExpectedTransactionCase.SimpleBookingSingleSplittedExpected ||
                transactionCase == CommitExpectedTransactionCase.SimpleBookingSingleRebookingExpected ||
                transactionCase == CommitExpectedTransactionCase.RebookingBookingSingleSimpleExpected ||
                transactionCase == CommitExpectedTransactionCase.RebookingBookingSingleRebookingExpected)
			{
                // Amounts are compared after rounding to two decimals, so 10.004 and 10.001 both
                // become 10.00 and count as equal.
                if (Math.Round(main.Betrag.Value, 2) != Math.Round(italic.Betrag.Value, 2))
                {
                    var args = new AmountIsDifferentEventArgs
                    {
                        Main = main,
                        Italic = italic
                    };
                    // With no subscriber Allow stays false, so unequal amounts refuse the merge.
                    AmountIsDifferent?.Invoke(this, args);

                    if (!args.Allow)
						return false;
				}

				// The address check runs only when both sides have an address and the two differ.
				if (main.AdresseID != null && italic.AdresseID != null && main.AdresseID != italic.AdresseID)
				{
					var ergebnis = HinweisProvider.Show(HinweisKonstanten.HUnterschiedlicheEmpfaengerZusammenfuehren);
					// Yes opens the merge dialog, Cancel refuses, and any other answer goes
					// on and allows the merge.
					if (ergebnis == HinweisResult.Yes)
					{
						var adressen = new List<Adresse>();
						// The setting decides whether the item's address or the main address is
						// listed first in the merge dialog.
						if (ProgrammEinstellungen.OnlineCenterEmpfaengerBevorzugen)
						{
							adressen.Add(italic.Adresse);
							adressen.Add(main.Adresse);
						}
						else
						{
							adressen.Add(main.Adresse);
							adressen.Add(italic.Adresse);
						}

						var ds = DataProviderContainer.Resolve<IUnityContainer>().Resolve<IPopupService>("AdressenZusammenfassenDialog");

						using (var vm = new AdressenZusammenfassenViewModel(adressen.ToList()))
						{
							var popupArgs = new PopupArgs
							{
								Title = "Adressen zusammenführen",
								WindowSize = new Size(400, 300),
								CanClose = false,
								CanMove = false,
								CanResize = false
							};

                            // The busy state is pushed before the modal dialog and popped after it
                            // returns.
                            DataProviderContainer.Resolve<Utils.Interfaces.IBusyStateProvider>().Push(Utils.Interfaces.BusyState.Normal, null);
							var dsResult = ds.ShowViewModelInDialog(vm, popupArgs);
                            DataProviderContainer.Resolve<Utils.Interfaces.IBusyStateProvider>().Pop(Utils.Interfaces.BusyState.Normal);

							// Only an explicit true result from the dialog allows the merge, and
							// false or null refuse it.
							if (dsResult == true)
								return true;
							return false;
						}
					}
					if (ergebnis == HinweisResult.Cancel)
						return false;
				}
				// This is reached when the amounts are accepted and the addresses match, one
				// address is missing, or the answer was neither Yes nor Cancel.
				return true;
			}
			DefaultLogging.LogExceptionMessage("Buchungszuweisung vom Typ = " + transactionCase + " wird nicht unterstützt!!");
			return false;
		}
	}
}
