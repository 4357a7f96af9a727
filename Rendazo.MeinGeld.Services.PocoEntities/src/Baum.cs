/*
 * POCO entity for one row with BaumID, Baumbezeichnung, Fest, Typ and a timestamp, built on
 * PocoBase. Each property setter acts only on a real change: it calls BeginEdit<Baum> with the
 * field name first, stores the value, then raises OnPropertyChanged. Rows are read from a
 * DbDataReader through static column ordinals that are resolved once and then reused. KategorieSet
 * lazily loads the Kategorie rows whose BaumID matches this entity and keeps each Kategorie.Baum
 * back-reference in step through CollectionChanged. Static Preload methods fill these sets in
 * bulk. Derived properties map Typ onto CategoryTreeType. KategorienInklKeine adds the Kategorie
 * with ID 0 and is rebuilt after the Kategorie repository reports DataLoaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region

    #endregion

    /// <summary>
    ///     Alrivel.MeinGeld.Datenbank.Entities POCO Entity Baum.
    /// </summary>
    [DebuggerDisplay( "Baum: ID {BaumID} {Baumbezeichnung} Fest {Fest}" )]
    public class Baum : BaumBase, IBaumPlain
    {
        #region Fields

        /// <summary>
        /// A value of 0 or less on a new entity is replaced through GetNextId the first time the
        /// BaumID getter is read.
        /// </summary>
        private int _baumID;
        private string _baumbezeichnung;
        /// <summary>
        /// The same limit is used by the setter's CheckStringLength and by SetBaumbezeichnungSafe's
        /// cutting.
        /// </summary>
        public const int CBaumbezeichnungMaxLength = 50;
        private int? _fest;
        private byte[] _sSMA_TimeStamp;
        private int? _typ;
        /// <summary>
        /// These names serve both as column names for reader.GetOrdinal and as the property names
        /// given to BeginEdit and OnPropertyChanged, so each must match the column and the
        /// property.
        /// </summary>
        public const string CFieldBaumID = "BaumID";
        public const string CFieldBaumbezeichnung = "Baumbezeichnung";
        public const string CFieldFest = "Fest";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        public const string CFieldTyp = "Typ";

        #endregion

        #region Navigation properties

        /// <summary>
        /// Null means "not loaded"; the KategorieSet getter loads it on the next access.
        /// ResetKategorieSet and RestorePocoState set it back to null.
        /// </summary>
        private FixupCollection<Kategorie> _kategorieSet;

        /// <summary>
        /// Cache for KategorienInklKeine. It stays null until first built, and is cleared again
        /// when the Kategorie repository reports DataLoaded.
        /// </summary>
        private IEnumerable<Kategorie> _kategorienInklKeine;

        #endregion

        #region Interface

        /// <inheritdoc />
        public override bool HasId()
        {
            // Reads the field, not the property, so this check never allocates an id. A stored
            // entity always counts as having one. For example, new with _baumID 0 gives false, new
            // with 5 gives true, and not new with 0 gives true.
            return !IsNew || _baumID > 0;
        }

        /// <inheritdoc />
        public override int GetId()
        {
            // Goes through the BaumID getter, so on a new entity without an id this call can
            // allocate one through GetNextId.
            return BaumID;
        }

        /// <inheritdoc />
        public virtual int BaumID
        {
            get
            {
                // Lazy id allocation. The field is written directly, so this getter changes state
                // without BeginEdit or a change notification.
                if ( _baumID <= 0
                     && IsNew )
                {
                    _baumID = GetNextId( _baumID );
                }
                return _baumID;
            }
            set
            {
                // Assigning the current value is a no-op. Otherwise BeginEdit must come before the
                // write so the edit starts while the old value is still in place.
                if ( _baumID != value )
                {
                    BeginEdit<Baum>( CFieldBaumID );
                    _baumID = value;
                    OnPropertyChanged( null, CFieldBaumID );
                }
            }
        }

        /// <inheritdoc />
        public virtual string Baumbezeichnung
        {
            get { return _baumbezeichnung; }
            set
            {
                if ( _baumbezeichnung != value )
                {
                    BeginEdit<Baum>( CFieldBaumbezeichnung );
                    // value is passed by ref, so CheckStringLength can replace it before it is
                    // stored; what happens to an over-long name is decided there.
                    CheckStringLength( BaumbezeichnungMaxLength, ref value, CFieldBaumbezeichnung );
                    _baumbezeichnung = value;
                    OnPropertyChanged( null, CFieldBaumbezeichnung );
                }
            }
        }

        /// <inheritdoc />
        public int BaumbezeichnungMaxLength { get { return CBaumbezeichnungMaxLength; } }

        /// <inheritdoc />
        public bool SetBaumbezeichnungSafe( string newContent )
        {
            return SetBaumbezeichnungSafe( newContent, false );
        }

        /// <inheritdoc />
        public bool SetBaumbezeichnungSafe( string newContent, bool exceptOnCut )
        {
            Boolean cut;
            // CutStringToLength reports through cut whether the input exceeded 50 characters; for
            // example, a 60-character name yields cut true.
            var newVal = Utils.Classes.Utils.CutStringToLength( newContent, CBaumbezeichnungMaxLength, out cut );
            // Throws only when a cut was needed and the caller asked for exceptions; in that case
            // Baumbezeichnung is left unchanged.
            if ( cut && exceptOnCut )
            {
                throw new StringPropertyToLongException
                      {
                          PropertyName = CFieldBaumbezeichnung,
                          MaxLength = CBaumbezeichnungMaxLength
                      };
            }
            // Assigns through the property so change tracking still runs; the value already fits
            // the limit. The returned cut tells the caller whether the name was shortened.
            Baumbezeichnung = newVal;
            return cut;
        }

        /// <inheritdoc />
        public virtual int? Fest
        {
            get { return _fest; }
            set
            {
                if ( _fest != value )
                {
                    BeginEdit<Baum>( CFieldFest );
                    _fest = value;
                    OnPropertyChanged( null, CFieldFest );
                }
            }
        }

        /// <inheritdoc />
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Compares the bytes element by element. A new array with the same content is
                // therefore not a change, and two nulls count as equal.
                if ( !System.Collections.StructuralComparisons.StructuralEqualityComparer
                            .Equals( _sSMA_TimeStamp, value ) )
                {
                    BeginEdit<Baum>( CFieldSSMA_TimeStamp );
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged( null, CFieldSSMA_TimeStamp );
                }
            }
        }

        /// <inheritdoc />
        public virtual int? Typ
        {
            get { return _typ; }
            set
            {
                if ( _typ != value )
                {
                    BeginEdit<Baum>( CFieldTyp );
                    _typ = value;
                    OnPropertyChanged( null, CFieldTyp );
                }
            }
        }

        #endregion

        protected override PocoBase CreatePoco()
        {
            return new Baum();
        }

        /// <inheritdoc />
        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // After the base state is restored, the loaded category set is dropped so the next
            // access queries the repository again.
            _kategorieSet = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version is kept as the SSMA_TimeStamp bytes and converted to and from ulong.
            // Writing it goes through the property setter, so the write is change-tracked.
            return ConvertByteArrayToUInt64( SSMA_TimeStamp );
        }

        protected override void SetRowVersion( ulong rowVersion )
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray( rowVersion );
        }

        /// <inheritdoc />
        public override void ResetDependendSets()
        {
            // Baum keeps no dependent state of its own beyond what the base class resets.
            base.ResetDependendSets();
        }

        /// <inheritdoc />
        public override void CopyTo( IPocoBase destination )
        {
            // A null or non-Baum destination fails the is test and gets InvalidCastException, not
            // ArgumentNullException. The copy writes backing fields directly, so it skips
            // BeginEdit, notifications and the length check. It copies no navigation sets, and
            // both objects end up sharing one timestamp array.
            var destinationEntity = destination as Baum;
            if ( !( destination is Baum ) )
            {
                throw new InvalidCastException();
            }
            destinationEntity._baumID = _baumID;
            destinationEntity._baumbezeichnung = _baumbezeichnung;
            destinationEntity._fest = _fest;
            destinationEntity._sSMA_TimeStamp = _sSMA_TimeStamp;
            destinationEntity._typ = _typ;
        }

        #region Fields Ordinals

        /// <summary>
        /// These ordinals are static and shared by every Baum instance. They are taken from the
        /// first reader, so every later reader must present the columns in the same positions.
        /// </summary>
        public static Int32 IdxBaumID { get; private set; }

        public static Int32 IdxBaumbezeichnung { get; private set; }

        public static Int32 IdxFest { get; private set; }

        public static Int32 IdxSSMA_TimeStamp { get; private set; }

        public static Int32 IdxTyp { get; private set; }

        public static Dictionary<String, Int32> CFieldIdxDict { get; private set; }

        /// <inheritdoc />
        protected override Dictionary<String, Int32> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        /// <inheritdoc />
        protected override void InitFieldIdxDict( DbDataReader reader )
        {
            // Returns early once the dictionary exists, before the reader is checked, so a null
            // reader only throws on the first initialisation.
            if ( CFieldIdxDict != null )
            {
                return;
            } //if
            if ( reader == null )
            {
                throw new ArgumentNullException( "reader" );
            }
            // Registers a callback with CleanupList that sets the dictionary back to null; after
            // it runs, the next load resolves the ordinals again.
            CleanupList.Add( new PocoClassCleanup( () =>
                                                       {
                                                           CFieldIdxDict = null;
                                                           return;
                                                       } ) );
            CFieldIdxDict = new Dictionary<String, Int32>();

            // DbDataReader.GetOrdinal throws when the result has no column with this name.
            IdxBaumID = reader.GetOrdinal( CFieldBaumID );
            CFieldIdxDict.Add( CFieldBaumID, IdxBaumID );

            IdxBaumbezeichnung = reader.GetOrdinal( CFieldBaumbezeichnung );
            CFieldIdxDict.Add( CFieldBaumbezeichnung, IdxBaumbezeichnung );

            IdxFest = reader.GetOrdinal( CFieldFest );
            CFieldIdxDict.Add( CFieldFest, IdxFest );

            IdxSSMA_TimeStamp = reader.GetOrdinal( CFieldSSMA_TimeStamp );
            CFieldIdxDict.Add( CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp );

            IdxTyp = reader.GetOrdinal( CFieldTyp );
            CFieldIdxDict.Add( CFieldTyp, IdxTyp );
        }

        #endregion

        /// <inheritdoc />
        protected override void InternalLoadDataFromReader( DbDataReader reader )
        {
            // The first load of any Baum resolves the column ordinals; later loads reuse them.
            if ( CFieldIdxDict == null )
            {
                InitFieldIdxDict( reader );
            } //if
            // The fields are passed by ref and filled directly, bypassing the setters, so loading
            // a row raises no edit tracking or change notifications.
            var pdr = new PocoDataReader( reader );
            // set fields
            pdr.SetValue( ref _baumID, IdxBaumID );
            pdr.SetValue( ref _baumbezeichnung, IdxBaumbezeichnung );
            pdr.SetValue( ref _fest, IdxFest );
            pdr.SetValue( ref _sSMA_TimeStamp, IdxSSMA_TimeStamp );
            pdr.SetValue( ref _typ, IdxTyp );
        }

        #region Navigation properties

        /// <summary>
        ///     Force reload of Navigation property KategorieSet at next access.
        /// </summary>
        public void ResetKategorieSet()
        {
            _kategorieSet = null;
        }

        /// <summary>
        ///     Returns whether the Navigation property KategorieSet is set or not.
        /// </summary>
        public bool KategorieSetNotNull { get { return _kategorieSet != null; } }

        /// <summary>
        ///     Navigation property for all Kategorie objects with a matching BaumID.
        /// </summary>
        public virtual FixupCollection<Kategorie> KategorieSet
        {
            get
            {
                // The set is built once and cached. A detached entity (no UnitOfWork) gets an
                // empty set that stays cached until it is reset.
                if ( _kategorieSet == null )
                {
                    var newSet = new FixupCollection<Kategorie>();
                    // check for detached object
                    if ( UnitOfWork != null )
                    {
                        var repository = GetRepository<Kategorie>();
                        // A saved entity matches categories by BaumID. An unsaved entity has no
                        // usable id, so it matches categories with BaumID 0 whose Baum reference
                        // is this very object.
                        if ( HasId() )
                        {
                            var masterId = GetId();
                            var dataList =
                                repository.Where( item => item.BaumID == masterId ).ToList();
                            newSet.Load( dataList, true, true, dataList.Count );
                        }
                        else
                        {
                            // Workaround für fehlende Backreferenz auf unfertiges Objekt
                            var dataList =
                                repository.Where( item => item.BaumID == 0 && item.Baum == this ).ToList();
                            newSet.Load( dataList, true, true, dataList.Count );
                        }
                    }
                    // The handler is attached after loading, so only later adds and removes pass
                    // through FixupKategorieSet.
                    newSet.CollectionChanged += FixupKategorieSet;
                    _kategorieSet = newSet;
                }
                return _kategorieSet;
            }
        }

        /// <summary>
        ///     Sets the KategorieSet collection with all given <see cref="Kategorie" /> objects in list and will not load other or
        ///     reloaded elements at next access.
        /// </summary>
        /// <param name="liste"></param>
        private void PreloadKategorieSet( List<Kategorie> liste )
        {
            // Builds the set from the given list with no repository query. It is called through
            // SetNavPropSetFunc during the static preload.
            var set = new FixupCollection<Kategorie>();
            set.Load( liste, false, true, liste.Count );
            set.CollectionChanged += FixupKategorieSet;
            _kategorieSet = set;
        }

        /// <summary>
        ///     Loads all Kategorie rows from database and switches to no reload mode.
        /// </summary>
        /// <param name="unitOfWork"></param>
        /// <returns></returns>
        public static Int32 PreloadKategorieSet( IUnitOfWork unitOfWork )
        {
            // The lambdas tell the preload helper how to relate rows. A Kategorie belongs to a
            // Baum when detail.BaumID equals master.GetId(), and details with a null BaumID are
            // excluded. Each detail gets PreloadBaum set to its master, and each master receives
            // its list via PreloadKategorieSet(List). The Int32 result comes from
            // PreloadNavigationProperties.
            var preload = new PreloadDataAndNavProps<Baum, Kategorie, int?>();
            preload.UnitOfWork = unitOfWork;
            preload.NameMaster = "Baum";
            preload.NameDetail = "Kategorie";
            preload.NameOfSet = "KategorieSet";
            preload.DetailMasterKey = detail => detail.BaumID;
            preload.EqualFunc = ( master, detail ) => ( master.GetId() == detail.BaumID );
            preload.GreaterFunc = ( master, detail ) => ( master.GetId() > detail.BaumID );
            preload.DetailMasterKeyNotNull = detail => detail.BaumID != null;
            preload.SetNavPropFunc = ( master, detail ) => { detail.PreloadBaum = master; };
            preload.SetNavPropSetFunc = ( master, details ) => master.PreloadKategorieSet( details );
            return preload.PreloadNavigationProperties();
        }

        /// <summary>
        ///     Loads all rows from the database for this entity and all Navigationproperties and disables the reload
        ///     functionality.
        /// </summary>
        /// <param name="unitOfWork"></param>
        public static void PreloadDataAndAllNavigationSets( IUnitOfWork unitOfWork )
        {
            // Baum registers only the KategorieSet set navigation property, so this is the only
            // preload needed.
            PreloadKategorieSet( unitOfWork );
        }

        /// <summary>
        ///     Gets called when the internal list changes and userdefined code needs to be run to fixup navigation properties.
        /// </summary>
        private void FixupKategorieSet( object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
        {
            // add backref
            if ( e.NewItems != null )
            {
                // Every added category is pointed at this tree.
                foreach ( Kategorie item in e.NewItems )
                {
                    item.Baum = this;
                }
            }
            // reset backref
            if ( e.OldItems != null )
            {
                // A removed category loses its back-reference only if it still points here, so one
                // already moved to another tree keeps its new Baum.
                foreach ( Kategorie item in e.OldItems )
                {
                    if ( item.Baum == this )
                    {
                        item.Baum = null;
                    }
                }
            }
        }

        #endregion

        /// <inheritdoc />
        public override void AddToRepository()
        {
            if ( UnitOfWork != null )
            {
                var repository = GetRepository<Baum>();
                if ( repository != null )
                {
                    repository.Add( this );
                }
            }
        }

        /// <inheritdoc />
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Skips an unloaded set, so deleting never triggers a lazy load just to empty it.
            if ( KategorieSetNotNull )
            {
                // Iterates over a ToList copy because Remove changes the set during iteration.
                // Each Remove reaches FixupKategorieSet, which clears that category's Baum.
                foreach ( var entry in KategorieSet.ToList() )
                {
                    KategorieSet.Remove( entry );
                }
            }
        }

        /// <inheritdoc />
        public override IEnumerable<ILinkedEntity> GetLinkedEntities( LinkedEntityType type, Boolean skipNullSets )
        {
            var linkedEntities = new List<ILinkedEntity>();

            // Baum reports only child links, so any other LinkedEntityType gets an empty list.
            if ( type == LinkedEntityType.Children || type == LinkedEntityType.All )
            {
                // With skipNullSets true, an unloaded set is left out. Otherwise, reading
                // KategorieSet may load it from the repository.
                if ( _kategorieSet != null || !skipNullSets )
                {
                    foreach ( var item in KategorieSet )
                    {
                        linkedEntities.Add( new LinkedEntity
                                            {
                                                Entity = item,
                                                IsSet = true,
                                                Name = "KategorieSet"
                                            } );
                    }
                }
            }
            return linkedEntities;
        }

        /// <summary>
        ///     Get the Category Tree where this <see cref="Baum" /> belongs to as enum.
        /// </summary>
        public CategoryTrees TreeEnum { get { return (CategoryTrees)BaumID; } }

        /// <summary>
        ///     Gibt alle Kategorien eines Baum inkl. der "keine" Kategorie zurück.
        /// </summary>
        public IEnumerable<Kategorie> KategorienInklKeine
        {
            get
            {
                // Built once per attached instance. A detached entity returns null and caches
                // nothing.
                if ( _kategorienInklKeine == null && UnitOfWork != null )
                {
                    var list = new List<Kategorie>();
                    // Reading KategorieSet triggers its lazy load if needed.
                    list.AddRange( KategorieSet );

                    // The subscription is removed by OnKategorie_ObjectSetChanged on DataLoaded,
                    // and each rebuild subscribes again.
                    var repo = UnitOfWork.GetRepository<Kategorie>();
                    // auf Veränderungen an den Kategorien reagieren
                    repo.ObjectSetChanged += OnKategorie_ObjectSetChanged;

                    // keine rausholen
                    var keine = repo.FirstOrDefault( k => k.KategorieID == 0 );

                    // The category with KategorieID 0 is appended after the tree's own categories,
                    // only when the repository has one.
                    if ( keine != null )
                    {
                        list.Add( keine );
                    }
                    _kategorienInklKeine = list;
                }
                return _kategorienInklKeine;
            }
            set
            {
                // Replaces the cache and notifies both the list and its filtered view.
                _kategorienInklKeine = value;
                OnPropertyChanged( null, "KategorienInklKeine" );
                OnPropertyChanged( "KategorienInklKeineWithoutInactive", "KategorienInklKeine" );
            }
        }

        /// <summary>
        /// Keeps active categories plus the ID 0 category whatever its Aktiv flag. A null list, as
        /// on a detached entity, yields an empty sequence.
        /// </summary>
        public IEnumerable<Kategorie> KategorienInklKeineWithoutInactive { get { return ( KategorienInklKeine ?? Enumerable.Empty<Kategorie>() ).Where( k => k.Aktiv || k.KategorieID == 0 ); } }

        /// <summary>
        ///     Bei Veränderungen die KategorienInklKeine anpassen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKategorie_ObjectSetChanged( object sender, ObjectSetChangedEventArgs e )
        {
            // Other change types are ignored. On DataLoaded the handler unsubscribes, clears the
            // cache and notifies; the next read of KategorienInklKeine rebuilds the list and
            // subscribes again.
            if ( e.ObjectSetChangedType == ObjectSetChangedTypes.DataLoaded )
            {
                // Reload entfernen, weil instant
                UnitOfWork.GetRepository<Kategorie>().ObjectSetChanged -= OnKategorie_ObjectSetChanged;
                _kategorienInklKeine = null;
                OnPropertyChanged( "KategorienInklKeine", "OnKategorie_ObjectSetChanged" );
                OnPropertyChanged( "KategorienInklKeineWithoutInactive", "OnKategorie_ObjectSetChanged" );
            }
        }

        /// <summary>
        ///     Property for BaumTyp with automatic diff behaviour
        /// </summary>
        public CategoryTreeType BaumTyp
        {
            // A null Typ reads as Undefiniert. Any other integer is cast as is, even one not
            // defined in CategoryTreeType.
            get { return Typ == null ? CategoryTreeType.Undefiniert : (CategoryTreeType)Typ; }
            set
            {
                // The Typ setter does the edit tracking and raises Typ, which DoOnPropertyChanged
                // turns into IsReadOnly. The BaumTyp notification is raised even when the value
                // did not change.
                Typ = (int)value;
                OnPropertyChanged( null, "BaumTyp" );
            }
        }

        /// <summary>
        ///     Gibt zurück, ob es sich um einen UmsatzsteuerBaum handelt
        /// </summary>
        public Boolean IstUmsatzsteuer { get { return BaumTyp == CategoryTreeType.UmsatzSteuer; } }

        /// <summary>
        ///     Gibt zurück, ob es sich um einen Überschussbaum handelt
        /// </summary>
        public Boolean IstUeberschuss { get { return BaumTyp == CategoryTreeType.Überschuss; } }

        /// <summary>
        ///     Gibt zurück, ob es sich um einen StandardBaum handelt
        /// </summary>
        public Boolean IstStandard { get { return BaumTyp == CategoryTreeType.Standard; } }

        /// <summary>
        ///     Gibt zurück, ob es sich um einen SteuerBaum handelt
        /// </summary>
        public Boolean IstSteuer { get { return BaumTyp == CategoryTreeType.Steuer; } }

        /// <summary>
        ///     Gibt zurück, ob der Baum Readonly ist.
        /// </summary>
        public Boolean IsReadOnly { get { return ( IstSteuer || IstUeberschuss || IstUmsatzsteuer ); } }

        /// <summary>
        ///     Gibt alle Kategorien einer Wurzelebene zurück.
        /// </summary>
        /// <returns>IEnumerable(Of Kategorie)</returns>
        public IEnumerable<Kategorie> GetRootKategories()
        {
            // Root categories are those of this tree whose SortierID is null.
            return KategorieSet.Where( k => k.SortierID == null );
        }

        protected override void DoOnPropertyChanged( String propertyName )
        {
            base.DoOnPropertyChanged( propertyName );
            // IsReadOnly is derived from Typ, so a change of Typ reaching this hook also announces
            // IsReadOnly.
            if ( propertyName == CFieldTyp )
            {
                OnPropertyChanged( "IsReadOnly", "DoOnPropertyChanged" );
            }
        }
    }
}
