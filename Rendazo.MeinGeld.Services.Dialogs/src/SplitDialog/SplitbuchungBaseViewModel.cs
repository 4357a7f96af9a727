/*
 * Keeps a list of split items whose amounts should add up to one total, Betrag, and rebalances the
 * list whenever the total or an item's amount changes. Every item is built through
 * CreateSplitItem, which subscribes OnSplitItem_Changed, so item edits flow into CheckSplits;
 * there any difference between Betrag and the sum goes into the last split that is neither
 * Modified nor IsNew, or into a freshly added split. CheckNewRow keeps an empty IsNew entry row at
 * the end of the collection. CheckExistingSplits fills the list from an ISplitablePoco, and
 * Dispose detaches the item, collection and column-settings handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Extensions;
using Rendazo.MeinGeld.Services.Base.PlatzhalterHelper;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.Dialogs.SplitDialog.Entities;
using Rendazo.MeinGeld.Services.ExternersBankKonto;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.UI.Controls.Classes;
using Rendazo.UI.Controls.Extensions;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.BaseClasses;
using Rendazo.Utils.Classes.Enums;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Services.Dialogs.SplitDialog
{
	/// <summary>
	/// Subclasses can hook in through CategorySelection_CanExecute/Execute and
	/// HandleUmbuchungLoeschen. The constructor sets only ShowCategorySelectionCommand and
	/// LoeschenCommand; the other command properties stay null unless assigned from outside.
	/// </summary>
	public class SplitbuchungBaseViewModel : NotifyPropertyChanged, IDisposable
	{
		#region Fields

		private SplitItem _selectedItem;
		private string _currentColumnPath;
		private bool _focusOnLoad;
		private RendazoGridColumnSettings _columnSettings;
		/// <summary>
		/// Category lists and captions for up to five category trees. The first tree has no caption
		/// field.
		/// </summary>
		private IEnumerable<Kategorie> _baum1Kategorien;
		private string _baum2Bezeichnung;
		private IEnumerable<Kategorie> _baum2Kategorien;
		private string _baum3Bezeichnung;
		private IEnumerable<Kategorie> _baum3Kategorien;
		private string _baum4Bezeichnung;
		private IEnumerable<Kategorie> _baum4Kategorien;
		private string _baum5Bezeichnung;
		private IEnumerable<Kategorie> _baum5Kategorien;
		/// <summary>
		/// Target total that all split amounts are balanced against; the entry row contributes 0 to
		/// the sum.
		/// </summary>
		private decimal _betrag;

		private bool _disposed;

		public ObservableCollection<SplitItem> Splitbuchungen { get; set; }

		#endregion Fields

		#region Bindings

		public SplitItem SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				_selectedItem = value;
				// ManageUmbuchungCommand is not created in the constructor, hence the
				// null-conditional call.
				LoeschenCommand.RaiseCanExecuteChanged();
				ManageUmbuchungCommand?.RaiseCanExecuteChanged();
				OnPropertyChanged();
			}
		}

		public string CurrentColumnPath
		{
			get { return _currentColumnPath; }
			set
			{
				_currentColumnPath = value;
				OnPropertyChanged();
			}
		}

		public bool FocusOnLoad
		{
			get { return _focusOnLoad; }
			set
			{
				_focusOnLoad = value;
				OnPropertyChanged();
			}
		}

		public RendazoGridColumnSettings ColumnSettings
		{
			get { return _columnSettings; }
			set
			{
				if (value == _columnSettings)
				{
					return;
				}
				_columnSettings = value;
				OnPropertyChanged();
			}
		}

		private bool _showHeaderContextMenu = true;

		public bool ShowHeaderContextMenu
		{
			get { return _showHeaderContextMenu; }
			set
			{
				if (value == _showHeaderContextMenu)
				{
					return;
				}
				_showHeaderContextMenu = value;
				OnPropertyChanged();
			}
		}

		public IEnumerable<Kategorie> Baum1Kategorien
		{
			get { return _baum1Kategorien; }
			set
			{
				// object.Equals compares the list references here, so a new list instance with the
				// same content still raises PropertyChanged.
				if (!Equals(value, _baum1Kategorien))
				{
					_baum1Kategorien = value;
					OnPropertyChanged();
				}
			}
		}

		public string Baum2Bezeichnung
		{
			get { return _baum2Bezeichnung; }
			set
			{
				if (value == _baum2Bezeichnung)
				{
					return;
				}
				_baum2Bezeichnung = value;
				OnPropertyChanged();
			}
		}

		public IEnumerable<Kategorie> Baum2Kategorien
		{
			get { return _baum2Kategorien; }
			set
			{
				if (!Equals(value, _baum2Kategorien))
				{
					_baum2Kategorien = value;
					OnPropertyChanged();
				}
			}
		}

		public string Baum3Bezeichnung
		{
			get { return _baum3Bezeichnung; }
			set
			{
				if (value == _baum3Bezeichnung)
				{
					return;
				}
				_baum3Bezeichnung = value;
				OnPropertyChanged();
			}
		}

		public IEnumerable<Kategorie> Baum3Kategorien
		{
			get { return _baum3Kategorien; }
			set
			{
				if (!Equals(value, _baum3Kategorien))
				{
					_baum3Kategorien = value;
					OnPropertyChanged();
				}
			}
		}

		public string Baum4Bezeichnung
		{
			get { return _baum4Bezeichnung; }
			set
			{
				if (value == _baum4Bezeichnung)
				{
					return;
				}
				_baum4Bezeichnung = value;
				OnPropertyChanged();
			}
		}

		public IEnumerable<Kategorie> Baum4Kategorien
		{
			get { return _baum4Kategorien; }
			set
			{
				if (!Equals(value, _baum4Kategorien))
				{
					_baum4Kategorien = value;
					OnPropertyChanged();
				}
			}
		}

		public string Baum5Bezeichnung
		{
			get { return _baum5Bezeichnung; }
			set
			{
				if (value == _baum5Bezeichnung)
				{
					return;
				}
				_baum5Bezeichnung = value;
				OnPropertyChanged();
			}
		}

		public IEnumerable<Kategorie> Baum5Kategorien
		{
			get { return _baum5Kategorien; }
			set
			{
				if (!Equals(value, _baum5Kategorien))
				{
					_baum5Kategorien = value;
					OnPropertyChanged();
				}
			}
		}

		public DelegateCommand<SplitItem> LoeschenCommand { get; set; }

		public DelegateCommand<object> AnpassenCommand { get; set; }

		public DelegateCommand<object> ShowCategorySelectionCommand { get; set; }

		public DelegateCommand<SplitItem> RemoveUmbuchungCommand { get; set; }

		public DelegateCommand<SplitItem> ManageUmbuchungCommand { get; set; }

		#endregion Bindings

		#region Properties

		public decimal Betrag
		{
			get { return _betrag; }
			set
			{
				_betrag = value;
				// Until the constructor has finished, a new total is stored without rebalancing
				// the splits.
				if (InitComplete)
				{
					HandleInitBetragChanged(Splitbuchungen);
				}
				OnPropertyChanged();
			}
		}

		public void SetBetrag(decimal? betrag)
		{
			// With SplitInvertieren the signed amount is kept; otherwise the sign is dropped, e.g.
			// -80 becomes 80. A null amount becomes 0.
			if (Configurations.Einstellungen.ProgrammEinstellungen.SplitInvertieren)
			{
				Betrag = betrag ?? 0;
			}
			else
			{
				Betrag = Math.Abs(betrag ?? 0);
			}
		}

		public DateTime Auswertungsdatum { get; set; }

		public bool HasSplits
		{
			get
			{
				// This getter changes the collection: Validate removes every zero-amount row,
				// including the empty entry row, and each removal sets IsDirty.
				Validate();
				return Splitbuchungen.Count > 1;
			}
		}

		/// <summary>
		/// Übergeordnetes Objekt
		/// </summary>
		public ISplitablePoco SplitablePoco { get; set; }

		public Kategorie KeineKategorie { get; set; }

		public Konto KontoFromBuchung { get; set; }

		public decimal ForegroundIndicator { get; set; }

		public SplitSettings Settings { get; set; }
		/// <summary>
		/// Publicly settable; while false, Betrag changes do not trigger HandleInitBetragChanged.
		/// </summary>
		public bool InitComplete { get; set; }
		protected bool FromDialog { get; set; }
		/// <summary>
		/// Set by any collection change or split property change; nothing in this class resets it.
		/// </summary>
		public bool IsDirty { get; set; }

		#endregion Properties

		#region Constructor

		public SplitbuchungBaseViewModel(bool fromDialog)
		{
			FromDialog = fromDialog;
			Settings = new SplitSettings(fromDialog);
			// Runs before Splitbuchungen exists and depends on Settings, which is created on the
			// line above.
			ColumnSettingsToGrid();

			Splitbuchungen = new ObservableCollection<SplitItem>();
			Splitbuchungen.CollectionChanged += OnSplitbuchungen_CollectionChanged;

			ShowCategorySelectionCommand = new DelegateCommand<object>(CategorySelection_Execute, CategorySelection_CanExecute);
			LoeschenCommand = new DelegateCommand<SplitItem>(Loeschen_Execute, Loeschen_CanExecute);

			// Set last, so that nothing during construction runs the rebalancing in the Betrag
			// setter.
			InitComplete = true;
		}

		private void OnSplitbuchungen_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Any add, remove or move, including the moves made by CheckNewRow, marks the list as
			// changed.
			IsDirty = true;
		}

		#endregion

		#region Commands

		protected virtual bool CategorySelection_CanExecute(object arg)
		{
			return false;
		}

		protected virtual void CategorySelection_Execute(object obj)
		{

		}

		private static bool Loeschen_CanExecute(SplitItem arg)
		{
			return true;
		}
		/// <summary>
		/// After a successful delete the first remaining row is selected. CheckSplits calls
		/// CheckNewRow, so the entry row normally keeps the list from being empty.
		/// </summary>
		private void Loeschen_Execute(SplitItem obj)
		{
			if (obj == null)
			{
				return;
			}
			var split = HandleLoeschen(obj);

			if (split == true)
			{
				if (Splitbuchungen.Any())
				{
					SelectedItem = Splitbuchungen.First();
				}
			}
		}

		#endregion Commands

		#region Events

		public event EventHandler<SingleItemCategoryChangedEventArgs> SingleItemCategoryChanged;

		#endregion Events

		#region Methods

		public void Validate()
		{
			// ToList takes a snapshot first, because removing from the collection while
			// enumerating it would throw.
			foreach (var b in Splitbuchungen.Where(s => s.Betrag == 0).ToList())
			{
				Splitbuchungen.Remove(b);
			}
		}

		/// <summary>
		/// Only acts when there is exactly one real (non-new) split. It relies on CheckNewRow
		/// keeping the entry row at the end, so index 0 is that real split.
		/// </summary>
		public void ChangeCategory(Kategorie cat, CategoryTreeType treeType)
		{
			if (Splitbuchungen.Count(i => !i.IsNew) != 1)
			{
				return;
			}

			var split = Splitbuchungen[0];

			// The handler is detached so that this assignment does not run CheckNewRow, set
			// IsDirty or raise SingleItemCategoryChanged back to the caller. A tree type not
			// listed below changes no field, but Modified is still cleared.
			split.PropertyChanged -= OnSplitItem_Changed;

			switch (treeType)
			{
				case CategoryTreeType.Ausgaben:
					split.Kategorie = cat;
					break;
				case CategoryTreeType.Einnahmen:
					split.Steuer = cat;
					break;
				case CategoryTreeType.Frei1:
					split.Frei1 = cat;
					break;
				case CategoryTreeType.Frei2:
					split.Frei2 = cat;
					break;
				case CategoryTreeType.Frei3:
					split.Frei3 = cat;
					break;
			}
			//Änderung nicht als Umbuchung betrachten
			split.Modified = false;
			split.PropertyChanged += OnSplitItem_Changed;
		}

		/// <summary>
		/// Example: betrag 50, not switched to Lastschrift, SplitInvertieren on: the indicator
		/// becomes -1 and Betrag becomes -50. ForegroundIndicator is set before Betrag so that
		/// HandleInitBetragChanged passes the new indicator on.
		/// </summary>
		public void HandleBetragChange(decimal betrag, bool gewechseltZuLastschrift)
		{
			ForegroundIndicator = gewechseltZuLastschrift ? (decimal)1 : -1;

			if (!gewechseltZuLastschrift)
			{
				if (Configurations.Einstellungen.ProgrammEinstellungen.SplitInvertieren)
				{
					betrag = decimal.Negate(betrag);
				}
			}

			Betrag = betrag;
		}

		public void CheckExistingSplits(ISplitablePoco sp, Konto kontoFromBuchung)
		{
			// Treats the booking as being edited: modified is true.
			CheckExistingSplits(sp, kontoFromBuchung, true);
		}

		/// <summary>
		/// Catches and logs every exception, so a failure leaves the list partly filled without
		/// telling the caller.
		/// </summary>
		public void CheckExistingSplits(ISplitablePoco sp, Konto kontoFromBuchung, bool modified)
		{
			try
			{
				var auswertungsdatum = DateTime.MinValue;

				if (sp is Buchung buchung)
				{
					// An edited booking keeps its own date; otherwise today is used. For anything
					// that is not a Buchung the date stays MinValue.
					auswertungsdatum = modified ? buchung.Auswertungsdatum : DateTime.Today;
				}

				// With no poco, or an unedited poco without splits, the whole Betrag goes into one
				// row built from the poco's categories, with KeineKategorie for missing ones. For
				// an edited booking that row is itself flagged IsNew. This branch returns before
				// CheckNewRow.
				if ((sp == null) || (!modified && !sp.SplitSet.Any()))
				{
					var cat = sp?.Kategorie1 ?? KeineKategorie;
					var steuer = sp?.Kategorie2 ?? KeineKategorie;
					var baum3 = sp?.Kategorie3 ?? KeineKategorie;
					var baum4 = sp?.Kategorie4 ?? KeineKategorie;
					var baum5 = sp?.Kategorie5 ?? KeineKategorie;
					
					AddSplitbuchung(cat, Betrag, steuer, kontoFromBuchung, null, null, null, baum3, baum4, baum5, auswertungsdatum, 0, false).IsNew = modified;
					return;
				}
				else
				{
					if (!sp.SplitSet.Any())
					{
						// An edited poco without splits becomes a single split carrying the full
						// Betrag together with its own account, counter-booking, tax rate and
						// Fixkosten.
						AddSplitbuchung(sp.Kategorie1, Betrag, sp.Kategorie2, sp.Konto, sp.GegenKonto, sp.GegenBuchung, null, sp.Kategorie3, sp.Kategorie4, sp.Kategorie5, auswertungsdatum, sp.MWSTSatz, sp.Fixkosten).Modified = modified;
					}
					else
					{
						foreach (var s in sp.SplitSet)
						{
							// Each stored split becomes a row; modified also decides whether it
							// keeps its booking date and counter-booking (see CreateSplitItem).
							var split = AddSplitbuchung(s, modified);
							if (split != null)
							{
								split.Modified = modified;
							}
						}
					}
				}
				// Appends the empty entry row after the loaded splits.
				CheckNewRow();
			}
			catch (Exception ex)
			{
				DefaultLogging.Log(ex);
			}
		}

		public void SetFocus(bool focusOnLoad)
		{
			FocusOnLoad = focusOnLoad;

			if (FocusOnLoad)
			{
				// Focus goes to the visible column with the lowest DisplayIndex, and the first
				// real split is selected, or null if there is none.
				var order = Settings.Columns.OrderBy(c => c.DisplayIndex).FirstOrDefault();
				if (order != null)
				{
					CurrentColumnPath = order.DisplayHeader;
				}

				SelectedItem = Splitbuchungen.FirstOrDefault(s => s.IsNew == false);
			}
		}

		public void CheckNewRow()
		{
			// Only the first IsNew row is considered; it is moved to the end, or one is added if
			// none exists.
			var emptyItem = Splitbuchungen.FirstOrDefault(s => s.IsNew);

			if (emptyItem == null)
			{
				AddNewRow(SplitablePoco);
			}
			else
			{
				//Gelöschte neue Zeile an letzter Stelle in der Collection - wird nach User-Löschung ggf. wieder in die Mitte geholt
				//ohne das hier würde der ungenutzte Betrag letzter Split nicht angerechnet
				var currentPosition = Splitbuchungen.IndexOf(emptyItem);
				Splitbuchungen.Move(currentPosition, Splitbuchungen.Count - 1);
			}
		}

		/// <summary>
		/// The handler is moved from the old settings object to the new one, so only the current
		/// settings trigger saving.
		/// </summary>
		protected void ColumnSettingsToGrid()
		{
			if (ColumnSettings != null)
			{
				ColumnSettings.ColumnSettingChanged -= OnColumnSettingChanged;
			}

			ColumnSettings = Settings.GetColumnSettings();

			ColumnSettings.ColumnSettingChanged += OnColumnSettingChanged;
		}

		private void OnColumnSettingChanged(object sender, EventArgs e)
		{
			// CheckSaveSettings is queued on the current thread's dispatcher at Background
			// priority instead of running inside the event; the returned operation is not used.
			var invoke = Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
			{
				Settings.CheckSaveSettings();
			}), DispatcherPriority.Background, Array.Empty<object>());
		}

		internal bool HandleLoeschen(SplitItem split)
		{
			try
			{
				// Detaching first keeps the removal and the later rebalancing from raising this
				// item's change handler.
				split.PropertyChanged -= OnSplitItem_Changed;

				HandleUmbuchungLoeschen();

				// The item is removed before CheckSplits, so its amount becomes part of the rest.
				// Example: Betrag 100, splits 30 (Modified) and 70 (not Modified); deleting 30
				// gives rest 30, and the 70 row becomes 100.
				Splitbuchungen.Remove(split);

				CheckSplits(split);
				return true;
			}
			catch (Exception ex)
			{
				DefaultLogging.Log(ex);
				return false;
			}
		}

		/// <summary>
		/// splitItem is the row just edited or deleted, or null when the total changed.
		/// </summary>
		private void CheckSplits(SplitItem splitItem)
		{
			var rest = CalcRest(Splitbuchungen, Betrag);

			if (rest == 0)
			{
				return;
			}

			//Für den Fall das letzte Split entfernt wurde, gelöschtes ist nicht mehr in Collection
			// --> aktuellen letzten normalen Split korrigieren
			var last = Splitbuchungen
				.LastOrDefault(b => b.Modified == false && b.IsNew == false);
			// The edited row itself never receives the rest, so the difference goes into a new
			// split instead. Example: Betrag 100 with one unmodified row changed to 60 gives a new
			// row of 40.
			if (last != null && last != splitItem)
			{
				// Detached while the amount is adjusted so that this change does not start
				// CheckSplits again. Modified stays false, so the row keeps absorbing later
				// differences.
				last.PropertyChanged -= OnSplitItem_Changed;

				last.Betrag = last.Betrag + rest;
				last.Modified = false;

				last.PropertyChanged += OnSplitItem_Changed;

				// A negative rest can bring the row to exactly 0, e.g. 40 + (-40); such a row is
				// dropped.
				if (last.Betrag == 0)
				{
					Splitbuchungen.Remove(last);
				}
			}
			else
			{
				Konto kontoFromGegenbuchung = null;
				Buchung gegenbuchung = null;

				// The new split takes its categories and account from SplitablePoco, or from the
				// first existing row when there is no poco.
				GetValues(out var cat, out var steuer, out var kat3, out var kat4, out var kat5, out var konto, out var datum, ref kontoFromGegenbuchung, ref gegenbuchung, out var mwst, out var fixkosten);


				AddSplitbuchung(cat, rest, steuer, konto, kontoFromGegenbuchung, gegenbuchung, SplitablePoco, kat3, kat4, kat5, datum, mwst, fixkosten).Modified = false;
			}
			CheckNewRow();
		}

		private void GetValues(out Kategorie kat1, out Kategorie kat2, out Kategorie kat3, out Kategorie kat4, out Kategorie kat5, out Konto konto, 
			out DateTime auswertungsdatum, ref Konto gegenKonto, ref Buchung gegenBuchung, out decimal? mwst, out bool fixkosten)
		{
			// Today is the default; only a Buchung supplies its own date.
			auswertungsdatum = DateTime.Today; 
			if (SplitablePoco != null)
			{
				// A main category with ID 1 is returned as null, which AddSplitbuchung then
				// replaces with KeineKategorie.
				if (SplitablePoco?.Kategorie1?.KategorieID == 1)
				{
					kat1 = null;
				}
				else
				{
					kat1 = SplitablePoco.Kategorie1;
				}

				kat2 = SplitablePoco.Kategorie2;
				kat3 = SplitablePoco.Kategorie3;
				kat4 = SplitablePoco.Kategorie4;
				kat5 = SplitablePoco.Kategorie5;
				konto = SplitablePoco.Konto;
				gegenKonto = null;
				gegenBuchung = null;
				if (SplitablePoco is Buchung b)
				{
					auswertungsdatum = b.Auswertungsdatum;
				}
				mwst = SplitablePoco.MWSTSatz;
				fixkosten = SplitablePoco.Fixkosten;
			}
			else
			{
				// Without a poco, all five categories are copied from the first row in the
				// collection, and the ref parameters are left as the caller passed them.
				kat1 = Splitbuchungen.FirstOrDefault()?.Kategorie ?? KeineKategorie;
				kat2 = Splitbuchungen.FirstOrDefault()?.Steuer ?? KeineKategorie;
				kat3 = Splitbuchungen.FirstOrDefault()?.Frei1 ?? KeineKategorie;
				kat4 = Splitbuchungen.FirstOrDefault()?.Frei2 ?? KeineKategorie;
				kat5 = Splitbuchungen.FirstOrDefault()?.Frei3 ?? KeineKategorie;
				konto = KontoFromBuchung;
				mwst = 0M;
				fixkosten = false;
			}
		}

		internal SplitItem AddSplitbuchung(
			Kategorie kategorie,
			decimal betrag,
			Kategorie steuer,
			Konto kontoFromBuchung,
			Konto gegenKonto,
			Buchung gegenBuchung,
			ISplitablePoco splitablePoco,
			Kategorie frei1 = null,
			Kategorie frei2 = null,
			Kategorie frei3 = null,
			DateTime auswertungsdatum = default(DateTime),
			decimal? mwst = null,
			bool fixkosten = false
			)
		{
			// Every null category becomes KeineKategorie, so CreateSplitItem only returns null if
			// KeineKategorie itself is null.
			if (kategorie == null)
			{
				kategorie = KeineKategorie;
			}
			if (steuer == null)
			{
				steuer = KeineKategorie;
			}
			if (frei1 == null)
			{
				frei1 = KeineKategorie;
			}

			if (frei2 == null)
			{
				frei2 = KeineKategorie;
			}

			if (frei3 == null)
			{
				frei3 = KeineKategorie;
			}

			var p = new SplitItemParameter
			{
				Kategorie = kategorie,
				Betrag = betrag,
				Steuer = steuer,
				Konto = kontoFromBuchung,
				Gegenkonto = gegenKonto,
				Gegenbuchung = gegenBuchung,
				Buchung = splitablePoco,
				Frei1 = frei1,
				Frei2 = frei2,
				Frei3 = frei3,
				Absolute = false,
				Foregroundindicator = ForegroundIndicator,
				Auswertungsdatum = auswertungsdatum,
				Mwst = mwst ?? 0,
				Fixkosten = fixkosten
			};
			var item = CreateSplitItem(p);

			if (item != null)
			{
				Splitbuchungen.Add(item);
			}
			return item;
		}

		/// <summary>
		/// The result is signed; a null list gives 0, which means no correction. Example: 100 - (60
		/// + 30 + 0) = 10.
		/// </summary>
		internal decimal CalcRest(IEnumerable<SplitItem> splits, decimal betrag)
		{
			if (splits == null)
			{
				return 0;
			}

			var summe = CalcSumme(splits);
			return betrag - summe;
		}

		/// <summary>
		/// The entry row has amount 0 and inherits only the poco's main category (unless its ID is
		/// 1), account, date and Fixkosten. All other trees start at KeineKategorie.
		/// </summary>
		private void AddNewRow(ISplitablePoco splitablePoco)
		{
			var kategorie = (splitablePoco?.Kategorie1 != null) && (splitablePoco.Kategorie1.KategorieID != 1) ? splitablePoco.Kategorie1 : KeineKategorie;
			var konto = splitablePoco?.Konto;

			var auswertungsdatum = DateTime.MinValue;
			if (splitablePoco is Buchung buchung)
			{
				auswertungsdatum = buchung.Auswertungsdatum;
			}

			var fixkosten = splitablePoco?.Fixkosten ?? false;

			var splitItem = AddSplitbuchung(kategorie, 0, KeineKategorie, konto, null, null, null, KeineKategorie, KeineKategorie, KeineKategorie, auswertungsdatum, 0, fixkosten);
			// IsNew marks this row as the entry row that CheckNewRow looks for and that the rest
			// calculation skips when choosing a row to adjust.
			splitItem.IsNew = true;
		}

		internal decimal CalcSumme(IEnumerable<SplitItem> splitbuchungen)
		{
			if (splitbuchungen == null)
			{
				return 0;
			}

			return splitbuchungen.Sum(i => i.Betrag);
		}

		internal void HandleBetragChanges(SplitItem splitItem)
		{
			try
			{
				CheckSplits(splitItem);
			}
			catch (Exception ex)
			{
				DefaultLogging.Log(ex);
			}
		}

		/// <summary>
		/// Only the parameter's null check uses it; the body works on Splitbuchungen. The last
		/// unmodified real row is recoloured with the current indicator before CheckSplits(null)
		/// puts the whole difference into that row.
		/// </summary>
		private void HandleInitBetragChanged(IList<SplitItem> splitbuchungen)
		{
			if (splitbuchungen == null)
			{
				return;
			}

			var last = Splitbuchungen
				.LastOrDefault(b => b.Modified == false && b.IsNew == false);
			if (last != null)
			{
				last.ChangeIndicator(ForegroundIndicator);
				last.Modified = false;
			}
			CheckSplits(null);
		}

		/// <summary>
		/// setBuchung decides whether the stored split keeps its booking date and counter-booking.
		/// </summary>
		private SplitItem AddSplitbuchung(ISplitablePoco b, bool setBuchung)
		{
			var item = CreateSplitItem(b, setBuchung);

			if (item != null)
			{
				Splitbuchungen.Add(item);
			}
			return item;
		}

		internal SplitItem CreateSplitItem(SplitItemParameter parameter)
		{
			if (parameter == null)
			{
				return null;
			}

			// Returns null without creating an item when the main or tax category is missing.
			// Every created item is subscribed, which Dispose and HandleLoeschen later undo.
			if ((parameter.Kategorie == null) || (parameter.Steuer == null))
			{
				return null;
			}

			var item = new SplitItem(parameter);
			item.PropertyChanged += OnSplitItem_Changed;
			return item;
		}

		private SplitItem CreateSplitItem(ISplitablePoco b, bool setBuchung)
		{
			if (b == null)
			{
				return null;
			}

			// A stored split is copied as Absolute and Existing, with a null amount or tax rate
			// read as 0 and the Verwendungszweck converted through
			// PlatzhalterConverter.KuerzelZuName.
			var p = new SplitItemParameter
			{
				Kategorie = b.Kategorie1,
				Betrag = b.Betrag ?? 0,
				Steuer = b.Kategorie2,
				Konto = b.Konto,
				Gegenkonto = b.GegenKonto,
				Frei1 = b.Kategorie3,
				Frei2 = b.Kategorie4,
				Frei3 = b.Kategorie5,
				Absolute = true,
				Mwst = b.MWSTSatz ?? 0,
				Beschreibung = PlatzhalterConverter.KuerzelZuName(b.Verwendungszweck),
				Notiz = b.Notiz,
				Fixkosten = b.Fixkosten,
				Existing = true,
				Buchung = b
			};

			if (b is Buchung buchung)
			{
				// Non-Buchung pocos leave the date at its default.
				p.Auswertungsdatum = setBuchung ? buchung.Auswertungsdatum : DateTime.Today;
			}

			if (setBuchung)
			{
				p.Gegenbuchung = b.GegenBuchung;
			}

			var item = CreateSplitItem(p);

			return item;
		}

		protected virtual void HandleUmbuchungLoeschen()
		{

		}
		#endregion Methods

		#region Eventhandler

		/// <summary>
		/// Exceptions are logged and not rethrown, so a failing rebalance never reaches the grid
		/// that raised the change.
		/// </summary>
		private void OnSplitItem_Changed(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			try
			{
				var sp = sender as SplitItem;
				if (sp == null)
				{
					return;
				}

				// Property names are compared as literal strings, so renaming these SplitItem
				// properties silently disables this handling.
				if (e.PropertyName == "Betrag")
				{
					HandleBetragChanges(sp);
				}

				// Runs on every property change, so the entry row is restored or moved back to the
				// end after any edit.
				CheckNewRow();

				IsDirty = true;

				if (e.PropertyName == "Kategorie" || e.PropertyName == "Steuer" || e.PropertyName == "Frei1" || e.PropertyName == "Frei2" || e.PropertyName == "Frei3")
				{
					// The event is raised only when a single real split remains, passing the
					// changed row to listeners.
					var count = Splitbuchungen.Count(i => !i.IsNew);
					if (count == 1)
					{
						SingleItemCategoryChanged?.Invoke(this, new SingleItemCategoryChangedEventArgs { SplitItem = sp });
					}
				}
			}
			catch (Exception ex)
			{
				DefaultLogging.Log(ex);
			}
		}

		#endregion Eventhandler

		#region IDisposable

		/// <summary>
		/// The finalizer path only sets the flag; handlers are detached only through Dispose().
		/// </summary>
		~SplitbuchungBaseViewModel()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Repeated Dispose calls do nothing after the first one.
			if (_disposed)
			{
				return;
			}

			if (disposing)
			{
				if (Splitbuchungen != null)
				{
					foreach (var rv in Splitbuchungen)
					{
						rv.PropertyChanged -= OnSplitItem_Changed;
					}

					Splitbuchungen.CollectionChanged -= OnSplitbuchungen_CollectionChanged;
				}

				if (ColumnSettings != null)
				{
					ColumnSettings.ColumnSettingChanged -= OnColumnSettingChanged;
				}
			}
			_disposed = true;
		}

		#endregion IDisposable
	}
}
