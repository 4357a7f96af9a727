/*
 * Runs a category selection dialog configured from KategorieFilterSettings and turns the user's
 * checks back into a new settings object. Execute initializes this view model from the settings,
 * shows it through the popup service registered as KategorieAuswahlMitSucheDialog, and reports
 * whether the dialog ended with true; the caller then reads GetSelections. Init also looks up the
 * chosen tree to decide whether the new-category command is available, and ShowNewCategoryWizard
 * reloads the category list after creating one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.SharedUI.ViewModel;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog
{
    public class CategoryFilterSelectionViewModel : KategorieAuswahlBaseViewModel
    {
        #region Fields

        private bool _treeIsReadonly;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Throws for null settings, and returns false without showing anything when no popup
        /// service resolves. A null dialog result counts as false.
        /// </summary>
        public bool Execute(KategorieFilterSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            var popupSizeManager = new PopupSizeManager("KategorieAuswahlMitSucheDialog", 450, 500);
            var popupService = DataProviderContainer.Resolve<Unity.IUnityContainer>()
                                            .Resolve<IPopupService>("KategorieAuswahlMitSucheDialog", null);
            var popupArgs = new PopupArgs("Kategorien auswählen") { CanResize = true, WindowSize = popupSizeManager.GetWindowSize(),
                                              ClosingAction = service =>
                                              {
                                                  if (service != null)
                                                  {
                                                      popupSizeManager.SetWindowSize(service.GetActualWindowSize());
                                                  }
                                              } };
            if (popupService == null)
            {
                return false;
            }

            this.Init(settings.Ids, settings.BaumId, settings.ExcludeSelection, settings.MultiSelect,
                      settings.ShowInvertOption, settings.CanCreateNew, settings.ShowInaktiv);

            return popupService.ShowViewModelInDialog(this, popupArgs).GetValueOrDefault();
        }

        /// <summary>
        /// Only categories whose IsChecked is exactly true are returned, so null checks are
        /// excluded. Of the input settings, only Ids, ExcludeSelection and BaumId are rebuilt;
        /// ContainsKategorie is the field Init filled from ExcludeSelection.
        /// </summary>
        public KategorieFilterSettings GetSelections()
        {
            var settings = new KategorieFilterSettings();
            var ids = this.KategorieList.Where(k => k.IsChecked == true).Select(k => k.Kategorie.KategorieID).ToList();
            settings.Ids = ids;
            settings.ExcludeSelection = this.ContainsKategorie;
            settings.BaumId = (CategoryTrees)this.BaumId;
            return settings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// BaumId must be set before the repository lookup and SetCategories, which both use it. A
        /// tree id with no matching Baum is treated as read-only, which blocks new categories.
        /// ExpandNodes follows multiSelect.
        /// </summary>
        private void Init(IEnumerable<int> ids, CategoryTrees tree, bool excludeSelection, bool multiSelect, bool showInvertOption,
                          bool canCreateNew, bool showInaktiv)
        {
            this.Ids = ids;
            this.ExpandNodes = multiSelect;
            this.MultiSelect = multiSelect;
            this.ShowInvertOption = showInvertOption;
            this.ContainsKategorie = excludeSelection;
            this.CanCreateNewCategory = canCreateNew;
            this.BaumId = (int)tree;
            var baum = DataProviderContainer.DefaultUnitOfWork.GetRepository<Baum>()
                                            .FirstOrDefault(b => b.BaumID == this.BaumId);
            this._treeIsReadonly = baum == null || baum.IsReadOnly;
            this.SetCategories(showInaktiv);

            this.TreeViewsortInfo = new RendazoDataGridExtSortInfo()
                                    {
                                        Name = "Name",
                                        SortDirection = ListSortDirection.Ascending
                                    };

        }

        protected override bool CanShowNewCategoryWizard(object obj)
        {
            return !this._treeIsReadonly;
        }

        /// <summary>
        /// Passes the focused category to the creator when it has a tree id of at least 1, and
        /// otherwise the current BaumId. A created category without a tree id gets BaumId. The list
        /// is then reloaded without inactive categories, and the new entry, matched by reference,
        /// is focused and, in single-select mode, checked.
        /// </summary>
        protected override void ShowNewCategoryWizard(object obj)
        {
            var creator = DataProviderContainer.Resolve<ICategoryCreator>();
            if (creator == null)
            {
                return;
            }
            var kat = creator.Create(this.FocusedRow != null && this.FocusedRow.Kategorie != null && !(this.FocusedRow.Kategorie.BaumID < 1)
                                         ? (object)this.FocusedRow.Kategorie
                                         : this.BaumId);

            if (kat != null)
            {
                if (kat.BaumID < 1)
                {
                    kat.BaumID = this.BaumId;
                }

                this.SetCategories(false);
                var category = this.KategorieList.FirstOrDefault(k => k.Kategorie == kat);
                this.FocusedRow = category;

                if (!this.MultiSelect && category != null)
                {
                    category.IsChecked = true;
                }
            }
        }

        protected override IEnumerable<Kategorie> GetKategorien()
        {
            return DataProviderContainer.DefaultUnitOfWork.GetRepository<Kategorie>().GetAll();
        }

        #endregion
    }
}
