/*
 * ScreenParser is a change-tracking entity whose setters ignore unchanged values, call BeginEdit
 * and raise OnPropertyChanged, with a nullable foreign key KontoID and a lazily resolved parent
 * Konto. The key and the parent are kept consistent in both directions. The KontoID setter drops a
 * cached Konto whose id no longer matches. The Konto setter moves this entity between the parents'
 * ScreenParserSet collections and copies the new id into KontoID. The flags _settingFK and
 * lockKonto keep these setters and the getter from undoing each other mid-change.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using S = Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	///<summary>
	///Zugehöriger ER-Entity-Typ: MeinGeldModel.ScreenParser
	///</summary>
	public class ScreenParser : ScreenParserBase, IScreenParserPlain
	{
		#region Fields
		int _screenParserID;
		int? _kontoID;
		string _macro;
		byte[] _sSMA_TimeStamp;
		#endregion

		#region Data Load / Save Functions

		public override bool HasId()
		{
			return !IsNew || _screenParserID > 0;
		}

		public override int GetId()
		{
			return ScreenParserID;
		}


		public const string CFieldScreenParserID = "ScreenParserID";
		public virtual int ScreenParserID
		{
			get
			{
				if( _screenParserID <= 0 && IsNew )
				{
					_screenParserID = GetNextId( _screenParserID );
				}
				return _screenParserID;
			}
			set
			{
				if( _screenParserID != value )
				{
					BeginEdit<ScreenParser>( CFieldScreenParserID );
					_screenParserID = value;
					this.OnPropertyChanged( null, CFieldScreenParserID );
				}
			}
		}

		public const string CFieldKontoID = "KontoID";
		public virtual int? KontoID
		{
			get
			{
				return _kontoID;
			}
			// _settingFK stays true for the whole setter, even on exceptions, so FixupKonto
			// reached through Konto = null does not reset KontoID to null. Example: changing 5 to
			// 7 with Konto 5 cached sets Konto to null, which detaches this entity from Konto 5's
			// set, then stores 7. The next Konto read loads Konto 7.
			set
			{
				try
				{
					_settingFK = true;
					if( _kontoID != value )
					{
						BeginEdit<ScreenParser>( CFieldKontoID );
						if( Konto != null && Konto.KontoID != value )
						{
							Konto = null;
						}
						_kontoID = value;
						this.OnPropertyChanged( null, CFieldKontoID );
					}
				}
				finally
				{
					_settingFK = false;
				}
			}
		}

		public const string CFieldMacro = "Macro";
		public virtual string Macro
		{
			get
			{
				return _macro;
			}
			set
			{
				if( _macro != value )
				{
					BeginEdit<ScreenParser>( CFieldMacro );
					_macro = value;
					this.OnPropertyChanged( null, CFieldMacro );
				}
			}
		}

		public bool SetMacroSafe( string newContent )
		{
			return this.SetMacroSafe( newContent, false );
		}

		/// <summary>
		/// Macro has no length limit, so this assigns the text unchanged, ignores exceptOnCut and
		/// always returns false.
		/// </summary>
		public bool SetMacroSafe( string newContent, bool exceptOnCut )
		{
			this.Macro = newContent;
			return false;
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
				if( !System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals( _sSMA_TimeStamp, value ) )
				{
					BeginEdit<ScreenParser>( CFieldSSMA_TimeStamp );
					_sSMA_TimeStamp = value;
					this.OnPropertyChanged( null, CFieldSSMA_TimeStamp );
				}
			}
		}


		#endregion

		/// <summary>
		/// Reading Konto here may load it from the repository before its ScreenParserSet is reset.
		/// </summary>
		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
			Konto?.ResetScreenParserSet();
		}

		#region Original Values and Poco methods

		protected override PocoBase CreatePoco()
		{
			return new ScreenParser();
		}

		public override void RestorePocoState()
		{
			base.RestorePocoState();
			_konto = null;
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


		/// <summary>
		/// Copies the backing fields only, KontoID included but not the cached Konto. Throws
		/// InvalidCastException for a null or non-ScreenParser destination.
		/// </summary>
		public override void CopyTo(IPocoBase destination)
		{
			var destinationPoco = destination as ScreenParser;
			if( destinationPoco == null )
			{
				throw new System.InvalidCastException();
			}
			destinationPoco._screenParserID = this._screenParserID;
			destinationPoco._kontoID = this._kontoID;
			destinationPoco._macro = this._macro;
			destinationPoco._sSMA_TimeStamp = this._sSMA_TimeStamp;
		}

		#region Fields

		public static int IdxScreenParserID { get; private set; }
		public static int IdxKontoID { get; private set; }
		public static int IdxMacro { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }
		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		/// <summary>
		/// Resolves ordinals once into static members shared by all instances; the registered
		/// cleanup nulls the dictionary so that the next load resolves them again.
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
			IdxScreenParserID = reader.GetOrdinal(CFieldScreenParserID);
			CFieldIdxDict.Add(CFieldScreenParserID, IdxScreenParserID);
			IdxKontoID = reader.GetOrdinal(CFieldKontoID);
			CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
			IdxMacro = reader.GetOrdinal(CFieldMacro);
			CFieldIdxDict.Add(CFieldMacro, IdxMacro);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		/// <summary>
		/// Sets fields directly; the cached Konto is reloaded on the next read only if its id no
		/// longer matches.
		/// </summary>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			if( CFieldIdxDict == null ) {
				InitFieldIdxDict(reader);
			}
			var dataReader = new PocoDataReader( reader );
			dataReader.SetValue( ref _screenParserID, IdxScreenParserID );
			dataReader.SetValue( ref _kontoID, IdxKontoID );
			dataReader.SetValue( ref _macro, IdxMacro );
			dataReader.SetValue( ref _sSMA_TimeStamp, IdxSSMA_TimeStamp );
		}
		#endregion
		#region Navigation Properties

		/// <summary>
		/// lockKonto suppresses lazy loading in the getter while the setter runs; _settingFK marks
		/// a change that started from KontoID.
		/// </summary>
		bool lockKonto;
		Konto _konto;
		bool _settingFK;

		public virtual Konto Konto
		{
			get
			{
				// Reloads whenever the cached parent's id differs from KontoID, and a null key
				// yields null. With lockKonto set or no unit of work, the cached value is returned
				// as it is.
				if( !lockKonto && UnitOfWork != null )
				{
					if( _konto == null || _konto.KontoID != KontoID )
					{
						if( !KontoID.HasValue )
						{
							_konto = null;
						}
						else
						{
							_konto = GetRepository<Konto>().GetById( KontoID.GetValueOrDefault() );
						}
					}
				}
				return _konto;
			}

			set
			{
				// Without lockKonto, FixupKonto's reads would see _konto null with KontoID
				// unchanged and reload the old parent. A new Konto removes this entity from the
				// old parent's loaded set, adds it to the new one and copies its id into KontoID.
				// Null, outside the KontoID setter, also nulls KontoID.
				var original = Konto;
				if( original != value )
				{
					lockKonto = true;
					try
					{
						BeginEdit<ScreenParser>(String.Empty);
						_konto = value;
						FixupKonto(original);
						this.OnPropertyChanged(null, "Konto");
					}
					finally
					{
						lockKonto = false;
					}
				}
			}
		}

		/// <summary>
		/// Sets the cache only; BeginEdit, FixupKonto and notification are skipped.
		/// </summary>
		public Konto PreloadKonto
		{
			set
			{
				_konto = value;
			}
			get
			{
				return _konto;
			}
		}

		protected void FixupKonto( Konto previousValue)
		{
			if (previousValue != null && previousValue.ScreenParserSetNotNull)
			{
				previousValue.ScreenParserSet.Remove(this);
			}
			if( Konto != null )
			{
				Konto.ScreenParserSet.Add(this);
				if( KontoID != Konto.KontoID )
				{
					KontoID = Konto.KontoID;
				}
			}
			else if (!_settingFK) 
			{
				KontoID = null;
			}
		}
		#endregion

		#region Default Implementations
		public override void AddToRepository()
		{
			if( UnitOfWork != null )
			{
				var repo = GetRepository<ScreenParser>();
				if( repo != null )
				{
					repo.Add( this );
				}
			}
		}

		/// <summary>
		/// Setting Konto to null detaches this entity from its parent's set and, because _settingFK
		/// is false here, clears KontoID.
		/// </summary>
		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
			this.Konto = null;
		}
		#endregion


		#region Linked

		/// <summary>
		/// Reports only the parent, and only when KontoID has a value; reading Konto may load it.
		/// </summary>
		public override IEnumerable<ILinkedEntity> GetLinkedEntities( LinkedEntityType type, bool skipNullSets )
		{
			var listOfLinkedEntities = new List<ILinkedEntity>();
			if( type == LinkedEntityType.All || type == LinkedEntityType.Parents )
			{
				if( KontoID != null )
				{
					listOfLinkedEntities.Add( new LinkedEntity { Entity = this.Konto, IsSet = false, Name = "Konto", Id = KontoID, IdName = CFieldKontoID } );
				}
			}
			return listOfLinkedEntities;
		}
		#endregion
	}
}
