/*
 * Represents a bank account entity and ties it into the unit-of-work lifecycle: the load, delete
 * and save hooks adjust derived data, cascade dependent rows and fill null defaults. Static
 * helpers look up counter accounts and reference accounts. Instance helpers pick booking
 * timestamps that do not collide and build the predicate used for account lists. Account and
 * contact data are mapped to LetsTrade adapter objects, and banking responses feed contact blobs
 * back into Kontakt rows, optionally saving the unit of work. The property section wraps each
 * backing-field write between BeginEdit and OnPropertyChanged and skips writes of an unchanged
 * value.
 */
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Consts;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities.Extensions;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using LT5Banking.Interface;
using LT5Banking.Response;
using Rendazo.Utils.Classes;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
	[DebuggerDisplay("Konto: ID {KontoID}, Kontoname {Kontoname}")]
	public partial class Konto : KontoBase, IPrognoseKonto, IPocoWithDocument, IBankAccount, IKontoPlain
	{

		#region VIRTUAL PROPERTIES

		public bool? KontoUsedForPrognose { get; set; }

		#endregion
		
		
		#region BaseLogic

		/// <summary>
		/// Runs after the entity is loaded; when the Fdx4 flag is set, nothing happens beyond the
		/// base hook. Past that check, credit card accounts get their Sparplan payout recalculated,
		/// and UpdateWarning runs for every account type.
		/// </summary>
		protected override void DoAfterLoadFromDb()
		{
			base.DoAfterLoadFromDb();
			if (Fdx4Consts.IsFdx4)
			{
			    return;
			}

            if (Kontotyp?.AccountType == Rendazo.MeinGeld.LetsTrade.Constanten.AccountType.Kreditkarte)
                this.CalculateSparplanAuszahlung();

		    UpdateWarning();
		}

		/// <summary>
		/// Runs after the base hook and cascades the removal of this account. Ausgangskorb entries,
		/// own bookings, Termin rows, contract and document assignments, depot orders, SEPA
		/// recipients and several depot tables are deleted. Bookings and Termin rows that only
		/// point here as counter account are kept and detached by nulling their references.
		/// </summary>
		protected override void DoBeforeDelete()
		{
			base.DoBeforeDelete();
         
			// dependant deletes
			var ausgangskorbRepository = UnitOfWork.GetRepository<Ausgangskorb>();

            // Each navigation set is copied with ToList before deleting, so removals made by
            // Delete cannot break the running enumeration.
            foreach (var ausgangskorb in AusgangskorbSet.ToList())
			{
				ausgangskorbRepository.Delete(ausgangskorb);
			}

			// sets nulls
            foreach (var gegenBuchung in BuchungGegenKontoIDSet.ToList())
            {
                // Bookings on other accounts that use this one as counter account survive; only
                // their links to the counter booking and counter account are cleared.
                gegenBuchung.GegenBuchungID = null;
	            gegenBuchung.GegenKonto = null;
            }

			var buchungRepository = UnitOfWork.GetRepository<Buchung>();
			foreach (var buchung in BuchungKontoIDSet.ToList())
			{
				// Bookings already deleted, or marked for deletion in this unit of work, are
				// skipped so none is passed to Delete twice.
				if (!buchung.IsDeleted && !buchung.IsDeletedNotYetSaved)
				{
					buchungRepository.Delete(buchung);
				}
			}

			var terminRepository = UnitOfWork.GetRepository<Termin>();
			foreach (var item in TerminZuKontoIDSet.ToList())
			{
				terminRepository.Delete(item);
			}
			
			// Termine that reference this account only as counter account are kept and just lose
			// that reference.
			foreach (var item in TerminZuGegenKontoIDSet.ToList())
			{
                item.GegenkontoID = null;
			}

			var vertragZuordnungRepository = UnitOfWork.GetRepository<VertragZuordnung>();
			// This loop ends only if Delete removes the entry from VertragZuordnungSet, since
			// index 0 is read on every pass.
			while (VertragZuordnungSet.Count > 0)
			{
			    vertragZuordnungRepository.Delete(VertragZuordnungSet[0]);
			}

			var dokumentZuordnungRepository = UnitOfWork.GetRepository<DokumentZuordnung>();
			// Same pattern: termination depends on Delete shrinking DokumentZuordnungSet.
			while (DokumentZuordnungSet.Count > 0)
			{
                dokumentZuordnungRepository.Delete(DokumentZuordnungSet[0]);
			}

            var depotOrderRepository = UnitOfWork.GetRepository<DepotOrder>();
            foreach (var depotOrder in DepotOrderSet.ToList())
			{
                depotOrderRepository.Delete(depotOrder);
			}

            # region PORTFOLIO

            # region BERICHTE

            var berichtRepository = UnitOfWork.GetRepository<Bericht>();
            // Portfolio reports are materialised first because the account check needs GetKontoIds
            // on each report. Example with KontoID 5: a report listing {5} is deleted, while
            // reports listing {5, 7} or {7} are skipped.
            foreach (var bericht in berichtRepository.Where(b => b.BerichtTyp == BerichtTypEnum.Portfoliobericht).ToList())
            {
                // Only portfolio reports that cover this account and no other account are deleted.
                var kontoIds = bericht.GetKontoIds();
                if (!kontoIds.Contains(this.KontoID) || kontoIds.Any(id => id != this.KontoID)) continue;
                berichtRepository.Delete(bericht);
            }

            #endregion
            // BestandsdepotOrder - BSEBuchung - DepotBuchung

            var depotBuchungRepository = UnitOfWork.GetRepository<DepotBuchung>();
            // Depot bookings, BestandsdepotOrder rows and BSEBuchung rows are found by KontoID
            // through their repositories rather than through navigation sets.
            foreach (var item in depotBuchungRepository.Where(depRepo => depRepo.KontoID == this.KontoID).ToList())
            {
                depotBuchungRepository.Delete(item);
            }

            var sepaBankseitigeEmpfaengerRepository = UnitOfWork.GetRepository<SepaBankseitigeEmpfaenger>();
            foreach (var sepaBankseitigeEmpfaenger in SepaBankseitigeEmpfaengerSet.ToList())
            {
                sepaBankseitigeEmpfaengerRepository.Delete(sepaBankseitigeEmpfaenger);
            }

            // ReSharper disable once InconsistentNaming
            var bestandsdepotOrderRepository = UnitOfWork.GetRepository<BestandsdepotOrder>();
            foreach (var item in bestandsdepotOrderRepository.Where(bestDepRepo => bestDepRepo.KontoID == this.KontoID).ToList())
            {
                bestandsdepotOrderRepository.Delete(item);
            }

            // ReSharper disable once InconsistentNaming
            var bSEBuchungRepository = UnitOfWork.GetRepository<BSEBuchung>();
            foreach (var item in bSEBuchungRepository.Where(bse => bse.KontoID == this.KontoID).ToList())
            {
                bSEBuchungRepository.Delete(item);
            }

            # endregion
            // Receives the account and unit of work after the loops above, so reports that also
            // cover other accounts are still present when it runs.
            Bericht.RemoveAccountIdFromKontoProperty(this, UnitOfWork);
		}

		/// <summary>
		/// Replaces null category IDs with 0 and a null GegenbuchungErzeugen with false before the
		/// row is written, so these three fields reach the store with a value.
		/// </summary>
		protected override void DoBeforeSave()
		{
			base.DoBeforeSave();
			if(!ZinskategorieID.HasValue)
			{
				ZinskategorieID = 0;
			}
        
			if(!TilgungskategorieID.HasValue)
			{
				TilgungskategorieID = 0;
			}
        
			if(!GegenbuchungErzeugen.HasValue)
			{
				GegenbuchungErzeugen = false;
			}
		}

		#endregion BaseLogic

		#region CUSTOM LOGIC

		/// <summary>
		/// Finds an active account that is neither a depot nor a points account and matches the
		/// given identifiers, or returns null when either argument is null or empty. When
		/// SepaUtils.IsSepa accepts the pair, kontonummer is compared with IBAN and blz with BIC;
		/// otherwise they are compared with Kontonummer and BLZ. With several matches, the first
		/// one returned wins.
		/// </summary>
		public static Konto GetGegenkonto(string kontonummer, string blz)
		{
            if (String.IsNullOrEmpty(kontonummer) || String.IsNullOrEmpty(blz))
            {
                return null;
            }
		    // Queries through DataProviderContainer.DefaultUnitOfWork, independent of any unit of
		    // work the caller holds.
		    var kontos = DataProviderContainer.DefaultUnitOfWork.GetRepository<Konto>().GetAll().Where(k => k.KontoAktiv == true && !k.IsDepot && !k.IsPunktekonto);
			Konto konto;
            if (SepaUtils.IsSepa(kontonummer, blz))
            {
                konto = kontos.FirstOrDefault(k => k.BIC == blz && k.IBAN == kontonummer);
            }
            else
            {
                konto = kontos.FirstOrDefault(k => k.BLZ == blz && k.Kontonummer == kontonummer);
            }
		    return konto;
		}

        /// <summary>
        /// Returns active accounts whose VerechnungsType is not Keine; a null unit of work yields
        /// an empty list instead of an exception.
        /// </summary>
        public static IEnumerable<Konto> GetReferenzKonten(IUnitOfWork unitOfWork)
        {
            if (unitOfWork == null)
            {
                return new List<Konto>();
            }
            return unitOfWork.GetRepository<Konto>().Where(k => k.VerechnungsType != VerechnungsType.Keine && k.KontoAktiv == true);
        }

        /// <summary>
        /// Picks a booking timestamp that sorts after every booking already on the same day. The
        /// date is first clamped into the SqlCe range. With no booking that day, the date's
        /// midnight is returned; otherwise the latest Buchungsdatum plus two seconds. Example:
        /// bookings at 09:15:00 and 09:15:04 give 09:15:06, whatever time of day was passed in.
        /// </summary>
        public DateTime GetNextBuchungsdatum(DateTime datum)
        {
            if (datum < DateUtils.SqlCeMinDate)
            {
                datum = DateUtils.SqlCeMinDate;
            }
            if (datum > DateUtils.SqlCeMaxDate)
            {
                datum = DateUtils.SqlCeMaxDate;
            }
            var buchungenGleichzeitig = BuchungKontoIDSet.Where(b => b.Buchungsdatum.Date == datum.Date);
            if (!buchungenGleichzeitig.Any())
            {
                return datum.Date;
            }
            return buchungenGleichzeitig.Max(b => b.Buchungsdatum).AddSeconds(2);
        }

        /// <summary>
        /// Same scheme as GetNextBuchungsdatum but keyed on Valuta: a free day yields its midnight,
        /// and an occupied one yields the latest Valuta plus two seconds.
        /// </summary>
        public DateTime GetNextValuta(DateTime datum)
        {
            if (datum < DateUtils.SqlCeMinDate)
            {
                datum = DateUtils.SqlCeMinDate;
            }
            if (datum > DateUtils.SqlCeMaxDate)
            {
                datum = DateUtils.SqlCeMaxDate;
            }
            var buchungenGleichzeitig = BuchungKontoIDSet.Where(b => b.Valuta.Date == datum.Date);
            if (!buchungenGleichzeitig.Any())
            {
                return datum.Date;
            }
            return buchungenGleichzeitig.Max(b => b.Valuta).AddSeconds(2);
        }

        /// <summary>
        /// Builds a predicate for account lists. It keeps active accounts only, and optionally only
        /// those with OnlineZugang above zero, with null counting as zero. It excludes
        /// Festgeldkonto, Sparkonto, Kapitalversicherung and Punktekonto types. Because it is a
        /// Func rather than an expression tree, applying it to a query filters in memory.
        /// </summary>
        public static Func<Konto, bool> GetAccountFilterCondition(bool hideOfflineAccounts)
        {
            var condition = new Func<Konto, bool>(k => k.KontoAktiv == true
                                        && (!hideOfflineAccounts || (k.OnlineZugang ?? 0) > 0)
                                        && k.KontotypID != (int)Rendazo.MeinGeld.LetsTrade.Constanten.AccountType.Festgeldkonto
                                        && k.KontotypID != (int)Rendazo.MeinGeld.LetsTrade.Constanten.AccountType.Sparkonto
                                        && k.KontotypID != (int)Rendazo.MeinGeld.LetsTrade.Constanten.AccountType.Kapitalversicherung
                                        && k.KontotypID != (int)Rendazo.MeinGeld.LetsTrade.Constanten.AccountType.Punktekonto);
            return condition;
        }

        /// <summary>
        /// Parameterless form that keeps offline accounts.
        /// </summary>
        public static Func<Konto, bool> GetAccountFilterCondition()
        {
            return GetAccountFilterCondition(false);
        }
	    
	    # region ZUORDNUNGS HELPER
		
		/// <summary>
		/// Strips leading zeros only: "00123400" becomes "123400"; null or empty is returned
		/// unchanged.
		/// </summary>
		public string KontonummerOnhneFuehrendeNull()
	    {
	        if (String.IsNullOrEmpty(Kontonummer))
	        {
	            return Kontonummer;
	        }
	        return this.Kontonummer.TrimStart('0');
	    }

        /// <summary>
        /// Trims zeros from both ends, so "00123400" becomes "1234" and "000" becomes an empty
        /// string; null or empty comes back as is.
        /// </summary>
        public string KontonummerTrimNull()
        {
            if (String.IsNullOrEmpty(Kontonummer))
            {
                return Kontonummer;
            }
            return this.Kontonummer.Trim('0');
        }

		# endregion ZUORDNUNGS HELPER
		
		#endregion CUSTOM LOGIC

		#region UI LOGIC

		public IEnumerable<DokumentZuordnung> ZuordnungSet
		{
			get
			{
				return DokumentZuordnungSet;
			}
		}
	    /// <summary>
	    /// Name plus number in parentheses; for example, Giro and 12345 give "Giro (12345)", and a
	    /// null number leaves "Giro ()".
	    /// </summary>
	    public string AuswahlAnzeige
	    {
	        get
	        {
	            return this.Kontoname + " (" + this.Kontonummer + ")";
	        }
	    }

	    public DokumentZuordnungEnum ZuordnungEnum
	    {
	        get { return DokumentZuordnungEnum.Konto; }
	    }

	    public bool Temp { get; private set; }

	    public string Link
	    {
	        get
	        {
	            return this.URL;
	        }
	    }

	    public string Link2
	    {
            get
            {
                return string.Empty;
            }
	    }

        /// <summary>
        /// Converts the stored integer HandlePortfolioMethod to the enum and returns NoAction if
        /// that conversion throws; the setter stores the enum's integer value.
        /// </summary>
        public HandlePortfolioMethod HandlePortfolioMethodEnum
        {
            get
            {
                try
                {
                    return (HandlePortfolioMethod)HandlePortfolioMethod;
                }
                catch (Exception)
                {
                    return Rendazo.MeinGeld.Services.Base.Enums.HandlePortfolioMethod.NoAction;
                }
            }
            set { HandlePortfolioMethod = (int)value; }
        }

        /// <summary>
        /// Same conversion and NoAction fallback for the currency handling setting.
        /// </summary>
        public HandleDevisenMethod HandleDevisenMethodEnum
        {
            get
            {
                try
                {
                    return (HandleDevisenMethod)HandleDevisenMethod;
                }
                catch (Exception)
                {
                    return Rendazo.MeinGeld.Services.Base.Enums.HandleDevisenMethod.NoAction;
                }
            }
            set { HandleDevisenMethod = (int)value; }
        }

	    /// <summary>
	    /// Document shortcuts are offered for all accounts except points accounts and depots.
	    /// Transfers additionally need IsOnlineKonto to be true, and the web bank shortcut only
	    /// needs a non-empty URL.
	    /// </summary>
	    public bool QuickAccessBelegEnable
	    {
	        get
	        {
	            return (this.IsPunktekonto == false && this.IsDepot == false);
	        }
	    }

	    public bool QuickAccessUeberweisungEnable
	    {
	        get
	        {
                return (this.IsOnlineKonto == true && this.IsPunktekonto == false && this.IsDepot == false);
	        }
	    }

	    public bool QuickAccessCallWebBankEnable
	    {
	        get
	        {
	            return !string.IsNullOrEmpty(this.URL);
	        }
	    }

	    public int NewItemsCount { get; set; }

	    #endregion UI Logic

        #region LetsTrade-Zugriff DBData<->LT

        /// <summary>
        /// Builds a LetsTrade account object from this entity's fields. A null adapter is replaced
        /// by the application's adapter, and the adapter must also implement IMGFactoryAdapter,
        /// otherwise the cast throws InvalidCastException. A null OnlineZugang is passed to the
        /// access type factory as -1.
        /// </summary>
        public IAccount GetLtAccount(IMGGlobalAdapterInterface adapter)
	    {
	        if (adapter == null)
	        {
	            adapter = LetsTradeApp.Instance.GetAdapter();
	        }
	        var account = ((IMGFactoryAdapter)adapter).CreateAccount();
	        account.AccessType = AccessTypeFactory.GetLtAccessType(this.OnlineZugang ?? -1);
            account.AccountHolder1 = this.Kontoinhaber;
	        account.AccountHolder2 = this.Kontoinhaber2;
	        account.AccountNumber = this.Kontonummer;
            account.AccountType = AccountTypeFactory.GetLtAccountType(this.KontotypID);
            account.BankCode = this.BLZ;
	        account.BIC = this.BIC;
            // A linked Kontakt supplies both the LT contact ID and the blob; without one, a
            // non-empty KontaktID string is used as the ID alone and no blob is set.
            if (this.Contact != null)
            {
                account.ContactId = this.Contact.LtID;
                account.ContactBLOB = this.Contact.Blob;
            }
            else if (!string.IsNullOrEmpty(this.KontaktID))
            {
                account.ContactId = this.KontaktID;
            }

	        // The country code is sent empty here; the remaining fields are copied one to one.
	        account.CountryCode = string.Empty;
            account.Currency = this.Waehrungskuerzel;
            account.IBAN = this.IBAN;
            account.ProductName = this.HBCIName;
	        account.ProgramAccountName = this.Kontoname;
            account.SubAccountCharacteristic = this.HBCIUnterkonto;
            account.Additional = this.Additional;

	        return account;
	    }

        public IAccount GetLtAccount()
        {
            return GetLtAccount(LetsTradeApp.Instance.GetAdapter());
        }

        /// <summary>
        /// Unlike GetLtAccount, this maps a null OnlineZugang to 0, not -1.
        /// </summary>
        public LT5Banking.Interface.IAccessType GetLtAccessType()
        {
            return AccessTypeFactory.GetLtAccessType(this.OnlineZugang.GetValueOrDefault());
        }

        // ReSharper disable InconsistentNaming
        public static string HauswaehrungSymbol => DataProviderContainer.Resolve<ISimpleWaehrungsCache>().HauswaehrungSymbol;

        /// <summary>
        /// Both currency properties resolve ISimpleWaehrungsCache from the container on every read
        /// instead of holding the value.
        /// </summary>
        public static string HauswaehrungKuerzel => DataProviderContainer.Resolve<ISimpleWaehrungsCache>().HauswaehrungKuerzel;
        // ReSharper restore InconsistentNaming

        public LT5Banking.Interface.IContact GetLtContact()
        {
            // Without a linked Kontakt no contact is built; a null blob is passed to the adapter
            // as an empty string.
            if (this.Contact == null)
            {
                return null;
            }
            else
            {
                return LetsTradeApp.Instance.GetAdapter().GetContactByBlob(this.Contact.Blob ?? String.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Keeps SaldoVom and LetzteAktualisierungAm in step with bookings on offline accounts;
        /// other accounts and a null booking are ignored.
        /// </summary>
        internal void UpdateLetzteAktualisierungUndSaldoVom(Buchung buchung, bool istKorrekturAufruf)
        {
            if (this.IsOfflineKonto == false || buchung == null)
            {
                return;
            }

            // On a normal call, SaldoVom only moves forward; a correction call sets it to the
            // booking's Valuta even if that is earlier. Example: with SaldoVom on day 10 and a
            // Valuta on day 3, SaldoVom stays unchanged normally but becomes day 3 when
            // correcting.
            if (!this.SaldoVom.HasValue || istKorrekturAufruf || buchung.Valuta > this.SaldoVom.Value)
            {
                this.SaldoVom = buchung.Valuta;
            }

            // A correction stamps the refresh time with SaldoVom and a normal call with the
            // current time. Either way, the stored value is only replaced by a later one or when
            // it is null.
            DateTime? letzteAktualisierung = istKorrekturAufruf ? this.SaldoVom : DateTime.Now;
            if (this.LetzteAktualisierungAm == null || letzteAktualisierung > this.LetzteAktualisierungAm)
            {
                this.LetzteAktualisierungAm = letzteAktualisierung;
            }
        }

        /// <summary>
        /// Repairs the offline bookkeeping dates from LetzteBuchung. Depots and non-offline
        /// accounts are skipped, and a correction runs only when a date is missing or the last
        /// refresh lies before the latest booking's Valuta.
        /// </summary>
        public void CheckUpdateLetzteAktualisierung()
        {
            if (this.IsOfflineKonto == false || this.IsDepot)
            {
                return;
            }

            Buchung letzteGeladeneBuchung = LetzteBuchung;
            if (letzteGeladeneBuchung == null)
            {
                return;
            }

            if (this.SaldoVom == null || this.LetzteAktualisierungAm == null || this.LetzteAktualisierungAm.Value < letzteGeladeneBuchung.Valuta)
            {
                this.UpdateLetzteAktualisierungUndSaldoVom(letzteGeladeneBuchung, true);
            }
        }

	    /// <summary>
	    /// These read-only members expose entity fields under English names without converting
	    /// them, apart from AccessType, which maps a null OnlineZugang to 0.
	    /// </summary>
	    public string AccountNumber
	    {
            get { return this.Kontonummer; }
	    }

	    public string BankCode
	    {
            get { return this.BLZ; }
	    }

	    public string Currency
	    {
            get { return this.Waehrungskuerzel; }
	    }

	    public string ProductName
	    {
            get { return this.HBCIName; }
	    }

	    public string Displayname
	    {
            get { return this.Kontoname; }
	    }

	    public string SubAccountCharacteristic
	    {
            get { return this.HBCIUnterkonto; }
	    }

	    public int AccessType
	    {
            get { return this.OnlineZugang.GetValueOrDefault(); }
	    }

	    /// <summary>
	    /// KontotypID is cast straight to AccountType, so an ID with no matching member yields an
	    /// unnamed enum value rather than an error.
	    /// </summary>
	    public Rendazo.MeinGeld.LetsTrade.Constanten.AccountType AccountType
	    {
            get { return (Rendazo.MeinGeld.LetsTrade.Constanten.AccountType)this.KontotypID; }
	    }

	    public IBankContact BankContact
	    {
            get { return this.Contact; }
	    }

        /// <summary>
        /// Without a unit of work, a detached Kontakt is created with new; otherwise the unit of
        /// work creates it.
        /// </summary>
        public Kontakt GetNewDbKontakt()
	    {
	        return this.UnitOfWork == null ? new Kontakt() : this.UnitOfWork.CreateObject<Kontakt>();
	    }

	    /// <summary>
	    /// Folds the contact blob from a banking response into the Kontakt rows; a missing response
	    /// or empty blob does nothing. Without a linked contact, a new Kontakt is built from the
	    /// blob. When the response reports a changed contact with a previous ID, the contacts are
	    /// merged; otherwise only a differing blob is copied onto the current contact. With save
	    /// set, the unit of work is saved at the end, which needs UnitOfWork to be non-null.
	    /// </summary>
	    public virtual void CheckAndSaveContact(IBaseResponse response, bool save)
	    {
            if (string.IsNullOrEmpty(response?.ContactBlob))
            {
                return;
            }
            
			var adapter = LetsTradeApp.Instance.GetAdapter();
	        if (this.Contact == null)
	        {
	            Kontakt ktkt = this.GetNewDbKontakt();
                var contact = adapter.GetContactByBlob(response.ContactBlob);
                ktkt.LtID = contact.ContactId;
                ktkt.Blob = response.ContactBlob;
                this.Contact = ktkt;
				// The adapter's contact is disposed once its ID has been read; only the blob
				// string from the response is kept.
				contact.Dispose();
			}
	        else if (response.ContactChanged && !string.IsNullOrEmpty(response.PreviousContactId))
	        {
	            // This branch reads the repository through this.UnitOfWork directly, so it needs a
	            // unit of work even when save is false.
	            IEntityRepository<Kontakt> cr = this.UnitOfWork.GetRepository<Kontakt>();
                var allContacts = cr.GetAll();
                var ltNewContact = adapter.GetContactByBlob(response.ContactBlob);
	            // The new contact is resolved in this order: an existing row with the new LT ID,
	            // then a row whose stored blob the adapter judges equal in content, and only then
	            // a new row added to the repository.
	            Kontakt newContact = allContacts.FirstOrDefault((k) => { return k.LtID == ltNewContact.ContactId; });
	            if (newContact != null)
	            {
	                newContact.Blob = ltNewContact.Blob;
	            }
	            else
	            {
	                foreach (var contactX in allContacts)
	                {
                        var lt = contactX.GetLtContactFromBlob();
                        if (adapter.EqualContactContent(lt, ltNewContact))
						{
	                        newContact = contactX;
			                newContact.Blob = ltNewContact.Blob;
			                newContact.LtID = ltNewContact.ContactId;
			                break;
			            }
						lt.Dispose();
	                }
                
	                if (newContact == null)
	                {
	                    newContact = this.GetNewDbKontakt();
			            newContact.LtID = ltNewContact.ContactId;
			            newContact.Blob = ltNewContact.Blob;
	                    cr.Add(newContact);
	                }
	            }
				ltNewContact.Dispose();
				// Accounts still on the previous contact are moved to the resolved contact before
				// the old row is deleted.
				Kontakt oldContact = allContacts.FirstOrDefault((k) => { return k.LtID == response.PreviousContactId; });
	            if (oldContact != null)
	            {
	                foreach(var konto in oldContact.Kontoes.ToList())
	                {
	                    konto.Contact = newContact;
	                }
	                cr.Delete(oldContact);
	            }
	        }
	        else
	        {
	            var oldBlob = this.Contact.Blob;
	            var newBlob = response.ContactBlob;
	            if (!string.Equals(newBlob, oldBlob) && !string.IsNullOrEmpty(newBlob))
	            {
	                this.Contact.Blob = newBlob;
	            }
	        }

	        if (save)
	        {
	            this.UnitOfWork.Save();
	        }
	    }

        /// <summary>
        /// Variant for a contact object: it creates and links a Kontakt when none exists, otherwise
        /// it copies over a differing blob and a differing LT ID. Saving follows the save flag and
        /// needs UnitOfWork.
        /// </summary>
        public void CheckAndSaveContact(IContact response, bool save)
	    {
            if(response==null || string.IsNullOrEmpty(response.Blob))
            {
                return;
            }
	        if (this.Contact == null)
	        {
	            var dbContact = this.GetNewDbKontakt();
                dbContact.LtID = response.ContactId;
                dbContact.Blob = response.Blob;
                this.Contact = dbContact;
	        }
	        else
	        {
	            var oldBlob = this.Contact.Blob;
	            var newBlob = response.Blob;
	            if (!string.Equals(newBlob, oldBlob) && !string.IsNullOrEmpty(newBlob))
	            {
	                this.Contact.Blob = newBlob;
	            }

	            var oldId = this.Contact.LtID;
	            var newId = response.ContactId;
	            if (!string.Equals(oldId, newId))
	            {
	                this.Contact.LtID = newId;
	            }
	        }

	        if (save)
	        {
	            this.UnitOfWork.Save();
	        }
	    }

        /// <summary>
        /// When the account does not book in batches and SammlerHelper forbids single bookings,
        /// SammlerSeparat is forced to false; in every other case it is left as is.
        /// </summary>
        public void CheckBatchBooking()
	    {
            if (this.BatchBooking == false && SammlerHelper.IsSingleBookingNotAllowed)
            {
                SammlerSeparat = false;
            }
	    }

		#region Property Logic

		/// <summary>
		/// Reads the backing field instead of KontoID, because the KontoID getter would assign a
		/// new ID to a new entity as a side effect. A new entity counts as having an ID only once
		/// the field is positive.
		/// </summary>
		public override bool HasId()
		{
			return !IsNew || _kontoID > 0;
		}

		public override int GetId()
		{
			return KontoID;
		}

		#region KontoID

		/// <summary>
		/// For a new entity whose field is zero or negative, the first read fetches an ID from
		/// GetNextId and stores it, so later reads return the same value.
		/// </summary>
		public virtual int KontoID
		{
			get
			{
				if (_kontoID <= 0 && IsNew)
				{
					_kontoID = GetNextId(_kontoID);
				}
				return _kontoID;
			}
			set
			{
				if (_kontoID != value)
				{
					BeginEdit<Konto>(CFieldKontoID);
					_kontoID = value;
					OnPropertyChanged(null, CFieldKontoID);
				}
			}
		}

		#endregion

		#region KontotypID

		/// <summary>
		/// _settingFK is raised for the whole assignment and reset in finally, even if a handler
		/// throws. A loaded Kontotyp whose ID differs from the new value is dropped, so the
		/// navigation object and the foreign key do not disagree.
		/// </summary>
		public virtual int KontotypID
		{
			get
			{
				return _kontotypID;
			}
			set
			{
				try
				{
					_settingFK = true;
					if (_kontotypID != value)
					{
						BeginEdit<Konto>(CFieldKontotypID);
						if (Kontotyp != null && Kontotyp.KontotypID != value)
						{
							Kontotyp = null;
						}
						_kontotypID = value;
						OnPropertyChanged(null, CFieldKontotypID);
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}

		#endregion

		#region BLZ

		public virtual String BLZ
		{
			get
			{
				return _bLZ;
			}
			set
			{
				if (_bLZ != value)
				{
					BeginEdit<Konto>(CFieldBLZ);
					// CheckStringLength receives value by ref, so what gets stored is the value
					// after that check, not necessarily the caller's argument.
					CheckStringLength(BLZMaxLength, ref value, CFieldBLZ);
					_bLZ = value;
					OnPropertyChanged(null, CFieldBLZ);
				}
			}
		}
		
		/// <summary>
		/// The string limits are 8 for BLZ, 50 for Kontonummer, 3 for Kontowaehrung, 255 for
		/// HBCIUnterkonto and CKontonameMaxLength for Kontoname.
		/// </summary>
		public int BLZMaxLength
		{
			get
			{
				return 8;
			}
		}

		public bool SetBLZSafe(string newContent)
		{
		    return SetBLZSafe(newContent, false);
		}

		/// <summary>
		/// Cuts newContent to BLZMaxLength and reports whether anything was cut. With exceptOnCut,
		/// a cut input throws StringPropertyToLongException and BLZ keeps its old value; without
		/// it, the shortened text is stored. Example: a nine-character input sets isCut to true.
		/// </summary>
		public bool SetBLZSafe(string newContent, bool exceptOnCut)
		{
		    bool isCut;
		    string saveContent = newContent.CutStringToLength(BLZMaxLength, out isCut);
		    if (isCut && exceptOnCut)
		    {
		        throw new StringPropertyToLongException()
		        {
		            PropertyName = this.BLZ,
		            MaxLength = BLZMaxLength
		        };
		    }
		    else
		    {
		        this.BLZ = saveContent;
		    }
		    return isCut;
		}

		#endregion

		#region Kontonummer

		public virtual String Kontonummer
		{
			get
			{
				return _kontonummer;
			}
			set
			{
				if (_kontonummer != value)
				{
					BeginEdit<Konto>(CFieldKontonummer);
					CheckStringLength(KontonummerMaxLength, ref value, CFieldKontonummer);
					_kontonummer = value;
					OnPropertyChanged(null, CFieldKontonummer);
				}
			}
		}
		
		public int KontonummerMaxLength
		{
			get
			{
				return 50;
			}
		}

		public bool SetKontonummerSafe(string newContent)
		{
		    return SetKontonummerSafe(newContent, false);
		}

		/// <summary>
		/// Same cut-and-report scheme for Kontonummer with limit 50; an over-long value throws only
		/// when exceptOnCut is set, and is otherwise stored shortened.
		/// </summary>
		public bool SetKontonummerSafe(string newContent, bool exceptOnCut)
		{
		    bool isCut;
		    string saveContent = newContent.CutStringToLength(KontonummerMaxLength, out isCut);
		    if (isCut && exceptOnCut)
		    {
		        throw new StringPropertyToLongException()
		        {
		            PropertyName = this.Kontonummer,
		            MaxLength = KontonummerMaxLength
		        };
		    }
		    else
		    {
		        this.Kontonummer = saveContent;
		    }
		    return isCut;
		}

		#endregion

		#region Kontoname

		public virtual String Kontoname
		{
			get
			{
				return _kontoname;
			}
			set
			{
				if (_kontoname != value)
				{
					BeginEdit<Konto>(CFieldKontoname);
					CheckStringLength(KontonameMaxLength, ref value, CFieldKontoname);
					_kontoname = value;
					OnPropertyChanged(null, CFieldKontoname);
				}
			}
		}
		
		public int KontonameMaxLength
		{
			get
			{
				return CKontonameMaxLength;
			}
		}

		public bool SetKontonameSafe(string newContent)
		{
		    return SetKontonameSafe(newContent, false);
		}

		/// <summary>
		/// Uses the constant CKontonameMaxLength directly, the same value KontonameMaxLength
		/// returns.
		/// </summary>
		public bool SetKontonameSafe(string newContent, bool exceptOnCut)
		{
		    bool isCut;
		    string saveContent = newContent.CutStringToLength(CKontonameMaxLength, out isCut);
		    if (isCut && exceptOnCut)
		    {
		        throw new StringPropertyToLongException()
		        {
		            PropertyName = this.Kontoname,
		            MaxLength = CKontonameMaxLength
		        };
		    }
		    else
		    {
		        this.Kontoname = saveContent;
		    }
		    return isCut;
		}

		#endregion

		#region Kontowaehrung

		public virtual String Kontowaehrung
		{
			get
			{
				return _kontowaehrung;
			}
			set
			{
				if (_kontowaehrung != value)
				{
					BeginEdit<Konto>(CFieldKontowaehrung);
					CheckStringLength(KontowaehrungMaxLength, ref value, CFieldKontowaehrung);
					_kontowaehrung = value;
					OnPropertyChanged(null, CFieldKontowaehrung);
				}
			}
		}
		
		public int KontowaehrungMaxLength
		{
			get
			{
				return 3;
			}
		}

		public bool SetKontowaehrungSafe(string newContent)
		{
		    return SetKontowaehrungSafe(newContent, false);
		}

		/// <summary>
		/// Limit 3 for the currency code: a four-character input is cut, or throws when exceptOnCut
		/// is set.
		/// </summary>
		public bool SetKontowaehrungSafe(string newContent, bool exceptOnCut)
		{
		    bool isCut;
		    string saveContent = newContent.CutStringToLength(KontowaehrungMaxLength, out isCut);
		    if (isCut && exceptOnCut)
		    {
		        throw new StringPropertyToLongException()
		        {
		            PropertyName = this.Kontowaehrung,
		            MaxLength = KontowaehrungMaxLength
		        };
		    }
		    else
		    {
		        this.Kontowaehrung = saveContent;
		    }
		    return isCut;
		}

		#endregion

		#region HBCIUnterkonto

		public virtual String HBCIUnterkonto
		{
			get
			{
				return _hBCIUnterkonto;
			}
			set
			{
				if (_hBCIUnterkonto != value)
				{
					BeginEdit<Konto>(CFieldHBCIUnterkonto);
					CheckStringLength(HBCIUnterkontoMaxLength, ref value, CFieldHBCIUnterkonto);
					_hBCIUnterkonto = value;
					OnPropertyChanged(null, CFieldHBCIUnterkonto);
				}
			}
		}
		
		public int HBCIUnterkontoMaxLength
		{
			get
			{
				return 255;
			}
		}

		public bool SetHBCIUnterkontoSafe(string newContent)
		{
		    return SetHBCIUnterkontoSafe(newContent, false);
		}

		/// <summary>
		/// Same scheme with the 255-character limit.
		/// </summary>
		public bool SetHBCIUnterkontoSafe(string newContent, bool exceptOnCut)
		{
		    bool isCut;
		    string saveContent = newContent.CutStringToLength(HBCIUnterkontoMaxLength, out isCut);
		    if (isCut && exceptOnCut)
		    {
		        throw new StringPropertyToLongException()
		        {
		            PropertyName = this.HBCIUnterkonto,
		            MaxLength = HBCIUnterkontoMaxLength
		        };
		    }
		    else
		    {
		        this.HBCIUnterkonto = saveContent;
		    }
		    return isCut;
		}

        #endregion

        #region AdresseID

        /// <summary>
        /// Same foreign-key pattern as KontotypID: a loaded Adresse with another ID is cleared
        /// before the new ID is stored, with _settingFK raised throughout.
        /// </summary>
        public virtual int AdresseID
        {
            get
            {
                return _adresseID;
            }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_adresseID != value)
                    {
                        BeginEdit<Konto>(CFieldAdresseID);
                        if (Adresse != null && Adresse.AdresseID != value)
                        {
                            Adresse = null;
                        }
                        _adresseID = value;
                        OnPropertyChanged(null, CFieldAdresseID);
                    }

                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        #endregion

        #region AdresseID2

        /// <summary>
        /// Nullable variant: assigning null makes Adresse2.AdresseID != value true for any loaded
        /// Adresse2, so clearing the ID also drops the navigation object.
        /// </summary>
        public virtual int? AdresseID2
        {
            get
            {
                return _adresseID2;
            }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_adresseID2 != value)
                    {
                        BeginEdit<Konto>(CFieldAdresseID2);
                        if (Adresse2 != null && Adresse2.AdresseID != value)
                        {
                            Adresse2 = null;
                        }
                        _adresseID2 = value;
                        OnPropertyChanged(null, CFieldAdresseID2);
                    }

                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        #endregion

        #endregion Property Logic
	}
}
