/*
 * Platz is a change-tracking entity: setters ignore unchanged values, call BeginEdit before
 * writing and raise OnPropertyChanged afterwards, while reader loads and CopyTo write the fields
 * directly without either. Column ordinals are read once from the first DbDataReader into static
 * members shared by every instance. The Wertpapiers child collection is built lazily from the unit
 * of work's repository, or filled in bulk by the static preload. A CollectionChanged handler keeps
 * each child's Platz reference in step with membership.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using S = Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	///<summary>
	///Zugehöriger ER-Entity-Typ: MeinGeldModel.Platz
	///</summary>
	public class Platz : PlatzBase, IPlatzPlain
	{
		#region Fields
		/// <summary>
		/// Zero or less means no id yet; while the entity is new, the PlatzID getter then fetches
		/// one through GetNextId.
		/// </summary>
		int _platzID;
		string _kuerzel;
		public const int CKuerzelMaxLength = 3;
		string _name;
		public const int CNameMaxLength = 30;
		byte[] _sSMA_TimeStamp;
		#endregion

		#region Data Load / Save Functions

		/// <summary>
		/// Reads the field rather than PlatzID, so checking never assigns an id; any entity that is
		/// not new counts as having one.
		/// </summary>
		public override bool HasId()
		{
			return !IsNew || _platzID > 0;
		}

		/// <summary>
		/// Unlike HasId, this goes through the PlatzID getter, so calling it on a new entity
		/// without an id draws one from GetNextId.
		/// </summary>
		public override int GetId()
		{
			return PlatzID;
		}


		public const string CFieldPlatzID = "PlatzID";
		public virtual int PlatzID
		{
			get
			{
				if( _platzID <= 0 && IsNew )
				{
					_platzID = GetNextId( _platzID );
				}
				return _platzID;
			}
			set
			{
				if( _platzID != value )
				{
					BeginEdit<Platz>( CFieldPlatzID );
					_platzID = value;
					this.OnPropertyChanged( null, CFieldPlatzID );
				}
			}
		}

		public const string CFieldKuerzel = "Kuerzel";
		public virtual string Kuerzel
		{
			get
			{
				return _kuerzel;
			}
			set
			{
				if( _kuerzel != value )
				{
					BeginEdit<Platz>( CFieldKuerzel );
					// The setter applies its own length check with the 3-character limit, passing
					// value by ref so it may be replaced before it is stored.
					CheckStringLength( KuerzelMaxLength, ref value, CFieldKuerzel );
					_kuerzel = value;
					this.OnPropertyChanged( null, CFieldKuerzel );
				}
			}
		}

		public int KuerzelMaxLength
		{
			get
			{
				return CKuerzelMaxLength;
			}
		}

		public bool SetKuerzelSafe( string newContent )
		{
			return this.SetKuerzelSafe( newContent, false );
		}

		/// <summary>
		/// Truncates first, then assigns through Kuerzel so edit tracking and notification still
		/// apply; with exceptOnCut, a reported cut throws before anything is assigned.
		/// </summary>
		public bool SetKuerzelSafe( string newContent, bool exceptOnCut )
		{
			bool result;
			var resultString = S.Utils.CutStringToLength( newContent, CKuerzelMaxLength, out result );
			if( result && exceptOnCut )
			{
				throw new StringPropertyToLongException { PropertyName = CFieldKuerzel, MaxLength = CKuerzelMaxLength };
			}
			this.Kuerzel = resultString;
			return result;
		}

		public const string CFieldName = "Name";
		public virtual string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if( _name != value )
				{
					BeginEdit<Platz>( CFieldName );
					CheckStringLength( NameMaxLength, ref value, CFieldName );
					_name = value;
					this.OnPropertyChanged( null, CFieldName );
				}
			}
		}

		public int NameMaxLength
		{
			get
			{
				return CNameMaxLength;
			}
		}

		public bool SetNameSafe( string newContent )
		{
			return this.SetNameSafe( newContent, false );
		}

		public bool SetNameSafe( string newContent, bool exceptOnCut )
		{
			bool result;
			var resultString = S.Utils.CutStringToLength( newContent, CNameMaxLength, out result );
			if( result && exceptOnCut )
			{
				throw new StringPropertyToLongException { PropertyName = CFieldName, MaxLength = CNameMaxLength };
			}
			this.Name = resultString;
			return result;
		}

		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
		public virtual byte[] SSMA_TimeStamp
		{
			get
			{
				return _sSMA_TimeStamp;
			}
			set
			{
				// Compares array contents, so assigning a different array with the same bytes, or
				// null over null, raises no edit or notification.
				if( !System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals( _sSMA_TimeStamp, value ) )
				{
					BeginEdit<Platz>( CFieldSSMA_TimeStamp );
					_sSMA_TimeStamp = value;
					this.OnPropertyChanged( null, CFieldSSMA_TimeStamp );
				}
			}
		}


		#endregion


		#region Navigation Properties
		FixupCollection<Wertpapier> _wertpapiers;
		#endregion

		#region Original Values and Poco methods

		protected override PocoBase CreatePoco()
		{
			return new Platz();
		}

		/// <summary>
		/// Dropping the cached children forces the next Wertpapiers read to query the repository
		/// again.
		/// </summary>
		public override void RestorePocoState()
		{
			base.RestorePocoState();
			_wertpapiers = null;
		}

		protected override UInt64 GetRowVersion()
		{
			return PocoBase.ConvertByteArrayToUInt64( SSMA_TimeStamp );
		}

		protected override void SetRowVersion(UInt64 rowVersion)
		{
			SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
		}

		#endregion


		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
		}

		/// <summary>
		/// Copies the four backing fields only, bypassing setters and notifications; the timestamp
		/// array reference is shared and the child collection is not copied. A destination that is
		/// not a Platz, null included, throws InvalidCastException.
		/// </summary>
		public override void CopyTo(IPocoBase destination)
		{
			var destinationPoco = destination as Platz;
			if( destinationPoco == null )
			{
				throw new System.InvalidCastException();
			}
			destinationPoco._platzID = this._platzID;
			destinationPoco._kuerzel = this._kuerzel;
			destinationPoco._name = this._name;
			destinationPoco._sSMA_TimeStamp = this._sSMA_TimeStamp;
		}

		#region Fields

		public static int IdxPlatzID { get; private set; }
		public static int IdxKuerzel { get; private set; }
		public static int IdxName { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }
		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		/// <summary>
		/// Later calls return at once until the registered cleanup nulls the dictionary; the next
		/// load then resolves the ordinals again. GetOrdinal throws when a column is missing.
		/// </summary>
		protected override void InitFieldIdxDict(global::System.Data.Common.DbDataReader reader)
		{
			if(CFieldIdxDict != null ) {
				return;
			}
			if ( reader == null ) {
				throw new System.ArgumentNullException("reader");
			}
			PocoBase.CleanupList.Add( new PocoClassCleanup( () => { CFieldIdxDict = null; } ) );
			CFieldIdxDict = new Dictionary<string, int>();
			IdxPlatzID = reader.GetOrdinal(CFieldPlatzID);
			CFieldIdxDict.Add(CFieldPlatzID, IdxPlatzID);
			IdxKuerzel = reader.GetOrdinal(CFieldKuerzel);
			CFieldIdxDict.Add(CFieldKuerzel, IdxKuerzel);
			IdxName = reader.GetOrdinal(CFieldName);
			CFieldIdxDict.Add(CFieldName, IdxName);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		/// <summary>
		/// Writes straight into the fields without BeginEdit or notifications; the dictionary check
		/// makes sure the Idx ordinals are set before the first read.
		/// </summary>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			if( CFieldIdxDict == null ) {
				InitFieldIdxDict(reader);
			}
			var dataReader = new PocoDataReader( reader );
			dataReader.SetValue( ref _platzID, IdxPlatzID );
			dataReader.SetValue( ref _kuerzel, IdxKuerzel );
			dataReader.SetValue( ref _name, IdxName );
			dataReader.SetValue( ref _sSMA_TimeStamp, IdxSSMA_TimeStamp );
		}
		#endregion
		#region Navigation Properties

		public void ResetWertpapiers()
		{
			_wertpapiers = null;
		}

		public bool WertpapiersNotNull { get { return _wertpapiers != null; } }

		public virtual FixupCollection<Wertpapier> Wertpapiers
		{
			get
			{
				// Built once and cached; without a unit of work the cached collection stays empty
				// but is still wired to the fixup handler.
				if( _wertpapiers == null )
				{
					var newColl = new FixupCollection<Wertpapier>();
					if( UnitOfWork != null )
					{
						var repo = GetRepository<Wertpapier>();
						// Numbered or persisted entities match children by key; an unnumbered new
						// Platz matches children with PlatzID 0 that reference this exact
						// instance.
						if( HasId() )
						{
							var hasIdId = GetId();
							var loadedItems = repo.Where(item => item.PlatzID == hasIdId).ToList();
							newColl.Load(loadedItems, true, true, loadedItems.Count);
						}
						else
						{
							var loadedItems = repo.Where(item => item.PlatzID == 0 && item.Platz == this).ToList();
							newColl.Load(loadedItems, true, true, loadedItems.Count);
						}
					}
					// Subscribed after Load, so the fixup handler sees only later additions and
					// removals, not the loaded items.
					newColl.CollectionChanged += FixupWertpapiers;
					_wertpapiers = newColl;
				}
				return _wertpapiers;
			}
		}

		void PreloadWertpapiers( List<Wertpapier> liste )
		{
			var newColl = new FixupCollection<Wertpapier>();
			newColl.Load( liste, false, true, liste.Count );
			newColl.CollectionChanged += FixupWertpapiers;
			_wertpapiers = newColl;
		}

		/// <summary>
		/// Configures a generic master–detail preload. Children are matched by PlatzID, each
		/// child's PreloadPlatz is set to its master, and each master receives its list through the
		/// private PreloadWertpapiers. Lifted comparisons with a null PlatzID are false.
		/// </summary>
		static public int PreloadWertpapiers( IUnitOfWork unitOfWork )
		{
			var preload = new PreloadDataAndNavProps<Platz, Wertpapier, int?>();
			preload.UnitOfWork = unitOfWork;
			preload.NameMaster = "Platz";
			preload.NameDetail = "Wertpapier";
			preload.NameOfSet = "Wertpapiers";
			preload.DetailMasterKey = detail => detail.PlatzID;
			preload.EqualFunc = ( master, detail ) => master.GetId() == detail.PlatzID;
			preload.GreaterFunc = ( master, detail ) => master.GetId() > detail.PlatzID;
			preload.DetailMasterKeyNotNull = detail => detail.PlatzID != null;
			preload.SetNavPropFunc = ( master, detail ) => { detail.PreloadPlatz = master; };
			preload.SetNavPropSetFunc = ( master, details ) => { master.PreloadWertpapiers(details); };
			return preload.PreloadNavigationProperties();
		}

		static public void PreloadDataAndAllNavigationSets( IUnitOfWork unitOfWork )
		{
			PreloadWertpapiers( unitOfWork );
		}

		/// <summary>
		/// Added children are pointed at this Platz; removed ones are cleared only if they still
		/// point here, so a child already moved to another Platz keeps its new parent.
		/// </summary>
		private void FixupWertpapiers(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (Wertpapier item in e.NewItems)
				{
					item.Platz = this;
				}
			}
			if (e.OldItems != null)
			{
				foreach (Wertpapier item in e.OldItems)
				{
					if (item.Platz == this)
					{
						item.Platz = null;
					}
				}
			}
		}

		#endregion

		#region Default Implementations
		public override void AddToRepository()
		{
			if( UnitOfWork != null )
			{
				var repo = GetRepository<Platz>();
				if( repo != null )
				{
					repo.Add( this );
				}
			}
		}

		/// <summary>
		/// WertpapiersNotNull keeps an unloaded set from being loaded just to be emptied. Removal
		/// runs over a snapshot because Remove changes the collection, and each removal lets
		/// FixupWertpapiers clear the child's Platz.
		/// </summary>
		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
			if( WertpapiersNotNull )
			{
				foreach( var child in Wertpapiers.ToList() )
				{
					Wertpapiers.Remove( child );
				}
			}
		}
		#endregion


		#region Linked

		/// <summary>
		/// With skipNullSets an unloaded child set adds nothing; otherwise reading Wertpapiers may
		/// first load it from the repository.
		/// </summary>
		public override IEnumerable<ILinkedEntity> GetLinkedEntities( LinkedEntityType type, bool skipNullSets )
		{
			var listOfLinkedEntities = new List<ILinkedEntity>();
			if( type == LinkedEntityType.All || type == LinkedEntityType.Children )
			{
				if( _wertpapiers != null || !skipNullSets )
				{
					foreach( var item in this.Wertpapiers )
					{
						listOfLinkedEntities.Add( new LinkedEntity { Entity = item, IsSet = true, Name = "Wertpapiers" } );
					}
				}
			}
			return listOfLinkedEntities;
		}
		#endregion
	}
}
