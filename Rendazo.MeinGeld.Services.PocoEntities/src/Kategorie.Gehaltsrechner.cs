/*
 * Exposes, on a Kategorie, the collections of Gehaltsrechner records that point to it through one
 * of several foreign keys (AVKatID, BruttoKatID, KirchenSteuerKatID, KVKatID, LohnSteuerKatID,
 * NettoKatID). Each collection is built on first read from the unit of work's repository, cached
 * in a backing field, and wired to a fixup handler through CollectionChanged. A static preload
 * method per key gives a PreloadDataAndNavProps helper a key selector, an equality test, an
 * ordering test and two setters. Those setters attach a detail to its category and install a list
 * as the category's cached set. Because each getter queries only while its field is null, a set
 * filled by preloading is returned without another query.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Microsoft.Practices.Unity;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.LetsTrade.Constanten;
    using Rendazo.MeinGeld.Services.Base;
    using Rendazo.MeinGeld.Services.LicenseAccess;
    using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
    using Rendazo.Utils.Classes;
    using Rendazo.Utils.Interfaces;

    public partial class Kategorie
    {
        #region Properties

        /// <summary>
        /// The set of Gehaltsrechner whose AVKatID refers to this category. The first read builds
        /// it and stores it, and every later read returns that same instance without querying
        /// again.
        /// </summary>
        public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Gehaltsrechner> GehaltsrechnerAVKatSet
        {
            get
            {
                // The null field is the only trigger for loading. A set already installed by
                // PreloadGehaltsrechnerAVKatSet skips the repository here.
                if (this._gehaltsrechnerAVKatSet == null)
                {
                    var fixups = new FixupCollection<Gehaltsrechner>();
                    // With no unit of work there is no repository to ask, so an empty collection
                    // is created and cached. Since it is cached, a later read does not query, even
                    // if a unit of work is present by then.
                    if (this.UnitOfWork != null)
                    {
                        // The repository comes from the entity's own unit of work, so the query
                        // runs in that same context.
                        var ger = this.GetRepository<Gehaltsrechner>();
                        // A category that already has a key is matched on that key. One that has
                        // no key yet takes the else branch.
                        if (this.HasId())
                        {
                            var id = this.GetId();
                            // Example: GetId() returns 7, so every record with AVKatID 7 is
                            // loaded. Records with AVKatID null or any other value are left out.
                            var list = ger.Where(item => item.AVKatID == id).ToList();
                            // Passes the list and its count. The getters pass true as the first
                            // flag, while the private preload methods pass false for a list the
                            // bulk preload supplies.
                            fixups.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            // An unsaved category has no key to compare. Records are chosen whose
                            // AVKatID is still 0 and whose KategorieAV already refers to this very
                            // instance.
                            var list = ger.Where(item => item.AVKatID == 0 && item.KategorieAV == this).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                    }
                    // The fixup handler is attached before the collection is stored and returned.
                    // That way every change a caller makes through this property reaches
                    // FixupGehaltsrechnerAVKatSet.
                    fixups.CollectionChanged += this.FixupGehaltsrechnerAVKatSet;
                    // Storing the collection here makes it the single instance every later read
                    // sees.
                    this._gehaltsrechnerAVKatSet = fixups;
                }

                return this._gehaltsrechnerAVKatSet;
            }
        }

        /// <summary>
        /// Installs a list that has already been fetched as the AV set, replacing any collection
        /// built earlier. It attaches the same handler as the getter, so later edits are fixed up
        /// the same way whichever path created the set.
        /// </summary>
        private void PreloadGehaltsrechnerAVKatSet(List<Gehaltsrechner> liste)
        {
            var fixups = new FixupCollection<Gehaltsrechner>();
            // The count comes from the given list, so an empty list yields a valid empty set
            // rather than leaving the field null. That also stops a later read from querying.
            fixups.Load(liste, false, true, liste.Count);
            fixups.CollectionChanged += this.FixupGehaltsrechnerAVKatSet;
            this._gehaltsrechnerAVKatSet = fixups;
        }

        /// <summary>
        /// Configures a PreloadDataAndNavProps helper for the AVKatID relation and returns the
        /// count its PreloadNavigationProperties reports. The master and detail names and the set
        /// name are handed to the helper as plain strings.
        /// </summary>
        public static int PreloadGehaltsrechnerAVKatSet(IUnitOfWork unitOfWork)
        {
            // The third type argument, int?, matches the nullable foreign key that the
            // DetailMasterKey selector returns.
            var preload = new PreloadDataAndNavProps<Kategorie, Gehaltsrechner, int?>
                          {
                              UnitOfWork = unitOfWork,
                              NameMaster = "Kategorie",
                              NameDetail = "Gehaltsrechner",
                              NameOfSet = "GehaltsrechnerAVKatSet",
                              DetailMasterKey = detail => detail.AVKatID,
                              EqualFunc = (master, detail) =>
                              {
                                  // A detail belongs to a master only when its key is present and
                                  // equal. Example: master id 5 and AVKatID 5 give true. With
                                  // AVKatID null, GetValueOrDefault yields 0, and the null check
                                  // keeps that detail from matching a master whose id is 0.
                                  var keyMaster = master.GetId();
                                  var keyDetail = detail.AVKatID;
                                  return
                                      keyMaster == keyDetail.GetValueOrDefault() &&
                                      keyDetail != null;
                              },
                              GreaterFunc = (master, detail) =>
                                            {
                                                // True when the master's id exceeds a non-null
                                                // detail key. Example: master 8 with key 3 gives
                                                // true, and master 3 with key 8 gives false. A null
                                                // key gives false even though 8 > 0, because of the
                                                // null check.
                                                var keyMaster = master.GetId();
                                                var keyDetail = detail.AVKatID;
                                                return
                                                    keyMaster > keyDetail.GetValueOrDefault() &&
                                                    keyDetail != null;
                                            },
                              DetailMasterKeyNotNull = detail => detail.AVKatID != null,
                              SetNavPropFunc = (master, detail) => { detail.PreloadKategorieAV = master; },
                              SetNavPropSetFunc = (master, details) => { master.PreloadGehaltsrechnerAVKatSet(details); }
                          };
            // The helper's result is returned unchanged.
            var cnt = preload.PreloadNavigationProperties();
            return cnt;
        }

        /// <summary>
        /// Reads the backing field directly, so callers can learn whether the Brutto set exists
        /// without the getter running a query and creating it.
        /// </summary>
        public bool GehaltsrechnerBruttoKatSetNotNull
        {
            get { return this._gehaltsrechnerBruttoKatSet != null; }
        }

        /// <summary>
        /// Same lazy pattern as the AV set, keyed on BruttoKatID for saved categories and on
        /// KategorieBrutto for unsaved ones.
        /// </summary>
        public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Gehaltsrechner> GehaltsrechnerBruttoKatSet
        {
            get
            {
                // Once the field is set, by this getter or by PreloadGehaltsrechnerBruttoKatSet,
                // reads stop touching the repository.
                if (this._gehaltsrechnerBruttoKatSet == null)
                {
                    var fixups = new FixupCollection<Gehaltsrechner>();
                    // Without a unit of work, an empty set is cached and kept.
                    if (this.UnitOfWork != null)
                    {
                        var ger = this.GetRepository<Gehaltsrechner>();
                        if (this.HasId())
                        {
                            var id = this.GetId();
                            // Example: category id 12 loads only the records with BruttoKatID 12.
                            var list = ger.Where(item => item.BruttoKatID == id).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            // Unsaved case: records still at BruttoKatID 0 whose KategorieBrutto
                            // is this same object.
                            var list = ger.Where(item => item.BruttoKatID == 0 && item.KategorieBrutto == this).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                    }
                    // The Brutto handler is wired before the set is published, just as in the
                    // preload path.
                    fixups.CollectionChanged += this.FixupGehaltsrechnerBruttoKatSet;
                    this._gehaltsrechnerBruttoKatSet = fixups;
                }

                return this._gehaltsrechnerBruttoKatSet;
            }
        }

        /// <summary>
        /// Replaces the Brutto set with the list given by the bulk preload and wires
        /// FixupGehaltsrechnerBruttoKatSet to it.
        /// </summary>
        private void PreloadGehaltsrechnerBruttoKatSet(List<Gehaltsrechner> liste)
        {
            var fixups = new FixupCollection<Gehaltsrechner>();
            fixups.Load(liste, false, true, liste.Count);
            fixups.CollectionChanged += this.FixupGehaltsrechnerBruttoKatSet;
            this._gehaltsrechnerBruttoKatSet = fixups;
        }

        /// <summary>
        /// Bulk preload for the BruttoKatID relation. It differs from the AV version only in the
        /// key, the set name and the two setters.
        /// </summary>
        public static int PreloadGehaltsrechnerBruttoKatSet(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Kategorie, Gehaltsrechner, int?>
                          {
                              UnitOfWork = unitOfWork,
                              NameMaster = "Kategorie",
                              NameDetail = "Gehaltsrechner",
                              NameOfSet = "GehaltsrechnerBruttoKatSet",
                              DetailMasterKey = detail => detail.BruttoKatID,
                              EqualFunc = (master, detail) =>
                              {
                                  // Example: master 4 with BruttoKatID 4 gives true, master 4 with
                                  // 6 gives false, and any null key gives false.
                                  var keyMaster = master.GetId();
                                  var keyDetail = detail.BruttoKatID;
                                  return
                                      keyMaster == keyDetail.GetValueOrDefault() &&
                                      keyDetail != null;
                              },
                              GreaterFunc = (master, detail) =>
                                            {
                                                // Example: master 10 with BruttoKatID 9 gives true.
                                                // A null key gives false whatever the master id.
                                                var keyMaster = master.GetId();
                                                var keyDetail = detail.BruttoKatID;
                                                return
                                                    keyMaster > keyDetail.GetValueOrDefault() &&
                                                    keyDetail != null;
                                            },
                              DetailMasterKeyNotNull = detail => detail.BruttoKatID != null,
                              SetNavPropFunc = (master, detail) => { detail.PreloadKategorieBrutto = master; },
                              SetNavPropSetFunc = (master, details) => { master.PreloadGehaltsrechnerBruttoKatSet(details); }
                          };
            // Returns the helper's count.
            var cnt = preload.PreloadNavigationProperties();
            return cnt;
        }

        /// <summary>
        /// Tells whether the KirchenSteuer set has been built or preloaded, without running the
        /// lazy query.
        /// </summary>
        public bool GehaltsrechnerKirchenSteuerKatSetNotNull
        {
            get { return this._gehaltsrechnerKirchenSteuerKatSet != null; }
        }

        /// <summary>
        /// Lazy set for KirchenSteuerKatID. It follows the same rules as the other sets: it is
        /// cached after the first read, and empty when there is no unit of work.
        /// </summary>
        public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Gehaltsrechner> GehaltsrechnerKirchenSteuerKatSet
        {
            get
            {
                // Only a null field leads to a query.
                if (this._gehaltsrechnerKirchenSteuerKatSet == null)
                {
                    var fixups = new FixupCollection<Gehaltsrechner>();
                    if (this.UnitOfWork != null)
                    {
                        var ger = this.GetRepository<Gehaltsrechner>();
                        if (this.HasId())
                        {
                            var id = this.GetId();
                            // Example: id 3 selects records with KirchenSteuerKatID 3.
                            var list = ger.Where(item => item.KirchenSteuerKatID == id).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            // For an unsaved category, it selects records with KirchenSteuerKatID
                            // 0 whose KategorieKirchenSteuer is this instance.
                            var list = ger.Where(item => item.KirchenSteuerKatID == 0 && item.KategorieKirchenSteuer == this).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                    }
                    // Edits through this collection flow to
                    // FixupGehaltsrechnerKirchenSteuerKatSet.
                    fixups.CollectionChanged += this.FixupGehaltsrechnerKirchenSteuerKatSet;
                    this._gehaltsrechnerKirchenSteuerKatSet = fixups;
                }

                return this._gehaltsrechnerKirchenSteuerKatSet;
            }
        }

        /// <summary>
        /// Installs the preloaded KirchenSteuer list, replacing any earlier collection, and wires
        /// the matching handler.
        /// </summary>
        private void PreloadGehaltsrechnerKirchenSteuerKatSet(List<Gehaltsrechner> liste)
        {
            var fixups = new FixupCollection<Gehaltsrechner>();
            fixups.Load(liste, false, true, liste.Count);
            fixups.CollectionChanged += this.FixupGehaltsrechnerKirchenSteuerKatSet;
            this._gehaltsrechnerKirchenSteuerKatSet = fixups;
        }

        /// <summary>
        /// Bulk preload for KirchenSteuerKatID. Through SetNavPropFunc, each matched detail gets
        /// PreloadKategorieKirchenSteuer set to its master.
        /// </summary>
        public static int PreloadGehaltsrechnerKirchenSteuerKatSet(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Kategorie, Gehaltsrechner, int?>
                          {
                              UnitOfWork = unitOfWork,
                              NameMaster = "Kategorie",
                              NameDetail = "Gehaltsrechner",
                              NameOfSet = "GehaltsrechnerKirchenSteuerKatSet",
                              DetailMasterKey = detail => detail.KirchenSteuerKatID,
                              EqualFunc = (master, detail) =>
                              {
                                  // The null check matters when the master id is 0, since a null
                                  // key would otherwise compare as 0 and match.
                                  var keyMaster = master.GetId();
                                  var keyDetail = detail.KirchenSteuerKatID;
                                  return
                                      keyMaster == keyDetail.GetValueOrDefault() &&
                                      keyDetail != null;
                              },
                              GreaterFunc = (master, detail) =>
                                            {
                                                // Example: master 2 with key 1 gives true, and
                                                // master 2 with key 2 gives false, because the test
                                                // is strict.
                                                var keyMaster = master.GetId();
                                                var keyDetail = detail.KirchenSteuerKatID;
                                                return
                                                    keyMaster > keyDetail.GetValueOrDefault() &&
                                                    keyDetail != null;
                                            },
                              DetailMasterKeyNotNull = detail => detail.KirchenSteuerKatID != null,
                              SetNavPropFunc = (master, detail) => { detail.PreloadKategorieKirchenSteuer = master; },
                              SetNavPropSetFunc =
                                  (master, details) =>
                                  { master.PreloadGehaltsrechnerKirchenSteuerKatSet(details); }
                          };
            // Returns the helper's count.
            var cnt = preload.PreloadNavigationProperties();
            return cnt;
        }

        /// <summary>
        /// Direct field check for the KV set, so the lazy load is not triggered.
        /// </summary>
        public bool GehaltsrechnerKVKatSetNotNull
        {
            get { return this._gehaltsrechnerKVKatSet != null; }
        }

        /// <summary>
        /// Lazy set for KVKatID, built the same way as the sets above.
        /// </summary>
        public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Gehaltsrechner> GehaltsrechnerKVKatSet
        {
            get
            {
                if (this._gehaltsrechnerKVKatSet == null)
                {
                    var fixups = new FixupCollection<Gehaltsrechner>();
                    // An empty KV set is cached when there is no unit of work.
                    if (this.UnitOfWork != null)
                    {
                        var ger = this.GetRepository<Gehaltsrechner>();
                        if (this.HasId())
                        {
                            var id = this.GetId();
                            // Example: id 20 loads records with KVKatID 20.
                            var list = ger.Where(item => item.KVKatID == id).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            // Unsaved category: records with KVKatID 0 that already reference this
                            // object through KategorieKV.
                            var list = ger.Where(item => item.KVKatID == 0 && item.KategorieKV == this).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                    }
                    // Wires FixupGehaltsrechnerKVKatSet before the set is stored.
                    fixups.CollectionChanged += this.FixupGehaltsrechnerKVKatSet;
                    this._gehaltsrechnerKVKatSet = fixups;
                }

                return this._gehaltsrechnerKVKatSet;
            }
        }

        /// <summary>
        /// Installs the preloaded KV list, replacing any existing set, and wires the KV handler.
        /// </summary>
        private void PreloadGehaltsrechnerKVKatSet(List<Gehaltsrechner> liste)
        {
            var fixups = new FixupCollection<Gehaltsrechner>();
            fixups.Load(liste, false, true, liste.Count);
            fixups.CollectionChanged += this.FixupGehaltsrechnerKVKatSet;
            this._gehaltsrechnerKVKatSet = fixups;
        }

        /// <summary>
        /// Bulk preload for KVKatID. SetNavPropSetFunc passes each master's list on to
        /// PreloadGehaltsrechnerKVKatSet.
        /// </summary>
        public static int PreloadGehaltsrechnerKVKatSet(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Kategorie, Gehaltsrechner, int?>
                          {
                              UnitOfWork = unitOfWork,
                              NameMaster = "Kategorie",
                              NameDetail = "Gehaltsrechner",
                              NameOfSet = "GehaltsrechnerKVKatSet",
                              DetailMasterKey = detail => detail.KVKatID,
                              EqualFunc = (master, detail) =>
                              {
                                  // Example: master 20 with KVKatID 20 gives true, and master 20
                                  // with KVKatID null gives false.
                                  var keyMaster = master.GetId();
                                  var keyDetail = detail.KVKatID;
                                  return
                                      keyMaster == keyDetail.GetValueOrDefault() &&
                                      keyDetail != null;
                              },
                              GreaterFunc = (master, detail) =>
                                            {
                                                // Example: master 21 with KVKatID 20 gives true, and
                                                // master 19 with KVKatID 20 gives false.
                                                var keyMaster = master.GetId();
                                                var keyDetail = detail.KVKatID;
                                                return
                                                    keyMaster > keyDetail.GetValueOrDefault() &&
                                                    keyDetail != null;
                                            },
                              DetailMasterKeyNotNull = detail => detail.KVKatID != null,
                              SetNavPropFunc = (master, detail) => { detail.PreloadKategorieKV = master; },
                              SetNavPropSetFunc = (master, details) => { master.PreloadGehaltsrechnerKVKatSet(details); }
                          };
            // Returns the helper's count.
            var cnt = preload.PreloadNavigationProperties();
            return cnt;
        }

        /// <summary>
        /// Tells whether the Lohnsteuer set exists, without running its query.
        /// </summary>
        public bool GehaltsrechnerLohnsteuerKatSetNotNull
        {
            get { return this._gehaltsrechnerLohnsteuerKatSet != null; }
        }

        /// <summary>
        /// Lazy set for LohnSteuerKatID, loaded once and then cached.
        /// </summary>
        public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Gehaltsrechner> GehaltsrechnerLohnsteuerKatSet
        {
            get
            {
                if (this._gehaltsrechnerLohnsteuerKatSet == null)
                {
                    var fixups = new FixupCollection<Gehaltsrechner>();
                    // An empty Lohnsteuer set is cached when there is no unit of work.
                    if (this.UnitOfWork != null)
                    {
                        var ger = this.GetRepository<Gehaltsrechner>();
                        if (this.HasId())
                        {
                            var id = this.GetId();
                            // The key property is LohnSteuerKatID, with a capital S, while the
                            // navigation property is KategorieLohnsteuer. Example: id 9 loads the
                            // records whose key is 9.
                            var list = ger.Where(item => item.LohnSteuerKatID == id).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            // Unsaved category: records with LohnSteuerKatID 0 whose
                            // KategorieLohnsteuer is this instance.
                            var list = ger.Where(item => item.LohnSteuerKatID == 0 && item.KategorieLohnsteuer == this).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                    }
                    // Wires FixupGehaltsrechnerLohnsteuerKatSet before the set is stored.
                    fixups.CollectionChanged += this.FixupGehaltsrechnerLohnsteuerKatSet;
                    this._gehaltsrechnerLohnsteuerKatSet = fixups;
                }

                return this._gehaltsrechnerLohnsteuerKatSet;
            }
        }

        /// <summary>
        /// Installs the preloaded Lohnsteuer list, replacing any earlier set, and wires its
        /// handler.
        /// </summary>
        private void PreloadGehaltsrechnerLohnsteuerKatSet(List<Gehaltsrechner> liste)
        {
            var fixups = new FixupCollection<Gehaltsrechner>();
            fixups.Load(liste, false, true, liste.Count);
            fixups.CollectionChanged += this.FixupGehaltsrechnerLohnsteuerKatSet;
            this._gehaltsrechnerLohnsteuerKatSet = fixups;
        }

        /// <summary>
        /// Bulk preload for LohnSteuerKatID. Each matched detail gets PreloadKategorieLohnsteuer
        /// set to its master.
        /// </summary>
        public static int PreloadGehaltsrechnerLohnsteuerKatSet(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Kategorie, Gehaltsrechner, int?>
                          {
                              UnitOfWork = unitOfWork,
                              NameMaster = "Kategorie",
                              NameDetail = "Gehaltsrechner",
                              NameOfSet = "GehaltsrechnerLohnsteuerKatSet",
                              DetailMasterKey = detail => detail.LohnSteuerKatID,
                              EqualFunc = (master, detail) =>
                              {
                                  // Example: master 0 with LohnSteuerKatID null gives false,
                                  // because of the null check, even though 0 equals the default 0.
                                  var keyMaster = master.GetId();
                                  var keyDetail = detail.LohnSteuerKatID;
                                  return
                                      keyMaster == keyDetail.GetValueOrDefault() &&
                                      keyDetail != null;
                              },
                              GreaterFunc = (master, detail) =>
                                            {
                                                // Example: master 5 with key 0 gives true, because a
                                                // key of 0 is not null. Master 5 with a null key
                                                // gives false.
                                                var keyMaster = master.GetId();
                                                var keyDetail = detail.LohnSteuerKatID;
                                                return
                                                    keyMaster > keyDetail.GetValueOrDefault() &&
                                                    keyDetail != null;
                                            },
                              DetailMasterKeyNotNull = detail => detail.LohnSteuerKatID != null,
                              SetNavPropFunc = (master, detail) => { detail.PreloadKategorieLohnsteuer = master; },
                              SetNavPropSetFunc = (master, details) => { master.PreloadGehaltsrechnerLohnsteuerKatSet(details); }
                          };
            // Returns the helper's count.
            var cnt = preload.PreloadNavigationProperties();
            return cnt;
        }

        /// <summary>
        /// Direct field check for the Netto set, so reading it does not trigger a query.
        /// </summary>
        public bool GehaltsrechnerNettoKatSetNotNull
        {
            get { return this._gehaltsrechnerNettoKatSet != null; }
        }

        /// <summary>
        /// Lazy set for NettoKatID, following the same build-once rule as the other sets.
        /// </summary>
        public virtual FixupCollection<Rendazo.MeinGeld.Services.PocoEntities.Gehaltsrechner> GehaltsrechnerNettoKatSet
        {
            get
            {
                if (this._gehaltsrechnerNettoKatSet == null)
                {
                    var fixups = new FixupCollection<Gehaltsrechner>();
                    // An empty Netto set is cached when there is no unit of work.
                    if (this.UnitOfWork != null)
                    {
                        var ger = this.GetRepository<Gehaltsrechner>();
                        if (this.HasId())
                        {
                            var id = this.GetId();
                            // Example: id 15 loads records with NettoKatID 15.
                            var list = ger.Where(item => item.NettoKatID == id).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                        else
                        {
                            // Unsaved category: records with NettoKatID 0 whose KategorieNetto is
                            // this instance.
                            var list = ger.Where(item => item.NettoKatID == 0 && item.KategorieNetto == this).ToList();
                            fixups.Load(list, true, true, list.Count);
                        }
                    }
                    // Wires FixupGehaltsrechnerNettoKatSet before the set is stored.
                    fixups.CollectionChanged += this.FixupGehaltsrechnerNettoKatSet;
                    this._gehaltsrechnerNettoKatSet = fixups;
                }

                return this._gehaltsrechnerNettoKatSet;
            }
        }

        /// <summary>
        /// Installs the preloaded Netto list, replacing any earlier set, and wires the Netto
        /// handler.
        /// </summary>
        private void PreloadGehaltsrechnerNettoKatSet(List<Gehaltsrechner> liste)
        {
            var fixups = new FixupCollection<Gehaltsrechner>();
            fixups.Load(liste, false, true, liste.Count);
            fixups.CollectionChanged += this.FixupGehaltsrechnerNettoKatSet;
            this._gehaltsrechnerNettoKatSet = fixups;
        }

        /// <summary>
        /// Bulk preload for NettoKatID. Each matched detail gets PreloadKategorieNetto set to its
        /// master, and each master receives its list through PreloadGehaltsrechnerNettoKatSet.
        /// </summary>
        public static int PreloadGehaltsrechnerNettoKatSet(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Kategorie, Gehaltsrechner, int?>
                          {
                              UnitOfWork = unitOfWork,
                              NameMaster = "Kategorie",
                              NameDetail = "Gehaltsrechner",
                              NameOfSet = "GehaltsrechnerNettoKatSet",
                              DetailMasterKey = detail => detail.NettoKatID,
                              EqualFunc = (master, detail) =>
                              {
                                  // Example: master 15 with NettoKatID 15 gives true, and master
                                  // 15 with NettoKatID 16 gives false.
                                  var keyMaster = master.GetId();
                                  var keyDetail = detail.NettoKatID;
                                  return
                                      keyMaster == keyDetail.GetValueOrDefault() &&
                                      keyDetail != null;
                              },
                              GreaterFunc = (master, detail) =>
                                            {
                                                // Example: master 16 with NettoKatID 15 gives true.
                                                // A null NettoKatID gives false.
                                                var keyMaster = master.GetId();
                                                var keyDetail = detail.NettoKatID;
                                                return
                                                    keyMaster > keyDetail.GetValueOrDefault() &&
                                                    keyDetail != null;
                                            },
                              DetailMasterKeyNotNull = detail => detail.NettoKatID != null,
                              SetNavPropFunc = (master, detail) => { detail.PreloadKategorieNetto = master; },
                              SetNavPropSetFunc = (master, details) => { master.PreloadGehaltsrechnerNettoKatSet(details); }
                          };
            // Returns the helper's count.
            var cnt = preload.PreloadNavigationProperties();
            return cnt;
        }

        /// <summary>
        /// Reports only whether the PV backing field is non-null. Reading it does nothing else.
        /// </summary>
        public bool GehaltsrechnerPVKatSetNotNull
        {
            get { return this._gehaltsrechnerPVKatSet != null; }
        }

        #endregion Properties
    }
}
