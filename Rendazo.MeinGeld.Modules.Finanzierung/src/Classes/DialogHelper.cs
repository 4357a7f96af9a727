/*
 * Opens the financing module's dialogs and popups. Each public method resolves a named
 * IPopupService from the Unity container and builds PopupArgs with a title, the application icon
 * and window options. It then shows a new view model inside a using block. Modal dialogs yield
 * null or false unless ShowViewModelInDialog returns true; otherwise results are read back from
 * the view model into the return value and any ref parameters. The Restschuld and Notizen popups
 * are non-modal, guarded by static Counter fields on their view models, and have Close methods
 * that resolve the same service names. The Notizen window size is kept across openings by a lazily
 * created PopupSizeManager.
 */
using System;
using System.Windows;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.Modules.Finanzierung.Dialogs;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.MeinGeld.Services.Base.Enums;
using Microsoft.Practices.Unity;
using System.Collections.ObjectModel;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
	public class DialogHelper
	{
		/// <summary>
		/// Created on first use by CheckNotizenSizeManager. It is shared by ShowNotizenDialog,
		/// which reads the stored size, and OnNotizenClosing, which writes the closing size back.
		/// </summary>
		private Rendazo.MeinGeld.Services.PopupSizeManager _notizenSizeManager;

		public DialogHelper(IUnityContainer container)
		{
			Container = container;
		}

		/// <summary>
		/// Used by every Show and Close method to resolve its popup service by name. The Close
		/// methods use the same names as their Show counterparts so both reach the same
		/// registration.
		/// </summary>
		public IUnityContainer Container { get; set; }

		/// <summary>
		/// zins, rate and tilg seed the view model and are overwritten only when the dialog is
		/// confirmed. On cancel the caller's values stay untouched and null is returned. The view
		/// model also receives this helper.
		/// </summary>
		public double? ShowNominalbetragDialog(ref double zins, ref double rate, ref double tilg)
		{
			var popupService = Container.Resolve<IPopupService>("NominalbetragBearbeiten");
			var popupArgs = new PopupArgs("Nominalbetrag")
			{
				CanClose = false,
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new NominalbetragBearbeitenViewModel(this, zins, rate, tilg))
			{
				// ShowViewModelInDialog yields a bool?, and the != true test treats both false and
				// null as a cancel.
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				zins = viewModel.Nominalzins;
				rate = viewModel.RateProJahr;
				tilg = viewModel.Anfangstilgung;
				return viewModel.Nominalbetrag;
			}
		}

		/// <summary>
		/// endDate is written only on confirmation. After a cancel it keeps whatever the caller
		/// passed in.
		/// </summary>
		public int? ShowJahrInMonateDialog(int value, DateTime dTime, ref DateTime endDate)
		{
			var popupService = Container.Resolve<IPopupService>("JahreInMonat");
			var popupArgs = new PopupArgs("Jahre in Monate")
			{
				CanClose = false,
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new JahreInMonatViewModel(value, dTime))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				endDate = viewModel.Datum;
				return viewModel.Result;
			}
		}

		/// <summary>
		/// minvalue is handed to the view model alongside the starting value. Only RateProJahr
		/// comes back, and only on confirmation.
		/// </summary>
		public double? ShowRateIntervallDialog(double value, double minvalue)
		{
			var popupService = Container.Resolve<IPopupService>("RateIntervall");
			var popupArgs = new PopupArgs("Rate / Intervall")
			{
				CanClose = false,
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new RateIntervallViewModel(value, minvalue))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				return viewModel.RateProJahr;
			}
		}

		public double? ShowNominalzinsDialog(IHypo aHypo)
		{
			var popupService = Container.Resolve<IPopupService>("Nominalzins");
			var popupArgs = new PopupArgs("Nominalzins")
			{
				CanClose = false,
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new NominalzinsViewModel(aHypo))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				return viewModel.MyNomz;
			}
		}

		/// <summary>
		/// Returns null both when the dialog is cancelled and when it is confirmed without an
		/// Anfangstilgung value, so the caller cannot tell these two cases apart.
		/// </summary>
		public double? ShowRateLaufzeitDialog(IHypo aHypo)
		{
			var popupService = Container.Resolve<IPopupService>("RateLaufzeit");
			var popupArgs = new PopupArgs("Rate / Laufzeit")
			{
				CanClose = false,
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new RateLaufzeitViewModel(aHypo))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				if (viewModel.Anfangstilgung.HasValue)
				{
					return viewModel.Anfangstilgung;
				}
				return null;
			}
		}

		/// <summary>
		/// tilgproz and nomz seed the view model and are replaced on confirmation. The returned
		/// value is the same number just written to nomz.
		/// </summary>
		public double? ShowZinsTilgungDialog(IHypo value, double rate, DateTime minDate, ref double tilgproz, ref double nomz)
		{
			var popupService = Container.Resolve<IPopupService>("ZinsTilgung");
			var popupArgs = new PopupArgs("Zins / Tilgung")
			{
				CanClose = false,
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new ZinsTilgungViewModel(value, rate, minDate, tilgproz, nomz))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				tilgproz = viewModel.Anfangstilgung;
				nomz = viewModel.Nominalzins;
				return nomz;
			}
		}

		/// <summary>
		/// TopMost keeps this popup above other windows. Unlike the modal dialogs it returns
		/// nothing, and no result is read back from the view model.
		/// </summary>
		public void ShowRestschuldAmDialog(IHypo aHypo, DateTime aDate)
		{
			var popupService = Container.Resolve<IPopupService>("RestschuldAm");
			var popupArgs = new PopupArgs("Restschuld am")
			{
				CanClose = false,
				CanResize = false,
				TopMost = true,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new RestschuldAmViewModel(aHypo, aDate))
			{
				// Counter is read after the new view model has been constructed, so the popup
				// opens only when it equals 1 at that point. With any other value nothing is
				// shown, and the using block disposes the unused view model.
				if (RestschuldAmViewModel.Counter == 1)
				{
					popupService.ShowViewModelInPopup(viewModel, popupArgs);
				}
			}
		}

		/// <summary>
		/// Acts only while Counter is above 0. The ?. call skips closing if the resolved service is
		/// null.
		/// </summary>
		public void CloseRestschuldDialog()
		{
			if (RestschuldAmViewModel.Counter > 0)
			{
				var popupService = Container.Resolve<IPopupService>("RestschuldAm");
				popupService?.ClosePopupService(true);
			}
		}

		public void ShowNotizenDialog(string bezeichnung, BausteinBaseViewModel viewModel)
		{
			// The guard runs before a view model is built, unlike ShowRestschuldAmDialog, which
			// builds first and then checks. With a Notizen view model counted, a second call does
			// nothing.
			if (NotizenViewModel.Counter > 0)
			{
				return;
			}

			var popupService = Container.Resolve<IPopupService>("Notizen");
			// WindowSize comes from the shared size manager, so a reopened window starts at the
			// size it had when last closed. ClosingAction hooks OnNotizenClosing to store the new
			// size; resizing is allowed down to 180 by 160.
			var popupArgs = new PopupArgs(string.Empty)
			{
				CanClose = false,
				CanResize = true,
				HasFooter = false,
				TopMost = true,
				WindowSize = CheckNotizenSizeManager().GetWindowSize(),
				MinSize = new Size(180, 160),
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)),
				ClosingAction = OnNotizenClosing
			};

			using (var notizenViewModel = new NotizenViewModel(bezeichnung, viewModel))
			{
				popupService.ShowViewModelInPopup(notizenViewModel, popupArgs);
			}
		}

		/// <summary>
		/// Creates the manager with the key "Finanzierung-Notizen" and the arguments 600 and 400 on
		/// the first call, then returns that same instance. This way reads and writes within one
		/// DialogHelper go through one manager.
		/// </summary>
		private Rendazo.MeinGeld.Services.PopupSizeManager CheckNotizenSizeManager()
		{
			if (_notizenSizeManager == null)
			{
				_notizenSizeManager = new Rendazo.MeinGeld.Services.PopupSizeManager("Finanzierung-Notizen", 600, 400);
			}

			return _notizenSizeManager;
		}

		/// <summary>
		/// Called by the popup service as the Notizen window closes. It stores the window's actual
		/// size; if the service is null, no size is saved.
		/// </summary>
		private void OnNotizenClosing(IPopupService popupService)
		{
			if (popupService != null)
			{
				CheckNotizenSizeManager().SetWindowSize(popupService.GetActualWindowSize());
			}
		}

		public void CloseNotizenDialog()
		{
			if (NotizenViewModel.Counter > 0)
			{
				var popupService = Container.Resolve<IPopupService>("Notizen");
				popupService?.ClosePopupService(true);
			}
		}

		/// <summary>
		/// The dialog's result is discarded. The method only displays the critical-rate view model,
		/// which receives this helper and the five values.
		/// </summary>
		public void ShowKritischerZinsDialog(double nom, double zins, double tilg, double zins2, int zfest)
		{
			var popupService = Container.Resolve<IPopupService>("KritischerZins");
			var popupArgs = new PopupArgs("Kritischer Zins")
			{
				CanClose = false,
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new KritischerZinsViewModel(this, nom, zins, tilg, zins2, zfest))
			{
				popupService.ShowViewModelInDialog(viewModel, popupArgs);
			}
		}

		/// <summary>
		/// Shows the Bereitstellungszinsen list with its two rates. Whatever the dialog returns is
		/// ignored.
		/// </summary>
		public void ShowBereitstellungszinsenDialog(ObservableCollection<TBereitstellung> bzinsLst, double bzins, double tzus)
		{
			var popupService = Container.Resolve<IPopupService>("Bereitstellungszinsen");
			var popupArgs = new PopupArgs("Bereitstellungszinsen")
			{
				CanClose = false,
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new BereitstellungszinsenViewModel(bzinsLst, bzins, tzus))
			{
				popupService.ShowViewModelInDialog(viewModel, popupArgs);
			}
		}

		/// <summary>
		/// Returns false on cancel and true on confirmation. vorfDatum both seeds the view model
		/// and receives the chosen Abloesetermin, and vorfGeb is written only when confirmed.
		/// </summary>
		public bool ShowVorfaelligkeitDialog(IHypo aHypo, ref DateTime vorfDatum, ref double vorfGeb)
		{
			var popupService = Container.Resolve<IPopupService>("Vorfaelligkeit");
			var popupArgs = new PopupArgs("Vorfälligkeit")
			{
				CanClose = false,
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new VorfaelligkeitViewModel(this, aHypo, vorfDatum))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return false;
				}

				vorfDatum = viewModel.Abloesetermin;
				vorfGeb = viewModel.Vorfaelligkeitgeb;
				return true;
			}
		}

		/// <summary>
		/// Opens resizable and maximized, and its result is ignored. CanClose is not set here,
		/// unlike most dialogs above, so the PopupArgs default applies.
		/// </summary>
		public void ShowAbzinsungskontoDialog(TZahlungsList zLst, double zahllast, double verwK, double rskK, double ve, double abl, double restschuld, double bGeb)
		{
			var popupService = Container.Resolve<IPopupService>("Abzinsungskonto");
			var popupArgs = new PopupArgs("Abzinsungskonto")
			{
				CanResize = true,
				WindowState = WindowState.Maximized,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			using (var viewModel = new AbzinsungskontoViewModel(zLst, zahllast, verwK, rskK, ve, abl, restschuld, bGeb))
			{
				popupService.ShowViewModelInDialog(viewModel, popupArgs);
			}
		}

		/// <summary>
		/// Uses a fixed 350 by 250 window. It returns the view model's Tilgungssatz on confirmation
		/// and null otherwise.
		/// </summary>
		public double? ShowTilgungssatzDialog(double NomBetrag, double TilgProz, DateTime StartDatum)
		{
			var popupService = Container.Resolve<IPopupService>("Tilgungsrate");
			var popupArgs = new PopupArgs("Tilgungsrate")
			{
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)),
				WindowSize = new Size(350, 250)
			};

			using (var viewModel = new TilgungsrateViewModel(this, NomBetrag, TilgProz, StartDatum))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				return viewModel.Tilgungssatz;
			}
		}

		/// <summary>
		/// All nine ref values seed the view model and are overwritten together on confirmation.
		/// The method returns null on cancel and true otherwise; it never returns false.
		/// </summary>
		public bool? ShowBeitragsberechnung(ref double Auszahlung, ref double BeitragsBetrag, ref TBuchungsIntervall BeitragZahlungen,
									  ref DateTime DatumBeitragVon, ref DateTime DatumBeitragBis, ref DateTime AblaufBis, ref int DynJ, ref double DynP, ref double BeitragSofort)
		{
			var popupService = Container.Resolve<IPopupService>("Beitragsberechnung");
			var popupArgs = new PopupArgs("Beitragsberechnung")
			{
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)),
				WindowSize = new Size(600, 400)
			};

			using (var viewModel = new BeitragsberechnungViewModel(Auszahlung, BeitragsBetrag, BeitragZahlungen, DatumBeitragVon, DatumBeitragBis,
															 AblaufBis, DynJ, DynP, BeitragSofort))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				Auszahlung = viewModel.Darlehensbetrag;
				BeitragsBetrag = viewModel.Beitrag;
				BeitragZahlungen = viewModel.Zahlungsweise;
				DatumBeitragVon = viewModel.Von;
				DatumBeitragBis = viewModel.Bis;
				AblaufBis = viewModel.Ablaufleistung;
				DynJ = viewModel.Rhythmus;
				DynP = viewModel.Praemie;
				BeitragSofort = viewModel.Soforteinzahlung;
			}

			return true;
		}

		/// <summary>
		/// The ref outputs are written only when the dialog is confirmed and Result has a value. A
		/// confirmed dialog with a null Result leaves them unchanged and returns null, the same as
		/// a cancel.
		/// </summary>
		public int? Showzuteilungstermin(DateTime bsvStart, DateTime zuteilung, double mindestgh, double rate, IHypo ansparhase,
								  ref DateTime bsvStartnew, ref DateTime zuteilungneu, ref double rateNew)
		{
			var popupService = Container.Resolve<IPopupService>("Zuteilungstermin");
			var popupArgs = new PopupArgs("Neuer Zuteilungstermin")
			{
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)),
				WindowSize = new Size(400, 300)
			};

			using (var viewModel = new ZuteilungsterminViewModel(bsvStart, zuteilung, mindestgh, rate, ansparhase))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				if (viewModel.Result.HasValue)
				{
					zuteilungneu = viewModel.ZuteilungNeu;
					bsvStartnew = viewModel.VertragsabschlussNeu;
					rateNew = viewModel.SparrateNeu;
				}

				return viewModel.Result;
			}
		}

		/// <summary>
		/// Returns the view model's TilgungsbeitragPromille on confirmation and null on cancel. The
		/// three inputs only seed the view model.
		/// </summary>
		public double? ShowTilgungsbeitragDialog(double bsvsumme, double tilgung, double mintilgung)
		{
			var popupService = Container.Resolve<IPopupService>("Tilgungsbeitrag");
			var popupArgs = new PopupArgs("Tilgungsbeitrag")
			{
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute)),
				WindowSize = new Size(320, 200)
			};

			using (var viewModel = new TilgungsbeitragViewModel(bsvsumme, tilgung, mintilgung))
			{
				if (popupService.ShowViewModelInDialog(viewModel, popupArgs) != true)
				{
					return null;
				}

				return viewModel.TilgungsbeitragPromille;
			}
		}

		/// <summary>
		/// The container parameter is passed to the view model, while the popup service is still
		/// resolved through the Container property. The two may differ.
		/// </summary>
		public bool? ShowBausteinDialog(IBaustein baustein, IUnityContainer container)
		{
			var popupService = Container.Resolve<IPopupService>("BearbeitenView");
			var popupArgs = new PopupArgs("Bearbeiten")
			{
				CanResize = false,
				Icon = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/MG_MAINICON.ico", UriKind.RelativeOrAbsolute))
			};

			// The null check follows the building of PopupArgs, so the args are created even when
			// no service is available and null is returned.
			if (popupService == null)
			{
				return null;
			}

			// The unit of work comes from the static DataProviderContainer.DefaultUnitOfWork. The
			// dialog's bool? is returned unchanged, so true, false and null all reach the caller.
			using (var viewModel = new BearbeitenViewModel(baustein, container, DataProviderContainer.DefaultUnitOfWork))
			{
				return popupService.ShowViewModelInDialog(viewModel, popupArgs);
			}
		}
	}
}
