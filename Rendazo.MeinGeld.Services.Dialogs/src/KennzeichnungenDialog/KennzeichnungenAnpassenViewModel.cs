/*
 * Lets the user rename the markings of one area in a resizable popup and saves the names through
 * the default unit of work. ShowDialog resolves the named popup service and builds the view model,
 * whose constructor loads the markings and copies the first five names into bound text properties.
 * ShowDialog returns true only for a true dialog result. Reset fills the fields with default names
 * without saving. Ok_Execute writes the five fields back to the entities, saves, and then calls
 * the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Consts;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Services.Dialogs.KennzeichnungenDialog
{
	public class KennzeichnungenAnpassenViewModel : DialogBaseViewModel
	{

		private string _bezeichnung1;
		private string _bezeichnung2;
		private string _bezeichnung3;
		private string _bezeichnung4;
		private string _bezeichnung5;
		private List<Kennzeichnung> _kennzeichnungen;

		public static bool ShowDialog(BereichKennzeichnung bereich)
		{
			var popupService = DataProviderContainer.Resolve<Unity.IUnityContainer>().Resolve<ApplicationModel.Services.IPopupService>("KennzeichnungAnpassenDialog");

			var args = new ApplicationModel.Services.PopupArgs("Kennzeichnungen")
			{
				CanResize = true,
				WindowSize = new Size(450, 280)
			};
			// The view model is disposed once the modal dialog returns.
			using (var vm = new KennzeichnungenAnpassenViewModel(bereich))
			{
				var result = popupService.ShowViewModelInDialog(vm, args) == true;
				return result;
			}
		}

		private KennzeichnungenAnpassenViewModel(BereichKennzeichnung bereich)
		{
			Kennzeichnungen = Kennzeichnung.GetByBereich(DataProviderContainer.DefaultUnitOfWork, bereich).ToList();
			CreateNew = Kennzeichnungen.Count == 0;
			ResetCommand = new DelegateCommand<object>(Reset);
		}

		public string Bezeichnung1
		{
			get => _bezeichnung1;
			set
			{
				_bezeichnung1 = value;
				OnPropertyChanged(null, nameof(Bezeichnung1));
			}
		}
		public string Bezeichnung2
		{
			get => _bezeichnung2;
			set
			{
				_bezeichnung2 = value;
				OnPropertyChanged(null, nameof(Bezeichnung2));
			}
		}

		public string Bezeichnung3
		{
			get => _bezeichnung3;
			set
			{
				_bezeichnung3 = value;
				OnPropertyChanged(null, nameof(Bezeichnung3));
			}
		}

		public string Bezeichnung4
		{
			get => _bezeichnung4;
			set
			{
				_bezeichnung4 = value;
				OnPropertyChanged(null, nameof(Bezeichnung4));
			}
		}

		public string Bezeichnung5
		{
			get => _bezeichnung5;
			set
			{
				_bezeichnung5 = value;
				OnPropertyChanged(null, nameof(Bezeichnung5));
			}
		}

		public bool CreateNew { get; set; }
		public DelegateCommand<object> ResetCommand { get; set; }

		/// <summary>
		/// The setter needs at least five items, because it reads indexes 0 to 4, and each copy
		/// raises change for its own field; items past the fifth are kept but never edited.
		/// </summary>
		public List<Kennzeichnung> Kennzeichnungen
		{
			get => _kennzeichnungen;
			set
			{
				_kennzeichnungen = value;
				Bezeichnung1 = value[0].Bezeichnung;
				Bezeichnung2 = value[1].Bezeichnung;
				Bezeichnung3 = value[2].Bezeichnung;
				Bezeichnung4 = value[3].Bezeichnung;
				Bezeichnung5 = value[4].Bezeichnung;
				OnPropertyChanged(null, nameof(Kennzeichnungen));
			}
		}

		/// <summary>
		/// Only the bound fields change; the entities keep their names until Ok_Execute copies the
		/// fields into them.
		/// </summary>
		private void Reset(object obj)
		{
			try
			{
				Bezeichnung1 = "Rote Kennzeichnung";
				Bezeichnung2 = "Blaue Kennzeichnung";
				Bezeichnung3 = "Gelbe Kennzeichnung";
				Bezeichnung4 = "Grüne Kennzeichnung";
				Bezeichnung5 = "Weiße Kennzeichnung";
			}
			catch (Exception ex)
			{
				DefaultLogging.Log(ex);
			}
		}

		/// <summary>
		/// If any step throws, including Save, the error is only logged and base.Ok_Execute is
		/// skipped.
		/// </summary>
		public override void Ok_Execute(Window obj)
		{
			try
			{
				Kennzeichnungen[0].Bezeichnung = Bezeichnung1;
				Kennzeichnungen[1].Bezeichnung = Bezeichnung2;
				Kennzeichnungen[2].Bezeichnung = Bezeichnung3;
				Kennzeichnungen[3].Bezeichnung = Bezeichnung4;
				Kennzeichnungen[4].Bezeichnung = Bezeichnung5;
				DataProviderContainer.DefaultUnitOfWork.Save();
				base.Ok_Execute(obj);
			}
			catch (Exception ex)
			{
				DefaultLogging.Log(ex);
			}
		}
	}
}
