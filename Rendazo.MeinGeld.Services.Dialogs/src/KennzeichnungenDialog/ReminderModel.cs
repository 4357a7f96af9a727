/*
 * Backs the appointment menu for a list of markable items in one area. The host passes the current
 * selection through UpdateSelectedItems, which stores it and refreshes the command states and the
 * menu header. Create is enabled only for exactly one selected item, and delete only when that
 * single item has a reminder. Both commands forward the area and the item to the shared commands
 * from MainCommands and then refresh.
 */
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.BaseClasses;
using Microsoft.Practices.Prism.Commands;
using static Rendazo.MeinGeld.Services.Commands.MainCommands;

namespace Rendazo.MeinGeld.Services.Dialogs.KennzeichnungenDialog
{
	public class ReminderModel : NotifyPropertyChanged
	{
		#region Variablen

		private IEnumerable<IMarkablePoco> _selected;
		private readonly BereichKennzeichnung _bereich;

		#endregion

		public ReminderModel(BereichKennzeichnung bereich)
		{
			_bereich = bereich;
			CreateTerminCommand = new DelegateCommand<object>(CreateTermin_Execute, CreateTermin_CanExecute);
			DeleteTerminCommand = new DelegateCommand<object>(DeleteTermin_Execute, DeleteTermin_CanExecute);
		}

		#region Properties

		public DelegateCommand<object> CreateTerminCommand { get; }
		public DelegateCommand<object> DeleteTerminCommand { get; }

		/// <summary>
		/// A null, empty or null-first selection gives the edit label, as does a first item that
		/// already has a reminder; only a first item without a reminder gives the add label.
		/// </summary>
		public string TerminMenuHeader
		{
			get
			{
				if (_selected == null ||
					!_selected.Any() ||
					_selected.FirstOrDefault() == null ||
					_selected.First().Erinnerung != null)
				{
					return "Termin bearbeiten";
				}

				return "Termin hinzufügen";
			}
		}

		public bool IsTermineAvailable => LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.Termine);

		#endregion

		#region Public Methoden

		public void UpdateSelectedItems(IEnumerable<IMarkablePoco> selected)
		{
			_selected = selected;
			Refresh();
		}
		#endregion

		#region Commands

		private bool CreateTermin_CanExecute(object arg)
		{
			return _selected != null && _selected.Count() == 1;
		}

		private void CreateTermin_Execute(object obj)
		{
			var item = _selected?.FirstOrDefault();
			if (item == null)
			{
				return;
			}

			var args = new ErinnerungCommandArgs(_bereich, item);
			CreateOrEditErinnerungCommand.Execute(args);
			Refresh();
		}

		private bool DeleteTermin_CanExecute(object arg)
		{
			if (_selected == null || _selected.Count() != 1)
			{
				return false;
			}

			var markable = _selected.FirstOrDefault();
			return markable?.Erinnerung != null;
		}

		private void DeleteTermin_Execute(object obj)
		{
			// Picks the first selected item that has a reminder; CanExecute already limits the
			// selection to one item.
			var item = _selected?.FirstOrDefault(b => b.Erinnerung != null);
			if (item == null)
			{
				return;
			}

			var args = new ErinnerungCommandArgs(_bereich, item);
			DeleteErinnerungCommand.Execute(args);
			Refresh();
		}

		#endregion

		#region private methods

		/// <summary>
		/// A changed selection or reminder does not update the commands by itself, so their
		/// CanExecute and the header binding are re-queried here.
		/// </summary>
		private void Refresh()
		{
			CreateTerminCommand.RaiseCanExecuteChanged();
			DeleteTerminCommand.RaiseCanExecuteChanged();
			OnPropertyChanged(nameof(TerminMenuHeader), nameof(Refresh));
		}


		#endregion
	}
}
