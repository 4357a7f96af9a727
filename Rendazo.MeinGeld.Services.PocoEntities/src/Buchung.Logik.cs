using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs;
using Rendazo.Utils.Classes;
using Rendazo.MeinGeld.Services.PocoEntities.AdditionalSets;
using Rendazo.MeinGeld.Services.PocoEntities.SubscriberHandler;
using Rendazo.MeinGeld.Services.LicenseAccess;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// Represents an Entity within the data model.
	/// </summary>
	/// <remarks>
	/// The class is associated with database table Buchung.
	/// Configuration of Buchung can be done with the force of partial classes EMF_Buchung and EMF_BuchungMG.
	/// </remarks>
	public partial class Buchung : BuchungBase, IBuchungPlain, IAuswertungBuchung, IAuswertungBuchungNonNullProperties, IMarkablePoco, ISplitablePoco, IPocoWithDocument, IMergeable
	{
		public string WaehrungKuerzel
		{
			get
			{
				if (Konto?.Waehrung != null)
				{
					return Konto.Waehrung.Kuerzel;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Gibt das Waehrungssymbol der Darstellungs Waehrung zurück
		/// </summary>
		public string WaehrungSymbol
		{
			get
			{
				if (Konto?.Waehrung != null)
				{
					return Konto.Waehrung.Symbol;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Kategorie für Gruppierungszwecke ermoeglicht halt noch ALLE Einträge
		/// </summary>
		public string Kontogruppierung
		{
			get
			{
				if (Konto != null)
				{
					return Konto.Gruppierung;
				}

				return "Unbekannt";
			}
		}

		/// <summary>
		/// alle Einträge 
		/// </summary>
		public string GruppeAlleEintraege
		{
			get { return "Alle Einträge"; }
		}

		public string AdresseSpeichernUntern => Adresse == null ? String.Empty : Adresse.SpeichernUnter;

	    public string AdresseName => AdresseSpeichernUntern;

	    public string KategorieNamen
		{
			get
			{
				// If any one of the five trees has no category, the result is empty rather than a
				// partial list. The names are separated by ";" and the order is tree 1 to 5.
				if (Kategorie1 == null || Kategorie2 == null || Kategorie3 == null || Kategorie4 == null || Kategorie5 == null)
				{
					return String.Empty;
				}

				// The builder is a shared field and is reused on each read, so concurrent reads of
				// the same instance would interfere.
				_kategorieNamenSb.Clear();
				_kategorieNamenSb.Append(Kategorie1.Kategoriename);
				_kategorieNamenSb.Append(";");
				_kategorieNamenSb.Append(Kategorie2.Kategoriename);
				_kategorieNamenSb.Append(";");
				_kategorieNamenSb.Append(Kategorie3.Kategoriename);
				_kategorieNamenSb.Append(";");
				_kategorieNamenSb.Append(Kategorie4.Kategoriename);
				_kategorieNamenSb.Append(";");
				_kategorieNamenSb.Append(Kategorie5.Kategoriename);
				return _kategorieNamenSb.ToString();
			}
		}

        public PrognoseBuchungType PrognoseType => PrognoseBuchungType.Keine;

        public BankAusHB3 EmpfBank => BankenSet.GetBank(this.EmpfBLZ);

        public decimal? Stand
		{
			get => _stand;
		    set
			{
				if (_stand != value)
				{
					_stand = value;
					OnPropertyChanged(null);
				}
			}
		}

		public decimal? StandHauswaehrung
		{
			get => _standHauswaehrung;
		    set
			{
				if (_standHauswaehrung != value)
				{
					_standHauswaehrung = value;
					OnPropertyChanged(null);
				}
			}
		}

		#region Kategorien Auswertung
	
        private int KategorieIdZuBaum(CategoryTrees tree)
        {
            switch (tree)
            {
                case CategoryTrees.Tree1:
                    return KategorieID1;
                case CategoryTrees.Tree2:
                    return KategorieID2;
                case CategoryTrees.Tree3:
                    return KategorieID3;
                case CategoryTrees.Tree4:
                    return KategorieID4;
                case CategoryTrees.Tree5:
                    return KategorieID5;
                default:
                    return 0;
            }
        }
       
        /// <summary>
        /// Undefined and lower values never count as a tax tree. This holds even if tree has the
        /// same value.
        /// </summary>
        private static bool IstSteuerbaum(CategoryTrees tree)
		{
			return _steuerTree > CategoryTrees.Undefined && tree == _steuerTree;
		}

		/// <summary>
		/// This switches the shared static accessors for all Buchung instances. Without force,
		/// calling it again with the same tree does nothing. Tree1 and unknown trees fall to the
		/// default case, so Steuerkategorie reads null and writes are ignored.
		/// </summary>
		public static void InitSteuerkategorie(CategoryTrees tree, bool force)
		{
			if (!force && _steuerTree == tree)
			{
				return;
			}

			_steuerTree = tree;
			switch (_steuerTree)
			{
				case CategoryTrees.Tree2:
					_getSteuerkategorie = b => b.Kategorie2;
					_setSteuerkategorie = (b, k) => b.Kategorie2 = k;
					CFieldSteuerkategorieId = CFieldKategorieID2;
					break;

				case CategoryTrees.Tree3:
					_getSteuerkategorie = b => b.Kategorie3;
					_setSteuerkategorie = (b, k) => b.Kategorie3 = k;
					CFieldSteuerkategorieId = CFieldKategorieID3;
					break;

				case CategoryTrees.Tree4:
					_getSteuerkategorie = b => b.Kategorie4;
					_setSteuerkategorie = (b, k) => b.Kategorie4 = k;
					CFieldSteuerkategorieId = CFieldKategorieID4;
					break;

				case CategoryTrees.Tree5:
					_getSteuerkategorie = b => b.Kategorie5;
					_setSteuerkategorie = (b, k) => b.Kategorie5 = k;
					CFieldSteuerkategorieId = CFieldKategorieID5;
					break;

				default:
					_getSteuerkategorie = null;
					_setSteuerkategorie = null;
					CFieldSteuerkategorieId = string.Empty;
					break;
			}
		}

		public Kategorie Steuerkategorie
		{
			// If no tax tree is set, reading gives null and setting is silently dropped.
			get => _getSteuerkategorie?.Invoke(this);
		    set => _setSteuerkategorie?.Invoke(this, value);
		}

		public static string CFieldSteuerkategorieId { get; private set; }

		public int? SteuerkategorieId => Steuerkategorie?.KategorieID;

		public int SteuerkategorieIdNonNull => Steuerkategorie?.KategorieID ?? 0;

		#endregion

		public RebookingHelper RebookingHelper
		{
			get => _rebookingHelper;
		    set
			{
				if (_rebookingHelper != value)
				{
					_rebookingHelper = value;
					OnPropertyChanged(null);
				}
			}
		}

		public DeleteUmbuchungResults DeleteUmbuchungResult
		{
			get => _deleteUmbuchungResult;
		    set
			{
				if (_deleteUmbuchungResult != value)
				{
					_deleteUmbuchungResult = value;
					OnPropertyChanged(null);
				}
			}
		}

        #region MarkablePoco Implementierung

        public string EmpfVorgangVwz
		{
			get
			{
				return Empfaenger + "\n" + Vorgang + "\n" + Verwendungszweck;
			}
		}

		/// <summary>
		/// this layout is used for the grid view in the Mark Import.
		/// </summary>
		public string EmpfaengerVwz
		{
			get
			{
				return Empfaenger + "\n" + Verwendungszweck;
			}
		}

		public string VorgangVwz
		{
			get
			{
				return Vorgang + "\n" + Verwendungszweck;
			}
		}

		public string VorgangEmpfVwz
		{
			get
			{
				return Vorgang + "\n" + Empfaenger + "\n" + Verwendungszweck;
			}
		}

		#endregion

		public int PrintGroupIndex { get; set; }

		public string EmpfIban => IsSepa && EmpfKontonummer != null ? SepaUtils.SeparateIban(EmpfKontonummer) : EmpfKontonummer;

		public DateTime Month => new DateTime(Valuta.Year, Valuta.Month, 1);

		public int Year => Valuta.Year;

		public Buchungsart ArtEnum
		{
			get => (Buchungsart)Art;
		    set
			{
				Art = (int)value;
				OnPropertyChanged(null);
			}
		}

		/// <summary>
		/// Buchungsart mit ArtEnum initialisiert.
		/// </summary>
		public string Buchungsart => EnumHelper.ConvertEnumToString(ArtEnum);

		public BuchungsTyp BuchungstypEnum
		{
			get => (BuchungsTyp)Buchungstyp;
		    set
			{
				Buchungstyp = (int)value;
				OnPropertyChanged(null);
			}
		}

		public void RaisePropertyChanged(string propertyName)
		{
			OnPropertyChanged(propertyName);
		}

		/// <summary>
		///   Erzeugt eine Umbuchung im gewünschten Konto. Die Buchungs-Eigenschaften der Umbuchung werden mit den Eigenschaften dieser Buchung befüllt. 
		///   Die Verknüpfung der Umbuchungen miteinander findet nicht statt, d.h. es wird nicht jede Buchung auf ihre Umbuchung gestetzt.
		///   Die Umbuchung wird über Knotelsnapshot erzeugt und ist damit sofort speicherbar. </summary>
		/// <param name="kontoOfGegenBuchung">Das gewünschte Gegenkonto.</param>
		/// <returns>Die Buchungsentität der erzeugten Umbuchung oder Null, wenn das Gegenkonto KontoAktiv in der DB auf false gesetzt ist.</returns>
		public Buchung CreateGegenbuchung(Konto kontoOfGegenBuchung)
		{
			return CreateGegenbuchung(kontoOfGegenBuchung, false);
		}

		/// <summary>
		///   Erzeugt eine Umbuchung im gewünschten Konto. Die Buchungs-Eigenschaften der Umbuchung werden mit den Eigenschaften dieser Buchung befüllt. 
		///   Die Verknüpfung der Umbuchungen miteinander findet nicht statt, d.h. es wird nicht jede Buchung auf ihre Umbuchung gestetzt.
		///   Die Umbuchung wird über Knotelsnapshot erzeugt und ist damit sofort speicherbar. </summary>
		/// <param name="kontoOfGegenBuchung">Das gewünschte Gegenkonto.</param>
		/// <param name="fromUmsatzabfrage">der Aufruf kommt über Umsatzabfrage</param>
		/// <returns>Die Buchungsentität der erzeugten Umbuchung oder Null, wenn das Gegenkonto KontoAktiv in der DB auf false gesetzt ist.</returns>
		public Buchung CreateGegenbuchung(Konto kontoOfGegenBuchung, bool fromUmsatzabfrage)
		{
			try
			{
				// Only accounts with KontoAktiv set to true get a counter-entry. Both false and
				// null return null.
				if (kontoOfGegenBuchung == null || kontoOfGegenBuchung.KontoAktiv != true)
				{
					return null;
				}

				// Without a UnitOfWork the new booking is not tracked and is not saved together
				// with this one.
				var newBuchung = UnitOfWork == null ? new Buchung() : UnitOfWork.CreateObject<Buchung>();

				newBuchung.Konto = kontoOfGegenBuchung;
				newBuchung.Valuta = Valuta;
				newBuchung.Buchungsdatum = Buchungsdatum;
				decimal betrag = Betrag;
				// The counter-entry carries the negated amount. When the two account currencies
				// differ, it is converted into the target account's currency at the value date. If
				// either account has no currency, it is negated without conversion.
				if (Konto.WaehrungID != null && kontoOfGegenBuchung.WaehrungID != null && Konto.WaehrungID != kontoOfGegenBuchung.WaehrungID)
				{
					newBuchung.Betrag = FremdWaehrungToFremdWaehrungPublishArgs.ConvertFremdwaehrungToFremdwaehrung(
						decimal.Negate(betrag), newBuchung.Valuta, Konto.Waehrung, kontoOfGegenBuchung.Waehrung, true);
					newBuchung.SetHauswaehrungsBetraege();
				}
				else
				{
					newBuchung.Betrag = decimal.Negate(betrag);
					newBuchung.SetHauswaehrungsBetraege();
				}

				if (Konto.Adresse != null)
				{
					newBuchung.AdresseID = Konto.AdresseID;
					newBuchung.SetEmpfaengerSafe(Konto.Adresse.SpeichernUnter);
				}
				// The counter-entry's recipient is this booking's own account, in SEPA or legacy
				// form to match this booking.
				if (IsSepa)
				{
					newBuchung.EmpfBLZ = Konto.BIC;
					newBuchung.EmpfKontonummer = Konto.IBAN;
				}
				else
				{
					newBuchung.EmpfBLZ = Konto.BLZ;
					newBuchung.EmpfKontonummer = Konto.Kontonummer;
				}
				newBuchung.Vorgang = "Umbuchung " + Konto.Kontoname;
				newBuchung.Verwendungszweck = Verwendungszweck;
				newBuchung.Gelesen = true;
				newBuchung.GegenBuchung = this;
				newBuchung.GegenKonto = Konto;
				newBuchung.ArtEnum = Rendazo.MeinGeld.Services.Base.Enums.Buchungsart.Umbuchung;
				newBuchung.KursManuell = KursManuell;
				newBuchung.Legitimiert = true;
				newBuchung.Notiz = Notiz;
				newBuchung.MWSTSatz = MWSTSatz;
				if (this.BuchungstypEnum == BuchungsTyp.Geplant && this.ManuellErwartet)
				{
					newBuchung.ManuellErwartet = true;
				}
				else
				{
					newBuchung.ManuellErwartet = false;
				}
				// Offline accounts get a confirmed booking and an immediate balance update. Other
				// accounts get a pending one.
				if (kontoOfGegenBuchung.IsOfflineKonto)
				{
					newBuchung.Buchungstyp = (int)BuchungsTyp.Bestätigt;
					newBuchung.Konto.CalculateAccountBalance();
				}
				else
				{
					newBuchung.Buchungstyp = (int)BuchungsTyp.Vorgemerkt;
				}

				// Document links are copied as new link rows that point to the same documents.
				// Links without a document are skipped.
				foreach (var spez in DokumentZuordnungSet)
				{
					if (spez.Dokument != null)
					{
						var newSpez = UnitOfWork != null ? UnitOfWork.CreateObject<DokumentZuordnung>() : new DokumentZuordnung();
						newSpez.Dokument = spez.Dokument;
						newSpez.Buchung = newBuchung;
						newBuchung.DokumentZuordnungSet.Add(newSpez);
					}
				}
				// This booking links to the new one. The summary says the reverse link is not set,
				// yet GegenBuchung is assigned on newBuchung above.
				GegenBuchung = newBuchung;

				if (LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.AutomatischeBehandlungBezahlterRechnungen))
				{
                    var args = new ArrayList { new[] { newBuchung }, UnitOfWork, fromUmsatzabfrage };
					DataProviderContainer.Resolve<IUmbuchungChecker>().Execute(args);
				}
				return newBuchung;
			}
			catch (Exception e)
			{
				DefaultLogging.Log(e);
				GegenBuchung = null;
				return null;
			}
		}

		/// <summary>
		/// setzt das Flag Umbuchung für diese Buchung und das Gegenkonto. 
		/// </summary>
		public void MakeUmbuchung(Konto gegenKonto)
		{
			if (gegenKonto == null)
			{
				return;				
			}

			GegenKonto = gegenKonto;
			Vorgang = "Umbuchung " + gegenKonto.Kontoname;
		}

		/// <summary>
		/// undo the Umbuchung flag
		/// </summary>
		public void UndoUmbuchung()
		{
			// Bookings already marked for deletion keep their transfer data.
			if (IsDeletedNotYetSaved)
			{
				return;
			}

			GegenKonto = null;
			Vorgang = Rendazo.MeinGeld.Services.Base.Enums.Buchungsart.Keine.ToString();

			ArtEnum = Rendazo.MeinGeld.Services.Base.Enums.Buchungsart.Unbekannt;
		}

		public void SetHauswaehrungsBetraege()
		{
			SetHauswaehrungsBetraege(false);
		}

		/// <summary>
		/// rechnet von der Fremdwaehrung in die Hauswaehrung. Ist die Buchung selbst in der Hauswaehrung dann wird nichts veraendert.
		///  Der Kurs wird entweder berechnet, falls manuell passt er sich an, abhaengig von KursManuell. Bei einem bereits gesetzten Saldo wird der Saldo mit dem beim Import
		///  gelieferten Kurs gerechnet, ansonsten wird der Kurs zum Valuta Datum verwendet.
		/// </summary>
		public void SetHauswaehrungsBetraege(bool nurSalden)
		{
			// For a foreign-currency account: without a manual rate, the rate at the value date is
			// used and stored in Kurs. With a manual rate, the stored Kurs is applied. The balance
			// conversion never overwrites Kurs.
			if (Konto?.Waehrung != null && (Konto.Waehrung.HausWaehrung != true))
			{
				if (!nurSalden)
				{
					if (!KursManuell)
					{
						decimal kurs;
						BetragHauswaehrung = WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(Betrag, Valuta, Konto.Waehrung, out kurs);
						Kurs = kurs;
					}
					else
					{
						BetragHauswaehrung = WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(Betrag, Kurs, true, 2);
					}
				}

				if (Stand != null)
				{
					if (!KursManuell)
					{
						decimal kurs;
						StandHauswaehrung = WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(Stand.Value, Valuta, Konto.Waehrung, out kurs);
					}
					else
					{
						StandHauswaehrung = WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(Stand.Value, Kurs, true, 2);
					}
				}
			}
			else
			{
				StandHauswaehrung = Stand;

				if (!nurSalden)
				{
					Kurs = 1;
					BetragHauswaehrung = Betrag;
					KursManuell = false;
				}
			}
		}

		/// <summary>
		/// setzt nur die gecachte Adresse zurück, damit der Link zwischen Empfaenger und Empfaengerobject in der Buchunggrid funktioniert.
		/// </summary>
		public void ResetEmpfaenger()
		{
			_empfaengerObject = null;
			OnPropertyChanged("EmpfaengerObject");
			OnPropertyChanged(CFieldEmpfaenger);
		}

	    public void SetCategoryRelatedData(Kategorie category, bool inklMwst)
		{
			if (category == null)
			{
				return;
			}

		    Kategorie1 = category;

		    // Exceptions while reading the linked tree categories are swallowed. Kategorie1 stays
		    // set even if later steps fail.
		    try
		    {
		        if (category.KategorieBaum2 != null) Kategorie2 = category.KategorieBaum2;
		        if (category.KategorieBaum3 != null) Kategorie3 = category.KategorieBaum3;
                if (category.KategorieBaum4 != null) Kategorie4 = category.KategorieBaum4;
                if (category.KategorieBaum5 != null) Kategorie5 = category.KategorieBaum5;

			    if (inklMwst)
			    {
				    SetMwstByCategory(category);
			    }
                Fixkosten = category.Fixkosten;
		    }
		    catch (Exception)
		    {
		        // Unmapped Category Problem, must avoid this exception
		    }
        }

		public void SetMwstByCategory(Kategorie category)
		{
			if (category == null)
			{
				return;
			}

		    if (category.MwstSatz.HasValue)
		    {
                decimal sistemMwst = category.MwstSatz.Value;

                // The rate is written only when it differs, so no property change is raised for an
                // equal value.
                if (Math.Abs(MWSTSatz - sistemMwst) > decimal.Zero)
                {
                    this.MWSTSatz = sistemMwst;
                }
		    }
        }

		public bool IsSepa => SepaUtils.IsSepa(EmpfKontonummer, EmpfBLZ);

		/// <summary>
		/// Category ID 1 marks a split booking. Split bookings do not allow VAT editing.
		/// </summary>
		public bool IsSplitKategorie => KategorieID1 == 1;

		public bool AllowEditMwst => !this.IsSplitKategorie;

	    /// <summary>
	    /// MitAbschreibung also requires a non-zero depreciation period.
	    /// </summary>
	    public bool MitAbschreibung => AbschreibungMoeglich && SteuerAbschreibungsdauer != 0;

		/// <summary>
		/// For the tax categories listed in BetragNegierenFuerCalcAnsetzbar the home-currency
		/// amount is negated. Otherwise it passes through as is. Without a tax category it is never
		/// negated.
		/// </summary>
		public decimal BetragVorschau => BetragNegierenFuerCalcAnsetzbar(this.Steuerkategorie?.Ident)
                                             ? this.BetragHauswaehrung * -1
                                             : this.BetragHauswaehrung;

		/// <summary>
		/// Null and 0 are handled first so that bookings without a tax category keep their sign.
		/// </summary>
		private static bool BetragNegierenFuerCalcAnsetzbar(int? ident)
		{
			if (ident == null || ident == 0)
			{
				return false;
			}

			switch (ident)
			{
				case 408:
				case 409:
				case 411:
				case 412:
				case 413:
				case 414:
				case 415:
				case 416:
				case 417:
				case 418:
				case 419:
				case 420:
				case 421:
				case 423:
				case 424:
				case 425:
				case 426:
				case 427:
				case 429:
				case 430:
				case 431:
				case 432:
				case 433:
				case 434:
				case 1001:
				case 1002:
				case 1003:
				case 1004:
				case 1006:
				case 356: //Fahrtkosten
				case 344: //Reisekosten
                case 389: //Homeofficeaufwendungen
				case 318: //Sozialversicherung
				case 317: //LohnSteuer
					return true;
			}
			return false;
		}

	    /// <summary>
	    /// Depreciation is offered only when the tax category is 421.
	    /// </summary>
	    public bool AbschreibungMoeglich => SteuerkategorieId == 421;

        /// <summary>
        /// Enthält die Steuerkategorieid der Buchung vor dem Löschvorgang. Ist ansonsten null.
        /// </summary>
        public int SteuerKategorieIdBeforeDelete { get; private set; }

        /// <summary>
        /// startup calculation of Ansetzbar for all data taking care of SteuerAbschreibung and Abschreibungsdauer
        /// </summary>
        public static void InitialCalcAnsetzbar(IEntityRepository<Buchung> repository)
		{
			try
			{
				if (repository == null)
				{
					return;				
				}

				// Only bookings with a tax category are recalculated. Any exception stops the
				// whole run after logging, and bookings processed so far keep their new values.
				var buchungen = repository.Where(k => k.Steuerkategorie != null).ToList();
				foreach (var b in buchungen)
				{
					b.CalcAnsetzbar();
				}
			}
			catch (Exception ex)
			{
				DefaultLogging.Log(ex);;				
			}
		}

		/// <summary>
		/// calculates Ansetzbar
		/// Sofern der zu Wert zur Ansetzbaren Zeit  = 0 ist also für das betr Jahr keine Ansetzbar vor kommen , kommt auch am Ende   0 raus.
		/// The Ansetzbar data field always contains the calculated value after all of the internal checks.
		/// Schritt I - checks if buchung has any steuerkategorie at all : if not, ansetzbaer is 0.
		/// Schritt II - if it is a relevant for taxes Buchung, check if depreciation is possible.
		/// If depreciation is not possible, ansetzbaer is equal to Vorschaubetrag.
		/// Schritt III - if Depreciation is possible: get Anschaffungsjahr und Vorschaubetrag (can be negative or positive, will be made absolute).
		/// Then check if is Steuer Abschreibung.
		/// If SteuerAbschreibung, but no Abschreibungsdauer, ansetzbar will be an abschreibung for 1 year.
		/// If SteuerAbschreibung and Abschreibungsdauer valid, we calculate the depreciation for each year and write it to the ansetzbar of that year.
		/// If ansetzbar is not 0, only a case in which we may end up with ansetzbar value of 0, our current year, taxjahr, is Anschaffungsjahr,
		/// we use the absolute betrag value as ansetzbar with or without the abschreibungsdauer.
		/// </summary>
		public void CalcAnsetzbar()
		{
			CalcAnsetzbar(Valuta.Year);
		}

		/// <summary>
		/// Rechnet die Ansetzbare Summe für den Steuerjahr
		/// </summary>
		/// <param name="steuerjahr">das zu berechnende Steuerjahr</param>
		public decimal CalcAnsetzbar(int steuerjahr)
		{			
			// CalcAnsetzbar writes its result into Ansetzbar as a side effect, even when it is
			// called for a year other than the booking year.
			var anschaffung = Valuta;
			var steuerRelevanz = SteuerRelevanz ?? 1;
			var abschreibungMoeglich = AbschreibungMoeglich;
			var steuerAbschreibung = SteuerAbschreibung;
			var vorschauBetrag = BetragVorschau;
			var abschreibungsdauer = SteuerAbschreibungsdauer;
			var isBetriebsAusgabe = SteuerkategorieId == 338;
			Ansetzbar = CalcAnsetzbar(anschaffung, steuerRelevanz, abschreibungMoeglich, steuerAbschreibung, vorschauBetrag, 
				abschreibungsdauer, steuerjahr , isBetriebsAusgabe);
			return Ansetzbar;
		}

        /// <summary>
        /// Rechnet die Ansetzbare Summe für den Steuerjahr
        /// </summary>
        /// <param name="anschaffung"></param>
        /// <param name="steuerRelevanz"></param>
        /// <param name="abschreibungMoeglich"></param>
        /// <param name="steuerAbschreibung"></param>
        /// <param name="vorschauBetrag"></param>
        /// <param name="abschreibungsdauer"></param>
        /// <param name="steuerjahr">das zu berechnende Steuerjahr</param>
        /// <param name="isBetriebsAusgabe"></param>
        /// <returns></returns>
        public static decimal CalcAnsetzbar(DateTime anschaffung, int steuerRelevanz, bool abschreibungMoeglich, bool steuerAbschreibung, decimal vorschauBetrag,
          int abschreibungsdauer, int steuerjahr, bool isBetriebsAusgabe)
		{
			try
			{
				var calculated = new decimal();

				// SteuerRelevanz 0 always gives 0. The caller treats a null SteuerRelevanz as 1,
				// meaning relevant.
				if (steuerRelevanz != 0)
				{
                    // Category 338 skips depreciation entirely and returns the signed preview
                    // amount for any tax year.
                    if (isBetriebsAusgabe)
                    {
                        return vorschauBetrag;
                    }

					if (abschreibungMoeglich)
					{
						var year = anschaffung.Year;
						var month = anschaffung.Month;
						var bsVoBetrag = Math.Abs(vorschauBetrag);
						// A zero amount, or depreciation that is not switched on, leaves
						// calculated at 0, because the fallback below does not apply to this case.
						if (steuerAbschreibung && bsVoBetrag > decimal.Zero)
						{
							var dauer = abschreibungsdauer;
							var monatsBetrag = (decimal)0.0;

							// Only when the depreciation period is at least 12 months is it spread
							// over the years. The first year gets the months from the purchase
							// month through December. Example: bought in October, dauer 36, amount
							// 3600. The divisor is 36/12*12 = 36, so year one gets 3600*3/36 =
							// 300, the next two years get 1200 each, and the last year gets the
							// remaining 9 months, 900.
							if (dauer >= 12)
							{
								var monthsToCalculate = 12 - month + 1;
								do
								{
									dauer = dauer - monthsToCalculate;
									// The divisor uses integer division, so a period that is not a
									// whole number of years is cut down to whole years. With dauer
									// 30 the divisor is 24. The year-by-year shares can then add
									// up to more than the full amount.
									monatsBetrag = bsVoBetrag * monthsToCalculate / (abschreibungsdauer / 12 * 12);

									// Only the share for the requested tax year is kept. Years
									// outside the depreciation span leave calculated at 0.
									if (year == steuerjahr)
									{
										calculated = monatsBetrag;
									}

									// Once less than a full year is left, the last year takes the
									// remaining months. The loop ends when dauer reaches zero or
									// goes below it.
									monthsToCalculate = (dauer / 12) >= 1 ? 12 : dauer;
									year = year + 1;
								}
								while (dauer > 0);
							}
							else
							{
								monatsBetrag = bsVoBetrag; ;
								if (year == steuerjahr)
								{
									calculated = monatsBetrag;
								}
							}
						}
					}

					// Without depreciation the signed preview amount is used unchanged. With
					// depreciation the result is always made absolute, since it comes from
					// Math.Abs.
					if (!(abschreibungMoeglich && steuerAbschreibung))
					{
						calculated = vorschauBetrag;
					}
				}

				return calculated;
			}
			catch (Exception)
			{
				return decimal.Zero;
			}
		}

		/// <summary>
		/// legt die Vorgang Collection neu an. Falls der übergebene Vorgang nicht enthalten der Collection ist, wird diese zur Liste hinzugefügt.
		/// Dann wird die Liste anch  sortiert.
		/// </summary>
		/// <param name="current">der im Schluessel gesetzte</param>
		public static List<string> SetVorgangCollection(string current)
		{
			try
			{				
				var valuesOfEnum = Enum.GetValues(typeof(Textschluessel));
				var vorgaenge = new List<string>();
				foreach (var value in valuesOfEnum)
				{
					vorgaenge.Add(EnumHelper.ConvertEnumToString((Textschluessel)value));
				}
			
				// A current value that is not among the enum texts is added so that it stays
				// selectable. Null or empty adds nothing. The list is sorted at the end.
				if (!string.IsNullOrEmpty(current))
				{
					if (!vorgaenge.Contains(current))
					{
						vorgaenge.Add(current);
					}
				}				

				vorgaenge.Sort();
				return vorgaenge;
			}
			// ReSharper disable once CatchAllClause
			catch (Exception ex)
			{
			    DefaultLogging.Log(ex);
				return new List<string>();
			}
		}


		private void RaisePropertyChangeForSteuerkategorie()
		{
			DoOnPropertyChanged("Steuerkategorie");
			DoOnPropertyChanged("SteuerkategorieId");
			DoOnPropertyChanged("SteuerkategorieIdNonNull");
		}

		private void CheckKategoriezuweisung()
		{
			SetCategoryRelatedData(Kategorie1, false);
		}

		protected override void DoBeforeDelete()
		{
			// Change notifications are switched off for the rest of the delete. The tax category
			// ID is captured before the links are cut.
			_disablePropertyChanged = true;
			
			SteuerKategorieIdBeforeDelete = SteuerkategorieIdNonNull;
			
			// ToList takes a copy because setting Buchung to null can remove items from these sets
			// while they are being looped.
			foreach (var a in AusgangskorbSet.ToList())
			{
				a.Buchung = null;
			}
			foreach (var a in DepotOrderSet.ToList())
			{
				a.Buchung = null;
				a.Verrechnungskonto = null;
			}
			foreach (var a in VDAutoBenzinSet.ToList())
			{
				a.Buchung = null;
			}

			if (UnitOfWork != null)
			{
				var rr = UnitOfWork.GetRepository<Buchung>();
				// Split children that are already deleted are skipped, so nothing gets deleted
				// twice.
				foreach (var buchung in SplittBuchungSet.ToList())
				{
					if (!buchung.IsDeleted && !buchung.IsDeletedNotYetSaved)
					{
						rr.Delete(buchung);
					}
				}

				var dzRep = UnitOfWork.GetRepository<DokumentZuordnung>();
				// Each Delete is expected to remove the item from DokumentZuordnungSet. Otherwise
				// this loop would never end.
				while (DokumentZuordnungSet.Count > 0)
				{
					dzRep.Delete(DokumentZuordnungSet[0]);
				}
			}

			// Both directions of the counter-entry link are cleared, so the other booking does not
			// point to a deleted row.
			if (GegenBuchungID != null)
			{
				if (GegenBuchung != null)
				{
					GegenBuchung.GegenBuchungID = null;
				}
				GegenBuchungID = null;
			}
			
			base.DoBeforeDelete();
		}

	    protected override void DoBeforeSave()
	    {
	        // The account's last-update and balance date are refreshed from this booking before
	        // the base save logic runs.
	        this.Konto?.UpdateLetzteAktualisierungUndSaldoVom(this, false);

	        base.DoBeforeSave();
	    }
    }
}
