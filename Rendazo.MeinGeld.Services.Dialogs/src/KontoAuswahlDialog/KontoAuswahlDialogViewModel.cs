/*
 * Supplies the account list for an account selection popup. The list comes from a passed sequence
 * or from the unit of work's Konto repository, with depot, point and offline accounts filtered out
 * on request. Each constructor ends with the base class's FilterCollection, which reads the list
 * through GetAccounts. ShowDialogByViewModel opens the popup at a size kept by a lazily created
 * static size manager and stores the actual size when the popup closes. It returns true only for a
 * true dialog result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Consts;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.SharedUI.ViewModel;

namespace Rendazo.MeinGeld.Services.Dialogs.KontoAuswahlDialog
{
	public class KontoAuswahlDialogViewModel : KontoAuswahlBaseViewModel
	{
		#region static methods

		/// <summary>
		/// Shared by all instances and created on first access, with a default size of 850 by 500.
		/// </summary>
		private static PopupSizeManager _popupSizeManager;

		private IEnumerable<Konto> _konten;

		public static bool ShowDialogByViewModel(KontoAuswahlDialogViewModel vm)
		{
			var popupService = DataProviderContainer.Resolve<Unity.IUnityContainer>().Resolve<ApplicationModel.Services.IPopupService>(DialogConst.KontoAuswahlDialog);

			var args = new ApplicationModel.Services.PopupArgs("Kontenauswahl")
			{
				CanResize = true,
				WindowSize = PopupSizeManager.GetWindowSize(),
				ClosingAction = OnKontoAuswahlDialogClosingAction

			};

			var result = popupService.ShowViewModelInDialog(vm, args) == true;
			return result;
		}

		private static void OnKontoAuswahlDialogClosingAction(ApplicationModel.Services.IPopupService obj)
		{
			if (obj != null)
			{
				PopupSizeManager.SetWindowSize(obj.GetActualWindowSize());
			}
		}

		private static PopupSizeManager PopupSizeManager
		{
			get
			{
				_popupSizeManager = _popupSizeManager ?? new PopupSizeManager(DialogConst.KontoAuswahlDialog, 850, 500);
				return _popupSizeManager;
			}
		}
		#endregion

		#region Constructors

		public KontoAuswahlDialogViewModel(IEnumerable<Konto> konten)
		{
			_konten = konten;
			FilterCollection();
		}


		/// <summary>
		/// Depot accounts and point accounts (AccountType.Punktekonto) are left out unless their flag is
		/// true.
		/// </summary>
		public KontoAuswahlDialogViewModel(IUnitOfWork unitOfWork, bool depotAccounts = false, bool pointAccounts = false)
		{
			_konten = unitOfWork.GetRepository<Konto>().GetAll();
			if (!depotAccounts)
			{
				// Where is deferred, so the filters stack up and the repository result is filtered
				// only when it is enumerated.
				_konten = _konten.Where(k => k.IsDepot == false);
			}
			if (!pointAccounts)
			{
				_konten = _konten.Where(k => k.Kontotyp.AccountType != LetsTrade.Constanten.AccountType.Punktekonto);
			}

			FilterCollection();
		}

		public KontoAuswahlDialogViewModel(IUnitOfWork unitOfWork, bool depotAccounts, bool pointAccounts, bool offlineAccounts) : this(unitOfWork, depotAccounts, pointAccounts, offlineAccounts, null)
		{
		}

		/// <summary>
		/// Example: offlineAccounts false, depotAccounts true and pointAccounts false keep the
		/// online, non-point accounts, minus notShow.
		/// </summary>
		public KontoAuswahlDialogViewModel(IUnitOfWork unitOfWork, bool depotAccounts, bool pointAccounts, bool offlineAccounts, Konto notShow)
		{
			if (notShow != null)
			{
				// The excluded account is matched by KontoID, not by reference.
				_konten = unitOfWork.GetRepository<Konto>().Where(k => k.KontoID != notShow.KontoID);
			}
			else
			{
				_konten = unitOfWork.GetRepository<Konto>().GetAll();
			}
			if (offlineAccounts)
			{
				if (!depotAccounts)
				{
					_konten = _konten.Where(k => k.IsDepot == false);
				}
				if (!pointAccounts)
				{
					_konten = _konten.Where(k => k.Kontotyp.AccountType != LetsTrade.Constanten.AccountType.Punktekonto);
				}
			}
			else
			{
				// Without offlineAccounts, the online test is joined to each exclusion filter.
				// Offline accounts are also left out when neither exclusion filter runs.
				_konten = _konten.Where(k => k.IsOnlineKonto);
				if (!depotAccounts)
				{
					_konten = _konten.Where(k => k.IsDepot == false && k.IsOnlineKonto);
				}
				if (!pointAccounts)
				{
					_konten = _konten.Where(k => k.Kontotyp.AccountType != LetsTrade.Constanten.AccountType.Punktekonto && k.IsOnlineKonto);
				}
			}

			FilterCollection();
		}

		#endregion

		#region Base Methods Overrides

		protected override IEnumerable<Konto> GetAccounts()
		{
			return _konten;
		}

		#endregion

		#region Public Methode

		public void RemoveAccount(Konto konto)
		{
			// When the account is found, the sequence is copied into a list, its first occurrence
			// is removed, and the collection is rebuilt from the shortened list.
			if (_konten.Contains(konto))
			{
				var list = _konten.ToList();
				list.Remove(konto);
				_konten = list;
				FilterCollection();
			}
		}

		#endregion
		/// <summary>
		/// Settings are saved if needed before the base decides whether the popup may close.
		/// </summary>
		public override bool OnClosing(bool? result)
		{
			Settings.CheckSaveSettings();
			return base.OnClosing(result);
		}
	}
}
