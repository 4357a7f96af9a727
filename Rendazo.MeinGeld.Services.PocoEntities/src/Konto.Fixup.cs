/*
 * Keeps a Konto's relationships consistent in memory. It bulk-preloads one detail set through a
 * PreloadDataAndNavProps helper and lazily resolves the Contact reference from ContactID through
 * the repository. The Fixup methods for single references move this account between the old and
 * new parent's inverse set and copy the parent's id into the matching foreign-key property. The
 * collection-changed handlers set or clear the back reference on child items. Before deletion,
 * UpdateNavPropsOnDelete uses these mechanisms to detach every reference and child set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// Konto
	/// </summary>
    public partial class Konto : KontoBase
    {
        #region Navigation Properties
    
		#region PreloadData
	   
		/// <summary>
		/// Lädt die verweisenden Daten der Set SepaBankseitigeEmpfaengerSet
		/// </summary>
		/// <param name="unitOfWork">IUnitOfWork</param>
		/// <returns>Anzahl der geladenen Datensätze</returns>
		public static int PreloadSepaBankseitigeEmpfaengerSet(IUnitOfWork unitOfWork)
		{
		    // The helper's type arguments are Konto as master, SepaBankseitigeEmpfaenger as detail
		    // and int? as the key type, because a detail's KontoID is nullable.
		    PreloadDataAndNavProps<Konto, SepaBankseitigeEmpfaenger,int?> helper =
		       new PreloadDataAndNavProps<Konto, SepaBankseitigeEmpfaenger,int?>();
		    helper.UnitOfWork = unitOfWork;
		    helper.NameMaster = "Konto";
		    helper.NameDetail = "SepaBankseitigeEmpfaenger";
		    helper.NameOfSet = "SepaBankseitigeEmpfaengerSet";
		    // Tells the helper how to read the master key from a detail; it yields null for a
		    // detail whose KontoID is not set.
		    helper.DetailMasterKey = detail => detail.KontoID;
		    // Equality and ordering between a master's id and a detail's key. Example: GetId() 5
		    // with KontoID 5 is equal, and with KontoID 3 the master is greater. With a null
		    // KontoID and a non-null id, both lifted comparisons are false.
		    helper.EqualFunc = (master, detail) => (master.GetId() == detail.KontoID);
		    helper.GreaterFunc = (master, detail) => (master.GetId() > detail.KontoID);
		    // Accepts every detail, including those with a null KontoID; the comparisons above are
		    // what keep such details from matching a master.
		    helper.DetailMasterKeyNotNull = (detail => true);
		    // Links one detail back to its master through PreloadKonto rather than through the
		    // Konto property.
		    helper.SetNavPropFunc = (master, detail) => detail.PreloadKonto = master;
		    // Passes the details gathered for one master to that master's own
		    // PreloadSepaBankseitigeEmpfaengerSet.
		    helper.SetNavPropSetFunc = (master, details) => master.PreloadSepaBankseitigeEmpfaengerSet (details);
		    // The helper's result is returned unchanged.
		    return helper.PreloadNavigationProperties();
        } 
        #endregion
		/// <summary>
		/// Lazily resolved reference to the Kontakt named by ContactID. The setter keeps both ends
		/// of the relationship and the id in step.
		/// </summary>
		public virtual Kontakt Contact
		{
		    get
		    {
		        // While the setter runs, lockContact is true, so the getter returns _contact as
		        // is. Without this, FixupContact would read Contact while ContactID still holds
		        // the old id. The getter would then reload the old contact and overwrite the new
		        // value. Without a UnitOfWork, the cached field is returned with no lookup.
		        if (!lockContact && UnitOfWork != null)
		        {
		            // The cached object is reused only when its KontaktID still equals ContactID.
		            // After ContactID changes, the next read fetches the matching Kontakt.
		            if (_contact != null && _contact.KontaktID == this.ContactID)
		            {
		            }
		            else 
		            {
		                // A null id clears the cache, so a stale Kontakt is not returned after the
		                // id is removed.
		                if (this.ContactID == null)
		                {
		                    _contact = null;
		                    return null;
		                }
		                int contactID = this.ContactID.GetValueOrDefault();
		                // The result is cached in _contact, so later reads with the same id skip
		                // the repository.
		                _contact = GetRepository<Kontakt>().GetById(contactID);
		            }
		        }
		        return _contact;
		    }
			set
			{
				// Read through the getter, so a contact not yet loaded is fetched first and this
				// account can be removed from its Kontoes set.
				Kontakt previousValue = this.Contact;
				// Assigning the current value again does nothing and raises no change
				// notification.
				if (previousValue != value)
				{
					// Set before _contact changes so the getter calls made inside FixupContact see
					// the new value and do not reload.
					lockContact = true;
					try
					{
						BeginEdit<Konto>("");
						_contact = value;
						// Removes this account from the previous contact's Kontoes, adds it to the
						// new one and copies its KontaktID into ContactID. For a null value it
						// resets ContactID to null unless _settingFK is set.
						FixupContact(previousValue);
						// Raised after the fixup, so listeners already see the updated ContactID.
						this.OnPropertyChanged(null, nameof(Contact));
					}
					finally
					{
						// Reset in finally so an exception in the fixup or notification does not
						// leave the getter locked.
						lockContact = false;
					}
				}
			}
		}
	
	    /// <summary>
	    /// Direct access to the backing field. It does no repository lookup, fixup, ContactID
	    /// update or change notification, so a preload can attach a contact without side effects.
	    /// </summary>
	    public Kontakt PreloadContact
		{
		    get
		    {
		        return _contact;
		    }
		    set
		    {
		        _contact = value;
		    }
		}
		    
	    #endregion
		#region Preloading Dependent Data
	
		/// <summary>
		/// Lädt alle verweisenden Daten der Klasse
		/// </summary>
		/// <param name="unitOfWork">IUnitOfWork</param>
		public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
			// Runs the preload for each of the fifteen navigation sets in a fixed sequence against
			// the same unit of work. The returned record counts are discarded.
			PreloadAusgangskorbSet(unitOfWork);
			PreloadBSEBuchungSet(unitOfWork);
			PreloadBuchungGegenKontoIDSet(unitOfWork);
			PreloadBuchungKontoIDSet(unitOfWork);
			PreloadDepotOrderSet(unitOfWork);
			PreloadDokumentZuordnungSet(unitOfWork);
			PreloadVertragZuordnungSet(unitOfWork);
			PreloadGegenKontoSet(unitOfWork);
			PreloadScreenParserSet(unitOfWork);
			PreloadSteuerschaetzerSet(unitOfWork);
			PreloadTerminZuGegenKontoIDSet(unitOfWork);
			PreloadTerminZuKontoIDSet(unitOfWork);
			PreloadDepotOrderVerrechnungskonten(unitOfWork);
			PreloadBestandsdepotOrderSet(unitOfWork);
			PreloadSepaBankseitigeEmpfaengerSet(unitOfWork);
        }
		#endregion
        #region Fixup Properties
    
        /// <summary>
        /// Every reference Fixup method follows the same steps, run after the reference has
        /// changed. First it removes this account from the previous parent's inverse set. Then it
        /// adds it to the new parent's set and copies the parent's id into the foreign key. If the
        /// new reference is null, it resets the key.
        /// </summary>
        protected void FixupAdresse(Adresse previousValue)
        {
            // The previous parent's set is touched only when its NotNull flag is true, so a set
            // that was never filled is left alone.
            if (previousValue != null && previousValue.KontoAdressIDSetNotNull)
            {
                previousValue.KontoAdressIDSet.Remove(this);
            }
    
            if (this.Adresse != null)
            {
                this.Adresse.KontoAdressIDSet.Add(this);
                // Compared first so the key is only written when it differs.
                if (this.AdresseID != this.Adresse.AdresseID)
                {
                    this.AdresseID = this.Adresse.AdresseID;
                }
            }
            else if (!_settingFK)
            {
                // AdresseID is a non-nullable int, so losing the address resets it to 0 rather
                // than to null.
                this.AdresseID = default(System.Int32);
            }
        }
    
        protected void FixupAdresse2(Adresse previousValue)
        {
            if (previousValue != null && previousValue.KontoAdresseID2SetNotNull)
            {
                previousValue.KontoAdresseID2Set.Remove(this);
            }
    
            if (this.Adresse2 != null)
            {
                this.Adresse2.KontoAdresseID2Set.Add(this);
                if (this.AdresseID2 != this.Adresse2.AdresseID)
                {
                    this.AdresseID2 = this.Adresse2.AdresseID;
                }
            }
            else if (!_settingFK)
            {
                // AdresseID2 is nullable, so losing the second address resets it to null.
                this.AdresseID2 = default(System.Int32?);
            }
        }
    
        protected void FixupErinnerung(Erinnerung previousValue)
        {
            if (previousValue != null && previousValue.KontoesNotNull)
            {
                previousValue.Kontoes.Remove(this);
            }
    
            if (this.Erinnerung != null)
            {
                this.Erinnerung.Kontoes.Add(this);
                if (this.ErinnerungID != this.Erinnerung.ErinnerungID)
                {
                    this.ErinnerungID = this.Erinnerung.ErinnerungID;
                }
            }
            else if (!_settingFK)
            {
                this.ErinnerungID = default(System.Int32?);
            }
        }
    
        protected void FixupFPlanMaster(FPlanMaster previousValue)
        {
            if (previousValue != null && previousValue.KontoesNotNull)
            {
                previousValue.Kontoes.Remove(this);
            }
    
            if (this.FPlanMaster != null)
            {
                this.FPlanMaster.Kontoes.Add(this);
                if (this.FPlanMasterID != this.FPlanMaster.FPlanMasterID)
                {
                    this.FPlanMasterID = this.FPlanMaster.FPlanMasterID;
                }
            }
            else if (!_settingFK)
            {
                this.FPlanMasterID = default(System.Int32?);
            }
        }
    
        /// <summary>
        /// The account is linked to two Kategorie objects at once. This method keeps the
        /// Tilgungskategorie role in KontoTilgungskategorieSet, and FixupZinsKategorie keeps the
        /// Zinskategorie role in a separate set.
        /// </summary>
        protected void FixupTilgungsKategorie(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.KontoTilgungskategorieSetNotNull)
            {
                previousValue.KontoTilgungskategorieSet.Remove(this);
            }
    
            if (TilgungsKategorie != null)
            {
                TilgungsKategorie.KontoTilgungskategorieSet.Add(this);
                if (this.TilgungskategorieID != TilgungsKategorie.KategorieID)
                {
                    this.TilgungskategorieID = TilgungsKategorie.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                this.TilgungskategorieID = default(System.Int32?);
            }
        }
    
        protected void FixupZinsKategorie(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.KontoZinskategorieSetNotNull)
            {
                previousValue.KontoZinskategorieSet.Remove(this);
            }
    
            if (ZinsKategorie != null)
            {
                ZinsKategorie.KontoZinskategorieSet.Add(this);
                if (this.ZinskategorieID != ZinsKategorie.KategorieID)
                {
                    this.ZinskategorieID = ZinsKategorie.KategorieID;
                }
            }
            else if (!_settingFK)
            {
                this.ZinskategorieID = default(System.Int32?);
            }
        }
    
        protected void FixupKennzeichnung(Kennzeichnung previousValue)
        {
            if (previousValue != null && previousValue.KontoSetNotNull)
            {
                previousValue.KontoSet.Remove(this);
            }
    
            if (this.Kennzeichnung != null)
            {
                this.Kennzeichnung.KontoSet.Add(this);
                if (this.KennzeichnungID != this.Kennzeichnung.KennzeichnungID)
                {
                    this.KennzeichnungID = this.Kennzeichnung.KennzeichnungID;
                }
            }
            else if (!_settingFK)
            {
                this.KennzeichnungID = default(System.Int32?);
            }
        }
    
        /// <summary>
        /// Self-referencing relationship: this account is added to the other account's
        /// GegenKontoSet, and its own GegenkontoID takes that account's KontoID.
        /// </summary>
        protected void FixupGegenKonto(Konto previousValue)
        {
            if (previousValue != null && previousValue.GegenKontoSetNotNull)
            {
                previousValue.GegenKontoSet.Remove(this);
            }
    
            if (GegenKonto != null)
            {
                GegenKonto.GegenKontoSet.Add(this);
                if (this.GegenkontoID != GegenKonto.KontoID)
                {
                    this.GegenkontoID = GegenKonto.KontoID;
                }
            }
            else if (!_settingFK)
            {
                this.GegenkontoID = default(System.Int32?);
            }
        }
    
        protected void FixupKontotyp(Kontotyp previousValue)
        {
            if (previousValue != null && previousValue.KontoesNotNull)
            {
                previousValue.Kontoes.Remove(this);
            }
    
            if (this.Kontotyp != null)
            {
                this.Kontotyp.Kontoes.Add(this);
                if (this.KontotypID != this.Kontotyp.KontotypID)
                {
                    this.KontotypID = this.Kontotyp.KontotypID;
                }
            }
            else if (!_settingFK)
            {
                // KontotypID is a non-nullable int, so a missing Kontotyp resets it to 0.
                this.KontotypID = default(System.Int32);
            }
        }
    
        protected void FixupWaehrung(Waehrung previousValue)
        {
            if (previousValue != null && previousValue.KontoSetNotNull)
            {
                previousValue.KontoSet.Remove(this);
            }
    
            if (this.Waehrung != null)
            {
                this.Waehrung.KontoSet.Add(this);
                if (this.WaehrungID != this.Waehrung.WaehrungID)
                {
                    this.WaehrungID = this.Waehrung.WaehrungID;
                }
            }
            else if (!_settingFK)
            {
                this.WaehrungID = default(System.Int32?);
            }
        }
    
        /// <summary>
        /// Called from the Contact setter while lockContact is true, so each read of Contact here
        /// returns the newly assigned object without a repository lookup.
        /// </summary>
        protected void FixupContact(Kontakt previousValue)
        {
            if (previousValue != null && previousValue.KontoesNotNull)
            {
                previousValue.Kontoes.Remove(this);
            }
    
            if (Contact != null)
            {
                Contact.Kontoes.Add(this);
                // Compares the nullable ContactID with the contact's KontaktID. A null ContactID
                // differs from any id and is therefore overwritten.
                if (this.ContactID != Contact.KontaktID)
                {
                    this.ContactID = Contact.KontaktID;
                }
            }
            else if (!_settingFK)
            {
                this.ContactID = default(System.Int32?);
            }
        }
    
        /// <summary>
        /// Has the signature of a collection-changed handler. Each added item gets this account as
        /// its Konto. A removed item is cleared only if it still points here, so an item already
        /// reassigned to another account keeps its new owner. A Replace supplies both lists: new
        /// items are linked before old ones are released.
        /// </summary>
        private void FixupAusgangskorbSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // The typed foreach casts each element, so an item of another type in the
                // collection throws InvalidCastException.
                foreach (Ausgangskorb item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            // A Reset notification, as raised by ObservableCollection.Clear, carries no OldItems,
            // so cleared items keep their back reference.
            if (e.OldItems != null)
            {
                foreach (Ausgangskorb item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        private void FixupBSEBuchungSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (BSEBuchung item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (BSEBuchung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Buchung refers to an account in two roles. This handler maintains the GegenKonto role,
        /// and FixupBuchungKontoIDSet maintains the Konto role.
        /// </summary>
        private void FixupBuchungGegenKontoIDSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.GegenKonto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    if (ReferenceEquals(item.GegenKonto, this))
                    {
                        item.GegenKonto = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Same pattern as FixupBuchungGegenKontoIDSet, but it sets and clears the booking's Konto
        /// reference.
        /// </summary>
        private void FixupBuchungKontoIDSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        private void FixupDepotOrderSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DepotOrder item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DepotOrder item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        private void FixupDokumentZuordnungSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        private void FixupVertragZuordnungSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VertragZuordnung item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VertragZuordnung item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Inverse side of FixupGegenKonto. Accounts added here get this account as their
        /// GegenKonto, and removed ones lose it only if it is still this account.
        /// </summary>
        private void FixupGegenKontoSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Konto item in e.NewItems)
                {
                    item.GegenKonto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Konto item in e.OldItems)
                {
                    if (ReferenceEquals(item.GegenKonto, this))
                    {
                        item.GegenKonto = null;
                    }
                }
            }
        }
    
        private void FixupScreenParserSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (ScreenParser item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (ScreenParser item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        private void FixupSteuerschaetzerSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Steuerschaetzer item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Steuerschaetzer item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Termin also has two account roles. This handler maintains GegenKonto, and
        /// FixupTerminZuKontoIDSet maintains Konto.
        /// </summary>
        private void FixupTerminZuGegenKontoIDSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.GegenKonto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (ReferenceEquals(item.GegenKonto, this))
                    {
                        item.GegenKonto = null;
                    }
                }
            }
        }
    
        private void FixupTerminZuKontoIDSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// DepotOrder appears in two sets of this account. This one maintains the order's
        /// Verrechnungskonto, while FixupDepotOrderSet maintains its Konto.
        /// </summary>
        private void FixupDepotOrderVerrechnungskonten(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DepotOrder item in e.NewItems)
                {
                    item.Verrechnungskonto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DepotOrder item in e.OldItems)
                {
                    if (ReferenceEquals(item.Verrechnungskonto, this))
                    {
                        item.Verrechnungskonto = null;
                    }
                }
            }
        }
    
        private void FixupBestandsdepotOrderSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (BestandsdepotOrder item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (BestandsdepotOrder item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Handles the set that PreloadSepaBankseitigeEmpfaengerSet fills. Here the live Konto
        /// property is assigned rather than PreloadKonto.
        /// </summary>
        private void FixupSepaBankseitigeEmpfaengerSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (SepaBankseitigeEmpfaenger item in e.NewItems)
                {
                    item.Konto = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (SepaBankseitigeEmpfaenger item in e.OldItems)
                {
                    if (ReferenceEquals(item.Konto, this))
                    {
                        item.Konto = null;
                    }
                }
            }
        }
    
        #endregion
        #region Methods

        /// <summary>
        /// Registers this account with the repository of its unit of work. Without a unit of work,
        /// or if no repository is returned, the call silently does nothing.
        /// </summary>
        public override void AddToRepository()
        {
            if (UnitOfWork != null)
            {
                IEntityRepository<Konto> repository = GetRepository<Konto>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <summary>
        /// Base cleanup runs first. Then every single reference is set to null so its setter
        /// detaches this account from the parent's inverse set and resets the foreign key. Finally
        /// every child set is emptied.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
			// Remove all references to an object that will be deleted
			this.Adresse = null;
			this.Adresse2 = null;
			this.Erinnerung = null;
			this.FPlanMaster = null;
			this.TilgungsKategorie = null;
			this.ZinsKategorie = null;
			this.Kennzeichnung = null;
			this.GegenKonto = null;
			this.Kontotyp = null;
			this.Waehrung = null;
			// For Contact, the setter reads the current contact, which may load it from the
			// repository, and then calls FixupContact. That removes this account from the
			// contact's Kontoes and sets ContactID to null unless _settingFK is set.
			this.Contact = null;
			// Each NotNull check skips a set that was never filled, so deletion does not create or
			// load empty sets.
			if (AusgangskorbSetNotNull)
			{ 
				// ToList takes a snapshot, because removing from the live collection while
				// enumerating it would throw. Removing items one at a time, rather than clearing,
				// puts each child in OldItems of a remove notification, which the matching Fixup
				// handler needs to clear the child's reference.
				foreach (var child in AusgangskorbSet.ToList())
                {
                    AusgangskorbSet.Remove(child);
                }
			}
			if (BSEBuchungSetNotNull)
			{ 
				foreach (var child in BSEBuchungSet.ToList())
                {
                    BSEBuchungSet.Remove(child);
                }
			}
			if (BuchungGegenKontoIDSetNotNull)
			{ 
				foreach (var child in BuchungGegenKontoIDSet.ToList())
                {
                    BuchungGegenKontoIDSet.Remove(child);
                }
			}
			if (BuchungKontoIDSetNotNull)
			{ 
				foreach (var child in BuchungKontoIDSet.ToList())
                {
                    BuchungKontoIDSet.Remove(child);
                }
			}
			if (DepotOrderSetNotNull)
			{ 
				foreach (var child in DepotOrderSet.ToList())
                {
                    DepotOrderSet.Remove(child);
                }
			}
			if (DokumentZuordnungSetNotNull)
			{ 
				foreach (var child in DokumentZuordnungSet.ToList())
                {
                    DokumentZuordnungSet.Remove(child);
                }
			}
			if (VertragZuordnungSetNotNull)
			{ 
				foreach (var child in VertragZuordnungSet.ToList())
                {
                    VertragZuordnungSet.Remove(child);
                }
			}
			// Detaches every account whose GegenKonto is this account, since the self-referencing
			// relationship would otherwise keep pointing at a deleted object.
			if (GegenKontoSetNotNull)
			{ 
				foreach (var child in GegenKontoSet.ToList())
                {
                    GegenKontoSet.Remove(child);
                }
			}
			if (ScreenParserSetNotNull)
			{ 
				foreach (var child in ScreenParserSet.ToList())
                {
                    ScreenParserSet.Remove(child);
                }
			}
			if (SteuerschaetzerSetNotNull)
			{ 
				foreach (var child in SteuerschaetzerSet.ToList())
                {
                    SteuerschaetzerSet.Remove(child);
                }
			}
			if (TerminZuGegenKontoIDSetNotNull)
			{ 
				foreach (var child in TerminZuGegenKontoIDSet.ToList())
                {
                    TerminZuGegenKontoIDSet.Remove(child);
                }
			}
			if (TerminZuKontoIDSetNotNull)
			{ 
				foreach (var child in TerminZuKontoIDSet.ToList())
                {
                    TerminZuKontoIDSet.Remove(child);
                }
			}
			// Releases orders that use this account as Verrechnungskonto. These are separate from
			// the orders in DepotOrderSet, which use it as Konto.
			if (DepotOrderVerrechnungskontenNotNull)
			{ 
				foreach (var child in DepotOrderVerrechnungskonten.ToList())
                {
                    DepotOrderVerrechnungskonten.Remove(child);
                }
			}
			if (BestandsdepotOrderSetNotNull)
			{ 
				foreach (var child in BestandsdepotOrderSet.ToList())
                {
                    BestandsdepotOrderSet.Remove(child);
                }
			}
			// Last of the fifteen child sets, handled the same way as the others.
			if (SepaBankseitigeEmpfaengerSetNotNull)
			{ 
				foreach (var child in SepaBankseitigeEmpfaengerSet.ToList())
                {
                    SepaBankseitigeEmpfaengerSet.Remove(child);
                }
			}
		}

        #endregion
    }
}
