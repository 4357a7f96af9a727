/*
 * Drives the grid where one booking's amount is split into parts. Each part can carry categories
 * from up to five category trees and can optionally be a transfer to another account. The
 * constructor loads the active category lists of every tree from IBaumManager, picks the "none"
 * category with ID 0, applies default column visibility and wires the commands. InitSplitablePoco
 * then loads a record, and InitComplete stays false while either of them runs. The command
 * handlers always work on SelectedItem: they open the transfer, column-chooser and category-picker
 * dialogs and write the results back into that part.
 */
using System;
using System.Linq;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Buchungsgrid.Model;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Dialogs.GridColumnChooserDialog;
using Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.Dialogs.SplitDialog
{
   public class SplitbuchungGridControlViewModel : SplitbuchungBaseViewModel
   {
      #region Fields

      private readonly IBaumManager _baumManager;

      private readonly IUnitOfWork _unitOfWork;

      #endregion Fields

      #region Constructor

      /// <summary>
      /// Builds only the lookup data and commands; no record is loaded until InitSplitablePoco is
      /// called.
      /// </summary>
      public SplitbuchungGridControlViewModel(IUnitOfWork uow, bool fromDialog)
         : base(fromDialog)
      {
         InitComplete = false;
         _baumManager = DataProviderContainer.Resolve<IBaumManager>();
         // Without a registered IBaumManager, the tree lists and names stay unset and a new empty
         // Kategorie serves as KeineKategorie.
         if (_baumManager != null)
         {
            Baum1Kategorien = _baumManager.KategorieBaum.Baum.KategorienInklKeineWithoutInactive;

            Baum2Bezeichnung = _baumManager.Baum2.Bezeichnung;
            Baum2Kategorien = _baumManager.Baum2.Baum.KategorienInklKeineWithoutInactive;

            Baum3Bezeichnung = _baumManager.Baum3.Bezeichnung;
            Baum3Kategorien = _baumManager.Baum3.Baum.KategorienInklKeineWithoutInactive;

            Baum4Bezeichnung = _baumManager.Baum4.Bezeichnung;
            Baum4Kategorien = _baumManager.Baum4.Baum.KategorienInklKeineWithoutInactive;

            Baum5Bezeichnung = _baumManager.Baum5.Bezeichnung;
            Baum5Kategorien = _baumManager.Baum5.Baum.KategorienInklKeineWithoutInactive;

            // Takes the entry with ID 0 from tree 1; this is null if that list contains no such
            // entry.
            KeineKategorie = Baum1Kategorien.FirstOrDefault(k => k.KategorieID == 0);
         }
         else
         {
            KeineKategorie = new Kategorie();
         }

         CheckDefaultsForTrees(_baumManager);

         _unitOfWork = uow;

         #region Commands

         ManageUmbuchungCommand = new DelegateCommand<SplitItem>(ManageUmbuchung, ManageUmbuchung_CanExecute);
         RemoveUmbuchungCommand = new DelegateCommand<SplitItem>(RemoveUmbuchung_Execute);
         AnpassenCommand = new DelegateCommand<object>(Anpassen_Execute);
         #endregion Commands

         #region Grid Einstellungen

         InitComplete = true;
         #endregion Grid Einstellungen
      }

      /// <summary>
      /// Chains to the constructor above for lookups and commands, then loads the record and its
      /// account.
      /// </summary>
      public SplitbuchungGridControlViewModel(ISplitablePoco splitablePoco, IUnitOfWork unitOfWork, Konto konto, bool fromDialog)
         : this(unitOfWork, fromDialog)
      {
         InitSplitablePoco(splitablePoco, konto);
      }

      #endregion Constructor

      #region Public Properties

      /// <summary>
      /// A persisted user-scope flag. Anpassen sets it after the user confirms the column chooser,
      /// and from then on CheckDefaultsForTrees leaves the saved visibility alone.
      /// </summary>
      public bool SettingsEditByUser { get => Config.GetBoolProperty("Splitdialog", "SettingsEditByUser", false); set => Config.SetProperty(Config.Scope.User, "Splitdialog", "SettingsEditByUser", value); }

      public IUnityContainer Container => DataProviderContainer.Resolve<IUnityContainer>();

      #endregion

      public void InitSplitablePoco(ISplitablePoco splitablePoco, Konto konto)
      {
         InitComplete = false;
         // Earlier parts are dropped so that loading another record does not mix in its splits.
         Splitbuchungen.Clear();
         KontoFromBuchung = konto;

         if (splitablePoco != null)
         {
            SplitablePoco = splitablePoco;
            // ForegroundIndicator keeps the raw signed amount (null becomes 0), while Betrag goes
            // through SetBetrag.
            ForegroundIndicator = splitablePoco.Betrag ?? 0;
            SetBetrag(splitablePoco.Betrag);
         }
         else
         {
            ForegroundIndicator = 0;
            Betrag = 0;
         }

         // Existing splits are loaded only after the account and amount are set. IsDirty is reset
         // afterwards, so the loading itself does not count as an edit.
         CheckExistingSplits(SplitablePoco, KontoFromBuchung, FromDialog);
         SetFocus(FromDialog);

         IsDirty = false;

         InitComplete = true;
      }

      #region Private Methods

      #region Createdefaults

      /// <summary>
      /// Only switches columns on, never off: each of trees 2 to 5 that is marked Show makes its
      /// column (Steuer, Frei1, Frei2, Frei3) visible. It does nothing once the user has edited the
      /// layout or when no manager is present.
      /// </summary>
      private void CheckDefaultsForTrees(IBaumManager baumManager)
      {
         if (SettingsEditByUser || baumManager == null)
         {
            return;
         }
         // Eigene Vorgaben
         if (baumManager.Baum2.Show)
         {
            Settings.Steuer.IsVisible = true;
         }

         if (baumManager.Baum3.Show)
         {
            Settings.Frei1.IsVisible = true;
         }

         if (baumManager.Baum4.Show)
         {
            Settings.Frei2.IsVisible = true;
         }

         if (baumManager.Baum5.Show)
         {
            Settings.Frei3.IsVisible = true;
         }
      }
      #endregion

      private bool ManageUmbuchung_CanExecute(SplitItem arg)
      {
         return true;
      }

      /// <summary>
      /// The command argument is ignored; the selected part is used instead. The date comes from
      /// the record, or today when there is none. The last flag is true only when the record's
      /// runtime type is exactly Buchung.
      /// </summary>
      private void ManageUmbuchung(SplitItem arg)
      {
         if (SelectedItem == null)
         {
            return;
         }
         var umbuchungsModel = new UmbuchungsModel();

         umbuchungsModel.Container = Container;
         // Active bookings come from the default unit of work, while the model's UnitOfWork is the
         // one this view model was built with.
         umbuchungsModel.Buchungen = DataProviderContainer.DefaultUnitOfWork.CreateActiveEntities<Buchung>();
         umbuchungsModel.UnitOfWork = _unitOfWork;
         umbuchungsModel.WaehrungsCalculator = DataProviderContainer.Resolve<IWaehrungsCalculator>();

         var returnValues = umbuchungsModel.DoUmbuchungForSplitt(SelectedItem.KontoFromBuchung, SplitablePoco != null ? SplitablePoco.Datum : DateTime.Today,
            SelectedItem.Betrag, SplitablePoco?.GetType() == typeof(Buchung));

         // A null result means the transfer dialog produced nothing, so the part stays unchanged.
         if (returnValues == null)
         {
            return;
         }

         // Set before the branches below, so the part stays marked as a transfer even when an
         // invalid existing booking makes the method return early.
         SelectedItem.IsUmbuchung = true;

         // Two outcomes are possible. Either a target account is chosen, optionally with a counter
         // booking to create, or an existing booking is linked and its account becomes GegenKonto.
         if (returnValues.Gegenkonto != null)
         {
            SelectedItem.GegenKonto = returnValues.Gegenkonto;
            if (returnValues.GegenbuchungErzeugen)
            {
               SelectedItem.GegenBuchungErzeugen = true;
            }
         }
         else if (returnValues.Gegenbuchung != null)
         {
            if (returnValues.ValidateType == ValidateGegenbuchungType.existingBookingNotValid)
            {
               return;
            }

            var gegenbuchung = returnValues.Gegenbuchung;

            if (gegenbuchung == null)
            {
               return;
            }

            SelectedItem.GegenKonto = gegenbuchung.Konto;
            SelectedItem.GegenBuchung = gegenbuchung;
         }
      }
      
      /// <summary>
      /// Parts that are not transfers are ignored. For a transfer, only the account, its display
      /// name and the flag are reset.
      /// </summary>
      private void RemoveUmbuchung_Execute(SplitItem obj)
      {
         if (obj == null)
         {
            return;
         }
         if (!obj.IsUmbuchung)
         {
            return;
         }
         obj.GegenKonto = null;
         obj.Gegenkontoname = string.Empty;
         obj.IsUmbuchung = false;
      }

      /// <summary>
      /// Before the chooser opens, the four free columns are titled with the names of trees 2 to 5.
      /// Only a confirmed dialog applies the layout to the grid, saves it and marks it as
      /// user-edited.
      /// </summary>
      private void Anpassen_Execute(object obj)
      {
         var popupService = DataProviderContainer.Resolve<IUnityContainer>().Resolve<IPopupService>("GridColumnChooserDialog");
         var popupArgs = new PopupArgs("Ansicht anpassen") {CanResize = false };
         if (popupService == null)
         {
            return;
         }
         Settings.Steuer.DisplayHeader = _baumManager.Baum2.Bezeichnung;
         Settings.Frei1.DisplayHeader = _baumManager.Baum3.Bezeichnung;
         Settings.Frei2.DisplayHeader = _baumManager.Baum4.Bezeichnung;
         Settings.Frei3.DisplayHeader = _baumManager.Baum5.Bezeichnung;

         using (var vm = new GridColumnChooserViewModel(Settings.Columns, false))
         {
            var result = popupService.ShowViewModelInDialog(vm, popupArgs);
            // The result is a nullable bool, so both false and null leave the settings untouched.
            if (result == true)
            {
               ColumnSettingsToGrid();
               Settings.CheckSaveSettings();
               SettingsEditByUser = true;
            }
         }
      }

      /// <summary>
      /// Acts only when the selected part has a target account. If the part is linked to both an
      /// existing counter booking and its own booking, the transfer is undone through the model.
      /// The local links are cleared only if the booking has no GegenKonto afterwards. Otherwise
      /// only the account is cleared.
      /// </summary>
      protected override void HandleUmbuchungLoeschen()
      {
         var umbuchungsModel = new UmbuchungsModel();
         umbuchungsModel.Container = Container;
         umbuchungsModel.UnitOfWork = _unitOfWork;
         umbuchungsModel.WaehrungsCalculator = DataProviderContainer.Resolve<IWaehrungsCalculator>();
         // Buchungen is filled only when a default unit of work exists.
         if (DataProviderContainer.DefaultUnitOfWork != null)
         {
            umbuchungsModel.Buchungen = DataProviderContainer.DefaultUnitOfWork.CreateActiveEntities<Buchung>();
         }
         if (SelectedItem?.GegenKonto != null)
         {
            if (SelectedItem.GegenBuchung != null && SelectedItem.Buchung != null)
            {
               umbuchungsModel.UndoUmbuchung(new[] {SelectedItem.Buchung as Buchung });
               if (SelectedItem.Buchung.GegenKonto == null)
               {
                  SelectedItem.GegenKonto = null;
                  SelectedItem.GegenBuchung = null;
               }
            }
            else
            {
               SelectedItem.GegenKonto = null;
            }
         }
      }

      protected override bool CategorySelection_CanExecute(object arg)
      {
         return true;
      }

      /// <summary>
      /// The argument's text is parsed as CategoryTrees; for example "Tree3" selects the Frei1
      /// slot. The slot's current category is preselected in the picker. The chosen row is written
      /// back only when the picker returns true and has a focused row.
      /// </summary>
      protected override void CategorySelection_Execute(object obj)
      {
         if (obj == null)
         {
            return;
         }

         if (!Enum.TryParse(obj.ToString(), out CategoryTrees treeParsed))
         {
            return;
         }

         Kategorie originalCategory = null;
         switch (treeParsed)
         {
            case CategoryTrees.Tree1:
               originalCategory = SelectedItem.Kategorie;
               break;
            case CategoryTrees.Tree2:
               originalCategory = SelectedItem.Steuer;
               break;
            case CategoryTrees.Tree3:
               originalCategory = SelectedItem.Frei1;
               break;
            case CategoryTrees.Tree4:
               originalCategory = SelectedItem.Frei2;
               break;
            case CategoryTrees.Tree5:
               originalCategory = SelectedItem.Frei3;
               break;
         }

         // An empty array means nothing is preselected when the slot has no category yet.
         var ids = new int[0];
         if (originalCategory != null)
         {
            ids = new[] { originalCategory.KategorieID };
         }

         using (var viewModel = new CategoryFilterSelectionViewModel())
         {
            var settings = new KategorieFilterSettings { BaumId = treeParsed, Ids = ids, CanCreateNew = true };
            var result = viewModel.Execute(settings);

            if (!result)
            {
               return;
            }
            if (viewModel.FocusedRow == null)
            {
               return;
            }

            switch (treeParsed)
            {
               // Tree values not listed below end the method without changing the part.
               default:
                  return;
               case CategoryTrees.Tree1:
                  SelectedItem.Kategorie = viewModel.FocusedRow.Kategorie;
                  break;
               case CategoryTrees.Tree2:
                  SelectedItem.Steuer = viewModel.FocusedRow.Kategorie;
                  break;
               case CategoryTrees.Tree3:
                  SelectedItem.Frei1 = viewModel.FocusedRow.Kategorie;
                  break;
               case CategoryTrees.Tree4:
                  SelectedItem.Frei2 = viewModel.FocusedRow.Kategorie;
                  break;
               case CategoryTrees.Tree5:
                  SelectedItem.Frei3 = viewModel.FocusedRow.Kategorie;
                  break;
            }
         }
      }

      #endregion Private Methods
   }
}
