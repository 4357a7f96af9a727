/*
 * Buchung resolves its account, counter-account, five categories, reminder, marking, contract,
 * appointment and split head entry on demand. Each comes from the matching id field through
 * GetRepository and is kept in a cache field. Each navigation setter raises its own lock flag,
 * stores the new object, calls the matching Fixup method with the old one and raises a change
 * notification; during that window the getter returns the cache instead of reloading by id. Child
 * collections are either built lazily from one repository query or installed by the static Preload
 * methods, which link both sides through the Preload setters. The remaining members serve the
 * evaluation, document and split interfaces by forwarding, defaulting or rounding stored values,
 * and a regex rule list picks the short purpose text out of structured SEPA remittance text.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.Services.Base.Enums;
    using Rendazo.MeinGeld.Services.PocoEntities.Interface;
    using Rendazo.Utils.Classes.Extensions;

    /// <summary>
    /// Navigationseigenschaften der Buchung und die Member ihrer Schnittstellen, die die übrigen Teile der
    /// Klasse nicht enthalten.
    /// </summary>
    public partial class Buchung
    {
        #region Navigation Properties


        /// <summary>
        /// Resolved lazily from KontoID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Konto Konto
        {
            get
            {
                // The getter resyncs only when no setter holds lockKonto and a UnitOfWork exists.
                // Without a UnitOfWork it returns the cache untouched, so a detached entity keeps
                // whatever was assigned or preloaded.
                if (!lockKonto && UnitOfWork != null)
                {
                    // A null KontoID clears the cache on every resyncing read, even after an
                    // object was assigned or preloaded. The id field, not the cache, decides what
                    // this getter returns.
                    if (!KontoID.HasValue)
                    {
                        _konto = null;
                    }
                    else if (_konto == null || _konto.GetId() != KontoID.Value)
                    {
                        // Reloads when the cache is empty or belongs to another id. Example: with
                        // KontoID 9 and a cached Konto of id 7, for instance after PreloadKonto
                        // with the wrong object, this read fetches id 9 and replaces the cached
                        // one.
                        _konto = GetRepository<Konto>().GetById(KontoID.Value);
                    }
                }
                return _konto;
            }
            set
            {
                // Reading through the getter first resyncs the cache with KontoID, so oldValue is
                // the object the id currently names, and that object is what FixupKonto receives.
                var oldValue = Konto;
                // Assigning the current object again skips the edit, the fixup and the
                // notification entirely.
                if (oldValue != value)
                {
                    // The lock stops the getter from resyncing while FixupKonto and the change
                    // handlers run. KontoID may still hold the previous id then, and an unlocked
                    // read would swap the new value back for the row of that id.
                    lockKonto = true;
                    try
                    {
                        // Every navigation setter in this class runs BeginEdit first, then writes
                        // the cache, then the fixup, then the notification.
                        BeginEdit<Buchung>(string.Empty);
                        _konto = value;
                        // The fixup runs with the new object already in _konto and the lock still
                        // held, and gets the previous object as its argument.
                        FixupKonto(oldValue);
                        // Raised inside the try, so handlers that read Konto still see the new
                        // cached object rather than a reload.
                        OnPropertyChanged(null, "Konto");
                    }
                    finally
                    {
                        // Released in finally so that an exception from BeginEdit, the fixup or a
                        // handler does not leave the getter frozen on its cache for good.
                        lockKonto = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Konto PreloadKonto
        {
            // The preload accessors touch only the cache. A later Konto read with a UnitOfWork
            // still compares the cached object's id with KontoID and reloads on a mismatch, so a
            // bulk preload must assign the object the id actually names.
            get { return _konto; }
            set { _konto = value; }
        }

        /// <summary>
        /// Resolved lazily from GegenkontoID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Konto GegenKonto
        {
            get
            {
                // Same scheme as Konto, keyed by GegenkontoID and guarded by lockGegenKonto.
                if (!lockGegenKonto && UnitOfWork != null)
                {
                    if (!GegenkontoID.HasValue)
                    {
                        // An object assigned through PreloadGegenKonto is dropped on the next
                        // resyncing read while GegenkontoID is unset.
                        _gegenKonto = null;
                    }
                    else if (_gegenKonto == null || _gegenKonto.GetId() != GegenkontoID.Value)
                    {
                        _gegenKonto = GetRepository<Konto>().GetById(GegenkontoID.Value);
                    }
                }
                return _gegenKonto;
            }
            set
            {
                // The resync runs before the comparison, so a stale cache is refreshed before
                // deciding whether anything changed.
                var oldValue = GegenKonto;
                if (oldValue != value)
                {
                    // Keeps the getter from reloading by GegenkontoID while FixupGegenKonto and
                    // handlers run.
                    lockGegenKonto = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _gegenKonto = value;
                        FixupGegenKonto(oldValue);
                        OnPropertyChanged(null, "GegenKonto");
                    }
                    finally
                    {
                        lockGegenKonto = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Konto PreloadGegenKonto
        {
            // Bypasses BeginEdit, FixupGegenKonto and notifications; intended for bulk linking
            // where both sides are set directly.
            get { return _gegenKonto; }
            set { _gegenKonto = value; }
        }

        /// <summary>
        /// Resolved lazily from KategorieID1; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie1
        {
            // KategorienFuerBelegDruck reads Kategorie1 to Kategorie5 through these getters, so
            // printing a receipt can cause up to five repository lookups.
            get
            {
                if (!lockKategorie1 && UnitOfWork != null)
                {
                    // KategorieID1 is a plain int, so unlike the nullable ids there is no branch
                    // that clears the cache; a category is always looked up by its id.
                    if (_kategorie1 == null || _kategorie1.GetId() != KategorieID1)
                    {
                        // If the lookup yields no object, the cache stays null, and every later
                        // read queries the repository again.
                        _kategorie1 = GetRepository<Kategorie>().GetById(KategorieID1);
                    }
                }
                return _kategorie1;
            }
            set
            {
                // The resyncing read gives FixupKategorie1 the category the current KategorieID1
                // names as the old value.
                var oldValue = Kategorie1;
                if (oldValue != value)
                {
                    // Without this lock, a read during the fixup could reload the category of the
                    // old KategorieID1 over the new one.
                    lockKategorie1 = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _kategorie1 = value;
                        FixupKategorie1(oldValue);
                        OnPropertyChanged(null, "Kategorie1");
                    }
                    finally
                    {
                        lockKategorie1 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kategorie PreloadKategorie1
        {
            // Direct cache access for bulk loading; the next resyncing read still compares with
            // KategorieID1.
            get { return _kategorie1; }
            set { _kategorie1 = value; }
        }

        /// <summary>
        /// Resolved lazily from KategorieID2; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie2
        {
            get
            {
                // Same pattern as Kategorie1, keyed by KategorieID2 and lockKategorie2; there is
                // no null branch either.
                if (!lockKategorie2 && UnitOfWork != null)
                {
                    if (_kategorie2 == null || _kategorie2.GetId() != KategorieID2)
                    {
                        _kategorie2 = GetRepository<Kategorie>().GetById(KategorieID2);
                    }
                }
                return _kategorie2;
            }
            set
            {
                var oldValue = Kategorie2;
                if (oldValue != value)
                {
                    // Lock set only for the duration of the fixup and notification, released in
                    // finally.
                    lockKategorie2 = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _kategorie2 = value;
                        FixupKategorie2(oldValue);
                        OnPropertyChanged(null, "Kategorie2");
                    }
                    finally
                    {
                        lockKategorie2 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kategorie PreloadKategorie2
        {
            get { return _kategorie2; }
            set { _kategorie2 = value; }
        }

        /// <summary>
        /// Resolved lazily from KategorieID3; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie3
        {
            get
            {
                // Same pattern, keyed by KategorieID3.
                if (!lockKategorie3 && UnitOfWork != null)
                {
                    if (_kategorie3 == null || _kategorie3.GetId() != KategorieID3)
                    {
                        _kategorie3 = GetRepository<Kategorie>().GetById(KategorieID3);
                    }
                }
                return _kategorie3;
            }
            set
            {
                var oldValue = Kategorie3;
                if (oldValue != value)
                {
                    lockKategorie3 = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _kategorie3 = value;
                        FixupKategorie3(oldValue);
                        OnPropertyChanged(null, "Kategorie3");
                    }
                    finally
                    {
                        lockKategorie3 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kategorie PreloadKategorie3
        {
            get { return _kategorie3; }
            set { _kategorie3 = value; }
        }

        /// <summary>
        /// Resolved lazily from KategorieID4; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie4
        {
            get
            {
                // Same pattern, keyed by KategorieID4.
                if (!lockKategorie4 && UnitOfWork != null)
                {
                    if (_kategorie4 == null || _kategorie4.GetId() != KategorieID4)
                    {
                        _kategorie4 = GetRepository<Kategorie>().GetById(KategorieID4);
                    }
                }
                return _kategorie4;
            }
            set
            {
                var oldValue = Kategorie4;
                if (oldValue != value)
                {
                    lockKategorie4 = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _kategorie4 = value;
                        FixupKategorie4(oldValue);
                        OnPropertyChanged(null, "Kategorie4");
                    }
                    finally
                    {
                        lockKategorie4 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kategorie PreloadKategorie4
        {
            get { return _kategorie4; }
            set { _kategorie4 = value; }
        }

        /// <summary>
        /// Resolved lazily from KategorieID5; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie5
        {
            get
            {
                // Same pattern, keyed by KategorieID5.
                if (!lockKategorie5 && UnitOfWork != null)
                {
                    if (_kategorie5 == null || _kategorie5.GetId() != KategorieID5)
                    {
                        _kategorie5 = GetRepository<Kategorie>().GetById(KategorieID5);
                    }
                }
                return _kategorie5;
            }
            set
            {
                var oldValue = Kategorie5;
                if (oldValue != value)
                {
                    lockKategorie5 = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _kategorie5 = value;
                        FixupKategorie5(oldValue);
                        OnPropertyChanged(null, "Kategorie5");
                    }
                    finally
                    {
                        lockKategorie5 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kategorie PreloadKategorie5
        {
            get { return _kategorie5; }
            set { _kategorie5 = value; }
        }

        /// <summary>
        /// Resolved lazily from ErinnerungID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Erinnerung Erinnerung
        {
            get
            {
                // Same scheme as Konto: a null ErinnerungID clears the cache, otherwise a missing
                // or mismatched cache is reloaded.
                if (!lockErinnerung && UnitOfWork != null)
                {
                    if (!ErinnerungID.HasValue)
                    {
                        _erinnerung = null;
                    }
                    else if (_erinnerung == null || _erinnerung.GetId() != ErinnerungID.Value)
                    {
                        _erinnerung = GetRepository<Erinnerung>().GetById(ErinnerungID.Value);
                    }
                }
                return _erinnerung;
            }
            set
            {
                var oldValue = Erinnerung;
                if (oldValue != value)
                {
                    // Guards the getter from resyncing with ErinnerungID during FixupErinnerung
                    // and notification.
                    lockErinnerung = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _erinnerung = value;
                        FixupErinnerung(oldValue);
                        OnPropertyChanged(null, "Erinnerung");
                    }
                    finally
                    {
                        lockErinnerung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Erinnerung PreloadErinnerung
        {
            get { return _erinnerung; }
            set { _erinnerung = value; }
        }

        /// <summary>
        /// Resolved lazily from KennzeichnungID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kennzeichnung Kennzeichnung
        {
            get
            {
                // KennzeichnungText reads this getter, so showing the marking text can query the
                // repository.
                if (!lockKennzeichnung && UnitOfWork != null)
                {
                    if (!KennzeichnungID.HasValue)
                    {
                        _kennzeichnung = null;
                    }
                    else if (_kennzeichnung == null || _kennzeichnung.GetId() != KennzeichnungID.Value)
                    {
                        _kennzeichnung = GetRepository<Kennzeichnung>().GetById(KennzeichnungID.Value);
                    }
                }
                return _kennzeichnung;
            }
            set
            {
                var oldValue = Kennzeichnung;
                if (oldValue != value)
                {
                    // Same lock handling as the other navigation setters.
                    lockKennzeichnung = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _kennzeichnung = value;
                        FixupKennzeichnung(oldValue);
                        OnPropertyChanged(null, "Kennzeichnung");
                    }
                    finally
                    {
                        lockKennzeichnung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Kennzeichnung PreloadKennzeichnung
        {
            get { return _kennzeichnung; }
            set { _kennzeichnung = value; }
        }

        /// <summary>
        /// Resolved lazily from VertragID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Vertrag Vertrag
        {
            get
            {
                // Vertragstyp further down reads this getter, so it resyncs with VertragID before
                // reading the contract type.
                if (!lockVertrag && UnitOfWork != null)
                {
                    if (!VertragID.HasValue)
                    {
                        _vertrag = null;
                    }
                    else if (_vertrag == null || _vertrag.GetId() != VertragID.Value)
                    {
                        _vertrag = GetRepository<Vertrag>().GetById(VertragID.Value);
                    }
                }
                return _vertrag;
            }
            set
            {
                var oldValue = Vertrag;
                if (oldValue != value)
                {
                    lockVertrag = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _vertrag = value;
                        FixupVertrag(oldValue);
                        OnPropertyChanged(null, "Vertrag");
                    }
                    finally
                    {
                        lockVertrag = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Vertrag PreloadVertrag
        {
            get { return _vertrag; }
            set { _vertrag = value; }
        }

        /// <summary>
        /// Resolved lazily from TerminID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Termin Termin
        {
            get
            {
                // Same scheme, keyed by the nullable TerminID.
                if (!lockTermin && UnitOfWork != null)
                {
                    if (!TerminID.HasValue)
                    {
                        _termin = null;
                    }
                    else if (_termin == null || _termin.GetId() != TerminID.Value)
                    {
                        _termin = GetRepository<Termin>().GetById(TerminID.Value);
                    }
                }
                return _termin;
            }
            set
            {
                var oldValue = Termin;
                if (oldValue != value)
                {
                    lockTermin = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _termin = value;
                        FixupTermin(oldValue);
                        OnPropertyChanged(null, "Termin");
                    }
                    finally
                    {
                        lockTermin = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Termin PreloadTermin
        {
            get { return _termin; }
            set { _termin = value; }
        }

        /// <summary>
        /// Resolved lazily from SplittID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Buchung SplittHauptBuchung
        {
            get
            {
                // Points to another Buchung, the head of a split, loaded from the Buchung
                // repository by SplittID; HauptSplit reads and writes through this property.
                if (!lockSplittHauptBuchung && UnitOfWork != null)
                {
                    if (!SplittID.HasValue)
                    {
                        _splittHauptBuchung = null;
                    }
                    else if (_splittHauptBuchung == null || _splittHauptBuchung.GetId() != SplittID.Value)
                    {
                        _splittHauptBuchung = GetRepository<Buchung>().GetById(SplittID.Value);
                    }
                }
                return _splittHauptBuchung;
            }
            set
            {
                var oldValue = SplittHauptBuchung;
                if (oldValue != value)
                {
                    // The setter of HauptSplit ends here as well, so split reassignment gets the
                    // same lock, fixup and notification.
                    lockSplittHauptBuchung = true;
                    try
                    {
                        BeginEdit<Buchung>(string.Empty);
                        _splittHauptBuchung = value;
                        FixupSplittHauptBuchung(oldValue);
                        OnPropertyChanged(null, "SplittHauptBuchung");
                    }
                    finally
                    {
                        lockSplittHauptBuchung = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Buchung PreloadSplittHauptBuchung
        {
            get { return _splittHauptBuchung; }
            set { _splittHauptBuchung = value; }
        }

        /// <summary>
        /// Lets callers test whether the document assignment set is already materialized without
        /// triggering its lazy load.
        /// </summary>
        public bool DokumentZuordnungSetNotNull
        {
            get { return _dokumentZuordnungSet != null; }
        }

        /// <summary>
        /// Loads all Buchung and Ausgangskorb rows once and links both sides of 'AusgangskorbSet' without further queries.
        /// </summary>
        public static int PreloadAusgangskorbSet(IUnitOfWork unitOfWork)
        {
            // Ausgangskorb rows point to their Buchung through BuchungID. EqualFunc and
            // GreaterFunc compare a master id with that key, SetNavPropFunc fills each detail's
            // Buchung cache through PreloadBuchung, and SetNavPropSetFunc hands each master its
            // list.
            return new PreloadDataAndNavProps<Buchung, Ausgangskorb, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Buchung",
                NameDetail = "Ausgangskorb",
                NameOfSet = "AusgangskorbSet",
                DetailMasterKey = detail => detail.BuchungID,
                EqualFunc = (master, detail) => master.GetId() == detail.BuchungID,
                GreaterFunc = (master, detail) => master.GetId() > detail.BuchungID,
                DetailMasterKeyNotNull = detail => detail.BuchungID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadBuchung = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadAusgangskorbSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Tells whether SplittBuchungSet has been built, without building it.
        /// </summary>
        public bool SplittBuchungSetNotNull
        {
            get { return _splittBuchungSet != null; }
        }

        public virtual FixupCollection<Buchung> SplittBuchungSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                // Built only once. After the first read the cached collection is returned, so rows
                // added to the repository later do not show up here. Without a UnitOfWork an empty
                // collection is created and cached, and later reads still return it.
                if (_splittBuchungSet == null)
                {
                    var list = new FixupCollection<Buchung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Buchung>();
                        // A saved entity is matched by SplittID. An unsaved one has no id yet, so
                        // the query compares each row's SplittHauptBuchung reference with this
                        // instance instead.
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.SplittID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.SplittHauptBuchung == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // The handler is attached once, when the collection is created, so
                    // FixupSplittBuchungSet sees every later CollectionChanged event of it.
                    list.CollectionChanged += FixupSplittBuchungSet;
                    _splittBuchungSet = list;
                }
                return _splittBuchungSet;
            }
        }

        /// <summary>
        /// Replaces any cached collection without a query; Load gets false as its second argument
        /// where the lazy getter passes true.
        /// </summary>
        public void PreloadSplittBuchungSet(List<Buchung> liste)
        {
            var list = new FixupCollection<Buchung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupSplittBuchungSet;
            _splittBuchungSet = list;
        }

        /// <summary>
        /// Loads all Buchung and Buchung rows once and links both sides of 'SplittBuchungSet' without further queries.
        /// </summary>
        public static int PreloadSplittBuchungSet(IUnitOfWork unitOfWork)
        {
            // Master and detail are both Buchung here: splits point to their head through
            // SplittID. SetNavPropFunc fills each split's head through PreloadSplittHauptBuchung,
            // so SplittHauptBuchung needs no query while SplittID matches. This static method
            // shares its name with the instance method above and differs by parameter.
            return new PreloadDataAndNavProps<Buchung, Buchung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Buchung",
                NameDetail = "Buchung",
                NameOfSet = "SplittBuchungSet",
                DetailMasterKey = detail => detail.SplittID,
                EqualFunc = (master, detail) => master.GetId() == detail.SplittID,
                GreaterFunc = (master, detail) => master.GetId() > detail.SplittID,
                DetailMasterKeyNotNull = detail => detail.SplittID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadSplittHauptBuchung = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadSplittBuchungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Tells whether DepotOrderSet has been built, without building it.
        /// </summary>
        public bool DepotOrderSetNotNull
        {
            get { return _depotOrderSet != null; }
        }

        public virtual FixupCollection<DepotOrder> DepotOrderSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                // Same one-time lazy build as SplittBuchungSet, matching DepotOrder rows by
                // BuchungID, or by their Buchung reference before this entity has an id.
                if (_depotOrderSet == null)
                {
                    var list = new FixupCollection<DepotOrder>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DepotOrder>();
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.BuchungID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Buchung == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed once per collection, so FixupDepotOrderSet sees later changes.
                    list.CollectionChanged += FixupDepotOrderSet;
                    _depotOrderSet = list;
                }
                return _depotOrderSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list as the cached collection; any earlier collection is replaced
        /// without a query.
        /// </summary>
        public void PreloadDepotOrderSet(List<DepotOrder> liste)
        {
            var list = new FixupCollection<DepotOrder>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDepotOrderSet;
            _depotOrderSet = list;
        }

        /// <summary>
        /// Loads all Buchung and DepotOrder rows once and links both sides of 'DepotOrderSet' without further queries.
        /// </summary>
        public static int PreloadDepotOrderSet(IUnitOfWork unitOfWork)
        {
            // DepotOrder rows point to their Buchung through BuchungID; each detail's Buchung
            // cache is filled through PreloadBuchung, and each master receives its list through
            // PreloadDepotOrderSet.
            return new PreloadDataAndNavProps<Buchung, DepotOrder, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Buchung",
                NameDetail = "DepotOrder",
                NameOfSet = "DepotOrderSet",
                DetailMasterKey = detail => detail.BuchungID,
                EqualFunc = (master, detail) => master.GetId() == detail.BuchungID,
                GreaterFunc = (master, detail) => master.GetId() > detail.BuchungID,
                DetailMasterKeyNotNull = detail => detail.BuchungID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadBuchung = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDepotOrderSet(details),
            }.PreloadNavigationProperties();
        }

        public bool CarMaKostenerfassungSetNotNull
        {
            get { return _carMaKostenerfassungSet != null; }
        }

        /// <summary>
        /// Same lazy build as the other child sets, keyed by BuchungID of CarMaKostenerfassung
        /// rows.
        /// </summary>
        public virtual FixupCollection<CarMaKostenerfassung> CarMaKostenerfassungSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_carMaKostenerfassungSet == null)
                {
                    var list = new FixupCollection<CarMaKostenerfassung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<CarMaKostenerfassung>();
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.BuchungID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            var listItems = repository.Where(item => item.Buchung == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed once per collection, so FixupCarMaKostenerfassungSet sees later
                    // changes.
                    list.CollectionChanged += FixupCarMaKostenerfassungSet;
                    _carMaKostenerfassungSet = list;
                }
                return _carMaKostenerfassungSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list directly, with false as the second Load argument.
        /// </summary>
        public void PreloadCarMaKostenerfassungSet(List<CarMaKostenerfassung> liste)
        {
            var list = new FixupCollection<CarMaKostenerfassung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupCarMaKostenerfassungSet;
            _carMaKostenerfassungSet = list;
        }

        /// <summary>
        /// Loads all Buchung and CarMaKostenerfassung rows once and links both sides of 'CarMaKostenerfassungSet' without further queries.
        /// </summary>
        public static int PreloadCarMaKostenerfassungSet(IUnitOfWork unitOfWork)
        {
            // Same preload setup as DepotOrderSet, for CarMaKostenerfassung rows linked by
            // BuchungID.
            return new PreloadDataAndNavProps<Buchung, CarMaKostenerfassung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Buchung",
                NameDetail = "CarMaKostenerfassung",
                NameOfSet = "CarMaKostenerfassungSet",
                DetailMasterKey = detail => detail.BuchungID,
                EqualFunc = (master, detail) => master.GetId() == detail.BuchungID,
                GreaterFunc = (master, detail) => master.GetId() > detail.BuchungID,
                DetailMasterKeyNotNull = detail => detail.BuchungID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadBuchung = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadCarMaKostenerfassungSet(details),
            }.PreloadNavigationProperties();
        }


        #endregion Navigation Properties

        #region Kurzer Verwendungszweck

        /// <summary>
        /// Regel für <see cref="VerwendungszweckKurz"/>: passt <c>regex</c> auf den Verwendungszweck, ist die
        /// Gruppe <c>matchID</c> der kurze Text; mit <c>singeLine</c> ohne Zeilenumbrüche.
        /// </summary>
        private sealed class VwzRule
        {
            public Regex regex;
            public bool singeLine;
            public string matchID;
        }

        /// <summary>
        /// Regeln für den kurzen Verwendungszweck, in der Reihenfolge ihrer Prüfung: beim strukturierten
        /// SEPA-Verwendungszweck der Teil hinter "SVWZ+" bis zum nächsten Kennzeichen (z.B. "ABWA+").
        /// </summary>
        private static readonly List<VwzRule> vwz_rules = new List<VwzRule>
        {
            new VwzRule
            {
                // Example: for "EREF+123 SVWZ+Miete Juni ABWA+Verwalter" the group vwz is "Miete
                // Juni". The lazy capture stops at the first spot where optional spaces are
                // followed by a word boundary and a listed tag with "+", and the outer \s* trims
                // the spaces. Without a later tag the capture runs to the end of the text, and
                // Singleline lets it span line breaks. The \b keeps a tag stuck to preceding
                // letters, as in "XIBAN+", from ending the match.
                regex = new Regex(@"SVWZ\+\s*(?<vwz>.*?)\s*(?=\b(?:EREF|KREF|MREF|CRED|DEBT|COAM|OAMT|SVWZ|ABWA|ABWE|IBAN|BIC)\+|$)", RegexOptions.Singleline),
                singeLine = true,
                matchID = "vwz",
            },
        };

        #endregion Kurzer Verwendungszweck

        #region IAuswertungBuchung

        /// <summary>
        /// These three fields are null until an evaluation assigns them; the Auswertung properties
        /// fall back to the stored navigation while they are null.
        /// </summary>
        private IEnumerable<IAuswertungBuchung> _auswertungSplittBuchungSet;
        private IAuswertungBuchung _auswertungSplittHauptBuchung;
        private IAuswertungBuchung _auswertungGegenBuchung;

        /// <summary>
        /// Der steuerlich ansetzbare Betrag, den <see cref="CalcAnsetzbar(int)"/> zuletzt berechnet hat.
        /// </summary>
        public decimal Ansetzbar
        {
            get { return _ansetzbar; }
            private set
            {
                // Notifies only on an actual change, so repeating CalcAnsetzbar with the same
                // result raises nothing.
                if (_ansetzbar != value)
                {
                    _ansetzbar = value;
                    OnPropertyChanged(null, nameof(Ansetzbar));
                }
            }
        }

        /// <summary>
        /// In Auswertungen die Splittbuchungen; ohne eigene Zuweisung die gespeicherten.
        /// </summary>
        public IEnumerable<IAuswertungBuchung> AuswertungSplittBuchungSet
        {
            // The fallback reads SplittBuchungSet and so triggers its lazy load. Assigning null
            // restores the fallback, while an assigned empty sequence stays in effect.
            get { return _auswertungSplittBuchungSet ?? SplittBuchungSet; }
            set { _auswertungSplittBuchungSet = value; }
        }

        /// <summary>
        /// In Auswertungen die Hauptbuchung eines Splitts; ohne eigene Zuweisung die gespeicherte.
        /// </summary>
        public IAuswertungBuchung AuswertungSplittHauptBuchung
        {
            // Falls back to SplittHauptBuchung, which may query by SplittID; assigning null
            // restores that fallback.
            get { return _auswertungSplittHauptBuchung ?? SplittHauptBuchung; }
            set { _auswertungSplittHauptBuchung = value; }
        }

        /// <summary>
        /// In Auswertungen die Gegenbuchung; ohne eigene Zuweisung die gespeicherte.
        /// </summary>
        public IAuswertungBuchung AuswertungGegenBuchung
        {
            // Falls back to GegenBuchung; assigning null restores that fallback.
            get { return _auswertungGegenBuchung ?? GegenBuchung; }
            set { _auswertungGegenBuchung = value; }
        }

        public decimal BetragRounded
        {
            // The Rounded properties pass the stored value through DoRound with 2 digits and leave
            // the stored value itself unchanged.
            get { return Betrag.DoRound(2); }
        }

        public decimal BetragHauswaehrungRounded
        {
            get { return BetragHauswaehrung.DoRound(2); }
        }

        public decimal MWSTRounded
        {
            // Rounds the rate MWSTSatz, not a tax amount.
            get { return MWSTSatz.DoRound(2); }
        }

        public decimal HabenRounded
        {
            get { return Haben.DoRound(2); }
        }

        public decimal NettoRounded
        {
            get { return Netto.DoRound(2); }
        }

        public decimal SollRounded
        {
            get { return Soll.DoRound(2); }
        }

        public decimal? StandRounded
        {
            // A missing Stand stays null here instead of becoming 0.
            get { return Stand?.DoRound(2); }
        }

        public decimal? StandHauswaehrungRounded
        {
            get { return StandHauswaehrung?.DoRound(2); }
        }

        public decimal NettoHauswaehrungRounded
        {
            get { return NettoHauswaehrung.DoRound(2); }
        }

        /// <summary>
        /// Bezeichnung der Kennzeichnung; null ohne Kennzeichnung.
        /// </summary>
        public string KennzeichnungText
        {
            // Goes through the Kennzeichnung getter, so it is null whenever KennzeichnungID is
            // unset.
            get { return Kennzeichnung?.Bezeichnung; }
        }

        /// <summary>
        /// Bezeichnung des Kontotyps des Kontos; "Unbekannt" ohne Konto oder Kontotyp.
        /// </summary>
        public string Kontotyp
        {
            get
            {
                // Each Konto access goes through the getter, which resyncs with KontoID.
                if (Konto == null || Konto.Kontotyp == null)
                {
                    return "Unbekannt";
                }
                return Konto.Kontotyp.Bezeichnung;
            }
        }

        /// <summary>
        /// Buchungen der Kontotypen 401, 501 und 601 bleiben aus Auswertungen heraus, ebenso Buchungen ohne
        /// Konto.
        /// </summary>
        public bool UseInAuswertung
        {
            get
            {
                if (Konto == null)
                {
                    return false;
                }
                // Only the three listed type ids are excluded; every other KontotypID counts.
                return Konto.KontotypID != 401 && Konto.KontotypID != 501 && Konto.KontotypID != 601;
            }
        }

        public Vertragstyp Vertragstyp
        {
            // Null when the Buchung has no contract.
            get { return Vertrag?.Vertragstyp; }
        }

        #endregion IAuswertungBuchung

        #region IAuswertungBuchungNonNullProperties

        public bool KontoAktivNonNull
        {
            // Opposite default to UseInAuswertung: a Buchung without Konto, or whose Konto leaves
            // KontoAktiv unset, counts as active here.
            get { return Konto == null || (Konto.KontoAktiv ?? true); }
        }

        public bool GelesenNonNull
        {
            get { return Gelesen; }
        }

        public bool LegitimiertNonNull
        {
            get { return Legitimiert; }
        }

        public int KategorieId1NonNull
        {
            // The category ids are plain ints already, so these forward them unchanged.
            get { return KategorieID1; }
        }

        public int KategorieId2NonNull
        {
            get { return KategorieID2; }
        }

        public int KategorieId3NonNull
        {
            get { return KategorieID3; }
        }

        public int KategorieId4NonNull
        {
            get { return KategorieID4; }
        }

        public int KategorieId5NonNull
        {
            get { return KategorieID5; }
        }

        public int KennzeichnungIdNonNull
        {
            // An unset KennzeichnungID is reported as 0.
            get { return KennzeichnungID.GetValueOrDefault(); }
        }

        public int AdresseIdNonNull
        {
            // An unset AdresseID is reported as 0.
            get { return AdresseID.GetValueOrDefault(); }
        }

        #endregion IAuswertungBuchungNonNullProperties

        #region IPocoWithDocument

        public IEnumerable<DokumentZuordnung> ZuordnungSet
        {
            // Exposes the same collection as DokumentZuordnungSet under the interface's name.
            get { return DokumentZuordnungSet; }
        }

        public DokumentZuordnungEnum ZuordnungEnum
        {
            get { return DokumentZuordnungEnum.Buchung; }
        }

        /// <summary>
        /// Konto, Empfänger und Betrag der Buchung für die Auswahl eines Dokumentziels.
        /// </summary>
        public string AuswahlAnzeige
        {
            get
            {
                // {3:0.00} always shows two decimals in the current culture, so Betrag -45.5
                // prints as "-45,50" under a German culture. {0:d} is that culture's short date,
                // and a missing Konto leaves the name part empty.
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:d} {1}: {2} {3:0.00}", Valuta, Konto?.Kontoname, Empfaenger, Betrag);
            }
        }

        /// <summary>
        /// Eine Buchung wird immer gespeichert.
        /// </summary>
        public bool Temp
        {
            // Constant false: nothing in this class marks a Buchung as temporary.
            get { return false; }
        }

        public string Link
        {
            // A Buchung has no link of its own, so both link properties are empty.
            get { return string.Empty; }
        }

        public string Link2
        {
            get { return string.Empty; }
        }

        #endregion IPocoWithDocument

        #region ISplitablePoco

        public IEnumerable<ISplitablePoco> SplitSet
        {
            // Reading it builds SplittBuchungSet if it is not built yet.
            get { return SplittBuchungSet; }
        }

        public ISplitablePoco HauptSplit
        {
            get { return SplittHauptBuchung; }
            // The cast throws InvalidCastException for an ISplitablePoco that is not a Buchung;
            // null passes the cast and goes through the full SplittHauptBuchung setter.
            set { SplittHauptBuchung = (Buchung)value; }
        }

        /// <summary>
        /// Das Datum der Buchung ist ihre Valuta.
        /// </summary>
        public DateTime? Datum
        {
            // Datum is derived from Valuta and cannot be set through the interface.
            get { return Valuta; }
        }

        decimal? ISplitablePoco.Betrag
        {
            get { return Betrag; }
            // A null from the split logic is stored as 0, so reading back after assigning null
            // gives 0, not null.
            set { Betrag = value ?? 0; }
        }

        decimal? ISplitablePoco.MWSTSatz
        {
            get { return MWSTSatz; }
            // Same defaulting as Betrag: a null rate becomes 0.
            set { MWSTSatz = value ?? 0; }
        }

        #endregion ISplitablePoco
    }
}
