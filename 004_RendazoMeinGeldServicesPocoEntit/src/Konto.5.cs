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
    /// Copies one database row into the backing fields. Field setters and change notifications are
    /// bypassed, so loading a row does not count as an edit.
    /// </summary>
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      // Feldspalten ermitteln, falls noch nicht passiert.
      if (this.CFieldIdxDict == null)
      {
        this.InitFieldIdxDict(reader);
      }

      // Überschreibt die Feldwerte mit den Werten aus dem Datenbankobjekt
      PocoDataReader dataReader = new PocoDataReader(reader);
      dataReader.SetValue<int?>(ref this._kontoID, this.IdxKontoID);
      dataReader.SetValue<string>(ref this._kontotypID, this.IdxKontotypID);
      dataReader.SetValue<string>(ref this._bLZ, this.IdxBLZ);
      dataReader.SetValue<string>(ref this._kontonummer, this.IdxKontonummer);
      dataReader.SetValue<string>(ref this._kontoname, this.IdxKontoname);
      dataReader.SetValue<string>(ref this._kontowaehrung, this.IdxKontowaehrung);
      dataReader.SetValue<bool>(ref this._hBCIUnterkonto, this.IdxHBCIUnterkonto);
      dataReader.SetValue<int?>(ref this._adresseID, this.IdxAdresseID);
      dataReader.SetValue<int?>(ref this._adresseID2, this.IdxAdresseID2);
      dataReader.SetValue<decimal>(ref this._eroeffnungssaldo, this.IdxEroeffnungssaldo);
      dataReader.SetValue<decimal>(ref this._kontostand, this.IdxKontostand);
      dataReader.SetValue<string>(ref this._onlineZugang, this.IdxOnlineZugang);
      dataReader.SetValue<string>(ref this._onlineZeitraum, this.IdxOnlineZeitraum);
      dataReader.SetValue<string>(ref this._abgleichArt, this.IdxAbgleichArt);
      dataReader.SetValue<string>(ref this._abgleichGenauigkeit, this.IdxAbgleichGenauigkeit);
      dataReader.SetValue<DateTime>(ref this._saldoVom, this.IdxSaldoVom);
      dataReader.SetValue<DateTime>(ref this._lUAbfrage, this.IdxLUAbfrage);
      dataReader.SetValue<decimal>(ref this._bankkontostand, this.IdxBankkontostand);
      dataReader.SetValue<int?>(ref this._gegenkontoID, this.IdxGegenkontoID);
      dataReader.SetValue<int?>(ref this._zinskategorieID, this.IdxZinskategorieID);
      dataReader.SetValue<decimal>(ref this._dispolimit, this.IdxDispolimit);
      dataReader.SetValue<decimal>(ref this._dispozins, this.IdxDispozins);
      dataReader.SetValue<decimal>(ref this._habenZins, this.IdxHabenZins);
      dataReader.SetValue<decimal>(ref this._sollZins, this.IdxSollZins);
      dataReader.SetValue<decimal>(ref this._kontofuehrungsgebuehr, this.IdxKontofuehrungsgebuehr);
      dataReader.SetValue<decimal>(ref this._mwstVorgabe, this.IdxMwstVorgabe);
      dataReader.SetValue<decimal>(ref this._freistellungssumme, this.IdxFreistellungssumme);
      dataReader.SetValue<string>(ref this._kontobeschreibung, this.IdxKontobeschreibung);
      dataReader.SetValue<string>(ref this._verrechnungstyp, this.IdxVerrechnungstyp);
      dataReader.SetValue<string>(ref this._minMaxStatus, this.IdxMinMaxStatus);
      dataReader.SetValue<decimal>(ref this._max, this.IdxMax);
      dataReader.SetValue<decimal>(ref this._min, this.IdxMin);
      dataReader.SetValue<DateTime?>(ref this._vertragsabschluss, this.IdxVertragsabschluss);
      dataReader.SetValue<decimal>(ref this._laufzeit, this.IdxLaufzeit);
      dataReader.SetValue<string>(ref this._laufzeittyp, this.IdxLaufzeittyp);
      dataReader.SetValue<string>(ref this._zahlungshaeufigkeit, this.IdxZahlungshaeufigkeit);
      dataReader.SetValue<string>(ref this._kKHerausgeber, this.IdxKKHerausgeber);
      dataReader.SetValue<DateTime>(ref this._validbis, this.IdxValidbis);
      dataReader.SetValue<string>(ref this._notrufnummer, this.IdxNotrufnummer);
      dataReader.SetValue<decimal>(ref this._jahresgebuehr, this.IdxJahresgebuehr);
      dataReader.SetValue<decimal>(ref this._abhebungsgebuehrBetrag, this.IdxAbhebungsgebuehrBetrag);
      dataReader.SetValue<decimal>(ref this._abhebungsgebuehrProzent, this.IdxAbhebungsgebuehrProzent);
      dataReader.SetValue<decimal>(ref this._auslandsgebuehr, this.IdxAuslandsgebuehr);
      dataReader.SetValue<int>(ref this._abrechnungstag, this.IdxAbrechnungstag);
      dataReader.SetValue<decimal>(ref this._kreditAnlageBetrag, this.IdxKreditAnlageBetrag);
      dataReader.SetValue<string>(ref this._disagiotyp, this.IdxDisagiotyp);
      dataReader.SetValue<decimal>(ref this._disagio, this.IdxDisagio);
      dataReader.SetValue<decimal>(ref this._laufenderbetrag, this.IdxLaufenderbetrag);
      dataReader.SetValue<decimal>(ref this._teilauszahlungsgebuehr, this.IdxTeilauszahlungsgebuehr);
      dataReader.SetValue<string>(ref this._restzahlung, this.IdxRestzahlung);
      dataReader.SetValue<byte>(ref this._autoErzeugung, this.IdxAutoErzeugung);
      dataReader.SetValue<string>(ref this._verzinsungstyp, this.IdxVerzinsungstyp);
      dataReader.SetValue<DateTime>(ref this._verzinsungam, this.IdxVerzinsungam);
      dataReader.SetValue<bool>(ref this._hypothek, this.IdxHypothek);
      dataReader.SetValue<decimal>(ref this._kreditZinssteuer, this.IdxKreditZinssteuer);
      dataReader.SetValue<string>(ref this._kreditgebuehrtyp, this.IdxKreditgebuehrtyp);
      dataReader.SetValue<decimal>(ref this._kreditgebuehr, this.IdxKreditgebuehr);
      dataReader.SetValue<int?>(ref this._tilgungskategorieID, this.IdxTilgungskategorieID);
      dataReader.SetValue<DateTime>(ref this._vLWann, this.IdxVLWann);
      dataReader.SetValue<decimal>(ref this._vLBetrag, this.IdxVLBetrag);
      dataReader.SetValue<decimal>(ref this._vLZahlungam, this.IdxVLZahlungam);
      dataReader.SetValue<bool>(ref this._bestaetigung, this.IdxBestaetigung);
      dataReader.SetValue<int>(ref this._uebernehmen, this.IdxUebernehmen);
      dataReader.SetValue<DateTime>(ref this._aktualisieren, this.IdxAktualisieren);
      dataReader.SetValue<int>(ref this._medium, this.IdxMedium);
      dataReader.SetValue<string>(ref this._anzeigen, this.IdxAnzeigen);
      dataReader.SetValue<decimal>(ref this._wertsteigerung1, this.IdxWertsteigerung1);
      dataReader.SetValue<decimal>(ref this._wertsteigerung2, this.IdxWertsteigerung2);
      dataReader.SetValue<bool>(ref this._sammlerSeparat, this.IdxSammlerSeparat);
      dataReader.SetValue<int?>(ref this._fPlanMasterID, this.IdxFPlanMasterID);
      dataReader.SetValue<int?>(ref this._kreditId, this.IdxKreditId);
      dataReader.SetValue<byte>(ref this._kreditTyp, this.IdxKreditTyp);
      dataReader.SetValue<byte>(ref this._kreditAuto, this.IdxKreditAuto);
      dataReader.SetValue<int>(ref this._kreditZvId, this.IdxKreditZvId);
      dataReader.SetValue<int>(ref this._kontoAktiv, this.IdxKontoAktiv);
      dataReader.SetValue<int>(ref this._newOrder, this.IdxNewOrder);
      dataReader.SetValue<string>(ref this._uRL, this.IdxURL);
      dataReader.SetValue<string>(ref this._accountSetupData, this.IdxAccountSetupData);
      dataReader.SetValue<string>(ref this._auszugOrdner, this.IdxAuszugOrdner);
      dataReader.SetValue<int?>(ref this._waehrungID, this.IdxWaehrungID);
      dataReader.SetValue<string>(ref this._waehrungSymbol, this.IdxWaehrungSymbol);
      dataReader.SetValue<int>(ref this._letzteKtoAuszugNr, this.IdxLetzteKtoAuszugNr);
      dataReader.SetValue<string>(ref this._institutsMeldungMD5, this.IdxInstitutsMeldungMD5);
      dataReader.SetValue<bool>(ref this._autoBestandsabfrage, this.IdxAutoBestandsabfrage);
      dataReader.SetValue<int>(ref this._gKInterneID, this.IdxGKInterneID);
      dataReader.SetValue<decimal>(ref this._gKMaxBetrag, this.IdxGKMaxBetrag);
      dataReader.SetValue<int>(ref this._gKLimit, this.IdxGKLimit);
      dataReader.SetValue<int>(ref this._gKKartentyp, this.IdxGKKartentyp);
      dataReader.SetValue<string>(ref this._shortCut, this.IdxShortCut);
      dataReader.SetValue<int?>(ref this._kennzeichnungID, this.IdxKennzeichnungID);
      dataReader.SetValue<int?>(ref this._erinnerungID, this.IdxErinnerungID);
      dataReader.SetValue<string>(ref this._iBAN, this.IdxIBAN);
      dataReader.SetValue<string>(ref this._bIC, this.IdxBIC);
      dataReader.SetValue<int?>(ref this._kontaktID, this.IdxKontaktID);
      dataReader.SetValue<string>(ref this._hBCIName, this.IdxHBCIName);
      dataReader.SetValue<DateTime>(ref this._uAKeinBisDatum, this.IdxUAKeinBisDatum);
      dataReader.SetValue<bool>(ref this._aktualisierenBestand, this.IdxAktualisierenBestand);
      dataReader.SetValue<bool>(ref this._aktualisierenBoerse, this.IdxAktualisierenBoerse);
      dataReader.SetValue<string>(ref this._bankKontonummer, this.IdxBankKontonummer);
      dataReader.SetValue<bool>(ref this._favorit, this.IdxFavorit);
      dataReader.SetValue<byte[]>(ref this._blob, this.IdxBlob);
      dataReader.SetValue<int?>(ref this._tANMedium, this.IdxTANMedium);
      dataReader.SetValue<byte>(ref this._sicherheitsfunktion, this.IdxSicherheitsfunktion);
      dataReader.SetValue<bool>(ref this._kontotickerAktiv, this.IdxKontotickerAktiv);
      dataReader.SetValue<bool>(ref this._bSEAktiv, this.IdxBSEAktiv);
      dataReader.SetValue<bool>(ref this._ignoreForBudget, this.IdxIgnoreForBudget);
      dataReader.SetValue<string>(ref this._umsaetzeAmGrenztag, this.IdxUmsaetzeAmGrenztag);
      dataReader.SetValue<DateTime?>(ref this._letzteAktualisierungAm, this.IdxLetzteAktualisierungAm);
      dataReader.SetValue<int?>(ref this._hBCIVersion, this.IdxHBCIVersion);
      dataReader.SetValue<byte[]>(ref this._sSMA_TimeStamp, this.IdxSSMA_TimeStamp);
      dataReader.SetValue<string>(ref this._settings, this.IdxSettings);
      dataReader.SetValue<int?>(ref this._agreedServerBanking, this.IdxAgreedServerBanking);
      dataReader.SetValue<bool>(ref this._batchBooking, this.IdxBatchBooking);
      dataReader.SetValue<string>(ref this._pinBezeichnung, this.IdxPinBezeichnung);
      dataReader.SetValue<bool>(ref this._ausgleichErstellen, this.IdxAusgleichErstellen);
      dataReader.SetValue<string>(ref this._cID, this.IdxCID);
      dataReader.SetValue<string>(ref this._handlePortfolioMethod, this.IdxHandlePortfolioMethod);
      dataReader.SetValue<string>(ref this._handleDevisenMethod, this.IdxHandleDevisenMethod);
      dataReader.SetValue<string>(ref this._creditorId, this.IdxCreditorId);
      dataReader.SetValue<bool>(ref this._gegenbuchungErzeugen, this.IdxGegenbuchungErzeugen);
      dataReader.SetValue<int?>(ref this._contactID, this.IdxContactID);
      dataReader.SetValue<string>(ref this._additional, this.IdxAdditional);
      dataReader.SetValue<int>(ref this._autoAccountStatementOption, this.IdxAutoAccountStatementOption);
      dataReader.SetValue<DateTime?>(ref this._autoAccountStatementTime, this.IdxAutoAccountStatementTime);
      dataReader.SetValue<DateTime?>(ref this._lastAutoAccountStatement, this.IdxLastAutoAccountStatement);
      dataReader.SetValue<int?>(ref this._fbGuid, this.IdxFbGuid);
      dataReader.SetValue<string>(ref this._userBankname, this.IdxUserBankname);
      dataReader.SetValue<bool>(ref this._saldoDifferenceFutureBookings, this.IdxSaldoDifferenceFutureBookings);
      dataReader.SetValue<bool>(ref this._addNonBookedToProgrammSaldo, this.IdxAddNonBookedToProgrammSaldo);
    }
    #endregion

    #region ResetSetHook
    /// <summary>
    /// Dropping a cached set to null makes the next access of the matching set property query the
    /// repository again. The same holds for every Reset method below. Use them after related rows
    /// were changed outside this instance.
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
    /// Lazily loaded address. The cache is kept only while its AdresseID matches this account's
    /// AdresseID, so changing the foreign key makes the next read fetch the new record.
    /// </summary>
    public virtual Adresse Adresse
    {
      get
      {
        // The lock is set while the setter runs, so reads during fixup return the field as it is
        // instead of reloading from the key. Without a unit of work the cached value is returned
        // unchanged, possibly null.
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

      set
      {
        // The old value is read through the getter, so it may be loaded first. FixupAdresse needs
        // the real previous instance to detach it.
        Adresse previous = this.Adresse;
        // Assigning the same instance does nothing, so no edit is started and no change is raised.
        if (!ReferenceEquals(previous, value))
        {
          this.lockAdresse = true;
          try
          {
            // BeginEdit runs before the field changes, so the edit state is opened while the old
            // value is still in place.
            this.BeginEdit<Konto>(string.Empty);
            this._adresse = value;
            this.FixupAdresse(previous);
            this.OnPropertyChanged(null, "Adresse");
          }
          finally
          {
            this.lockAdresse = false;
          }
        }
      }
    }

    /// <summary>
    /// Reads and writes the backing field directly, with no loading, fixup, edit or notification.
    /// It is meant for bulk preloading, where the related side is set up by the caller.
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
    /// Same caching rule as Adresse, but the second address key is nullable.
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
            // A null key clears any stale cached address and returns null without querying, since
            // GetById needs a value.
            if (this.AdresseID2 == null)
            {
              this._adresse2 = null;
              return null;
            }

            int? currentValue = this.AdresseID2;
            this._adresse2 = this.GetRepository<Adresse>().GetById(currentValue.Value);
          }
        }
        return this._adresse2;
      }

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
    /// Direct access to the second address field, with the same bypass as PreloadAdresse.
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
    /// Tells whether the outbox set is already loaded, without triggering the query the property
    /// would run.
    /// </summary>
    public bool AusgangskorbSetNotNull
    {
      get
      {
        return this._ausgangskorbSet != null;
      }
    }

    /// <summary>
    /// Loaded on first access and then cached until ResetAusgangskorbSet. Without a unit of work an
    /// empty set is cached, and later reads will not query even after a unit of work is attached.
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
            // A saved account is matched by its id.
            if (this.HasId())
            {
              var id = this.GetId();
              var liste = repos.Where(item => item.KontoID == id).ToList();
              newSet.Load(liste, true, true, liste.Count);
            }
            else
            {
              // An unsaved account has no id yet, so rows are matched by a zero key plus a
              // reference to this very instance. This finds related entries created in memory
              // before saving.
              var liste = repos.Where(item => item.KontoID == 0 && item.Konto == this).ToList();
              newSet.Load(liste, true, true, liste.Count);
            }
          }

          // The handler is attached only after Load, so the initial fill is not passed to the
          // fixup handler. Only later additions and removals are fixed up.
          newSet.CollectionChanged += this.FixupAusgangskorbSet;
          this._ausgangskorbSet = newSet;
        }
        return this._ausgangskorbSet;
      }
    }

    /// <summary>
    /// Installs a set built from rows fetched in bulk. The first Load argument is false here,
    /// whereas the lazy getter passes true.
    /// </summary>
    private void PreloadAusgangskorbSet(List<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb> liste)
    {
      FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb>();
      newSet.Load(liste, false, true, liste.Count);
      newSet.CollectionChanged += this.FixupAusgangskorbSet;
      this._ausgangskorbSet = newSet;
    }

    /// <summary>
    /// Loads all outbox entries for all accounts in one pass and wires both directions: each
    /// entry's Konto and each account's set. It returns the result of PreloadNavigationProperties.
    /// </summary>
    public static int PreloadAusgangskorbSet(IUnitOfWork unitOfWork)
    {
      var preLoader = new PreloadDataAndNavProps<Konto, Rendazo.MeinGeld.Services.PocoEntities.Ausgangskorb, int?>();
      preLoader.UnitOfWork = unitOfWork;
      preLoader.NameMaster = "Konto";
      preLoader.NameDetail = "Ausgangskorb";
      preLoader.NameOfSet = "AusgangskorbSet";
      // The detail key is nullable. Entries with a null KontoID are filtered out by
      // DetailMasterKeyNotNull and never attached to any account.
      preLoader.DetailMasterKey = detail => detail.KontoID;
      preLoader.EqualFunc = (master, detail) => Equals(master.GetId(), detail.KontoID);
      // The comparison is lifted over int?, so it is false when either side is null.
      preLoader.GreaterFunc = (master, detail) => master.GetId() > detail.KontoID;
      preLoader.DetailMasterKeyNotNull = detail => detail.KontoID != null;
      // PreloadKonto is used, so the detail's back reference is set without edit tracking or
      // notifications.
      preLoader.SetNavPropFunc = (master, detail) => { detail.PreloadKonto = master; };
      preLoader.SetNavPropSetFunc = (master, details) => master.PreloadAusgangskorbSet(details);
      return preLoader.PreloadNavigationProperties();
    }

    /// <summary>
    /// Tells whether the statement postings are loaded, without querying.
    /// </summary>
    public bool BSEBuchungSetNotNull
    {
      get
      {
        return this._bSEBuchungSet != null;
      }
    }

    /// <summary>
    /// Same lazy loading and caching rules as AusgangskorbSet, keyed by BSEBuchung.KontoID.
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
              // An unsaved account matches only postings with a zero key that reference this
              // instance.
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
    /// Bulk-preload counterpart of BSEBuchungSet, installed without the lazy query.
    /// </summary>
    private void PreloadBSEBuchungSet(List<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung> liste)
    {
      FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.BSEBuchung>();
      newSet.Load(liste, false, true, liste.Count);
      newSet.CollectionChanged += this.FixupBSEBuchungSet;
      this._bSEBuchungSet = newSet;
    }

    /// <summary>
    /// Preloads statement postings for all accounts. Postings with a null KontoID stay unassigned.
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

    /// <summary>
    /// Tells whether the bookings that name this account as counter account are loaded.
    /// </summary>
    public bool BuchungGegenKontoIDSetNotNull
    {
      get
      {
        return this._buchungGegenKontoIDSet != null;
      }
    }

    /// <summary>
    /// These are bookings where this account is the counter account. The match is on GegenkontoID
    /// and GegenKonto, not KontoID, so a booking between two accounts appears in the counter set of
    /// one and the KontoID set of the other.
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
              // For an unsaved account, matching is by a zero GegenkontoID plus a GegenKonto
              // reference to this instance.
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
    /// Bulk-preload counterpart of BuchungGegenKontoIDSet.
    /// </summary>
    private void PreloadBuchungGegenKontoIDSet(List<Rendazo.MeinGeld.Services.PocoEntities.Buchung> liste)
    {
      FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung> newSet = new FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Buchung>();
      newSet.Load(liste, false, true, liste.Count);
      newSet.CollectionChanged += this.FixupBuchungGegenKontoIDSet;
      this._buchungGegenKontoIDSet = newSet;
    }

    /// <summary>
    /// Preloads bookings by counter account. Each booking's PreloadGegenKonto is set, not its
    /// Konto, so running this does not fill BuchungKontoIDSet.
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

    /// <summary>
    /// Tells whether the bookings owned via KontoID are loaded.
    /// </summary>
    public bool BuchungKontoIDSetNotNull
    {
      get
      {
        return this._buchungKontoIDSet != null;
      }
    }

    /// <summary>
    /// These are bookings whose KontoID is this account. They are cached separately from the
    /// counter-account set and reset with ResetBuchungKontoIDSet.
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
              // For an unsaved account, only bookings with a zero key that reference this instance
              // through Konto are found.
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
    /// Installs preloaded bookings for the KontoID side, with the fixup handler attached after the
    /// fill.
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
