/*
 * Gives Termin its links to other entities: twelve single references resolved lazily from key
 * properties, and six child sets built lazily from repository queries. Each reference setter
 * begins an edit, stores the new object and then runs a fixup that moves this Termin from the old
 * target's set into the new one's and makes the key match; each child set reacts to Add and Remove
 * by pointing the item at this Termin or clearing that link. The Preload members fill caches and
 * sets from bulk loads without any of this bookkeeping. Enum views of number columns, a few
 * derived values and a delete routine that unlinks every reference and built set complete the
 * class.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.LetsTrade.Constanten;
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Navigationseigenschaften des Termins und die Member, die die übrigen Teile der Klasse lesen, aber
    /// nicht enthalten.
    /// </summary>
    public partial class Termin
    {
        #region Navigation Properties

        /// <summary>
        /// Read by every fixup: while true, a reference that becomes null leaves its key column as
        /// it is instead of clearing it.
        /// </summary>
        private bool _settingFK;
        /// <summary>
        /// Cached address; the getter replaces it whenever it no longer matches EmpfAdresseID.
        /// </summary>
        private Adresse _adresse;
        /// <summary>
        /// Set during the setter so the getter returns the cache unchanged instead of resolving the
        /// old key.
        /// </summary>
        private bool lockAdresse;

        /// <summary>
        /// Resolved lazily from EmpfAdresseID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Adresse Adresse
        {
            get
            {
                // Without a unit of work the cache is returned as it stands, so a detached Termin
                // keeps whatever was assigned or preloaded.
                if (!lockAdresse && UnitOfWork != null)
                {
                    if (!EmpfAdresseID.HasValue)
                    {
                        // A null key always wins: the cache is cleared even if an object had been
                        // cached before.
                        _adresse = null;
                    }
                    else if (_adresse == null || _adresse.GetId() != EmpfAdresseID.Value)
                    {
                        // E.g. EmpfAdresseID changes from 4 to 9 while the cache holds address 4:
                        // the next read fetches address 9 by id; if the ids match, no query runs.
                        _adresse = GetRepository<Adresse>().GetById(EmpfAdresseID.Value);
                    }
                }
                return _adresse;
            }
            set
            {
                // Read through the getter, so the old value is the address matching the current
                // key, loaded first if needed.
                var oldValue = Adresse;
                // Reference comparison; assigning the object already linked does nothing.
                if (oldValue != value)
                {
                    // Needed because FixupAdresse reads Adresse while EmpfAdresseID still holds
                    // the old key; without the lock the getter would reload the old address over
                    // the new value.
                    lockAdresse = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
                        _adresse = value;
                        // Runs after the field is set so the fixup sees the new target and the old
                        // one passed in.
                        FixupAdresse(oldValue);
                        OnPropertyChanged(null, "Adresse");
                    }
                    finally
                    {
                        // finally releases the lock even if the fixup throws, so later reads
                        // resolve from the key again.
                        lockAdresse = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Adresse PreloadAdresse
        {
            // The getter also skips lazy loading and returns only what is cached.
            get { return _adresse; }
            set { _adresse = value; }
        }

        protected void FixupAdresse(Adresse previousValue)
        {
            // The old target's set is only touched if it was built; an unbuilt set is not loaded
            // just to remove this Termin.
            if (previousValue != null && previousValue.TerminSetNotNull)
            {
                previousValue.TerminSet.Remove(this);
            }
            if (Adresse != null)
            {
                // Contains keeps this Termin from being added twice when the set already holds it.
                if (!Adresse.TerminSet.Contains(this))
                {
                    Adresse.TerminSet.Add(this);
                }
                // int? against int: an empty key differs from every id and is filled, e.g. null
                // becomes 9 for address 9.
                if (EmpfAdresseID != Adresse.GetId())
                {
                    EmpfAdresseID = Adresse.GetId();
                }
            }
            else if (!_settingFK)
            {
                // The key is cleared to match the null reference unless _settingFK is set.
                EmpfAdresseID = null;
            }
        }
        /// <summary>
        /// Same pattern as Adresse for the first of five category slots; each slot has its own
        /// cache and lock, so they resolve independently of one another.
        /// </summary>
        private Kategorie _kategorie1;
        private bool lockKategorie1;

        /// <summary>
        /// Resolved lazily from KategorieID1; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie1
        {
            get
            {
                // The lock is per slot: while Kategorie1 is being set, the other four category
                // getters keep resolving normally.
                if (!lockKategorie1 && UnitOfWork != null)
                {
                    if (!KategorieID1.HasValue)
                    {
                        _kategorie1 = null;
                    }
                    else if (_kategorie1 == null || _kategorie1.GetId() != KategorieID1.Value)
                    {
                        // Queried only when nothing is cached or the cached category carries
                        // another id than KategorieID1.
                        _kategorie1 = GetRepository<Kategorie>().GetById(KategorieID1.Value);
                    }
                }
                return _kategorie1;
            }
            set
            {
                var oldValue = Kategorie1;
                // Both null and an identical object skip the whole block, so no edit is begun.
                if (oldValue != value)
                {
                    lockKategorie1 = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
                        _kategorie1 = value;
                        // The fixup receives the category that was linked before, so it can take
                        // this Termin out of that category's set.
                        FixupKategorie1(oldValue);
                        OnPropertyChanged(null, "Kategorie1");
                    }
                    finally
                    {
                        // Reset in finally so an exception in the fixup does not leave the getter
                        // stuck on its cache.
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
            get { return _kategorie1; }
            set { _kategorie1 = value; }
        }

        protected void FixupKategorie1(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.TerminMitKategorie1SetNotNull)
            {
                // Each slot has its own set on Kategorie, TerminMitKategorie1Set to
                // TerminMitKategorie5Set, so a Termin with the same category in two slots appears
                // in two sets of that category.
                previousValue.TerminMitKategorie1Set.Remove(this);
            }
            if (Kategorie1 != null)
            {
                if (!Kategorie1.TerminMitKategorie1Set.Contains(this))
                {
                    Kategorie1.TerminMitKategorie1Set.Add(this);
                }
                if (KategorieID1 != Kategorie1.GetId())
                {
                    // The key follows the category's id; e.g. assigning category 12 to a Termin
                    // with KategorieID1 5 sets KategorieID1 to 12.
                    KategorieID1 = Kategorie1.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Unlike Konto, which falls back to 0, a category key becomes null.
                KategorieID1 = null;
            }
        }
        /// <summary>
        /// Second category slot, linked through TerminMitKategorie2Set and keyed by KategorieID2.
        /// </summary>
        private Kategorie _kategorie2;
        private bool lockKategorie2;

        /// <summary>
        /// Resolved lazily from KategorieID2; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie2
        {
            get
            {
                if (!lockKategorie2 && UnitOfWork != null)
                {
                    if (!KategorieID2.HasValue)
                    {
                        // No key, no category: the cache is emptied before it is returned.
                        _kategorie2 = null;
                    }
                    else if (_kategorie2 == null || _kategorie2.GetId() != KategorieID2.Value)
                    {
                        // E.g. KategorieID2 set to 3 while the cache holds category 8: the next
                        // read queries category 3.
                        _kategorie2 = GetRepository<Kategorie>().GetById(KategorieID2.Value);
                    }
                }
                return _kategorie2;
            }
            set
            {
                var oldValue = Kategorie2;
                if (oldValue != value)
                {
                    // Locks only this slot, for the same reason as in Kategorie1.
                    lockKategorie2 = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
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

        protected void FixupKategorie2(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.TerminMitKategorie2SetNotNull)
            {
                // Leaves the old category's second-slot set before joining the new one.
                previousValue.TerminMitKategorie2Set.Remove(this);
            }
            if (Kategorie2 != null)
            {
                if (!Kategorie2.TerminMitKategorie2Set.Contains(this))
                {
                    Kategorie2.TerminMitKategorie2Set.Add(this);
                }
                if (KategorieID2 != Kategorie2.GetId())
                {
                    // Brings KategorieID2 in line with the newly linked category.
                    KategorieID2 = Kategorie2.GetId();
                }
            }
            else if (!_settingFK)
            {
                KategorieID2 = null;
            }
        }
        /// <summary>
        /// Third category slot, linked through TerminMitKategorie3Set and keyed by KategorieID3.
        /// </summary>
        private Kategorie _kategorie3;
        private bool lockKategorie3;

        /// <summary>
        /// Resolved lazily from KategorieID3; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie3
        {
            get
            {
                if (!lockKategorie3 && UnitOfWork != null)
                {
                    if (!KategorieID3.HasValue)
                    {
                        _kategorie3 = null;
                    }
                    else if (_kategorie3 == null || _kategorie3.GetId() != KategorieID3.Value)
                    {
                        // Reloads from the Kategorie repository only on a missing cache or an id
                        // mismatch with KategorieID3.
                        _kategorie3 = GetRepository<Kategorie>().GetById(KategorieID3.Value);
                    }
                }
                return _kategorie3;
            }
            set
            {
                var oldValue = Kategorie3;
                if (oldValue != value)
                {
                    // The getter returns the cache unchanged while this is set, so the fixup sees
                    // the new category.
                    lockKategorie3 = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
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

        protected void FixupKategorie3(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.TerminMitKategorie3SetNotNull)
            {
                previousValue.TerminMitKategorie3Set.Remove(this);
            }
            if (Kategorie3 != null)
            {
                if (!Kategorie3.TerminMitKategorie3Set.Contains(this))
                {
                    // Joins the third-slot set of the new category unless already listed there.
                    Kategorie3.TerminMitKategorie3Set.Add(this);
                }
                if (KategorieID3 != Kategorie3.GetId())
                {
                    KategorieID3 = Kategorie3.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Clearing the third slot empties KategorieID3 unless _settingFK is set.
                KategorieID3 = null;
            }
        }
        /// <summary>
        /// Fourth category slot, linked through TerminMitKategorie4Set and keyed by KategorieID4.
        /// </summary>
        private Kategorie _kategorie4;
        private bool lockKategorie4;

        /// <summary>
        /// Resolved lazily from KategorieID4; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie4
        {
            get
            {
                if (!lockKategorie4 && UnitOfWork != null)
                {
                    if (!KategorieID4.HasValue)
                    {
                        _kategorie4 = null;
                    }
                    else if (_kategorie4 == null || _kategorie4.GetId() != KategorieID4.Value)
                    {
                        // A changed KategorieID4 makes the next read fetch the matching category.
                        _kategorie4 = GetRepository<Kategorie>().GetById(KategorieID4.Value);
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
                        BeginEdit<Termin>(string.Empty);
                        // The cache takes the new category before the fixup, which reads it back
                        // through the locked getter.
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

        protected void FixupKategorie4(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.TerminMitKategorie4SetNotNull)
            {
                // The old category's fourth-slot set only loses this Termin if that set was built.
                previousValue.TerminMitKategorie4Set.Remove(this);
            }
            if (Kategorie4 != null)
            {
                if (!Kategorie4.TerminMitKategorie4Set.Contains(this))
                {
                    Kategorie4.TerminMitKategorie4Set.Add(this);
                }
                if (KategorieID4 != Kategorie4.GetId())
                {
                    // E.g. linking category 21 writes 21 into KategorieID4.
                    KategorieID4 = Kategorie4.GetId();
                }
            }
            else if (!_settingFK)
            {
                KategorieID4 = null;
            }
        }
        /// <summary>
        /// Fifth and last category slot, linked through TerminMitKategorie5Set and keyed by
        /// KategorieID5.
        /// </summary>
        private Kategorie _kategorie5;
        private bool lockKategorie5;

        /// <summary>
        /// Resolved lazily from KategorieID5; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kategorie Kategorie5
        {
            get
            {
                if (!lockKategorie5 && UnitOfWork != null)
                {
                    if (!KategorieID5.HasValue)
                    {
                        _kategorie5 = null;
                    }
                    else if (_kategorie5 == null || _kategorie5.GetId() != KategorieID5.Value)
                    {
                        // Fetched by KategorieID5 when nothing matching is cached.
                        _kategorie5 = GetRepository<Kategorie>().GetById(KategorieID5.Value);
                    }
                }
                return _kategorie5;
            }
            set
            {
                var oldValue = Kategorie5;
                if (oldValue != value)
                {
                    // Same per-slot lock as the other four categories.
                    lockKategorie5 = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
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

        protected void FixupKategorie5(Kategorie previousValue)
        {
            if (previousValue != null && previousValue.TerminMitKategorie5SetNotNull)
            {
                previousValue.TerminMitKategorie5Set.Remove(this);
            }
            if (Kategorie5 != null)
            {
                if (!Kategorie5.TerminMitKategorie5Set.Contains(this))
                {
                    // Adds this Termin to the new category's fifth-slot set unless it is already
                    // listed.
                    Kategorie5.TerminMitKategorie5Set.Add(this);
                }
                if (KategorieID5 != Kategorie5.GetId())
                {
                    KategorieID5 = Kategorie5.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Like the other slots, the nullable key becomes null here.
                KategorieID5 = null;
            }
        }
        /// <summary>
        /// Counter account of a transfer, keyed by GegenkontoID; IsUmbuchung looks only at that
        /// key.
        /// </summary>
        private Konto _gegenKonto;
        private bool lockGegenKonto;

        /// <summary>
        /// Resolved lazily from GegenkontoID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Konto GegenKonto
        {
            get
            {
                if (!lockGegenKonto && UnitOfWork != null)
                {
                    if (!GegenkontoID.HasValue)
                    {
                        _gegenKonto = null;
                    }
                    else if (_gegenKonto == null || _gegenKonto.GetId() != GegenkontoID.Value)
                    {
                        // Reloads the account by GegenkontoID whenever the cached one carries
                        // another id.
                        _gegenKonto = GetRepository<Konto>().GetById(GegenkontoID.Value);
                    }
                }
                return _gegenKonto;
            }
            set
            {
                var oldValue = GegenKonto;
                if (oldValue != value)
                {
                    // Own lock, separate from the one of Konto, although both resolve Konto
                    // objects.
                    lockGegenKonto = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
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
            get { return _gegenKonto; }
            set { _gegenKonto = value; }
        }

        protected void FixupGegenKonto(Konto previousValue)
        {
            if (previousValue != null && previousValue.TerminZuGegenKontoIDSetNotNull)
            {
                // A Termin sits in two different account sets, TerminZuGegenKontoIDSet as counter
                // account and TerminZuKontoIDSet as own account, so one Konto can list it in both.
                previousValue.TerminZuGegenKontoIDSet.Remove(this);
            }
            if (GegenKonto != null)
            {
                if (!GegenKonto.TerminZuGegenKontoIDSet.Contains(this))
                {
                    GegenKonto.TerminZuGegenKontoIDSet.Add(this);
                }
                if (GegenkontoID != GegenKonto.GetId())
                {
                    // GegenkontoID follows the new counter account's id.
                    GegenkontoID = GegenKonto.GetId();
                }
            }
            else if (!_settingFK)
            {
                GegenkontoID = null;
            }
        }
        /// <summary>
        /// Own account of the Termin, keyed by the plain int KontoID.
        /// </summary>
        private Konto _konto;
        private bool lockKonto;

        /// <summary>
        /// Resolved lazily from KontoID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Konto Konto
        {
            get
            {
                if (!lockKonto && UnitOfWork != null)
                {
                    // No HasValue test since KontoID cannot be null: the cache is reloaded
                    // whenever it is empty or its id differs, also when KontoID is 0.
                    if (_konto == null || _konto.GetId() != KontoID)
                    {
                        _konto = GetRepository<Konto>().GetById(KontoID);
                    }
                }
                return _konto;
            }
            set
            {
                // Reads the current account through the getter, loading it by KontoID if
                // necessary.
                var oldValue = Konto;
                if (oldValue != value)
                {
                    lockKonto = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
                        _konto = value;
                        FixupKonto(oldValue);
                        OnPropertyChanged(null, "Konto");
                    }
                    finally
                    {
                        // Released in finally so later reads resolve from KontoID again.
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
            get { return _konto; }
            set { _konto = value; }
        }

        protected void FixupKonto(Konto previousValue)
        {
            if (previousValue != null && previousValue.TerminZuKontoIDSetNotNull)
            {
                previousValue.TerminZuKontoIDSet.Remove(this);
            }
            if (Konto != null)
            {
                if (!Konto.TerminZuKontoIDSet.Contains(this))
                {
                    // The account's TerminZuKontoIDSet gains this Termin unless it is already
                    // there.
                    Konto.TerminZuKontoIDSet.Add(this);
                }
                if (KontoID != Konto.GetId())
                {
                    KontoID = Konto.GetId();
                }
            }
            else if (!_settingFK)
            {
                // With no account the key falls back to 0, since KontoID cannot hold null.
                KontoID = 0;
            }
        }
        /// <summary>
        /// Contract reference keyed by VertragID; the contract lists this Termin in its TerminSet.
        /// </summary>
        private Vertrag _vertrag;
        private bool lockVertrag;

        /// <summary>
        /// Resolved lazily from VertragID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Vertrag Vertrag
        {
            get
            {
                if (!lockVertrag && UnitOfWork != null)
                {
                    if (!VertragID.HasValue)
                    {
                        _vertrag = null;
                    }
                    else if (_vertrag == null || _vertrag.GetId() != VertragID.Value)
                    {
                        // Fetched by VertragID when the cache is empty or holds another contract.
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
                    // Keeps the getter from resolving the old VertragID while the fixup runs.
                    lockVertrag = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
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

        protected void FixupVertrag(Vertrag previousValue)
        {
            if (previousValue != null && previousValue.TerminSetNotNull)
            {
                // Leaves the old contract's TerminSet if that set was built.
                previousValue.TerminSet.Remove(this);
            }
            if (Vertrag != null)
            {
                if (!Vertrag.TerminSet.Contains(this))
                {
                    Vertrag.TerminSet.Add(this);
                }
                if (VertragID != Vertrag.GetId())
                {
                    // E.g. linking contract 6 to a Termin with VertragID null writes 6.
                    VertragID = Vertrag.GetId();
                }
            }
            else if (!_settingFK)
            {
                VertragID = null;
            }
        }
        /// <summary>
        /// Self reference: a split part points to its main Termin through SplittID, and the main
        /// Termin lists its parts in SplittTerminSet.
        /// </summary>
        private Termin _hauptSplittTermin;
        private bool lockHauptSplittTermin;

        /// <summary>
        /// Resolved lazily from SplittID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Termin HauptSplittTermin
        {
            get
            {
                if (!lockHauptSplittTermin && UnitOfWork != null)
                {
                    if (!SplittID.HasValue)
                    {
                        _hauptSplittTermin = null;
                    }
                    else if (_hauptSplittTermin == null || _hauptSplittTermin.GetId() != SplittID.Value)
                    {
                        // Loaded from the Termin repository itself; e.g. a part with SplittID 30
                        // resolves to Termin 30.
                        _hauptSplittTermin = GetRepository<Termin>().GetById(SplittID.Value);
                    }
                }
                return _hauptSplittTermin;
            }
            set
            {
                var oldValue = HauptSplittTermin;
                if (oldValue != value)
                {
                    // Same lock pattern; the main Termin's own getters are not affected.
                    lockHauptSplittTermin = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
                        _hauptSplittTermin = value;
                        FixupHauptSplittTermin(oldValue);
                        OnPropertyChanged(null, "HauptSplittTermin");
                    }
                    finally
                    {
                        lockHauptSplittTermin = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Termin PreloadHauptSplittTermin
        {
            get { return _hauptSplittTermin; }
            set { _hauptSplittTermin = value; }
        }

        protected void FixupHauptSplittTermin(Termin previousValue)
        {
            if (previousValue != null && previousValue.SplittTerminSetNotNull)
            {
                // Takes this part out of the former main Termin's SplittTerminSet, if built.
                previousValue.SplittTerminSet.Remove(this);
            }
            if (HauptSplittTermin != null)
            {
                if (!HauptSplittTermin.SplittTerminSet.Contains(this))
                {
                    // When called from FixupSplittTerminSet the part is already in the set, so
                    // Contains skips a second add.
                    HauptSplittTermin.SplittTerminSet.Add(this);
                }
                if (SplittID != HauptSplittTermin.GetId())
                {
                    SplittID = HauptSplittTermin.GetId();
                }
            }
            else if (!_settingFK)
            {
                // A part without a main Termin gets SplittID null unless _settingFK is set.
                SplittID = null;
            }
        }
        /// <summary>
        /// Second self reference, via SammlerId; the referenced Termin lists its members in
        /// SammlerSet.
        /// </summary>
        private Termin _hauptSammler;
        private bool lockHauptSammler;

        /// <summary>
        /// Resolved lazily from SammlerId; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Termin HauptSammler
        {
            get
            {
                if (!lockHauptSammler && UnitOfWork != null)
                {
                    if (!SammlerId.HasValue)
                    {
                        _hauptSammler = null;
                    }
                    else if (_hauptSammler == null || _hauptSammler.GetId() != SammlerId.Value)
                    {
                        // A changed SammlerId makes the next read fetch that Termin.
                        _hauptSammler = GetRepository<Termin>().GetById(SammlerId.Value);
                    }
                }
                return _hauptSammler;
            }
            set
            {
                var oldValue = HauptSammler;
                if (oldValue != value)
                {
                    // Locks only this reference while the link changes.
                    lockHauptSammler = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
                        _hauptSammler = value;
                        FixupHauptSammler(oldValue);
                        OnPropertyChanged(null, "HauptSammler");
                    }
                    finally
                    {
                        lockHauptSammler = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the cache field directly (bulk preload): no lock, edit, fixup or notification.
        /// </summary>
        public Termin PreloadHauptSammler
        {
            get { return _hauptSammler; }
            set { _hauptSammler = value; }
        }

        protected void FixupHauptSammler(Termin previousValue)
        {
            if (previousValue != null && previousValue.SammlerSetNotNull)
            {
                previousValue.SammlerSet.Remove(this);
            }
            if (HauptSammler != null)
            {
                if (!HauptSammler.SammlerSet.Contains(this))
                {
                    // Joins the SammlerSet of the new Termin unless it is already a member.
                    HauptSammler.SammlerSet.Add(this);
                }
                if (SammlerId != HauptSammler.GetId())
                {
                    SammlerId = HauptSammler.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Leaving the Termin empties SammlerId unless _settingFK is set.
                SammlerId = null;
            }
        }
        /// <summary>
        /// Marker reference keyed by KennzeichnungID; KennzeichnungText reads its Bezeichnung.
        /// </summary>
        private Kennzeichnung _kennzeichnung;
        private bool lockKennzeichnung;

        /// <summary>
        /// Resolved lazily from KennzeichnungID; reloaded through the repository when the id changed.
        /// </summary>
        public virtual Kennzeichnung Kennzeichnung
        {
            get
            {
                if (!lockKennzeichnung && UnitOfWork != null)
                {
                    if (!KennzeichnungID.HasValue)
                    {
                        _kennzeichnung = null;
                    }
                    else if (_kennzeichnung == null || _kennzeichnung.GetId() != KennzeichnungID.Value)
                    {
                        // Queried by KennzeichnungID on an empty cache or an id mismatch.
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
                    // Same lock pattern as the other references.
                    lockKennzeichnung = true;
                    try
                    {
                        BeginEdit<Termin>(string.Empty);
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

        protected void FixupKennzeichnung(Kennzeichnung previousValue)
        {
            if (previousValue != null && previousValue.TerminSetNotNull)
            {
                previousValue.TerminSet.Remove(this);
            }
            if (Kennzeichnung != null)
            {
                if (!Kennzeichnung.TerminSet.Contains(this))
                {
                    // The marker's TerminSet gains this Termin unless it is already there.
                    Kennzeichnung.TerminSet.Add(this);
                }
                if (KennzeichnungID != Kennzeichnung.GetId())
                {
                    KennzeichnungID = Kennzeichnung.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Removing the marker empties KennzeichnungID unless _settingFK is set.
                KennzeichnungID = null;
            }
        }
        /// <summary>
        /// Null until first read; AusgangskorbSetNotNull tests it without loading.
        /// </summary>
        private FixupCollection<Ausgangskorb> _ausgangskorbSet;

        public bool AusgangskorbSetNotNull
        {
            get { return _ausgangskorbSet != null; }
        }

        public virtual FixupCollection<Ausgangskorb> AusgangskorbSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_ausgangskorbSet == null)
                {
                    var list = new FixupCollection<Ausgangskorb>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Ausgangskorb>();
                        // A saved Termin is matched by the stored TerminID of each entry.
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.TerminID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // An unsaved Termin has no stored id yet, so entries are matched by
                            // object reference.
                            var listItems = repository.Where(item => item.Termin == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load, so the loaded entries are not re-pointed.
                    list.CollectionChanged += FixupAusgangskorbSet;
                    _ausgangskorbSet = list;
                }
                return _ausgangskorbSet;
            }
        }

        /// <summary>
        /// Bulk-preload path: sets the cached set to the given list with the same fixup handler,
        /// replacing any set already built.
        /// </summary>
        public void PreloadAusgangskorbSet(List<Ausgangskorb> liste)
        {
            var list = new FixupCollection<Ausgangskorb>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupAusgangskorbSet;
            _ausgangskorbSet = list;
        }

        /// <summary>
        /// Loads all Termin and Ausgangskorb rows once and links both sides of 'AusgangskorbSet' without further queries.
        /// </summary>
        public static int PreloadAusgangskorbSet(IUnitOfWork unitOfWork)
        {
            // Termin is the master and Ausgangskorb the detail keyed by its nullable TerminID;
            // each entry gets PreloadTermin set directly and each Termin receives its list through
            // PreloadAusgangskorbSet.
            return new PreloadDataAndNavProps<Termin, Ausgangskorb, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Termin",
                NameDetail = "Ausgangskorb",
                NameOfSet = "AusgangskorbSet",
                DetailMasterKey = detail => detail.TerminID,
                EqualFunc = (master, detail) => master.GetId() == detail.TerminID,
                GreaterFunc = (master, detail) => master.GetId() > detail.TerminID,
                DetailMasterKeyNotNull = detail => detail.TerminID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadTermin = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadAusgangskorbSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Adding an entry points its Termin at this one; removing clears the link only if it still
        /// points here, so an entry already moved to another Termin keeps it.
        /// </summary>
        private void FixupAusgangskorbSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Ausgangskorb item in e.NewItems)
                {
                    item.Termin = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Ausgangskorb item in e.OldItems)
                {
                    if (item.Termin == this)
                    {
                        item.Termin = null;
                    }
                }
            }
        }
        /// <summary>
        /// Null until first read; BuchungSetNotNull tests it without loading.
        /// </summary>
        private FixupCollection<Buchung> _buchungSet;

        public bool BuchungSetNotNull
        {
            get { return _buchungSet != null; }
        }

        public virtual FixupCollection<Buchung> BuchungSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_buchungSet == null)
                {
                    var list = new FixupCollection<Buchung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Buchung>();
                        // Saved Termin: bookings are found by their TerminID.
                        if (HasId())
                        {
                            var id = GetId();
                            var listItems = repository.Where(item => item.TerminID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // New Termin: bookings are found by reference to this instance.
                            var listItems = repository.Where(item => item.Termin == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Handler attached after Load so the loaded bookings are not rewritten.
                    list.CollectionChanged += FixupBuchungSet;
                    _buchungSet = list;
                }
                return _buchungSet;
            }
        }

        /// <summary>
        /// Replaces the cached booking set with the given list without any query.
        /// </summary>
        public void PreloadBuchungSet(List<Buchung> liste)
        {
            var list = new FixupCollection<Buchung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupBuchungSet;
            _buchungSet = list;
        }

        /// <summary>
        /// Loads all Termin and Buchung rows once and links both sides of 'BuchungSet' without further queries.
        /// </summary>
        public static int PreloadBuchungSet(IUnitOfWork unitOfWork)
        {
            // Bookings with a null TerminID are left out by DetailMasterKeyNotNull; the others are
            // linked to their Termin through PreloadTermin.
            return new PreloadDataAndNavProps<Termin, Buchung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Termin",
                NameDetail = "Buchung",
                NameOfSet = "BuchungSet",
                DetailMasterKey = detail => detail.TerminID,
                EqualFunc = (master, detail) => master.GetId() == detail.TerminID,
                GreaterFunc = (master, detail) => master.GetId() > detail.TerminID,
                DetailMasterKeyNotNull = detail => detail.TerminID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadTermin = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadBuchungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// A booking added here is pointed at this Termin; a removed one is detached only if it
        /// still points here.
        /// </summary>
        private void FixupBuchungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Buchung item in e.NewItems)
                {
                    item.Termin = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Buchung item in e.OldItems)
                {
                    if (item.Termin == this)
                    {
                        item.Termin = null;
                    }
                }
            }
        }
        /// <summary>
        /// Null until first read or after ResetDokumentZuordnungSet.
        /// </summary>
        private FixupCollection<DokumentZuordnung> _dokumentZuordnungSet;

        public bool DokumentZuordnungSetNotNull
        {
            get { return _dokumentZuordnungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'DokumentZuordnungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetDokumentZuordnungSet()
        {
            _dokumentZuordnungSet = null;
        }

        public virtual FixupCollection<DokumentZuordnung> DokumentZuordnungSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_dokumentZuordnungSet == null)
                {
                    var list = new FixupCollection<DokumentZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<DokumentZuordnung>();
                        if (HasId())
                        {
                            // The id is fixed in a local before it is used in the filter.
                            var id = GetId();
                            var listItems = repository.Where(item => item.TerminID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // Matches unsaved assignments that already reference this instance.
                            var listItems = repository.Where(item => item.Termin == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load, like the other sets.
                    list.CollectionChanged += FixupDokumentZuordnungSet;
                    _dokumentZuordnungSet = list;
                }
                return _dokumentZuordnungSet;
            }
        }

        /// <summary>
        /// Preload path for document assignments; no repository is queried.
        /// </summary>
        public void PreloadDokumentZuordnungSet(List<DokumentZuordnung> liste)
        {
            var list = new FixupCollection<DokumentZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupDokumentZuordnungSet;
            _dokumentZuordnungSet = list;
        }

        /// <summary>
        /// Loads all Termin and DokumentZuordnung rows once and links both sides of 'DokumentZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadDokumentZuordnungSet(IUnitOfWork unitOfWork)
        {
            // Document assignments are grouped by their nullable TerminID and each gets its Termin
            // through PreloadTermin.
            return new PreloadDataAndNavProps<Termin, DokumentZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Termin",
                NameDetail = "DokumentZuordnung",
                NameOfSet = "DokumentZuordnungSet",
                DetailMasterKey = detail => detail.TerminID,
                EqualFunc = (master, detail) => master.GetId() == detail.TerminID,
                GreaterFunc = (master, detail) => master.GetId() > detail.TerminID,
                DetailMasterKeyNotNull = detail => detail.TerminID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadTermin = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadDokumentZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Adding sets the assignment's Termin to this; removing clears it only while it still
        /// points here.
        /// </summary>
        private void FixupDokumentZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentZuordnung item in e.NewItems)
                {
                    item.Termin = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentZuordnung item in e.OldItems)
                {
                    if (item.Termin == this)
                    {
                        item.Termin = null;
                    }
                }
            }
        }
        /// <summary>
        /// Null until first read or after ResetVertragZuordnungSet.
        /// </summary>
        private FixupCollection<VertragZuordnung> _vertragZuordnungSet;

        public bool VertragZuordnungSetNotNull
        {
            get { return _vertragZuordnungSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'VertragZuordnungSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetVertragZuordnungSet()
        {
            _vertragZuordnungSet = null;
        }

        public virtual FixupCollection<VertragZuordnung> VertragZuordnungSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_vertragZuordnungSet == null)
                {
                    var list = new FixupCollection<VertragZuordnung>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<VertragZuordnung>();
                        if (HasId())
                        {
                            // Saved Termin: contract assignments are found by TerminID.
                            var id = GetId();
                            var listItems = repository.Where(item => item.TerminID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // Unsaved Termin: found by object reference.
                            var listItems = repository.Where(item => item.Termin == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Fixup only covers changes after the initial load.
                    list.CollectionChanged += FixupVertragZuordnungSet;
                    _vertragZuordnungSet = list;
                }
                return _vertragZuordnungSet;
            }
        }

        /// <summary>
        /// Installs a preloaded list of contract assignments in place of any built set.
        /// </summary>
        public void PreloadVertragZuordnungSet(List<VertragZuordnung> liste)
        {
            var list = new FixupCollection<VertragZuordnung>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupVertragZuordnungSet;
            _vertragZuordnungSet = list;
        }

        /// <summary>
        /// Loads all Termin and VertragZuordnung rows once and links both sides of 'VertragZuordnungSet' without further queries.
        /// </summary>
        public static int PreloadVertragZuordnungSet(IUnitOfWork unitOfWork)
        {
            // Contract assignments keyed by nullable TerminID are linked through PreloadTermin and
            // handed over with PreloadVertragZuordnungSet.
            return new PreloadDataAndNavProps<Termin, VertragZuordnung, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Termin",
                NameDetail = "VertragZuordnung",
                NameOfSet = "VertragZuordnungSet",
                DetailMasterKey = detail => detail.TerminID,
                EqualFunc = (master, detail) => master.GetId() == detail.TerminID,
                GreaterFunc = (master, detail) => master.GetId() > detail.TerminID,
                DetailMasterKeyNotNull = detail => detail.TerminID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadTermin = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadVertragZuordnungSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Keeps each contract assignment's Termin in step with membership of this set.
        /// </summary>
        private void FixupVertragZuordnungSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VertragZuordnung item in e.NewItems)
                {
                    item.Termin = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (VertragZuordnung item in e.OldItems)
                {
                    if (item.Termin == this)
                    {
                        item.Termin = null;
                    }
                }
            }
        }
        /// <summary>
        /// Split parts whose SplittID is this Termin's id; SplitCount reads its size.
        /// </summary>
        private FixupCollection<Termin> _splittTerminSet;

        public bool SplittTerminSetNotNull
        {
            get { return _splittTerminSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'SplittTerminSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetSplittTerminSet()
        {
            _splittTerminSet = null;
        }

        public virtual FixupCollection<Termin> SplittTerminSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_splittTerminSet == null)
                {
                    var list = new FixupCollection<Termin>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Termin>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Selects the parts by SplittID rather than TerminID.
                            var listItems = repository.Where(item => item.SplittID == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // For an unsaved main Termin, parts are matched by their
                            // HauptSplittTermin reference.
                            var listItems = repository.Where(item => item.HauptSplittTermin == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Subscribed after Load so loading does not run the part setters.
                    list.CollectionChanged += FixupSplittTerminSet;
                    _splittTerminSet = list;
                }
                return _splittTerminSet;
            }
        }

        /// <summary>
        /// Installs the preloaded parts of this main Termin.
        /// </summary>
        public void PreloadSplittTerminSet(List<Termin> liste)
        {
            var list = new FixupCollection<Termin>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupSplittTerminSet;
            _splittTerminSet = list;
        }

        /// <summary>
        /// Loads all Termin and Termin rows once and links both sides of 'SplittTerminSet' without further queries.
        /// </summary>
        public static int PreloadSplittTerminSet(IUnitOfWork unitOfWork)
        {
            // Master and detail are both Termin here; the key is SplittID and each part gets
            // PreloadHauptSplittTermin.
            return new PreloadDataAndNavProps<Termin, Termin, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Termin",
                NameDetail = "Termin",
                NameOfSet = "SplittTerminSet",
                DetailMasterKey = detail => detail.SplittID,
                EqualFunc = (master, detail) => master.GetId() == detail.SplittID,
                GreaterFunc = (master, detail) => master.GetId() > detail.SplittID,
                DetailMasterKeyNotNull = detail => detail.SplittID != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadHauptSplittTermin = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadSplittTerminSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Adding a part runs its HauptSplittTermin setter; that fixup finds the part already in
        /// this set through Contains and only writes SplittID.
        /// </summary>
        private void FixupSplittTerminSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.HauptSplittTermin = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (item.HauptSplittTermin == this)
                    {
                        item.HauptSplittTermin = null;
                    }
                }
            }
        }
        /// <summary>
        /// Members whose SammlerId is this Termin's id.
        /// </summary>
        private FixupCollection<Termin> _sammlerSet;

        public bool SammlerSetNotNull
        {
            get { return _sammlerSet != null; }
        }

        /// <summary>
        /// Löscht die Menge 'SammlerSet'. Beim nächsten Zugriff wird sie neu geladen.
        /// </summary>
        public void ResetSammlerSet()
        {
            _sammlerSet = null;
        }

        public virtual FixupCollection<Termin> SammlerSet
        {
            // Built lazily: rows pointing to this entity, or for a new entity the unsaved rows that already
            // point to this instance.
            get
            {
                if (_sammlerSet == null)
                {
                    var list = new FixupCollection<Termin>();
                    if (UnitOfWork != null)
                    {
                        var repository = GetRepository<Termin>();
                        if (HasId())
                        {
                            var id = GetId();
                            // Selects members by SammlerId.
                            var listItems = repository.Where(item => item.SammlerId == id).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                        else
                        {
                            // For an unsaved Termin, members are matched by their HauptSammler
                            // reference.
                            var listItems = repository.Where(item => item.HauptSammler == this).ToList();
                            list.Load(listItems, true, true, listItems.Count);
                        }
                    }
                    // Handler attached after Load, so the initial members are not re-pointed.
                    list.CollectionChanged += FixupSammlerSet;
                    _sammlerSet = list;
                }
                return _sammlerSet;
            }
        }

        /// <summary>
        /// Installs the preloaded members of this Termin.
        /// </summary>
        public void PreloadSammlerSet(List<Termin> liste)
        {
            var list = new FixupCollection<Termin>();
            list.Load(liste, false, true, liste.Count);
            list.CollectionChanged += FixupSammlerSet;
            _sammlerSet = list;
        }

        /// <summary>
        /// Loads all Termin and Termin rows once and links both sides of 'SammlerSet' without further queries.
        /// </summary>
        public static int PreloadSammlerSet(IUnitOfWork unitOfWork)
        {
            // Same self-join as SplittTerminSet, but keyed by SammlerId and linking through
            // PreloadHauptSammler.
            return new PreloadDataAndNavProps<Termin, Termin, int?>
            {
                UnitOfWork = unitOfWork,
                NameMaster = "Termin",
                NameDetail = "Termin",
                NameOfSet = "SammlerSet",
                DetailMasterKey = detail => detail.SammlerId,
                EqualFunc = (master, detail) => master.GetId() == detail.SammlerId,
                GreaterFunc = (master, detail) => master.GetId() > detail.SammlerId,
                DetailMasterKeyNotNull = detail => detail.SammlerId != null,
                SetNavPropFunc = (master, detail) => { detail.PreloadHauptSammler = master; },
                SetNavPropSetFunc = (master, details) => master.PreloadSammlerSet(details),
            }.PreloadNavigationProperties();
        }

        /// <summary>
        /// Removing a member sets its HauptSammler to null, and that fixup then clears its
        /// SammlerId unless _settingFK is set.
        /// </summary>
        private void FixupSammlerSet(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Termin item in e.NewItems)
                {
                    item.HauptSammler = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (Termin item in e.OldItems)
                {
                    if (item.HauptSammler == this)
                    {
                        item.HauptSammler = null;
                    }
                }
            }
        }


        #endregion Navigation Properties

        #region Felder der Logik

        /// <summary>Die Liquiditätsprognose des Termins; erst bei Bedarf erstellt.</summary>
        private HelperClasses.TerminPrognose _prognose;

        /// <summary>Stand, aus dem die Platzhalterdaten des Verwendungszwecks zuletzt berechnet wurden.</summary>
        private string _lastVerwendungszweck;
        /// <summary>
        /// Date and amount stored alongside _lastVerwendungszweck.
        /// </summary>
        private DateTime? _lastTermin;
        private decimal? _lastBetrag;
        private bool _verwendungszweckHasParameter;
        private string _verwendungszweckParameterWerte;
        private string _verwendungszweckParameterNamen;

        #endregion Felder der Logik

        #region Aufzählungen

        /// <summary>
        /// Status als Aufzählung (Spalte Status); ohne Wert <see cref="Base.Enums.TerminStatus.Aktiv"/>.
        /// </summary>
        public TerminStatus TerminStatus
        {
            get { return (TerminStatus)(Status ?? 0); }
            // Setting always stores a number, so after any assignment Status is no longer null.
            set { Status = (int)value; }
        }

        /// <summary>
        /// Standort als Aufzählung (Spalte Location).
        /// </summary>
        public Buchungsstandort LocationEnum
        {
            get { return (Buchungsstandort)Location; }
            // Location is a plain int, so there is no null case; numbers outside the enum pass
            // through as unnamed values.
            set { Location = (int)value; }
        }

        /// <summary>
        /// Auftragsart als Aufzählung (Spalte Type).
        /// </summary>
        public OrderType TypeEnum
        {
            get { return (OrderType)Type; }
            // Same unchecked cast as LocationEnum, applied to the Type column.
            set { Type = (int)value; }
        }

        /// <summary>
        /// true, wenn der Auftrag zum Löschen bei der Bank vorgemerkt oder gesperrt ist.
        /// </summary>
        public bool HasDeleted
        {
            get { return TerminStatus == TerminStatus.MarkedForDelete || TerminStatus == TerminStatus.LockDelete; }
        }

        /// <summary>
        /// true, wenn eine Änderung des Auftrags noch an die Bank geht.
        /// </summary>
        public bool HasModified
        {
            get { return TerminStatus == TerminStatus.Marked || TerminStatus == TerminStatus.MarkedForInsert || TerminStatus == TerminStatus.LockInsert; }
        }

        #endregion Aufzählungen

        #region IMergeable

        /// <summary>
        /// Die Adresse des Empfängers (Spalte EmpfAdresseID).
        /// </summary>
        public int? AdresseID
        {
            get { return EmpfAdresseID; }
            // Alias that writes EmpfAdresseID directly; no fixup runs, and the Adresse getter
            // picks up the new key on its next read.
            set { EmpfAdresseID = value; }
        }

        /// <summary>
        /// Ein Termin mit Gegenkonto ist eine Umbuchung.
        /// </summary>
        public bool IsUmbuchung
        {
            // Depends on the key only, not on whether the account can be loaded.
            get { return GegenkontoID.HasValue; }
        }

        /// <summary>
        /// Anzahl der Splittermine.
        /// </summary>
        public int SplitCount
        {
            // Reading the count builds SplittTerminSet if needed, which can query the repository.
            get { return SplittTerminSet.Count; }
        }

        /// <summary>
        /// Währungssymbol des Kontos.
        /// </summary>
        public string WaehrungSymbol
        {
            // Null without Konto; reading Konto may load it by KontoID first.
            get { return Konto?.WaehrungSymbol; }
        }

        #endregion IMergeable

        /// <summary>
        /// Bezeichnung der Kennzeichnung; null ohne Kennzeichnung.
        /// </summary>
        public string KennzeichnungText
        {
            // Reading Kennzeichnung may query it by KennzeichnungID first.
            get { return Kennzeichnung?.Bezeichnung; }
        }

        /// <summary>
        /// Das Enddatum; null, wenn der Termin unbegrenzt läuft (kein Datum oder das größte Datum der
        /// Datenbank).
        /// </summary>
        public DateTime? EndDatumClean
        {
            // Compares dates only: e.g. an EndDatum on the same day as MaxPocoDate, at any time of
            // that day, counts as unlimited and yields null.
            get { return EndDatum.HasValue && EndDatum.Value.Date < PocoBase.MaxPocoDate.Date ? EndDatum : null; }
        }
    
        /// <summary>
        /// Löst vor dem Löschen jede Verbindung. Jede Referenz auf null führt ihre Fixup-Logik aus, die
        /// diesen Termin aus der Menge des verbundenen Objekts nimmt und den Schlüssel leert.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Each setter first reads its getter, which can load the target just to unlink it,
            // then clears the key through the fixup unless _settingFK is set.
            this.Adresse = null;
            this.Kategorie1 = null;
            this.Kategorie2 = null;
            this.Kategorie3 = null;
            this.Kategorie4 = null;
            this.Kategorie5 = null;
            this.GegenKonto = null;
            // KontoID becomes 0 here rather than null.
            this.Konto = null;
            this.Vertrag = null;
            this.HauptSplittTermin = null;
            this.HauptSammler = null;
            this.Kennzeichnung = null;
            // Only sets already built are emptied; ToList copies them so removal does not disturb
            // the loop, and each Remove runs the set's fixup.
            if (AusgangskorbSetNotNull)
            {
                foreach (Ausgangskorb item in AusgangskorbSet.ToList())
                {
                    AusgangskorbSet.Remove(item);
                }
            }
            if (BuchungSetNotNull)
            {
                foreach (Buchung item in BuchungSet.ToList())
                {
                    BuchungSet.Remove(item);
                }
            }
            if (DokumentZuordnungSetNotNull)
            {
                foreach (DokumentZuordnung item in DokumentZuordnungSet.ToList())
                {
                    DokumentZuordnungSet.Remove(item);
                }
            }
            if (VertragZuordnungSetNotNull)
            {
                foreach (VertragZuordnung item in VertragZuordnungSet.ToList())
                {
                    VertragZuordnungSet.Remove(item);
                }
            }
            // Each removed part has its HauptSplittTermin set to null through
            // FixupSplittTerminSet, and through that setter's fixup its SplittID is cleared.
            if (SplittTerminSetNotNull)
            {
                foreach (Termin item in SplittTerminSet.ToList())
                {
                    SplittTerminSet.Remove(item);
                }
            }
            // Members leave the same way: FixupSammlerSet sets their HauptSammler to null, which
            // clears SammlerId.
            if (SammlerSetNotNull)
            {
                foreach (Termin item in SammlerSet.ToList())
                {
                    SammlerSet.Remove(item);
                }
            }
        }
    }
}
