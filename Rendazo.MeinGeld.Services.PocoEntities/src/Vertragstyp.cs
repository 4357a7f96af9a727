/*
 * Represents one Vertragstyp row with five columns (key, name, description, nullable flags and a
 * row-version byte array) and two lazily loaded child sets, the Vertrag and KeywordVertragstyp
 * rows that point back to it. Each property setter reports an edit through BeginEdit and
 * OnPropertyChanged, while loading from a DbDataReader writes the backing fields directly using
 * column ordinals cached once in static members. The child collections are loaded from a
 * repository on first access, or in bulk for all masters by the static Preload methods.
 * CollectionChanged handlers keep each child's Vertragstyp reference in step with its membership.
 * The keyword-definition interface members map onto the class's own ID, flags and child sets.
 */
#pragma warning disable 109

using System;
using System.Data;
using System.Linq;
using System.Collections;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Data.Common;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Attributes;
using Rendazo.MeinGeld.Services.Base.PocoEntities;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.Utils.Classes;
using Utils = Rendazo.Utils.Classes.Utils;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Microsoft.Win32;
using Interface = Rendazo.MeinGeld.Services.PocoEntities.Interface;








namespace Rendazo.MeinGeld.Services.PocoEntities
{
    // ReSharper disable once CheckNamespace - Poco-Objekte verwenden einen anderen NameSpace auf Grund Ressourcen
    [ApplyResources]
	public class Vertragstyp : VertragstypBase, Rendazo.MeinGeld.Services.PocoEntities.Interface.IKeywordDefinition, IVertragstypPlain
	{
		/// <summary>
		/// These names serve both as the column names looked up with GetOrdinal and as the property
		/// names passed to BeginEdit, OnPropertyChanged and CheckStringLength, so renaming one
		/// affects reading and change tracking together.
		/// </summary>
		public const string CFieldVertragstypID = "VertragstypID";
		public const string CFieldName = "Name";
		public const string CFieldBeschreibung = "Beschreibung";
		public const string CFieldSysFlags = "SysFlags";
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

		/// <summary>
		/// Null means "not loaded yet": the getters fill these on first access, and
		/// RestorePocoState and the Reset methods set them back to null to force a reload.
		/// </summary>
		private FixupCollection<Vertrag> _vertraege;
		private FixupCollection<KeywordVertragstyp> _keywordVertragstyps;

	    #region extensions

	    public System.Collections.Generic.IEnumerable<Rendazo.MeinGeld.Services.PocoEntities.Interface.IKeywordDefinitionConnector> KeywordCollection => KeywordVertragstyps;

	    public System.Nullable<int> SysID => SysFlags;

	    public int ID => VertragstypID;

	    public System.Collections.Generic.IEnumerable<Rendazo.MeinGeld.Services.PocoEntities.Interface.IKeywordTarget> Targets => Vertraege;

        /// <summary>
        /// A stored entity always counts as having an id; a new one only once its field is
        /// positive, e.g. new with 0 gives false. The field is read directly so this check does not
        /// trigger id assignment in the VertragstypID getter.
        /// </summary>
        public override bool HasId() => !IsNew || _vertragstypID > 0;

        public override int GetId() => VertragstypID;

        #endregion

        #region Properties and Fields

        #region VertragstypID
		private int _vertragstypID;

        [TrackChanges(CTrack.False)]
		[AutoIncrementValue]
		[BackingField]
		[AutoValueType(Special.PrimaryKey)]
		public virtual int VertragstypID
		{
			get
			{
				// Reading the key of a new entity whose key is not positive assigns one through
				// GetNextId on the spot, so even a read can change this field.
				if (_vertragstypID <= 0 && IsNew)
				{
					_vertragstypID = GetNextId(_vertragstypID);
				}

			    return _vertragstypID;
			}

			set
			{
				// The equality guard means assigning the current value records no edit and raises
				// no notification; every setter in the class keeps the same order of BeginEdit,
				// write, then OnPropertyChanged.
				if (_vertragstypID != value)
				{
					BeginEdit<Vertragstyp>(CFieldVertragstypID);
					
					_vertragstypID = value;
					
					OnPropertyChanged(null, CFieldVertragstypID);
				}
			}
		}
		#endregion
        #region Name
		private string _name;
		public const int CNameMaxLength = 50;

