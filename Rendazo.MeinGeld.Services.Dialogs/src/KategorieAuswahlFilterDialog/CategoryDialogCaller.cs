/*
 * Opens the category filter selection dialog for a tree item and returns the category the user
 * confirms. It returns null when the item is missing or hidden, or when the dialog is not
 * confirmed. A tax-structure tree first shows a notice, the passed category becomes the only
 * preselected id, and creating new categories is allowed only when the tree is writable.
 */
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Microsoft.Practices.Prism;

namespace Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog
{
	public class CategoryDialogCaller
	{
		public Kategorie ShowCategoryDialog(IBaumItem baumItem, Kategorie kategorie)
		{
			if (baumItem == null)
			{
				return null;
			}

			if (baumItem.Show == false)
			{
				return null;
			}

			if (baumItem.Baum.BaumTyp == CategoryTreeType.StrukturSteuer)
			{
				HinweisProvider.Show(HinweisKonstanten.HSteuerkategorie);
			}

			IEnumerable<int> focusedCategories = new int[0];
			if (kategorie != null)
			{
				focusedCategories = new[] { kategorie.KategorieID };
			}

			var settings = new KategorieFilterSettings() { BaumId = baumItem.Baum.TreeEnum, Ids = focusedCategories, CanCreateNew = !baumItem.Baum.IsReadOnly };
			var viewModel = new CategoryFilterSelectionViewModel();

			//Blockierender Dialog
			using (viewModel)
			{
				if (viewModel.Execute(settings))
				{
					// A confirmed dialog with no focused row also yields null.
					return viewModel.FocusedRow?.Kategorie;
				}
			}

			return null;
		}
	}
}
