/*
 * Holds one securities-account booking as plain data and exposes it through the evaluation-booking
 * interfaces, so it can appear alongside ordinary bookings. Most members are stored values or are
 * derived from them, such as debit and credit splits, rounded amounts, display names and date
 * texts. Many interface members return fixed values here, such as zero, false or an empty string.
 * Which category slot counts as the tax category is a static setting shared by every instance:
 * InitSteuerkategorie chooses it and Steuerkategorie reads and writes through it. KategorieID1 can
 * be derived lazily from Kategoriename, and Copy moves the persisted fields from one
 * IDepotBuchungPlain to another.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using Rendazo.Utils.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class DepotBuchungPlain : IAuswertungBuchung, IAuswertungBuchungNonNullProperties, IDepotBuchungPlain
	{
		/// <summary>
		/// Assigned once in the constructor from DataProviderContainer.GetUniqueId(true) and
		/// get-only, so each instance keeps the same tree key for its whole life.
		/// </summary>
		public long TreeviewKeyField { get; }

		/// <summary>
		/// A booking without a split parent reports 0 as its parent id.
		/// </summary>
		public long TreeviewParentId
		{
			get
			{
				return this.SplittID ?? 0L;
			}
		}

		public bool LegitimiertNonNull
		{
			get
			{
				return true;
			}
		}

		public bool GelesenNonNull
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Reads the Kennzeichnung navigation object, not KennzeichnungID, so a set ID without a
		/// loaded object still yields 0.
		/// </summary>
		public int KennzeichnungIdNonNull
		{
			get
			{
				if (this.Kennzeichnung != null)
				{
					return this.Kennzeichnung.KennzeichnungID;
				}
				return 0;
			}
		}

		/// <summary>
		/// Like KennzeichnungIdNonNull, this goes through the Adresse object and ignores AdresseID;
		/// a missing Adresse gives 0.
		/// </summary>
		public int AdresseIdNonNull
		{
			get
			{
				if (this.Adresse != null)
				{
					return this.Adresse.AdresseID;
				}
				return 0;
			}
		}

		/// <summary>
		/// Goes through the KategorieID1 getter, so reading this can trigger the lazy mapping from
		/// Kategoriename.
		/// </summary>
		public int KategorieId1NonNull
		{
			get
			{
				return this.KategorieID1;
			}
		}

		public int KategorieId2NonNull
		{
			get
			{
				return this.KategorieID2;
			}
		}

		public int KategorieId3NonNull
		{
			get
			{
				return this.KategorieID3;
			}
		}

		public int KategorieId4NonNull
		{
			get
			{
				return this.KategorieID4;
			}
		}

		public int KategorieId5NonNull
		{
			get
			{
				return this.KategorieID5;
			}
		}

		/// <summary>
		/// Sets the tax-category slot for all instances at once, because the accessors are static.
		/// Without force, a call with the tree already stored returns early and keeps the current
		/// accessors. Since _steuerTree starts at the enum's default value, a first unforced call
		/// with that value also returns early. For example, InitSteuerkategorie(Tree3, false) makes
		/// Steuerkategorie read and write Kategorie3.
		/// </summary>
		public static void InitSteuerkategorie(CategoryTrees tree, bool force)
		{
			if (!force && DepotBuchungPlain._steuerTree == tree)
			{
				return;
			}
			// Stored before the switch so the next unforced call can compare against it.
			DepotBuchungPlain._steuerTree = tree;
			switch (DepotBuchungPlain._steuerTree)
			{
			case CategoryTrees.Tree2:
				DepotBuchungPlain._getSteuerkategorie = ((IAuswertungBuchung buchung) => buchung.Kategorie2);
				// The assignment expression yields the Kategorie, which is converted to object to
				// match the Func return type of the field.
				DepotBuchungPlain._setSteuerkategorie = ((IAuswertungBuchung buchung, Kategorie kategorie) => buchung.Kategorie2 = kategorie);
				return;
			case CategoryTrees.Tree3:
				DepotBuchungPlain._getSteuerkategorie = ((IAuswertungBuchung buchung) => buchung.Kategorie3);
				DepotBuchungPlain._setSteuerkategorie = ((IAuswertungBuchung buchung, Kategorie kategorie) => buchung.Kategorie3 = kategorie);
				return;
			case CategoryTrees.Tree4:
				DepotBuchungPlain._getSteuerkategorie = ((IAuswertungBuchung buchung) => buchung.Kategorie4);
				DepotBuchungPlain._setSteuerkategorie = ((IAuswertungBuchung buchung, Kategorie kategorie) => buchung.Kategorie4 = kategorie);
				return;
			case CategoryTrees.Tree5:
				DepotBuchungPlain._getSteuerkategorie = ((IAuswertungBuchung buchung) => buchung.Kategorie5);
				DepotBuchungPlain._setSteuerkategorie = ((IAuswertungBuchung buchung, Kategorie kategorie) => buchung.Kategorie5 = kategorie);
				return;
			// For any tree without its own case, both accessors become null: Steuerkategorie then
			// reads null and ignores writes.
			default:
				DepotBuchungPlain._getSteuerkategorie = null;
				DepotBuchungPlain._setSteuerkategorie = null;
				return;
			}
		}

		public Kategorie Steuerkategorie
		{
			get
			{
				// Copying the static delegate into a local means the null check and the call use
				// the same delegate, even if InitSteuerkategorie replaces the field in between.
				Func<IAuswertungBuchung, Kategorie> getSteuerkategorie = DepotBuchungPlain._getSteuerkategorie;
				if (getSteuerkategorie == null)
				{
					return null;
				}
				return getSteuerkategorie(this);
			}
			set
			{
				Func<IAuswertungBuchung, Kategorie, object> setSteuerkategorie = DepotBuchungPlain._setSteuerkategorie;
				if (setSteuerkategorie == null)
				{
					return;
				}
				setSteuerkategorie(this, value);
			}
		}

		public int? SteuerkategorieId
		{
			get
			{
				Kategorie steuerkategorie = this.Steuerkategorie;
				if (steuerkategorie == null)
				{
					return null;
				}
				return new int?(steuerkategorie.KategorieID);
			}
		}

		/// <summary>
		/// Unlike SteuerkategorieId, a missing tax category yields 0 here instead of null.
		/// </summary>
		public int SteuerkategorieIdNonNull
		{
			get
			{
				Kategorie steuerkategorie = this.Steuerkategorie;
				if (steuerkategorie == null)
				{
					return 0;
				}
				return steuerkategorie.KategorieID;
			}
		}

		/// <summary>
		/// Both dates start at DateUtils.SqlCeMinDate instead of DateTime.MinValue, and Kurs starts
		/// at 1 instead of 0. Buchungstyp 3 is later passed to DateForGridHelper for every date
		/// display text.
		/// </summary>
		public DepotBuchungPlain()
		{
			this.Buchungstyp = 3;
			this.Gelesen = true;
			this.Art = 0;
			this.TreeviewKeyField = DataProviderContainer.GetUniqueId(true);
			DateTime sqlCeMinDate = DateUtils.SqlCeMinDate;
			this.Valuta = sqlCeMinDate;
			sqlCeMinDate = DateUtils.SqlCeMinDate;
			this.Buchungsdatum = sqlCeMinDate;
			this.Kurs = 1m;
		}

		/// <summary>
		/// Fixed at 0; the record's own key is DepotBuchungID.
		/// </summary>
		public int ID
		{
			get
			{
				return 0;
			}
		}

		public int BuchungID { get; set; }

		public int? AdresseID { get; set; }

		public string EmpfBLZ { get; set; }

		public string EmpfKontonummer { get; set; }

		public string Empfaenger { get; set; }

		/// <summary>
		/// Returns the first available text in a fixed order: Empfaenger, then Verwendungszweck,
		/// then Kategoriename when KategorieID1 is non-zero, else Kontoname. For example, an empty
		/// Empfaenger with Verwendungszweck "Kauf" yields "Kauf". The KategorieID1 check can itself
		/// map Kategoriename to an ID on first read.
		/// </summary>
		public string AnstehendeZahlungenString
		{
			get
			{
				if (!string.IsNullOrEmpty(this.Empfaenger))
				{
					return this.Empfaenger;
				}
				if (!string.IsNullOrEmpty(this.Verwendungszweck))
				{
					return this.Verwendungszweck;
				}
				if (this.KategorieID1 != 0)
				{
					return this.Kategoriename;
				}
				return this.Kontoname;
			}
		}

		public string Vorgang { get; set; }

		/// <summary>
		/// Reports false only when a Konto is present and KontoAktiv is explicitly false. A missing
		/// Konto, or a null KontoAktiv, counts as active.
		/// </summary>
		public bool KontoAktivNonNull
		{
			get
			{
				if (this.Konto == null)
				{
					return true;
				}
				if (this.Konto != null)
				{
					bool? kontoAktiv = this.Konto.KontoAktiv;
					bool valueOrDefault = kontoAktiv.GetValueOrDefault();
					if (kontoAktiv == null || valueOrDefault)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// When nothing is stored yet and Kategoriename is non-empty, the first read maps the name
		/// through DepotKategorieEnums.GetKategorie and stores the result through the setter. Later
		/// reads use that stored value even if Kategoriename changes afterwards. With an empty name
		/// nothing is stored and 0 is returned, so a name set later is still mapped. An explicit
		/// set overrides any mapping.
		/// </summary>
		public int KategorieID1
		{
			get
			{
				if (this._kategorieID1 == null && !string.IsNullOrEmpty(this.Kategoriename))
				{
					this.KategorieID1 = (int)DepotKategorieEnums.GetKategorie(this.Kategoriename);
				}
				int? kategorieID = this._kategorieID1;
				if (kategorieID == null)
				{
					return 0;
				}
				return kategorieID.GetValueOrDefault();
			}
			set
			{
				this._kategorieID1 = new int?(value);
			}
		}

		public int KategorieID2 { get; set; }

		public int KategorieID3 { get; set; }

		public int KategorieID4 { get; set; }

		public int KategorieID5 { get; set; }

		public decimal MWSTSatz { get; set; }

		public int Buchungstyp { get; set; }

		public int Art { get; set; }

		public int? GegenkontoID { get; set; }

		public int? SplittID { get; set; }

		public decimal? Stand { get; set; }

		public int? KennzeichnungID { get; set; }

		public string TextSchluessel { get; set; }

		public string TSErgaenzung { get; set; }

		public bool KursManuell { get; set; }

		public decimal Kurs { get; set; }

		public int? GegenBuchungID { get; set; }

		public int? ErinnerungID { get; set; }

		public int? TerminID { get; set; }

		public decimal? StandHauswaehrung { get; set; }

		public int AnzahlDokumente { get; set; }

		public bool Legitimiert { get; set; }

		public bool Gelesen { get; set; }

		public string BuchNummer
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Based on the house-currency amount; a zero amount does not count as an expense.
		/// </summary>
		public bool Ausgabe
		{
			get
			{
				return this.BetragHauswaehrung < 0m;
			}
		}

		public int SplitCount
		{
			get
			{
				return 0;
			}
		}

		public decimal Netto { get; set; }

		/// <summary>
		/// Positive amounts go to Haben and negative ones to Soll, which stays negative. Zero gives
		/// 0 on both sides. For example, Betrag -12.5 gives Soll -12.5 and Haben 0.
		/// </summary>
		public decimal Haben
		{
			get
			{
				if (this.Betrag <= 0m)
				{
					return 0m;
				}
				return this.Betrag;
			}
		}

		public decimal Soll
		{
			get
			{
				if (this.Betrag >= 0m)
				{
					return 0m;
				}
				return this.Betrag;
			}
		}

		/// <summary>
		/// Same split as Haben and Soll, applied to BetragHauswaehrung.
		/// </summary>
		public decimal HabenHauswaehrung
		{
			get
			{
				if (this.BetragHauswaehrung <= 0m)
				{
					return 0m;
				}
				return this.BetragHauswaehrung;
			}
		}

		public decimal SollHauswaehrung
		{
			get
			{
				if (this.BetragHauswaehrung >= 0m)
				{
					return 0m;
				}
				return this.BetragHauswaehrung;
			}
		}

		public bool IstAutomatischeGegenbuchung
		{
			get
			{
				return false;
			}
		}

		public bool IsUmbuchung
		{
			get
			{
				return false;
			}
		}

		public bool IsUmbuchungWithGegenbuchung
		{
			get
			{
				return false;
			}
		}

		public bool IsUmbuchungWithoutGegenbuchung
		{
			get
			{
				return false;
			}
		}

		public string GruppeAlleEintraege
		{
			get
			{
				return Filter_Group_Constants.AlleEintraege;
			}
		}

		public string KontoauszugNr { get; set; }

		public Konto Konto { get; set; }

		public bool UseInAuswertung
		{
			get
			{
				return true;
			}
		}

		public Konto GegenKonto { get; set; }

		public Adresse Adresse { get; set; }

		public FixupCollection<Buchung> SplittBuchungSet { get; set; }

		public Buchung SplittHauptBuchung { get; set; }

		public Erinnerung Erinnerung { get; set; }

		public Kategorie Kategorie1 { get; set; }

		public Kategorie Kategorie2 { get; set; }

		public Kategorie Kategorie3 { get; set; }

		public Kategorie Kategorie4 { get; set; }

		public Kategorie Kategorie5 { get; set; }

		public string Kategorie1Name
		{
			get
			{
				if (this.Kategorie1 == null)
				{
					return string.Empty;
				}
				return this.Kategorie1.Kategoriename;
			}
		}

		public string Kategorie2Name
		{
			get
			{
				if (this.Kategorie2 == null)
				{
					return string.Empty;
				}
				return this.Kategorie2.Kategoriename;
			}
		}

		public string Kategorie3Name
		{
			get
			{
				if (this.Kategorie3 == null)
				{
					return string.Empty;
				}
				return this.Kategorie3.Kategoriename;
			}
		}

		public string Kategorie4Name
		{
			get
			{
				if (this.Kategorie4 == null)
				{
					return string.Empty;
				}
				return this.Kategorie4.Kategoriename;
			}
		}

		public string Kategorie5Name
		{
			get
			{
				if (this.Kategorie5 == null)
				{
					return string.Empty;
				}
				return this.Kategorie5.Kategoriename;
			}
		}

		public Kennzeichnung Kennzeichnung { get; set; }

		public Termin Termin { get; set; }

		public Buchung GegenBuchung { get; set; }

		public AccountType KontotypId { get; set; }

		public string VerwendungszweckOhneUmbrueche
		{
			get
			{
				if (string.IsNullOrEmpty(this.Verwendungszweck))
				{
					return string.Empty;
				}
				return this.Verwendungszweck.Replace(Environment.NewLine, " ");
			}
		}

		public string Notiz { get; set; }

		/// <summary>
		/// The first non-empty result is cached in _gruppierung, so later changes to Konto or
		/// KontotypId no longer affect it. An empty or null result is not cached and is looked up
		/// again on the next read. Without a Konto, the grouping comes from KontotypId, with
		/// "Unbekannt" passed as the fallback.
		/// </summary>
		public string Kontogruppierung
		{
			get
			{
				if (!string.IsNullOrEmpty(this._gruppierung))
				{
					return this._gruppierung;
				}
				if (this.Konto == null)
				{
					this._gruppierung = Konto.GetGruppierung(this.KontotypId, "Unbekannt");
				}
				else
				{
					this._gruppierung = this.Konto.Gruppierung;
				}
				return this._gruppierung;
			}
		}

		public string AdresseSpeichernUntern
		{
			get
			{
				if (this.Adresse != null)
				{
					return this.Adresse.SpeichernUnter;
				}
				return string.Empty;
			}
		}

		public string AdresseName
		{
			get
			{
				return this.AdresseSpeichernUntern;
			}
		}

		/// <summary>
		/// Checked in order: the Umbuchung case when KategorieID1 is 0, then the loaded
		/// Kategorie1's name, then the raw Kategoriename, else an empty string.
		/// </summary>
		public string KategorienameWithUmbuchung
		{
			get
			{
				if (this.IsUmbuchung && this.KategorieID1 == 0)
				{
					return "Umbuchung";
				}
				if (this.Kategorie1 != null)
				{
					return this.Kategorie1.Kategoriename;
				}
				if (!string.IsNullOrEmpty(this.Kategoriename))
				{
					return this.Kategoriename;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Reads through KategorieID1, so a Kategoriename that maps to 1 also marks the booking as
		/// a split category.
		/// </summary>
		public bool IsSplitKategorie
		{
			get
			{
				return this.KategorieID1 == 1;
			}
		}

		/// <summary>
		/// Every name is prefixed with ";", so any non-empty result starts with ";". Kategorie1
		/// only needs a loaded object, while slots 2 to 5 also need a non-zero ID. For example,
		/// Kategorie1 "Aktien" plus Kategorie3 "Fonds" with KategorieID3 5 gives ";Aktien;Fonds".
		/// </summary>
		public string KategorieNamen
		{
			get
			{
				string namen = string.Empty;
				if (this.Kategorie1 != null)
				{
					namen = namen + ";" + this.Kategorie1.Kategoriename;
				}
				if (this.Kategorie2 != null && this.KategorieID2 != 0)
				{
					namen = namen + ";" + this.Kategorie2.Kategoriename;
				}
				if (this.Kategorie3 != null && this.KategorieID3 != 0)
				{
					namen = namen + ";" + this.Kategorie3.Kategoriename;
				}
				if (this.Kategorie4 != null && this.KategorieID4 != 0)
				{
					namen = namen + ";" + this.Kategorie4.Kategoriename;
				}
				if (this.Kategorie5 != null && this.KategorieID5 != 0)
				{
					namen = namen + ";" + this.Kategorie5.Kategoriename;
				}
				return namen;
			}
		}

		/// <summary>
		/// All three date texts pass Buchungstyp to the helper, so changing Buchungstyp changes how
		/// the dates are shown.
		/// </summary>
		public string ValutaDisplayText
		{
			get
			{
				return DateForGridHelper.GetDateStringForBuchungsgrid(this.Valuta, new int?(this.Buchungstyp));
			}
		}

		public string BuchungsdatumDisplayText
		{
			get
			{
				return DateForGridHelper.GetDateStringForBuchungsgrid(this.Buchungsdatum, new int?(this.Buchungstyp));
			}
		}

		public string AuswertungsdatumDisplayText
		{
			get
			{
				return DateForGridHelper.GetDateStringForBuchungsgrid(this.Auswertungsdatum, new int?(this.Buchungstyp));
			}
		}

		/// <summary>
		/// Has an empty body, so setting properties on this class raises no change notifications.
		/// </summary>
		public void RaisePropertyChanged(string propertyName)
		{
		}

		public decimal MWSTHauswaehrung { get; set; }

		public decimal NettoHauswaehrung { get; set; }

		public string Kontotyp { get; set; }

		public string KennzeichnungText
		{
			get
			{
				return null;
			}
		}

		public PrognoseBuchungType PrognoseType
		{
			get
			{
				return PrognoseBuchungType.Keine;
			}
		}

		public string CreditorID { get; set; }

		public string MandateReference { get; set; }

		public string EndToEndID { get; set; }

		public string CustomerReference { get; set; }

		public string DeviatingClient { get; set; }

		public string DifferentOriginator { get; set; }

		public string OriginatorID { get; set; }

		public int? SteuerRelevanz { get; set; }

		/// <summary>
		/// Returns 0 for every tax year.
		/// </summary>
		public decimal CalcAnsetzbar(int steuerjahr)
		{
			return 0m;
		}

		public void CalcAnsetzbar()
		{
		}

		public decimal Ansetzbar
		{
			get
			{
				return 0m;
			}
		}

		public bool MitAbschreibung
		{
			get
			{
				return false;
			}
		}

		public decimal BetragVorschau
		{
			get
			{
				return this.BetragHauswaehrung;
			}
		}

		public string GegenbuchungKontoName
		{
			get
			{
				if (this.IsUmbuchung && this.GegenKonto != null)
				{
					return this.GegenKonto.Kontoname;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// DoRound(2) is applied to the raw Betrag each time this is read; the stored amount itself
		/// keeps full precision.
		/// </summary>
		public decimal BetragRounded
		{
			get
			{
				return this.Betrag.DoRound(2);
			}
		}

		public decimal BetragHauswaehrungRounded
		{
			get
			{
				return this.BetragHauswaehrung.DoRound(2);
			}
		}

		public decimal MWSTRounded
		{
			get
			{
				return this.MWSTSatz.DoRound(2);
			}
		}

		public decimal HabenRounded
		{
			get
			{
				return this.Haben.DoRound(2);
			}
		}

		public decimal NettoRounded
		{
			get
			{
				return this.Netto.DoRound(2);
			}
		}

		public decimal SollRounded
		{
			get
			{
				return this.Soll.DoRound(2);
			}
		}

		/// <summary>
		/// A null Stand stays null instead of becoming 0.
		/// </summary>
		public decimal? StandRounded
		{
			get
			{
				decimal? stand = this.Stand;
				if (stand != null)
				{
					return new decimal?(this.Stand.GetValueOrDefault().DoRound(2));
				}
				return null;
			}
		}

		public decimal? StandHauswaehrungRounded
		{
			get
			{
				decimal? standHauswaehrung = this.StandHauswaehrung;
				if (standHauswaehrung != null)
				{
					return new decimal?(this.StandHauswaehrung.GetValueOrDefault().DoRound(2));
				}
				return null;
			}
		}

		/// <summary>
		/// Uses Math.Round(decimal, int), which rounds midpoints to even (2.345 becomes 2.34),
		/// unlike the DoRound extension used by the other rounded values.
		/// </summary>
		public decimal NettoHauswaehrungRounded
		{
			get
			{
				return Math.Round(this.NettoHauswaehrung, 2);
			}
		}

		public bool IsDepotBuchung
		{
			get
			{
				return true;
			}
		}

		public DateTime ValutaDate
		{
			get
			{
				return this.Valuta.Date;
			}
		}

		public DateTime BuchungsdatumDate
		{
			get
			{
				return this.Buchungsdatum.Date;
			}
		}

		/// <summary>
		/// The evaluation date is the Valuta date without its time part, not the booking date.
		/// </summary>
		public DateTime Auswertungsdatum
		{
			get
			{
				return this.Valuta.Date;
			}
		}

		public bool Fixkosten { get; set; }

		public string FixkostenText
		{
			get
			{
				return Buchung.GetFixkostenText(this.Fixkosten);
			}
		}

		public IEnumerable<IAuswertungBuchung> AuswertungSplittBuchungSet { get; set; }

		public IAuswertungBuchung AuswertungSplittHauptBuchung { get; set; }

		public IAuswertungBuchung AuswertungGegenBuchung { get; set; }

		public Vertrag Vertrag { get; set; }

		public Vertragstyp Vertragstyp
		{
			get
			{
				Vertrag vertrag = this.Vertrag;
				if (vertrag == null)
				{
					return null;
				}
				return vertrag.Vertragstyp;
			}
		}

		public virtual int DepotBuchungID { get; set; }

		public virtual DateTime Buchungsdatum { get; set; }

		public virtual DateTime Valuta { get; set; }

		public virtual int? KontoID { get; set; }

		public virtual string Kontoname { get; set; }

		/// <summary>
		/// Delegates to the overload with exceptOnCut set to false.
		/// </summary>
		public bool SetKontonameSafe(string newContent)
		{
			return this.SetKontonameSafe(newContent, false);
		}

		/// <summary>
		/// Assigns the content as given and always returns false; exceptOnCut has no effect here.
		/// The other Set...Safe methods in this class behave the same way.
		/// </summary>
		public bool SetKontonameSafe(string newContent, bool exceptOnCut)
		{
			this.Kontoname = newContent;
			return false;
		}

		public virtual decimal Betrag { get; set; }

		public virtual decimal BetragHauswaehrung { get; set; }

		public virtual int? WertpapierID { get; set; }

		public virtual string WertpapierName { get; set; }

		public bool SetWertpapierNameSafe(string newContent)
		{
			return this.SetWertpapierNameSafe(newContent, false);
		}

		public bool SetWertpapierNameSafe(string newContent, bool exceptOnCut)
		{
			this.WertpapierName = newContent;
			return false;
		}

		public virtual int? Standort { get; set; }

		public virtual string Verwendungszweck { get; set; }

		public bool SetVerwendungszweckSafe(string newContent)
		{
			return this.SetVerwendungszweckSafe(newContent, false);
		}

		public bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut)
		{
			this.Verwendungszweck = newContent;
			return false;
		}

		public virtual string WaehrungKuerzel { get; set; }

		public bool SetWaehrungKuerzelSafe(string newContent)
		{
			return this.SetWaehrungKuerzelSafe(newContent, false);
		}

		public bool SetWaehrungKuerzelSafe(string newContent, bool exceptOnCut)
		{
			this.WaehrungKuerzel = newContent;
			return false;
		}

		public virtual string Kategoriename { get; set; }

		public bool SetKategorienameSafe(string newContent)
		{
			return this.SetKategorienameSafe(newContent, false);
		}

		public bool SetKategorienameSafe(string newContent, bool exceptOnCut)
		{
			this.Kategoriename = newContent;
			return false;
		}

		public virtual byte[] SSMA_TimeStamp { get; set; }

		/// <summary>
		/// Uses exceptOnCut = false.
		/// </summary>
		public static void Copy(IDepotBuchungPlain source, IDepotBuchungPlain destination)
		{
			DepotBuchungPlain.Copy(source, destination, false);
		}

		/// <summary>
		/// Throws ArgumentNullException if either argument is null. It copies only the persisted
		/// columns shown below, not categories, navigation objects, Kurs or the other derived
		/// state. String fields go through the destination's Set...Safe methods, so how they are
		/// stored is up to the destination's implementation.
		/// </summary>
		public static void Copy(IDepotBuchungPlain source, IDepotBuchungPlain destination, bool exceptOnCut)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (destination == null)
			{
				throw new ArgumentNullException("destination");
			}
			destination.DepotBuchungID = source.DepotBuchungID;
			destination.Buchungsdatum = source.Buchungsdatum;
			destination.Valuta = source.Valuta;
			destination.KontoID = source.KontoID;
			destination.SetKontonameSafe(source.Kontoname, exceptOnCut);
			destination.Betrag = source.Betrag;
			destination.BetragHauswaehrung = source.BetragHauswaehrung;
			destination.WertpapierID = source.WertpapierID;
			destination.SetWertpapierNameSafe(source.WertpapierName, exceptOnCut);
			destination.Standort = source.Standort;
			destination.SetVerwendungszweckSafe(source.Verwendungszweck, exceptOnCut);
			destination.SetWaehrungKuerzelSafe(source.WaehrungKuerzel, exceptOnCut);
			destination.SetKategorienameSafe(source.Kategoriename, exceptOnCut);
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
			// Called only when the destination also implements IPocoBase, and only after every
			// field has been assigned.
			IPocoBase pocoBase = destination as IPocoBase;
			if (pocoBase != null)
			{
				pocoBase.ResetDependendSets();
			}
		}

		/// <summary>
		/// Static accessor pair shared by all instances; only InitSteuerkategorie assigns it, and
		/// while it is null Steuerkategorie reads and writes nothing.
		/// </summary>
		private static Func<IAuswertungBuchung, Kategorie> _getSteuerkategorie;

		private static Func<IAuswertungBuchung, Kategorie, object> _setSteuerkategorie;

		/// <summary>
		/// Compared by InitSteuerkategorie to skip unforced calls that repeat the current tree.
		/// </summary>
		private static CategoryTrees _steuerTree;

		/// <summary>
		/// Null means KategorieID1 has been neither set nor derived from Kategoriename yet.
		/// </summary>
		private int? _kategorieID1;

		/// <summary>
		/// Caches the first non-empty result of Kontogruppierung.
		/// </summary>
		private string _gruppierung;
	}
}
