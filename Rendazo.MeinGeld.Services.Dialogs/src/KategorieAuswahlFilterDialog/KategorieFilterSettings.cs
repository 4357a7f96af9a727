/*
 * Carries the options handed to the category selection dialog: the tree, the ids to preselect, and
 * flags for multi-select, exclusion, creating, inverting and inactive entries.
 */
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog
{
	public class KategorieFilterSettings
	{
		public IEnumerable<int> Ids { get; set; }
		public bool ExcludeSelection { get; set; }
		public CategoryTrees BaumId { get; set; }
		public bool MultiSelect { get; set; }
		public bool CanCreateNew { get; set; }
		public bool ShowInvertOption { get; set; }
		public bool ShowInaktiv { get; set; }
	}
}
