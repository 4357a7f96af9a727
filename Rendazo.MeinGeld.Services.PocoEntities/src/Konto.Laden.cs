/*
 * Part of the Konto account entity: it copies one database row into the account's backing fields,
 * supplies Reset methods that drop cached child collections, and exposes lazily loaded navigation
 * properties for two addresses and several child collections. InternalLoadDataFromReader resolves
 * column positions once and then writes every column straight into a field. The Adresse getters
 * and collection getters query the repository through UnitOfWork only when needed and cache the
 * result in private fields. The Reset methods null those caches so the next access queries again.
 * The static Preload methods configure a PreloadDataAndNavProps helper that fills many accounts'
 * sets in one pass, and it hands each account its list through the private Preload overloads,
 * which skip the query.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Data.Common;
  using Rendazo.Utils.Classes;
  using Rendazo.Utils.Classes.Domain;
  using Rendazo.Utils.Classes.Domain.Flag;
  using Rendazo.Utils.Classes.Domain.FlagObjects;
  using Rendazo.Utils.Classes.Domain.FlagObjects.Plugins;
  using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
  using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
  using Rendazo.MeinGeld.Services.PocoEntities.Interface;
  using Rendazo.MeinGeld.LetsTrade.Constanten;

  [System.Diagnostics.DebuggerDisplay("Konto: ID {KontoID}, Kontoname {Kontoname}")]
  public partial class Konto : KontoBase, IPrognoseKonto, IPocoWithDocument, Rendazo.Banking.Adapter.Interfaces.IBankAccount, IKontoPlain
  {
    #region InternalReader
    /// <summary>
    /// Overwrites this instance's fields with the reader's current row, so the caller must already
    /// have moved the DbDataReader onto the row to load.
    /// </summary>
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      // Feldspalten ermitteln, falls noch nicht passiert.
      if (CFieldIdxDict == null)
      {
        this.InitFieldIdxDict(reader);
      }

      // Überschreibt die Feldwerte mit den Werten aus dem Datenbankobjekt
      PocoDataReader dataReader = new PocoDataReader(reader);
      dataReader.SetValue(ref this._kontoID, IdxKontoID);
      dataReader.SetValue(ref this._kontotypID, IdxKontotypID);
      dataReader.SetValue(ref this._bLZ, IdxBLZ);
      dataReader.SetValue(ref this._kontonummer, IdxKontonummer);
      dataReader.SetValue(ref this._kontoname, IdxKontoname);
      dataReader.SetValue(ref this._kontowaehrung, IdxKontowaehrung);
      dataReader.SetValue(ref this._hBCIUnterkonto, IdxHBCIUnterkonto);
      dataReader.SetValue(ref this._adresseID, IdxAdresseID);
      dataReader.SetValue(ref this._adresseID2, IdxAdresseID2);
      dataReader.SetValue(ref this._eroeffnungssaldo, IdxEroeffnungssaldo);
      dataReader.SetValue(ref this._kontostand, IdxKontostand);
      dataReader.SetValue(ref this._onlineZugang, IdxOnlineZugang);
      dataReader.SetValue(ref this._onlineZeitraum, IdxOnlineZeitraum);
      dataReader.SetValue(ref this._abgleichArt, IdxAbgleichArt);
      dataReader.SetValue(ref this._abgleichGenauigkeit, IdxAbgleichGenauigkeit);
      dataReader.SetValue(ref this._saldoVom, IdxSaldoVom);
      dataReader.SetValue(ref this._lUAbfrage, IdxLUAbfrage);
      dataReader.SetValue(ref this._bankkontostand, IdxBankkontostand);
      dataReader.SetValue(ref this._gegenkontoID, IdxGegenkontoID);
      dataReader.SetValue(ref this._zinskategorieID, IdxZinskategorieID);
      dataReader.SetValue(ref this._dispolimit, IdxDispolimit);
      dataReader.SetValue(ref this._dispozins, IdxDispozins);
      dataReader.SetValue(ref this._habenZins, IdxHabenZins);
      dataReader.SetValue(ref this._sollZins, IdxSollZins);
      dataReader.SetValue(ref this._kontofuehrungsgebuehr, IdxKontofuehrungsgebuehr);
      dataReader.SetValue(ref this._mwstVorgabe, IdxMwstVorgabe);
      dataReader.SetValue(ref this._freistellungssumme, IdxFreistellungssumme);
      dataReader.SetValue(ref this._kontobeschreibung, IdxKontobeschreibung);
      dataReader.SetValue(ref this._verrechnungstyp, IdxVerrechnungstyp);
      dataReader.SetValue(ref this._minMaxStatus, IdxMinMaxStatus);
      dataReader.SetValue(ref this._max, IdxMax);
      dataReader.SetValue(ref this._min, IdxMin);
      dataReader.SetValue(ref this._vertragsabschluss, IdxVertragsabschluss);
      dataReader.SetValue(ref this._laufzeit, IdxLaufzeit);
      dataReader.SetValue(ref this._laufzeittyp, IdxLaufzeittyp);
      dataReader.SetValue(ref this._zahlungshaeufigkeit, IdxZahlungshaeufigkeit);
      dataReader.SetValue(ref this._kKHerausgeber, IdxKKHerausgeber);
      dataReader.SetValue(ref this._validbis, IdxValidbis);
      dataReader.SetValue(ref this._notrufnummer, IdxNotrufnummer);
      dataReader.SetValue(ref this._jahresgebuehr, IdxJahresgebuehr);
      dataReader.SetValue(ref this._abhebungsgebuehrBetrag, IdxAbhebungsgebuehrBetrag);
      dataReader.SetValue(ref this._abhebungsgebuehrProzent, IdxAbhebungsgebuehrProzent);
      dataReader.SetValue(ref this._auslandsgebuehr, IdxAuslandsgebuehr);
      dataReader.SetValue(ref this._abrechnungstag, IdxAbrechnungstag);
      dataReader.SetValue(ref this._kreditAnlageBetrag, IdxKreditAnlageBetrag);
      dataReader.SetValue(ref this._disagiotyp, IdxDisagiotyp);
      dataReader.SetValue(ref this._disagio, IdxDisagio);
      dataReader.SetValue(ref this._laufenderbetrag, IdxLaufenderbetrag);
      dataReader.SetValue(ref this._teilauszahlungsgebuehr, IdxTeilauszahlungsgebuehr);
      dataReader.SetValue(ref this._restzahlung, IdxRestzahlung);
      dataReader.SetValue(ref this._autoErzeugung, IdxAutoErzeugung);
      dataReader.SetValue(ref this._verzinsungstyp, IdxVerzinsungstyp);
      dataReader.SetValue(ref this._verzinsungam, IdxVerzinsungam);
      dataReader.SetValue(ref this._hypothek, IdxHypothek);
      dataReader.SetValue(ref this._kreditZinssteuer, IdxKreditZinssteuer);
      dataReader.SetValue(ref this._kreditgebuehrtyp, IdxKreditgebuehrtyp);
      dataReader.SetValue(ref this._kreditgebuehr, IdxKreditgebuehr);
      dataReader.SetValue(ref this._tilgungskategorieID, IdxTilgungskategorieID);
      dataReader.SetValue(ref this._vLWann, IdxVLWann);
      dataReader.SetValue(ref this._vLBetrag, IdxVLBetrag);
      dataReader.SetValue(ref this._vLZahlungam, IdxVLZahlungam);
      dataReader.SetValue(ref this._bestaetigung, IdxBestaetigung);
      dataReader.SetValue(ref this._uebernehmen, IdxUebernehmen);
      dataReader.SetValue(ref this._aktualisieren, IdxAktualisieren);
      dataReader.SetValue(ref this._medium, IdxMedium);
      dataReader.SetValue(ref this._anzeigen, IdxAnzeigen);
      dataReader.SetValue(ref this._wertsteigerung1, IdxWertsteigerung1);
      dataReader.SetValue(ref this._wertsteigerung2, IdxWertsteigerung2);
      dataReader.SetValue(ref this._sammlerSeparat, IdxSammlerSeparat);
      dataReader.SetValue(ref this._fPlanMasterID, IdxFPlanMasterID);
      dataReader.SetValue(ref this._kreditId, IdxKreditId);
      dataReader.SetValue(ref this._kreditTyp, IdxKreditTyp);
      dataReader.SetValue(ref this._kreditAuto, IdxKreditAuto);
      dataReader.SetValue(ref this._kreditZvId, IdxKreditZvId);
      dataReader.SetValue(ref this._kontoAktiv, IdxKontoAktiv);
      dataReader.SetValue(ref this._newOrder, IdxNewOrder);
      dataReader.SetValue(ref this._uRL, IdxURL);
      dataReader.SetValue(ref this._accountSetupData, IdxAccountSetupData);
      dataReader.SetValue(ref this._auszugOrdner, IdxAuszugOrdner);
      dataReader.SetValue(ref this._waehrungID, IdxWaehrungID);
      dataReader.SetValue(ref this._waehrungSymbol, IdxWaehrungSymbol);
      dataReader.SetValue(ref this._letzteKtoAuszugNr, IdxLetzteKtoAuszugNr);
      dataReader.SetValue(ref this._institutsMeldungMD5, IdxInstitutsMeldungMD5);
      dataReader.SetValue(ref this._autoBestandsabfrage, IdxAutoBestandsabfrage);
      dataReader.SetValue(ref this._gKInterneID, IdxGKInterneID);
      dataReader.SetValue(ref this._gKMaxBetrag, IdxGKMaxBetrag);
      dataReader.SetValue(ref this._gKLimit, IdxGKLimit);
      dataReader.SetValue(ref this._gKKartentyp, IdxGKKartentyp);
      dataReader.SetValue(ref this._shortCut, IdxShortCut);
      dataReader.SetValue(ref this._kennzeichnungID, IdxKennzeichnungID);
      dataReader.SetValue(ref this._erinnerungID, IdxErinnerungID);
      dataReader.SetValue(ref this._iBAN, IdxIBAN);
      dataReader.SetValue(ref this._bIC, IdxBIC);
      dataReader.SetValue(ref this._kontaktID, IdxKontaktID);
      dataReader.SetValue(ref this._hBCIName, IdxHBCIName);
      dataReader.SetValue(ref this._uAKeinBisDatum, IdxUAKeinBisDatum);
      dataReader.SetValue(ref this._aktualisierenBestand, IdxAktualisierenBestand);
      dataReader.SetValue(ref this._aktualisierenBoerse, IdxAktualisierenBoerse);
      dataReader.SetValue(ref this._bankKontonummer, IdxBankKontonummer);
      dataReader.SetValue(ref this._favorit, IdxFavorit);
      dataReader.SetValue(ref this._blob, IdxBlob);
      dataReader.SetValue(ref this._tANMedium, IdxTANMedium);
      dataReader.SetValue(ref this._sicherheitsfunktion, IdxSicherheitsfunktion);
      dataReader.SetValue(ref this._kontotickerAktiv, IdxKontotickerAktiv);
      dataReader.SetValue(ref this._bSEAktiv, IdxBSEAktiv);
      dataReader.SetValue(ref this._ignoreForBudget, IdxIgnoreForBudget);
      dataReader.SetValue(ref this._umsaetzeAmGrenztag, IdxUmsaetzeAmGrenztag);
      dataReader.SetValue(ref this._letzteAktualisierungAm, IdxLetzteAktualisierungAm);
      dataReader.SetValue(ref this._hBCIVersion, IdxHBCIVersion);
      dataReader.SetValue(ref this._sSMA_TimeStamp, IdxSSMA_TimeStamp);
      dataReader.SetValue(ref this._settings, IdxSettings);
      dataReader.SetValue(ref this._agreedServerBanking, IdxAgreedServerBanking);
      dataReader.SetValue(ref this._batchBooking, IdxBatchBooking);
      dataReader.SetValue(ref this._pinBezeichnung, IdxPinBezeichnung);
      dataReader.SetValue(ref this._ausgleichErstellen, IdxAusgleichErstellen);
      dataReader.SetValue(ref this._cID, IdxCID);
      dataReader.SetValue(ref this._handlePortfolioMethod, IdxHandlePortfolioMethod);
      dataReader.SetValue(ref this._handleDevisenMethod, IdxHandleDevisenMethod);
      dataReader.SetValue(ref this._creditorId, IdxCreditorId);
      dataReader.SetValue(ref this._gegenbuchungErzeugen, IdxGegenbuchungErzeugen);
      dataReader.SetValue(ref this._contactID, IdxContactID);
      dataReader.SetValue(ref this._additional, IdxAdditional);
      dataReader.SetValue(ref this._autoAccountStatementOption, IdxAutoAccountStatementOption);
      dataReader.SetValue(ref this._autoAccountStatementTime, IdxAutoAccountStatementTime);
      dataReader.SetValue(ref this._lastAutoAccountStatement, IdxLastAutoAccountStatement);
      dataReader.SetValue(ref this._fbGuid, IdxFbGuid);
      dataReader.SetValue(ref this._userBankname, IdxUserBankname);
      dataReader.SetValue(ref this._saldoDifferenceFutureBookings, IdxSaldoDifferenceFutureBookings);
      dataReader.SetValue(ref this._addNonBookedToProgrammSaldo, IdxAddNonBookedToProgrammSaldo);
    }
    #endregion

    #region ResetSetHook
    /// <summary>
    /// Each Reset method only nulls a cache field. For the sets whose getters appear below, the
    /// next read rebuilds the collection from the repository, and the matching ...SetNotNull
    /// property reports false until then.
    /// </summary>
    public void ResetAusgangskorbSet()
    {
      this._ausgangskorbSet = null;
    }

    public void ResetBSEBuchungSet()
    {
      this._bSEBuchungSet = null;
    }

    public void ResetBuchungGegenKontoIDSet()
    {
      this._buchungGegenKontoIDSet = null;
    }

    public void ResetBuchungKontoIDSet()
    {
      // After this reset, BuchungKontoIDSet queries Buchung by KontoID again on its next read,
      // which picks up rows that changed outside the cached collection.
      this._buchungKontoIDSet = null;
    }

    public void ResetDepotOrderSet()
    {
      this._depotOrderSet = null;
    }

    public void ResetDokumentZuordnungSet()
    {
      this._dokumentZuordnungSet = null;
    }

    public void ResetVertragZuordnungSet()
    {
      this._vertragZuordnungSet = null;
    }

    public void ResetGegenKontoSet()
    {
      this._gegenKontoSet = null;
    }

    public void ResetScreenParserSet()
    {
      this._screenParserSet = null;
    }

    public void ResetSteuerschaetzerSet()
    {
      this._steuerschaetzerSet = null;
    }

    public void ResetTerminZuGegenKontoIDSet()
    {
      this._terminZuGegenKontoIDSet = null;
    }

    public void ResetTerminZuKontoIDSet()
    {
      this._terminZuKontoIDSet = null;
    }

    public void ResetDepotOrderVerrechnungskonten()
    {
      this._depotOrderVerrechnungskonten = null;
    }

    public void ResetBestandsdepotOrderSet()
    {
      this._bestandsdepotOrderSet = null;
    }

    public void ResetSepaBankseitigeEmpfaengerSet()
    {
      this._sepaBankseitigeEmpfaengerSet = null;
    }
    #endregion

    #region NavigationsProperties
    /// <summary>
    /// Navigation to the required address. While no setter is running and a unit of work is
    /// attached, the cached address is reloaded whenever it is missing or its AdresseID differs
    /// from this account's AdresseID. For example, with a cached address 5 and AdresseID changed to
    /// 7, the next read calls GetById(7). Without a unit of work the cached or preloaded instance
    /// is returned unchanged.
    /// </summary>
    public virtual Adresse Adresse
    {
      get
      {
        if (!this.lockAdresse && this.UnitOfWork != null)
        {
          if (this._adresse == null
            || this._adresse.AdresseID != this.AdresseID)
          {
            int currentValue = this.AdresseID;
            this._adresse = this.GetRepository<Adresse>().GetById(currentValue);
          }
        }
        return this._adresse;
      }

      // The previous value is read through the getter, so it may first be loaded from the
      // repository. The comparison is by reference, so assigning a different instance with the
      // same ID still counts as a change.
      set
      {
        Adresse previous = this.Adresse;
        if (!ReferenceEquals(previous, value))
        {
          // While the lock is set, getter calls made during FixupAdresse or by property-changed
          // listeners return the just-assigned _adresse. They do not reload from an AdresseID that
          // may not match it yet.
          this.lockAdresse = true;
          try
          {
            // Edit tracking starts before the field is replaced. Then the fixup receives the old
            // address, and listeners are notified last, after the new state is in place.
            this.BeginEdit<Konto>(string.Empty);
            this._adresse = value;
            this.FixupAdresse(previous);
            this.OnPropertyChanged(null, "Adresse");
          }
          finally
          {
            // Releasing the lock in finally keeps a throwing fixup or listener from leaving the
            // getter stuck on its cached value.
            this.lockAdresse = false;
          }
        }
      }
    }

    /// <summary>
    /// Raw access to the backing field, with no repository load, edit tracking, fixup or
    /// notification. The Adresse getter keeps a value stored here only while its AdresseID equals
    /// this account's AdresseID, or while no unit of work is attached.
    /// </summary>
    public Adresse PreloadAdresse
    {
      get
      {
        return this._adresse;
      }
      set
      {
        this._adresse = value;
      }
    }

    /// <summary>
    /// Optional second address keyed by the nullable AdresseID2. When AdresseID2 is null, the
    /// comparison with the int AdresseID is always unequal, so the branch is entered, the cache is
    /// cleared and null is returned. A cached address therefore never survives a nulled key while a
    /// unit of work is attached.
    /// </summary>
    public virtual Adresse Adresse2
    {
      get
      {
        if (!this.lockAdresse2 && this.UnitOfWork != null)
        {
          if (this._adresse2 == null
            || this._adresse2.AdresseID != this.AdresseID2)
          {
            if (this.AdresseID2 == null)
            {
              this._adresse2 = null;
              return null;
            }

            // Safe to unwrap here because the null case returned above, so GetById always receives
            // an actual ID.
            int? currentValue = this.AdresseID2;
            this._adresse2 = this.GetRepository<Adresse>().GetById(currentValue.Value);
          }
        }
        return this._adresse2;
      }

      // Same sequence as the Adresse setter: read previous through the getter, lock, begin edit,
      // assign, fix up with the old address, notify, unlock.
      set
      {
        Adresse previous = this.Adresse2;
        if (!ReferenceEquals(previous, value))
        {
          this.lockAdresse2 = true;
          try
          {
            this.BeginEdit<Konto>(string.Empty);
            this._adresse2 = value;
            this.FixupAdresse2(previous);
            this.OnPropertyChanged(null, "Adresse2");
          }
          finally
          {
            this.lockAdresse2 = false;
          }
        }
      }
    }

    /// <summary>
    /// Bypasses loading and edit tracking like PreloadAdresse. A stored address stays in use only
    /// while its AdresseID matches AdresseID2.
    /// </summary>
    public Adresse PreloadAdresse2
    {
      get
      {
        return this._adresse2;
      }
      set
      {
        this._adresse2 = value;
      }
    }

    /// <summary>
    /// Reports whether the collection is already cached without creating it. Reading
    /// AusgangskorbSet itself would build and cache the collection.
    /// </summary>
    public bool AusgangskorbSetNotNull
    {
      get
      {
        return this._ausgangskorbSet != null;
      }
    }

    /// <summary>
    /// Built on first access and cached until ResetAusgangskorbSet. Without a unit of work an empty
    /// collection is still cached, so a unit of work attached later does not fill it until the set
    /// is reset.
    /// </summary>
    public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb> AusgangskorbSet
    {
      get
      {
        if (this._ausgangskorbSet == null)
        {
          FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb>();
          if (this.UnitOfWork != null)
          {
            IEntityRepository<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb> repos = this.GetRepository<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb>();
            // A saved account matches children by KontoID. An unsaved one has no usable ID, so it
            // picks children whose KontoID is still 0 and whose Konto is this instance, which are
            // the children linked in memory before saving.
            if (this.HasId())
            {
              var id = this.GetId();
              var liste = repos.Where(item => item.KontoID == id).ToList();
              // Uses true as the first Load flag, while the private preload overload passes false
              // for the same list shape.
              newSet.Load(liste, true, true, liste.Count);
            }
            else
            {
              var liste = repos.Where(item => item.KontoID == 0 && item.Konto == this).ToList();
              newSet.Load(liste, true, true, liste.Count);
            }
          }

          // The fixup handler is subscribed only after Load, so it reacts to later additions and
          // removals and not to the initial fill.
          newSet.CollectionChanged += this.FixupAusgangskorbSet;
          this._ausgangskorbSet = newSet;
        }
        return this._ausgangskorbSet;
      }
    }

    /// <summary>
    /// Installs an already fetched list as the cached set without querying and replaces any set
    /// cached before. It is the per-account callback for the static PreloadAusgangskorbSet.
    /// </summary>
    private void PreloadAusgangskorbSet(List<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb> liste)
    {
      FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb>();
      newSet.Load(liste, false, true, liste.Count);
      newSet.CollectionChanged += this.FixupAusgangskorbSet;
      this._ausgangskorbSet = newSet;
    }

    /// <summary>
    /// Fills AusgangskorbSet for many accounts through one PreloadDataAndNavProps run and returns
    /// that helper's result. The name strings identify master, detail and set, and the delegates
    /// tell it how to relate the two.
    /// </summary>
    public static int PreloadAusgangskorbSet(IUnitOfWork unitOfWork)
    {
      var preLoader = new PreloadDataAndNavProps<Konto, Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb, int?>();
      preLoader.UnitOfWork = unitOfWork;
      preLoader.NameMaster = "Konto";
      preLoader.NameDetail = "Ausgangskorb";
      preLoader.NameOfSet = "AusgangskorbSet";
      // Details are grouped by their KontoID. Details whose KontoID is null are excluded by
      // DetailMasterKeyNotNull and join no account.
      preLoader.DetailMasterKey = detail => detail.KontoID;
      preLoader.EqualFunc = (master, detail) => Equals(master.GetId(), detail.KontoID);
      // Gives the helper an ordering between a master's ID and a detail's key besides plain
      // equality. With a lifted comparison, an ID of 3 against a KontoID of 2 gives true, and
      // against null it gives false.
      preLoader.GreaterFunc = (master, detail) => master.GetId() > detail.KontoID;
      preLoader.DetailMasterKeyNotNull = detail => detail.KontoID != null;
      // The back-reference goes through PreloadKonto rather than Konto, so assigning it skips the
      // regular navigation setter.
      preLoader.SetNavPropFunc = (master, detail) => { detail.PreloadKonto = master; };
      preLoader.SetNavPropSetFunc = (master, details) => master.PreloadAusgangskorbSet(details);
      return preLoader.PreloadNavigationProperties();
    }

    public bool BSEBuchungSetNotNull
    {
      get
      {
        return this._bSEBuchungSet != null;
      }
    }

    /// <summary>
    /// Same lazy pattern as AusgangskorbSet, filled with BSEBuchung rows keyed by KontoID and
    /// cached until ResetBSEBuchungSet.
    /// </summary>
    public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung> BSEBuchungSet
    {
      get
      {
        if (this._bSEBuchungSet == null)
        {
          FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung>();
          if (this.UnitOfWork != null)
          {
            IEntityRepository<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung> repos = this.GetRepository<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung>();
            if (this.HasId())
            {
              var id = this.GetId();
              var liste = repos.Where(item => item.KontoID == id).ToList();
              newSet.Load(liste, true, true, liste.Count);
            }
            else
            {
              // An unsaved account collects BSE bookings that still carry KontoID 0 and already
              // point to this instance in memory.
              var liste = repos.Where(item => item.KontoID == 0 && item.Konto == this).ToList();
              newSet.Load(liste, true, true, liste.Count);
            }
          }

          newSet.CollectionChanged += this.FixupBSEBuchungSet;
          this._bSEBuchungSet = newSet;
        }
        return this._bSEBuchungSet;
      }
    }

    /// <summary>
    /// Preload callback for BSEBuchungSet. It wraps the given list and subscribes the fixup handler
    /// just like the lazy getter.
    /// </summary>
    private void PreloadBSEBuchungSet(List<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung> liste)
    {
      FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung>();
      newSet.Load(liste, false, true, liste.Count);
      newSet.CollectionChanged += this.FixupBSEBuchungSet;
      this._bSEBuchungSet = newSet;
    }

    /// <summary>
    /// Bulk preload of BSEBuchungSet using KontoID as the detail key and PreloadKonto for the
    /// back-reference.
    /// </summary>
    public static int PreloadBSEBuchungSet(IUnitOfWork unitOfWork)
    {
      var preLoader = new PreloadDataAndNavProps<Konto, Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung, int?>();
      preLoader.UnitOfWork = unitOfWork;
      preLoader.NameMaster = "Konto";
      preLoader.NameDetail = "BSEBuchung";
      preLoader.NameOfSet = "BSEBuchungSet";
      preLoader.DetailMasterKey = detail => detail.KontoID;
      preLoader.EqualFunc = (master, detail) => Equals(master.GetId(), detail.KontoID);
      preLoader.GreaterFunc = (master, detail) => master.GetId() > detail.KontoID;
      preLoader.DetailMasterKeyNotNull = detail => detail.KontoID != null;
      preLoader.SetNavPropFunc = (master, detail) => { detail.PreloadKonto = master; };
      preLoader.SetNavPropSetFunc = (master, details) => master.PreloadBSEBuchungSet(details);
      return preLoader.PreloadNavigationProperties();
    }

    public bool BuchungGegenKontoIDSetNotNull
    {
      get
      {
        return this._buchungGegenKontoIDSet != null;
      }
    }

    /// <summary>
    /// Bookings in which this account is the counter-account. Buchung rows reach Konto through two
    /// keys, and this set uses GegenkontoID, while BuchungKontoIDSet uses KontoID.
    /// </summary>
    public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung> BuchungGegenKontoIDSet
    {
      get
      {
        if (this._buchungGegenKontoIDSet == null)
        {
          FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung>();
          if (this.UnitOfWork != null)
          {
            IEntityRepository<Rendazo.MeinGeld.Services.PocoEntities.Buchung> repos = this.GetRepository<Rendazo.MeinGeld.Services.PocoEntities.Buchung>();
            if (this.HasId())
            {
              var id = this.GetId();
              var liste = repos.Where(item => item.GegenkontoID == id).ToList();
              newSet.Load(liste, true, true, liste.Count);
            }
            else
            {
              // An unsaved account falls back to bookings whose GegenkontoID is still 0 and whose
              // GegenKonto is this instance.
              var liste = repos.Where(item => item.GegenkontoID == 0 && item.GegenKonto == this).ToList();
              newSet.Load(liste, true, true, liste.Count);
            }
          }

          newSet.CollectionChanged += this.FixupBuchungGegenKontoIDSet;
          this._buchungGegenKontoIDSet = newSet;
        }
        return this._buchungGegenKontoIDSet;
      }
    }

    /// <summary>
    /// Preload callback for the counter-account bookings. It does not touch BuchungKontoIDSet.
    /// </summary>
    private void PreloadBuchungGegenKontoIDSet(List<Rendazo.MeinGeld.Services.PocoEntities.Buchung> liste)
    {
      FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung>();
      newSet.Load(liste, false, true, liste.Count);
      newSet.CollectionChanged += this.FixupBuchungGegenKontoIDSet;
      this._buchungGegenKontoIDSet = newSet;
    }

    /// <summary>
    /// Bulk preload keyed by GegenkontoID. Because SetNavPropFunc sets PreloadGegenKonto, a
    /// booking's own Konto reference stays untouched by this run.
    /// </summary>
    public static int PreloadBuchungGegenKontoIDSet(IUnitOfWork unitOfWork)
    {
      var preLoader = new PreloadDataAndNavProps<Konto, Rendazo.MeinGeld.Services.PocoEntities.Buchung, int?>();
      preLoader.UnitOfWork = unitOfWork;
      preLoader.NameMaster = "Konto";
      preLoader.NameDetail = "Buchung";
      preLoader.NameOfSet = "BuchungGegenKontoIDSet";
      preLoader.DetailMasterKey = detail => detail.GegenkontoID;
      preLoader.EqualFunc = (master, detail) => Equals(master.GetId(), detail.GegenkontoID);
      preLoader.GreaterFunc = (master, detail) => master.GetId() > detail.GegenkontoID;
      preLoader.DetailMasterKeyNotNull = detail => detail.GegenkontoID != null;
      preLoader.SetNavPropFunc = (master, detail) => { detail.PreloadGegenKonto = master; };
      preLoader.SetNavPropSetFunc = (master, details) => master.PreloadBuchungGegenKontoIDSet(details);
      return preLoader.PreloadNavigationProperties();
    }

    public bool BuchungKontoIDSetNotNull
    {
      get
      {
        return this._buchungKontoIDSet != null;
      }
    }

    /// <summary>
    /// Bookings that belong to this account through KontoID, loaded lazily and cached until
    /// ResetBuchungKontoIDSet.
    /// </summary>
    public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung> BuchungKontoIDSet
    {
      get
      {
        if (this._buchungKontoIDSet == null)
        {
          FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung>();
          if (this.UnitOfWork != null)
          {
            IEntityRepository<Rendazo.MeinGeld.Services.PocoEntities.Buchung> repos = this.GetRepository<Rendazo.MeinGeld.Services.PocoEntities.Buchung>();
            if (this.HasId())
            {
              var id = this.GetId();
              var liste = repos.Where(item => item.KontoID == id).ToList();
              newSet.Load(liste, true, true, liste.Count);
            }
            else
            {
              // An unsaved account matches bookings with KontoID 0 whose Konto is this instance.
              var liste = repos.Where(item => item.KontoID == 0 && item.Konto == this).ToList();
              newSet.Load(liste, true, true, liste.Count);
            }
          }

          newSet.CollectionChanged += this.FixupBuchungKontoIDSet;
          this._buchungKontoIDSet = newSet;
        }
        return this._buchungKontoIDSet;
      }
    }

    /// <summary>
    /// Wraps a given list of bookings as the cached BuchungKontoIDSet without any repository query
    /// and replaces any earlier set.
    /// </summary>
    private void PreloadBuchungKontoIDSet(List<Rendazo.MeinGeld.Services.PocoEntities.Buchung> liste)
    {
      FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung>();
      newSet.Load(liste, false, true, liste.Count);
      newSet.CollectionChanged += this.FixupBuchungKontoIDSet;
      this._buchungKontoIDSet = newSet;
    }
    #endregion
  }
}