        [BackingField]
		[MaxLength(CNameMaxLength)]
		[SqlTypeInfo(SqlDbType.NVarChar, Size = 50)]
		[VisualParameters(110, VisualParameters.CFeldGroesseStringKlein, "NameTT", "Name der The")]
		public virtual string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					BeginEdit<Vertragstyp>(CFieldName);
					// Values coming from the database are stored as-is; only user edits go through
					// CheckStringLength, which receives the value by ref and may replace it before
					// it is stored.
					if (!this.LoadingFromDatabase)
					{
						CheckStringLength(NameMaxLength, ref value, CFieldName);
					}
					_name = value;
					OnPropertyChanged(null, CFieldName);
				}
			}
		}
		///<summary>Stringlänge für Feld Name</summary>
		public int NameMaxLength { get { return CNameMaxLength; } }
		
		///<summary>Versucht den String zu kürzen, stellt sicher, dass er dem Max-String-Länge des Datenbankfeldes entspricht</summary>
		///<param name="newContent"></param>
		///<returns>false, wenn String erfolgreich gekürzt werden konnte und keine Informationen abgeschnitten wurden; true - wenn String abgeschnitten wurde</returns> 
		public bool SetNameSafe(string newContent) { return SetNameSafe(newContent, false); }
		
		///<summary>Versucht den String zu kürzen, stellt sicher, dass er dem Max-String-Länge des Datenbankfeldes entspricht</summary>
		///<param name="newContent"></param>
		///<param name="exceptOnCut">true, dann wird Exception geworfen, falls Cut unumgänglich ist</param>
		///<returns>false, wenn String erfolgreich gekürzt werden konnte und keine Informationen abgeschnitten wurden; true - wenn String abgeschnitten wurde</returns> 
		///<exception cref="StringPropertyToLongException">Wenn der String gekürtzt wurde und Information dadurch verloren gehen würden</exception>
		public bool SetNameSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			// CutStringToLength returns the text limited to 50 characters and reports through cut
			// whether anything was lost, e.g. a 60-character input yields 50 characters and cut
			// true.
			string tmp = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CNameMaxLength, out cut);
			if (cut && exceptOnCut)
			{
				// The throw happens before any assignment, so the property keeps its old value
				// when exceptOnCut is set.
				throw new StringPropertyToLongException { PropertyName = Name, MaxLength = CNameMaxLength};
			}
			// Assigning through the property rather than the field keeps edit tracking and change
			// notification for the shortened value.
			Name = tmp;
			return cut;
		}
		
		#endregion
        #region Beschreibung
		private string _beschreibung;
		public const int CBeschreibungMaxLength = 255;

        [BackingField]
		[MaxLength(CBeschreibungMaxLength)]
		[SqlTypeInfo(SqlDbType.NVarChar, Size = 255)]
		[VisualParameters(220, VisualParameters.CFeldGroesseLangerString, "BeschreibungTT", "Beschreibung des Vertragstyps")]
		public virtual string Beschreibung
		{
			get
			{
				return _beschreibung;
			}
			set
			{
				if (_beschreibung != value)
				{
					BeginEdit<Vertragstyp>(CFieldBeschreibung);
					if (!this.LoadingFromDatabase)
					{
						CheckStringLength(BeschreibungMaxLength, ref value, CFieldBeschreibung);
					}
					_beschreibung = value;
					OnPropertyChanged(null, CFieldBeschreibung);
				}
			}
		}
		///<summary>Stringlänge für Feldbeschreibung</summary>
		public int BeschreibungMaxLength { get { return CBeschreibungMaxLength; } }
		
		///<summary>Versucht den String zu kürzen, stellt sicher, dass er dem Max-String-Länge des Datenbankfeldes entspricht</summary>
		///<param name="newContent"></param>
		///<returns>false, wenn String erfolgreich gekürzt werden konnte und keine Informationen abgeschnitten wurden; true - wenn String abgeschnitten wurde</returns> 
		public bool SetBeschreibungSafe(string newContent) { return SetBeschreibungSafe(newContent, false); }
		
		///<summary>Versucht den String zu kürzen, stellt sicher, dass er dem Max-String-Länge des Datenbankfeldes entspricht</summary>
		///<param name="newContent"></param>
		///<param name="exceptOnCut">true, dann wird Exception geworfen, falls Cut unumgänglich ist</param>
		///<returns>false, wenn String erfolgreich gekürzt werden konnte und keine Informationen abgeschnitten wurden; true - wenn String abgeschnitten wurde</returns> 
		///<exception cref="StringPropertyToLongException">Wenn der String gekürtzt wurde und Information dadurch verloren gehen würden</exception>
		public bool SetBeschreibungSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			// Same scheme as SetNameSafe with a 255 limit: a 300-character text is stored as its
			// first 255 characters and true is returned.
			string tmp = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBeschreibungMaxLength, out cut);
			if (cut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = Beschreibung, MaxLength = CBeschreibungMaxLength};
			}
			Beschreibung = tmp;
			return cut;
		}
		
		#endregion
        #region SysFlags
		/// <summary>
		/// Nullable, and also exposed as SysID through the keyword-definition interface.
		/// </summary>
		private System.Nullable<int> _sysFlags;

        [NullableBackingField]
		[SqlTypeInfo(SqlDbType.Int)]
		[VisualParameters(300)]
		public virtual System.Nullable<int> SysFlags
		{
			get
			{
				return _sysFlags;
			}
			set
			{
				if (_sysFlags != value)
				{
					BeginEdit<Vertragstyp>(CFieldSysFlags);
					
					_sysFlags = value;
					
					OnPropertyChanged(null, CFieldSysFlags);
				}
			}
		}
		#endregion
        #region SSMA_TimeStamp
		private byte[] _sSMA_TimeStamp;

        [BackingField]
		[AutoValueTimeStamp]
		[RowVersion]
		[SqlTypeInfo(SqlDbType.Timestamp, IsFixedLength = true)]
		public virtual byte[] SSMA_TimeStamp
		{
			get
			{
				return _sSMA_TimeStamp;
			}
			set
			{
				// Byte arrays are compared by content; a reference comparison would treat every
				// freshly read array as a change even when the bytes are identical.
				if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<Vertragstyp>(CFieldSSMA_TimeStamp);
					
					_sSMA_TimeStamp = value;
					
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
		#endregion
		#endregion
		/// <summary>
		/// Lets base-class code obtain a new, empty instance of this concrete type.
		/// </summary>
		protected override PocoBase CreatePoco()
		{
			// ReSharper disable once RedundantNameQualifier
			return new Rendazo.MeinGeld.Services.PocoEntities.Vertragstyp();
		}

		///<summary>Ursprünglichen Zustand des Objekts wiederherstellen</summary>
		public override void RestorePocoState()
		{
			// Besides the base restore, the loaded child sets are dropped so the next access
			// reloads them from the repository.
			base.RestorePocoState();
			_vertraege = null;
			_keywordVertragstyps = null;
		}
		
		/// <summary>
		/// The row version is kept as bytes in SSMA_TimeStamp and converted to and from ulong
		/// through the PocoBase helpers; SetRowVersion goes through the setter and so records an
		/// edit.
		/// </summary>
		protected override ulong GetRowVersion() => PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);

		
		protected override void SetRowVersion(ulong rowVersion) => SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);

		///<summary>Variable Felder und HashSets wie die Navigationsproperties zurücksetzen</summary>
		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
		}
		
		///<summary>Überträgt die Daten des Objektes ohne die Navigationsproperties in das Destination-Objekt unter Beachtung des ChangeState</summary>
		///<param name="destination">Zielobjekt in das kopiert wird</param>
		///<exception cref="InvalidCastException">Wenn das Destination-Objekt nicht den gleichen Typ wie das Source-Objekt hat</exception>
		public override void CopyTo(IPocoBase destination)
		{
			// ReSharper disable once RedundantNameQualifier
			var other = destination as Rendazo.MeinGeld.Services.PocoEntities.Vertragstyp;
			// ReSharper disable once RedundantNameQualifier
			if (!(destination is Rendazo.MeinGeld.Services.PocoEntities.Vertragstyp))
			{
				// The type is tested with is, so a null destination also ends here with
				// InvalidCastException.
				throw new InvalidCastException();
			}

			// Backing fields are copied directly, so the destination records no edits and raises
			// no notifications, and the child collections are not copied; the timestamp array is
			// assigned, not duplicated.
			other._vertragstypID = _vertragstypID;
			other._name = _name;
			other._beschreibung = _beschreibung;
			other._sysFlags = _sysFlags;
			other._sSMA_TimeStamp = _sSMA_TimeStamp;
		}

		/// <summary>
		/// These ordinals are static and shared by all instances; they are set once by
		/// InitFieldIdxDict and reused for every later row.
		/// </summary>
		public static int IdxVertragstypID
		{
			get;
			private set;
		}

		public static int IdxName
		{
			get;
			private set;
		}

		public static int IdxBeschreibung
		{
			get;
			private set;
		}

		public static int IdxSysFlags
		{
			get;
			private set;
		}

		public static int IdxSSMA_TimeStamp
		{
			get;
			private set;
		}

		public static Dictionary<string, int> CFieldIdxDict
		{
			get;
			private set;
		}
		
		protected override Dictionary<string, int> GetFieldIdxDict() => CFieldIdxDict;

		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Once filled, the cache is kept, so every later reader is assumed to return the
			// columns at the same positions as the first one.
			if (CFieldIdxDict != null)
			{
				return;
			}

			if (reader == null)
			{
				throw new ArgumentNullException(nameof(reader));
			}
			
			// The cleanup registered here clears the dictionary so a later reader can rebuild the
			// ordinals; it is registered before the dictionary is filled.
			CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
			CFieldIdxDict = new Dictionary<string, int>();
			      
	      		// GetOrdinal throws if a column is missing from the reader, leaving the dictionary
	      		// only partly filled.
	      		IdxVertragstypID = reader.GetOrdinal(CFieldVertragstypID);
	      		CFieldIdxDict.Add(CFieldVertragstypID, IdxVertragstypID);
	      		
	      		IdxName = reader.GetOrdinal(CFieldName);
	      		CFieldIdxDict.Add(CFieldName, IdxName);
	      		
	      		IdxBeschreibung = reader.GetOrdinal(CFieldBeschreibung);
	      		CFieldIdxDict.Add(CFieldBeschreibung, IdxBeschreibung);
	      		
	      		IdxSysFlags = reader.GetOrdinal(CFieldSysFlags);
	      		CFieldIdxDict.Add(CFieldSysFlags, IdxSysFlags);
	      		
	      		IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
	      		CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
	      		
	      	}

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Guarantees the ordinals exist before any value is read; the first row read sets them
            // for all instances.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            var pocodr = new PocoDataReader(reader);

            // Values go straight into the backing fields, bypassing setters, so loading records no
            // edits, skips the length checks and does not trigger id assignment.
            pocodr.SetValue(ref _vertragstypID, IdxVertragstypID);
            pocodr.SetValue(ref _name, IdxName);
            pocodr.SetValue(ref _beschreibung, IdxBeschreibung);
            pocodr.SetValue(ref _sysFlags, IdxSysFlags);
            pocodr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Forces the next access of Vertraege to query the repository again.
        /// </summary>
        public void ResetVertraege() 
        {
        	_vertraege = null;
        }

        public void ResetKeywordVertragstyps() 
        {
        	_keywordVertragstyps = null;
        }

        
        /// <summary>
        /// Lets callers test whether the set was loaded without triggering a load through the
        /// getter.
        /// </summary>
        public bool VertraegeNotNull => _vertraege != null;


		public virtual FixupCollection<Vertrag> Vertraege
		{
			
			get
			{				
            	// Without a unit of work the set stays empty but is still cached, so attaching one
            	// later does not reload it unless ResetVertraege is called.
            	if (_vertraege == null)
            	{
	            	var fixupCollection = new FixupCollection<Vertrag>();
	            	if (UnitOfWork != null) 
	            	{ 
	            		var repository = GetRepository<Vertrag>();
	

		            	// With an id, children are matched by foreign key; otherwise, for a new
		            	// entity without a key, only children with key 0 that reference this very
		            	// object are taken.
		            	if (HasId())
	            		{
	            			var refId = GetId();
	            			var list = repository.Where(item => item.VertragstypID == refId).ToList();
	            			fixupCollection.Load(list, true, true, list.Count);
	            		}
	            		else
	            		{
	            			var list = repository.Where(item => item.VertragstypID == 0 && item.Vertragstyp == this).ToList();
	            			fixupCollection.Load(list, true, true, list.Count);
	            		}
	            	}
					// The handler is attached after the initial load and keeps each child's
					// back-reference in step with later additions and removals.
					fixupCollection.CollectionChanged += FixupVertraege;
					_vertraege = fixupCollection;
            	}
            return _vertraege;
			}
		}

		/// <summary>
		/// Installs a list supplied by the bulk preload instead of querying; the second Load
		/// argument is false here where the lazy getter passes true.
		/// </summary>
		private void PreloadVertraege(List<Vertrag> liste)
		{
			var fixupCollection = new FixupCollection<Vertrag>();
			fixupCollection.Load(liste, false, true, liste.Count);
			fixupCollection.CollectionChanged += FixupVertraege;
			_vertraege = fixupCollection;
		}

		/// <summary>
		/// Configures a bulk load that pairs every Vertragstyp with its Vertrag details: EqualFunc
		/// and GreaterFunc compare a master's id with a detail's VertragstypID, SetNavPropFunc sets
		/// each detail's back-reference and SetNavPropSetFunc installs the set; the return value is
		/// whatever PreloadNavigationProperties reports.
		/// </summary>
		public static int PreloadVertraege(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Vertragstyp, Vertrag, System.Nullable<int>>
            {
                UnitOfWork = unitOfWork,
                NameMaster = nameof(Vertragstyp),
                NameDetail = nameof(Vertrag),
                NameOfSet = nameof(Vertraege),
                DetailMasterKey = detail => detail.VertragstypID,
                EqualFunc = (master, detail) => master.GetId() == detail.VertragstypID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VertragstypID,
                DetailMasterKeyNotNull = detail => true,
				SetNavPropFunc = (master, detail) => detail.PreloadVertragstyp = master,
				SetNavPropSetFunc = (master, details) => master.PreloadVertraege(details),
            };

            return preload.PreloadNavigationProperties();
        }

        
        public bool KeywordVertragstypsNotNull => _keywordVertragstyps != null;


		public virtual FixupCollection<KeywordVertragstyp> KeywordVertragstyps
		{
			
			get
			{				
            	if (_keywordVertragstyps == null)
            	{
	            	var fixupCollection = new FixupCollection<KeywordVertragstyp>();
	            	if (UnitOfWork != null) 
	            	{ 
	            		var repository = GetRepository<KeywordVertragstyp>();
	

		            	if (HasId())
	            		{
	            			var refId = GetId();
	            			var list = repository.Where(item => item.VertragstypID == refId).ToList();
	            			fixupCollection.Load(list, true, true, list.Count);
	            		}
	            		else
	            		{
	            			var list = repository.Where(item => item.VertragstypID == 0 && item.Vertragstyp == this).ToList();
	            			fixupCollection.Load(list, true, true, list.Count);
	            		}
	            	}
					fixupCollection.CollectionChanged += FixupKeywordVertragstyps;
					_keywordVertragstyps = fixupCollection;
            	}
            return _keywordVertragstyps;
			}
		}

		private void PreloadKeywordVertragstyps(List<KeywordVertragstyp> liste)
		{
			var fixupCollection = new FixupCollection<KeywordVertragstyp>();
			fixupCollection.Load(liste, false, true, liste.Count);
			fixupCollection.CollectionChanged += FixupKeywordVertragstyps;
			_keywordVertragstyps = fixupCollection;
		}

		public static int PreloadKeywordVertragstyps(IUnitOfWork unitOfWork)
        {
            var preload = new PreloadDataAndNavProps<Vertragstyp, KeywordVertragstyp, System.Nullable<int>>
            {
                UnitOfWork = unitOfWork,
                NameMaster = nameof(Vertragstyp),
                NameDetail = nameof(KeywordVertragstyp),
                NameOfSet = nameof(KeywordVertragstyps),
                DetailMasterKey = detail => detail.VertragstypID,
                EqualFunc = (master, detail) => master.GetId() == detail.VertragstypID,
                GreaterFunc = (master, detail) => master.GetId() > detail.VertragstypID,
                DetailMasterKeyNotNull = detail => detail.VertragstypID != null,
				SetNavPropFunc = (master, detail) => detail.PreloadVertragstyp = master,
				SetNavPropSetFunc = (master, details) => master.PreloadKeywordVertragstyps(details),
            };

            return preload.PreloadNavigationProperties();
        }

		/// <summary>
		/// Runs both bulk preloads in sequence with the same unit of work.
		/// </summary>
		public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            PreloadVertraege(unitOfWork);
            PreloadKeywordVertragstyps(unitOfWork);
        }

        private void FixupVertraege(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Added children are pointed at this instance; a wrong element type makes the cast
			// throw InvalidCastException.
			if (e.NewItems != null)
			{
				foreach (var changedEntity in e.NewItems)
				{
					var entity = (Vertrag)changedEntity;
					entity.Vertragstyp = this;
				}
			}

			if (e.OldItems != null)
			{
				foreach (Vertrag entity in e.OldItems)
				{
					// ReSharper disable once PossibleUnintendedReferenceComparison
					if (entity.Vertragstyp == this)
					{
						entity.Vertragstyp = null;
					}
				}
			}
		}

		private void FixupKeywordVertragstyps(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (var changedEntity in e.NewItems)
				{
					var entity = (KeywordVertragstyp)changedEntity;
					entity.Vertragstyp = this;
				}
			}

			if (e.OldItems != null)
			{
				foreach (KeywordVertragstyp entity in e.OldItems)
				{
					// ReSharper disable once PossibleUnintendedReferenceComparison
					if (entity.Vertragstyp == this)
					{
						entity.Vertragstyp = null;
					}
				}
			}
		}

		public override void AddToRepository()
		{
			// Without a unit of work nothing is registered; the null-conditional call also skips a
			// missing repository.
			if (UnitOfWork != null)
			{
				var repository = GetRepository<Vertragstyp>();
				repository?.Add(this);
			}
		}

		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();

            // Only sets already loaded are emptied, so deleting does not trigger a database load;
            // iterating a ToList copy avoids modifying the collection while enumerating it, and
            // each Remove fires the fixup handler that clears the child's back-reference.
            if (VertraegeNotNull) 
            {
                foreach (var item in Vertraege.ToList())
                {
                    Vertraege.Remove(item);
                }
            }

            if (KeywordVertragstypsNotNull) 
            {
                foreach (var item in KeywordVertragstyps.ToList())
                {
                    KeywordVertragstyps.Remove(item);
                }
            }


		}

	    public override System.Collections.Generic.IEnumerable<ILinkedEntity> GetLinkedEntities(
	        LinkedEntityType type,
	        bool skipNullSets)
	    {
	        var linkedEntities = new List<ILinkedEntity>();

	        // Only child sets are reported. With skipNullSets false an unloaded set is loaded
	        // through its getter; with true, a set whose field is still null is skipped, e.g. type
	        // Children, skipNullSets true and _vertraege null adds no Vertrag entries.
	        if (type == LinkedEntityType.All ||
	            type == LinkedEntityType.Children)
	        {
		        if (_vertraege != null || !skipNullSets)
		        {
			        foreach (var linkedEntity in Vertraege)
			        {
				        linkedEntities.Add(new LinkedEntity(linkedEntity, true, nameof(Vertraege)));
			        }
		        }

		        if (_keywordVertragstyps != null || !skipNullSets)
		        {
			        foreach (var linkedEntity in KeywordVertragstyps)
			        {
				        linkedEntities.Add(new LinkedEntity(linkedEntity, true, nameof(KeywordVertragstyps)));
			        }
		        }
		    }
			// Each entry carries the child, the flag true and the name of the set it came from.
			return linkedEntities;
		}

	}
}
