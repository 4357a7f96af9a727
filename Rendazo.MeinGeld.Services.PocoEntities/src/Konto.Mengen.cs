/*
 * Gives an account lazily loaded collections of the records that point to it by foreign key:
 * screen parsers, Steuerschaetzer entries, Termin records (once through KontoID and once through
 * GegenkontoID), depot orders that use it as settlement account, Bestandsdepot orders and SEPA
 * payees. Each collection getter queries its repository through the account's unit of work on
 * first access and caches the result in a backing field. The static preload methods instead load
 * all masters and details in one batch and install the finished collections through the private
 * Preload overloads, so later getter calls skip the query. Each NotNull property reports whether a
 * collection is already cached without starting a load.
 */
using System;
using System.Linq;
using Rendazo.Banking.Adapter.Interfaces;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces;
using Rendazo.MeinGeld.Services.Base.Exceptions;
using Rendazo.MeinGeld.Services.Base.Logging;
using Rendazo.MeinGeld.Services.Base.MeinGeldSystemInfo;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities {
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Bankkonto das vom Programm verwaltet wird.
    /// </summary>
    public partial class Konto : KontoBase, IPrognoseKonto, IPocoWithDocument, IBankAccount, IKontoPlain
    {
        #region Navigation Properties

        /// <summary>
        /// Built once and cached: the first read fills the collection from the repository, and
        /// every later read returns that same instance, even if the database has changed since.
        /// </summary>
        public virtual FixupCollection<ScreenParser> ScreenParserSet
        {
            get
            {
                // A cached collection, including an empty one, is never rebuilt here; only the
                // private preload overload replaces it.
                if (this._screenParserSet == null)
                {
                    var fuCol = new FixupCollection<ScreenParser>();

                    // Without a unit of work the collection is cached empty and stays empty, even
                    // if a unit of work is assigned later.
                    if (this.UnitOfWork != null)
                    {
                        var detailRepos = this.GetRepository<ScreenParser>();

                        if (this.HasId())
                        {
                            var id = this.GetId();

                            // For a stored account, for example one with id 7, this selects every
                            // screen parser whose KontoID is 7.
                            var detailList = detailRepos.Where(item => item.KontoID == id).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                        else
                        {
                            // An account without an id can only match details whose key is still 0
                            // and whose navigation property refers to this very object, so parsers
                            // tied to another unsaved account are not picked up.
                            var detailList = detailRepos.Where(item => item.KontoID == 0 && item.Konto == this).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                    }

                    // Subscribed only after Load, so any change notifications raised while filling
                    // the collection do not reach the fixup handler.
                    fuCol.CollectionChanged += this.FixupScreenParserSet;

                    this._screenParserSet = fuCol;
                }

                return this._screenParserSet;
            }
        }

        /// <summary>
        /// Called by the batch preload with the details already matched to this account; it
        /// replaces the cached collection, so the getter returns this list without querying.
        /// </summary>
        private void PreloadScreenParserSet(List<ScreenParser> liste)
        {
            var fuCol = new FixupCollection<ScreenParser>();
            // The first flag is false here, while the getter's lazy path passes true; the other
            // arguments match.
            fuCol.Load(liste, false, true, liste.Count);
            fuCol.CollectionChanged += this.FixupScreenParserSet;
            this._screenParserSet = fuCol;
        }

        /// <summary>
        /// Loads all accounts and screen parsers in one pass and attaches each parser list to its
        /// account, returning the result of PreloadNavigationProperties.
        /// </summary>
        public static int PreloadScreenParserSet(IUnitOfWork unitOfWork)
        {
            var preLoadData = new PreloadDataAndNavProps<Konto, ScreenParser, int?>();
            preLoadData.UnitOfWork = unitOfWork;
            preLoadData.NameMaster = "Konto";
            preLoadData.NameDetail = "ScreenParser";
            preLoadData.NameOfSet = "ScreenParserSet";
            // The detail's foreign key that PreloadNavigationProperties groups details by.
            preLoadData.DetailMasterKey = detail => detail.KontoID;
            // Equal and greater comparisons between an account id and a detail key; with the
            // nullable key a null KontoID makes both comparisons false.
            preLoadData.EqualFunc = ((master, detail) => master.GetId() == detail.KontoID);
            preLoadData.GreaterFunc = ((master, detail) => master.GetId() > detail.KontoID);
            // Details with a null KontoID are filtered out, so they end up in no account's
            // collection.
            preLoadData.DetailMasterKeyNotNull = detail => detail.KontoID != null;
            // Sets each detail's back reference to its account during the batch, without going
            // through the normal Konto setter.
            preLoadData.SetNavPropFunc = ((master, detail) => detail.PreloadKonto = master);
            // Hands each account its collected list, which the private overload installs as the
            // cached collection.
            preLoadData.SetNavPropSetFunc = ((master, details) => master.PreloadScreenParserSet(details));
            return preLoadData.PreloadNavigationProperties();
        }

        /// <summary>
        /// Lets callers check whether the collection is cached; reading SteuerschaetzerSet itself
        /// would trigger a repository query.
        /// </summary>
        public bool SteuerschaetzerSetNotNull
        {
            get { return this._steuerschaetzerSet != null; }
        }

        /// <summary>
        /// Same lazy pattern as ScreenParserSet, keyed by Steuerschaetzer.KontoID and cached in its
        /// own backing field.
        /// </summary>
        public virtual FixupCollection<Steuerschaetzer> SteuerschaetzerSet
        {
            get
            {
                if (this._steuerschaetzerSet == null)
                {
                    var fuCol = new FixupCollection<Steuerschaetzer>();

                    if (this.UnitOfWork != null)
                    {
                        var detailRepos = this.GetRepository<Steuerschaetzer>();

                        if (this.HasId())
                        {
                            var id = this.GetId();

                            // Matches saved Steuerschaetzer rows by this account's id.
                            var detailList = detailRepos.Where(item => item.KontoID == id).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                        else
                        {
                            // For an unsaved account, only entries with key 0 that reference this
                            // instance are taken.
                            var detailList = detailRepos.Where(item => item.KontoID == 0 && item.Konto == this).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                    }

                    fuCol.CollectionChanged += this.FixupSteuerschaetzerSet;

                    this._steuerschaetzerSet = fuCol;
                }

                return this._steuerschaetzerSet;
            }
        }

        /// <summary>
        /// Installs a batch-loaded list as the cached collection, with the same fixup handler the
        /// getter attaches.
        /// </summary>
        private void PreloadSteuerschaetzerSet(List<Steuerschaetzer> liste)
        {
            var fuCol = new FixupCollection<Steuerschaetzer>();
            fuCol.Load(liste, false, true, liste.Count);
            fuCol.CollectionChanged += this.FixupSteuerschaetzerSet;
            this._steuerschaetzerSet = fuCol;
        }

        /// <summary>
        /// Batch preload for Steuerschaetzer, configured the same way as for screen parsers and
        /// keyed by KontoID.
        /// </summary>
        public static int PreloadSteuerschaetzerSet(IUnitOfWork unitOfWork)
        {
            var preLoadData = new PreloadDataAndNavProps<Konto, Steuerschaetzer, int?>();
            preLoadData.UnitOfWork = unitOfWork;
            preLoadData.NameMaster = "Konto";
            preLoadData.NameDetail = "Steuerschaetzer";
            preLoadData.NameOfSet = "SteuerschaetzerSet";
            preLoadData.DetailMasterKey = detail => detail.KontoID;
            preLoadData.EqualFunc = ((master, detail) => master.GetId() == detail.KontoID);
            preLoadData.GreaterFunc = ((master, detail) => master.GetId() > detail.KontoID);
            // Entries with a null KontoID are left out of every account's collection.
            preLoadData.DetailMasterKeyNotNull = detail => detail.KontoID != null;
            preLoadData.SetNavPropFunc = ((master, detail) => detail.PreloadKonto = master);
            preLoadData.SetNavPropSetFunc = ((master, details) => master.PreloadSteuerschaetzerSet(details));
            return preLoadData.PreloadNavigationProperties();
        }

        /// <summary>
        /// True once the counter-account Termin collection is cached, whether by lazy load or by
        /// preload.
        /// </summary>
        public bool TerminZuGegenKontoIDSetNotNull
        {
            get { return this._terminZuGegenKontoIDSet != null; }
        }

        /// <summary>
        /// Termin records that name this account as counter-account through GegenkontoID; a Termin
        /// with KontoID 3 and GegenkontoID 5 appears here for account 5 and in TerminZuKontoIDSet
        /// for account 3.
        /// </summary>
        public virtual FixupCollection<Termin> TerminZuGegenKontoIDSet
        {
            get
            {
                if (this._terminZuGegenKontoIDSet == null)
                {
                    var fuCol = new FixupCollection<Termin>();

                    if (this.UnitOfWork != null)
                    {
                        var detailRepos = this.GetRepository<Termin>();

                        if (this.HasId())
                        {
                            var id = this.GetId();

                            // Filters on GegenkontoID, not KontoID, which separates this
                            // collection from TerminZuKontoIDSet.
                            var detailList = detailRepos.Where(item => item.GegenkontoID == id).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                        else
                        {
                            // An unsaved account matches Termin records with GegenkontoID 0 whose
                            // GegenKonto refers to this instance.
                            var detailList = detailRepos.Where(item => item.GegenkontoID == 0 && item.GegenKonto == this).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                    }

                    // Its own fixup handler, separate from the one for TerminZuKontoIDSet, so
                    // changes here concern the counter-account side.
                    fuCol.CollectionChanged += this.FixupTerminZuGegenKontoIDSet;

                    this._terminZuGegenKontoIDSet = fuCol;
                }

                return this._terminZuGegenKontoIDSet;
            }
        }

        /// <summary>
        /// Installs the preloaded counter-account Termin list into the cached field.
        /// </summary>
        private void PreloadTerminZuGegenKontoIDSet(List<Termin> liste)
        {
            var fuCol = new FixupCollection<Termin>();
            fuCol.Load(liste, false, true, liste.Count);
            fuCol.CollectionChanged += this.FixupTerminZuGegenKontoIDSet;
            this._terminZuGegenKontoIDSet = fuCol;
        }

        /// <summary>
        /// Batch preload over the GegenkontoID relation of Termin.
        /// </summary>
        public static int PreloadTerminZuGegenKontoIDSet(IUnitOfWork unitOfWork)
        {
            var preLoadData = new PreloadDataAndNavProps<Konto, Termin, int?>();
            preLoadData.UnitOfWork = unitOfWork;
            preLoadData.NameMaster = "Konto";
            preLoadData.NameDetail = "Termin";
            preLoadData.NameOfSet = "TerminZuGegenKontoIDSet";
            // Grouping, comparisons and the null filter all use GegenkontoID, so Termin records
            // without a counter-account are skipped.
            preLoadData.DetailMasterKey = detail => detail.GegenkontoID;
            preLoadData.EqualFunc = ((master, detail) => master.GetId() == detail.GegenkontoID);
            preLoadData.GreaterFunc = ((master, detail) => master.GetId() > detail.GegenkontoID);
            preLoadData.DetailMasterKeyNotNull = detail => detail.GegenkontoID != null;
            // Sets PreloadGegenKonto, not PreloadKonto, because the relation being filled is the
            // counter-account one.
            preLoadData.SetNavPropFunc = ((master, detail) => detail.PreloadGegenKonto = master);
            preLoadData.SetNavPropSetFunc = ((master, details) => master.PreloadTerminZuGegenKontoIDSet(details));
            return preLoadData.PreloadNavigationProperties();
        }

        /// <summary>
        /// True once the Termin collection keyed by KontoID is cached.
        /// </summary>
        public bool TerminZuKontoIDSetNotNull
        {
            get { return this._terminZuKontoIDSet != null; }
        }

        /// <summary>
        /// Termin records whose KontoID is this account, loaded and cached like the other
        /// collections.
        /// </summary>
        public virtual FixupCollection<Termin> TerminZuKontoIDSet
        {
            get
            {
                if (this._terminZuKontoIDSet == null)
                {
                    var fuCol = new FixupCollection<Termin>();

                    if (this.UnitOfWork != null)
                    {
                        var detailRepos = this.GetRepository<Termin>();

                        if (this.HasId())
                        {
                            var id = this.GetId();

                            // For account id 7 this selects Termin records with KontoID 7,
                            // whatever their GegenkontoID.
                            var detailList = detailRepos.Where(item => item.KontoID == id).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                        else
                        {
                            var detailList = detailRepos.Where(item => item.KontoID == 0 && item.Konto == this).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                    }

                    fuCol.CollectionChanged += this.FixupTerminZuKontoIDSet;

                    this._terminZuKontoIDSet = fuCol;
                }

                return this._terminZuKontoIDSet;
            }
        }

        private void PreloadTerminZuKontoIDSet(List<Termin> liste)
        {
            var fuCol = new FixupCollection<Termin>();
            fuCol.Load(liste, false, true, liste.Count);
            fuCol.CollectionChanged += this.FixupTerminZuKontoIDSet;
            this._terminZuKontoIDSet = fuCol;
        }

        /// <summary>
        /// Batch preload over the KontoID relation of Termin, filling TerminZuKontoIDSet on each
        /// account.
        /// </summary>
        public static int PreloadTerminZuKontoIDSet(IUnitOfWork unitOfWork)
        {
            var preLoadData = new PreloadDataAndNavProps<Konto, Termin, int?>();
            preLoadData.UnitOfWork = unitOfWork;
            preLoadData.NameMaster = "Konto";
            preLoadData.NameDetail = "Termin";
            preLoadData.NameOfSet = "TerminZuKontoIDSet";
            preLoadData.DetailMasterKey = detail => detail.KontoID;
            preLoadData.EqualFunc = ((master, detail) => master.GetId() == detail.KontoID);
            preLoadData.GreaterFunc = ((master, detail) => master.GetId() > detail.KontoID);
            // Unlike the other preloads, this filter accepts every detail and excludes none by
            // key.
            preLoadData.DetailMasterKeyNotNull = detail => true;
            // Sets the Termin back reference to its account during the batch.
            preLoadData.SetNavPropFunc = ((master, detail) => detail.PreloadKonto = master);
            preLoadData.SetNavPropSetFunc = ((master, details) => master.PreloadTerminZuKontoIDSet(details));
            return preLoadData.PreloadNavigationProperties();
        }

        /// <summary>
        /// Reports whether the settlement-account orders are cached without loading them.
        /// </summary>
        public bool DepotOrderVerrechnungskontenNotNull
        {
            get { return this._depotOrderVerrechnungskonten != null; }
        }

        /// <summary>
        /// Depot orders whose VerrechnungskontoID is this account, loaded and cached on first
        /// access.
        /// </summary>
        public virtual FixupCollection<DepotOrder> DepotOrderVerrechnungskonten
        {
            get
            {
                if (this._depotOrderVerrechnungskonten == null)
                {
                    var fuCol = new FixupCollection<DepotOrder>();

                    if (this.UnitOfWork != null)
                    {
                        var detailRepos = this.GetRepository<DepotOrder>();

                        if (this.HasId())
                        {
                            var id = this.GetId();

                            // Matches on VerrechnungskontoID, so only orders settled through this
                            // account are returned.
                            var detailList = detailRepos.Where(item => item.VerrechnungskontoID == id).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                        else
                        {
                            // For an unsaved account, orders with VerrechnungskontoID 0 whose
                            // Verrechnungskonto refers to this instance.
                            var detailList = detailRepos.Where(item => item.VerrechnungskontoID == 0 && item.Verrechnungskonto == this).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                    }

                    fuCol.CollectionChanged += this.FixupDepotOrderVerrechnungskonten;

                    this._depotOrderVerrechnungskonten = fuCol;
                }

                return this._depotOrderVerrechnungskonten;
            }
        }

        /// <summary>
        /// Installs the preloaded list of settlement-account orders as the cached collection.
        /// </summary>
        private void PreloadDepotOrderVerrechnungskonten(List<DepotOrder> liste)
        {
            var fuCol = new FixupCollection<DepotOrder>();
            fuCol.Load(liste, false, true, liste.Count);
            fuCol.CollectionChanged += this.FixupDepotOrderVerrechnungskonten;
            this._depotOrderVerrechnungskonten = fuCol;
        }

        /// <summary>
        /// Batch preload for depot orders, keyed by VerrechnungskontoID.
        /// </summary>
        public static int PreloadDepotOrderVerrechnungskonten(IUnitOfWork unitOfWork)
        {
            var preLoadData = new PreloadDataAndNavProps<Konto, DepotOrder, int?>();
            preLoadData.UnitOfWork = unitOfWork;
            preLoadData.NameMaster = "Konto";
            preLoadData.NameDetail = "DepotOrder";
            preLoadData.NameOfSet = "DepotOrderVerrechnungskonten";
            preLoadData.DetailMasterKey = detail => detail.VerrechnungskontoID;
            preLoadData.EqualFunc = ((master, detail) => master.GetId() == detail.VerrechnungskontoID);
            preLoadData.GreaterFunc = ((master, detail) => master.GetId() > detail.VerrechnungskontoID);
            // Orders with a null VerrechnungskontoID are left out of every account's collection.
            preLoadData.DetailMasterKeyNotNull = detail => detail.VerrechnungskontoID != null;
            // Sets PreloadVerrechnungskonto on each order to the matched account.
            preLoadData.SetNavPropFunc = ((master, detail) => detail.PreloadVerrechnungskonto = master);
            preLoadData.SetNavPropSetFunc = ((master, details) => master.PreloadDepotOrderVerrechnungskonten(details));
            return preLoadData.PreloadNavigationProperties();
        }

        /// <summary>
        /// True once BestandsdepotOrderSet has been built or preloaded.
        /// </summary>
        public bool BestandsdepotOrderSetNotNull
        {
            get { return this._bestandsdepotOrderSet != null; }
        }

        /// <summary>
        /// Bestandsdepot orders whose KontoID is this account, with the same lazy load and caching
        /// as the other collections.
        /// </summary>
        public virtual FixupCollection<BestandsdepotOrder> BestandsdepotOrderSet
        {
            get
            {
                if (this._bestandsdepotOrderSet == null)
                {
                    var fuCol = new FixupCollection<BestandsdepotOrder>();

                    if (this.UnitOfWork != null)
                    {
                        var detailRepos = this.GetRepository<BestandsdepotOrder>();

                        if (this.HasId())
                        {
                            var id = this.GetId();

                            // Selects orders with this account's id as KontoID.
                            var detailList = detailRepos.Where(item => item.KontoID == id).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                        else
                        {
                            // An unsaved account takes only orders with KontoID 0 that reference
                            // this instance.
                            var detailList = detailRepos.Where(item => item.KontoID == 0 && item.Konto == this).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                    }

                    fuCol.CollectionChanged += this.FixupBestandsdepotOrderSet;

                    this._bestandsdepotOrderSet = fuCol;
                }

                return this._bestandsdepotOrderSet;
            }
        }

        /// <summary>
        /// Installs a batch-loaded list of Bestandsdepot orders into the cached field.
        /// </summary>
        private void PreloadBestandsdepotOrderSet(List<BestandsdepotOrder> liste)
        {
            var fuCol = new FixupCollection<BestandsdepotOrder>();
            fuCol.Load(liste, false, true, liste.Count);
            fuCol.CollectionChanged += this.FixupBestandsdepotOrderSet;
            this._bestandsdepotOrderSet = fuCol;
        }

        /// <summary>
        /// Batch preload for Bestandsdepot orders, keyed by KontoID, with null keys filtered out.
        /// </summary>
        public static int PreloadBestandsdepotOrderSet(IUnitOfWork unitOfWork)
        {
            var preLoadData = new PreloadDataAndNavProps<Konto, BestandsdepotOrder, int?>();
            preLoadData.UnitOfWork = unitOfWork;
            preLoadData.NameMaster = "Konto";
            preLoadData.NameDetail = "BestandsdepotOrder";
            preLoadData.NameOfSet = "BestandsdepotOrderSet";
            preLoadData.DetailMasterKey = detail => detail.KontoID;
            preLoadData.EqualFunc = ((master, detail) => master.GetId() == detail.KontoID);
            preLoadData.GreaterFunc = ((master, detail) => master.GetId() > detail.KontoID);
            preLoadData.DetailMasterKeyNotNull = detail => detail.KontoID != null;
            preLoadData.SetNavPropFunc = ((master, detail) => detail.PreloadKonto = master);
            preLoadData.SetNavPropSetFunc = ((master, details) => master.PreloadBestandsdepotOrderSet(details));
            return preLoadData.PreloadNavigationProperties();
        }

        /// <summary>
        /// Reports whether the SEPA payee collection is cached without querying the repository.
        /// </summary>
        public bool SepaBankseitigeEmpfaengerSetNotNull
        {
            get { return this._sepaBankseitigeEmpfaengerSet != null; }
        }

        /// <summary>
        /// SEPA payee records whose KontoID is this account, filled from the repository on first
        /// access.
        /// </summary>
        public virtual FixupCollection<SepaBankseitigeEmpfaenger> SepaBankseitigeEmpfaengerSet
        {
            get
            {
                if (this._sepaBankseitigeEmpfaengerSet == null)
                {
                    var fuCol = new FixupCollection<SepaBankseitigeEmpfaenger>();

                    if (this.UnitOfWork != null)
                    {
                        var detailRepos = this.GetRepository<SepaBankseitigeEmpfaenger>();

                        if (this.HasId())
                        {
                            var id = this.GetId();

                            // Selects payee rows whose KontoID equals this account's id.
                            var detailList = detailRepos.Where(item => item.KontoID == id).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                        else
                        {
                            // An unsaved account matches payees with KontoID 0 that refer to this
                            // instance.
                            var detailList = detailRepos.Where(item => item.KontoID == 0 && item.Konto == this).ToList();
                            fuCol.Load(detailList, true, true, detailList.Count);
                        }
                    }

                    fuCol.CollectionChanged += this.FixupSepaBankseitigeEmpfaengerSet;

                    this._sepaBankseitigeEmpfaengerSet = fuCol;
                }

                return this._sepaBankseitigeEmpfaengerSet;
            }
        }

        /// <summary>
        /// Replaces the cached payee collection with a given list, attaching the same fixup handler
        /// as the getter.
        /// </summary>
        private void PreloadSepaBankseitigeEmpfaengerSet(List<SepaBankseitigeEmpfaenger> liste)
        {
            var fuCol = new FixupCollection<SepaBankseitigeEmpfaenger>();
            fuCol.Load(liste, false, true, liste.Count);
            fuCol.CollectionChanged += this.FixupSepaBankseitigeEmpfaengerSet;
            this._sepaBankseitigeEmpfaengerSet = fuCol;
        }

        #endregion
    }
}
