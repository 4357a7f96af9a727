/*
 * Maps one database row of seven columns onto a change-tracked entity and back. Each public setter
 * ignores an unchanged value; otherwise it calls BeginEdit before writing the field and
 * OnPropertyChanged after it. The three string setters also pass the value through
 * CheckStringLength. Loading bypasses the setters: InternalLoadDataFromReader resolves column
 * ordinals once into static indexes and a shared dictionary, then writes the private fields
 * directly, as CopyTo also does. The SSMA_TimeStamp bytes serve as the row version through
 * GetRowVersion and SetRowVersion, and AddToRepository registers the instance with its unit of
 * work's repository.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class AuswertungNeu : AuswertungNeuBase, IAuswertungNeuPlain
	{
		#region Fields

		/// <summary>
		/// On a new instance this stays 0 or negative until the Id getter draws a value from
		/// GetNextId.
		/// </summary>
		private int _id;
		private Guid _modelId;
		private string _group;
		public const int CGroupMaxLength = 100;
		private string _name;
		public const int CNameMaxLength = 100;
		private string _description;
		public const int CDescriptionMaxLength = 255;
		/// <summary>
		/// Held by reference: the setter and CopyTo store the given array itself, so later changes
		/// made inside that array are not tracked.
		/// </summary>
		private byte[] _data;
		private byte[] _sSMA_TimeStamp;

		#endregion

		#region HasId()

		public override bool HasId()
		{
			// A loaded instance always counts as having an id; a new one only once _id is
			// positive, for example after the Id getter assigned one.
			return !IsNew || (_id > 0);
		}

		#endregion //HasId()

		#region GetId

		public override int GetId()
		{
			// Reads through the Id getter, so calling this on a new instance without an id assigns
			// one as a side effect.
			return Id;
		}

		#endregion //GetId

		#region Properties

		public virtual int Id
		{
			get
			{
				// Assigns an id lazily on the first read of a new instance, so this getter changes
				// state, and it does so without BeginEdit or OnPropertyChanged.
				if ((_id <= 0) && (IsNew))
					_id = GetNextId(_id);

				return _id;
			}
			set
			{
				if (_id != value)
				{
					// BeginEdit is called while the old value is still in the field; every setter
					// below keeps this order of BeginEdit, write, then notify.
					BeginEdit<AuswertungNeu>(CFieldId);

					_id = value;
		
					OnPropertyChanged(null, CFieldId);
				}
			}
		}
	
		public virtual System.Guid ModelId
		{
			get
			{
				return _modelId;
			}
			set
			{
				if (_modelId != value)
				{
					BeginEdit<AuswertungNeu>(CFieldModelId);

					_modelId = value;
		
					OnPropertyChanged(null, CFieldModelId);
				}
			}
		}

		public virtual string Group
		{
			get
			{
				return _group;
			}
			set
			{
				if (_group != value)
				{					
					BeginEdit<AuswertungNeu>(CFieldGroup);
					// value is passed by ref, so CheckStringLength may hand back a different
					// string, and that result is what gets stored; the equality check above
					// compared the input as it arrived.
					CheckStringLength(GroupMaxLength, ref value, CFieldGroup);					
					_group = value;
		
					OnPropertyChanged(null, CFieldGroup);
				}
			}
		}
		[System.Diagnostics.DebuggerNonUserCode()]
		public int GroupMaxLength
		{
			get
			{
				return CGroupMaxLength;
			}	
		}

		/// <summary>
		/// This overload truncates silently rather than throwing.
		/// </summary>
		public bool SetGroupSafe(string newContent)
		{
			return SetGroupSafe(newContent, false);
		}
		public bool SetGroupSafe(string newContent, bool exceptOnCut)
		{			
			bool contentIsCut = false;
			// The out flag decides both whether the exception below is thrown and what this method
			// returns.
			string tmpValue = newContent.CutStringToLength(CGroupMaxLength, out contentIsCut);
			// The throw happens before the property is assigned, so on failure Group keeps its
			// previous value.
			if ((contentIsCut) && (exceptOnCut))
			{
				throw new StringPropertyToLongException() {PropertyName = this.Group, MaxLength = AuswertungNeu.CGroupMaxLength};
			}
			this.Group = tmpValue;
			return contentIsCut;
		}

		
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
					BeginEdit<AuswertungNeu>(CFieldName);
					CheckStringLength(NameMaxLength, ref value, CFieldName);					
					_name = value;
		
					OnPropertyChanged(null, CFieldName);
				}
			}
		}
		[System.Diagnostics.DebuggerNonUserCode()]
		public int NameMaxLength
		{
			get
			{
				return CNameMaxLength;
			}	
		}

		public bool SetNameSafe(string newContent)
		{
			return SetNameSafe(newContent, false);
		}
		/// <summary>
		/// Same flow as SetGroupSafe, bounded by CNameMaxLength; a throw leaves Name unchanged.
		/// </summary>
		public bool SetNameSafe(string newContent, bool exceptOnCut)
		{			
			bool contentIsCut = false;
			string tmpValue = newContent.CutStringToLength(CNameMaxLength, out contentIsCut);
			if ((contentIsCut) && (exceptOnCut))
			{
				throw new StringPropertyToLongException() {PropertyName = this.Name, MaxLength = AuswertungNeu.CNameMaxLength};
			}
			this.Name = tmpValue;
			return contentIsCut;
		}

		
		public virtual string Description
		{
			get
			{
				return _description;
			}
			set
			{
				if (_description != value)
				{					
					BeginEdit<AuswertungNeu>(CFieldDescription);
					CheckStringLength(DescriptionMaxLength, ref value, CFieldDescription);					
					_description = value;
		
					OnPropertyChanged(null, CFieldDescription);
				}
			}
		}
		[System.Diagnostics.DebuggerNonUserCode()]
		public int DescriptionMaxLength
		{
			get
			{
				return CDescriptionMaxLength;
			}	
		}

		public bool SetDescriptionSafe(string newContent)
		{
			return SetDescriptionSafe(newContent, false);
		}
		/// <summary>
		/// Same flow as SetGroupSafe, bounded by CDescriptionMaxLength; a throw leaves Description
		/// unchanged.
		/// </summary>
		public bool SetDescriptionSafe(string newContent, bool exceptOnCut)
		{			
			bool contentIsCut = false;
			string tmpValue = newContent.CutStringToLength(CDescriptionMaxLength, out contentIsCut);
			if ((contentIsCut) && (exceptOnCut))
			{
				throw new StringPropertyToLongException() {PropertyName = this.Description, MaxLength = AuswertungNeu.CDescriptionMaxLength};
			}
			this.Description = tmpValue;
			return contentIsCut;
		}

		
		public virtual byte[] Data
		{
			get
			{
				return _data;
			}
			set
			{
				// Compares contents, not references. Two different arrays holding the same bytes
				// count as equal and record no edit, while null against any array, even an empty
				// one, counts as a change.
				if (!(
							(_data == null && value == null) 			
							||  ( 
								(_data != null && value != null) 								
								&& System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_data, value)
							) 					
					))
				{
					BeginEdit<AuswertungNeu>(CFieldData);					
					_data = value;
		
					OnPropertyChanged(null, CFieldData);
				}
			}
		}
	
		public virtual byte[] SSMA_TimeStamp
		{
			get
			{
				return _sSMA_TimeStamp;
			}
			set
			{
				// Same content comparison as Data, so writing back identical row version bytes is
				// not recorded as an edit.
				if (!(
							(_sSMA_TimeStamp == null && value == null) 			
							||  ( 
								(_sSMA_TimeStamp != null && value != null) 								
								&& System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value)
							) 					
					))
				{
					BeginEdit<AuswertungNeu>(CFieldSSMA_TimeStamp);					
					_sSMA_TimeStamp = value;
		
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}
	

		#endregion //Properties


		#region UnitOfWorkRelated

		/// <summary>
		/// Supplies a blank instance of this concrete type to the base class.
		/// </summary>
		protected override PocoBase CreatePoco()
		{
			return new AuswertungNeu();
		}

		

		public override void RestorePocoState()
		{			
			base.RestorePocoState();
		}

		
		protected override UInt64 GetRowVersion()
		{
			// Converts the timestamp bytes to a number through PocoBase's helper, which decides
			// the byte order and the handling of null.
			return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
		}

		protected override void SetRowVersion(UInt64 rowVersion)
		{
			// Goes through the SSMA_TimeStamp setter, so a differing row version is recorded as an
			// edit and raises a change notification.
			this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
		}

		
		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
		}

		

		public override void CopyTo(IPocoBase destination)
		{
			#region Castcheck
			
			AuswertungNeu castedDestination = destination as AuswertungNeu;
			// A null destination also fails this is check, so it throws InvalidCastException
			// rather than ArgumentNullException.
			if (!(destination is AuswertungNeu))
			{
				throw new InvalidCastException();
			}

			#endregion
			// Writes the private fields directly, skipping BeginEdit, length checks and
			// notifications; afterwards both instances share the same two byte arrays.
			castedDestination._id = this._id;
			castedDestination._modelId = this._modelId;
			castedDestination._group = this._group;
			castedDestination._name = this._name;
			castedDestination._description = this._description;
			castedDestination._data = this._data;
			castedDestination._sSMA_TimeStamp = this._sSMA_TimeStamp;
		}

		#endregion //UnitOfWorkRelated

		#region FieldConstants

		/// <summary>
		/// Column names, used both for the GetOrdinal lookups and as property names in edit and
		/// change notifications.
		/// </summary>
		public const string CFieldId = "Id";
		public const string CFieldModelId = "ModelId";
		public const string CFieldGroup = "Group";
		public const string CFieldName = "Name";
		public const string CFieldDescription = "Description";
		public const string CFieldData = "Data";
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
		#endregion //FieldConstants

		#region ReaderStuff

		/// <summary>
		/// Static, so every instance shares these ordinals; they hold only while all readers
		/// deliver the same column layout.
		/// </summary>
		public static int IdxId { get; private set; }
		public static int IdxModelId { get; private set; }
		public static int IdxGroup { get; private set; }
		public static int IdxName { get; private set; }
		public static int IdxDescription { get; private set; }
		public static int IdxData { get; private set; }
		public static int IdxSSMA_TimeStamp { get; private set; }

		static public Dictionary<string, int> CFieldIdxDict {get;private set;}

		protected override Dictionary<string, int> GetFieldIdxDict()
		{			
			return CFieldIdxDict;
		}

		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// Builds the map only once; later calls return at once, even with a null reader.
			if (CFieldIdxDict != null) return;

			if (reader == null) throw new ArgumentNullException("reader");

			// Registers a reset that clears the map, so once the cleanup list runs, the next load
			// resolves the ordinals again from its own reader.
			CleanupList.Add(delegate { CFieldIdxDict = null; });

			CFieldIdxDict = new Dictionary<string, int>();
	
			// GetOrdinal throws if the reader has no column of this name.
			IdxId = reader.GetOrdinal(CFieldId);
			CFieldIdxDict.Add(CFieldId, IdxId);
			IdxModelId = reader.GetOrdinal(CFieldModelId);
			CFieldIdxDict.Add(CFieldModelId, IdxModelId);
			IdxGroup = reader.GetOrdinal(CFieldGroup);
			CFieldIdxDict.Add(CFieldGroup, IdxGroup);
			IdxName = reader.GetOrdinal(CFieldName);
			CFieldIdxDict.Add(CFieldName, IdxName);
			IdxDescription = reader.GetOrdinal(CFieldDescription);
			CFieldIdxDict.Add(CFieldDescription, IdxDescription);
			IdxData = reader.GetOrdinal(CFieldData);
			CFieldIdxDict.Add(CFieldData, IdxData);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			// Ensures the static ordinals are set before the reads below use them.
			if (CFieldIdxDict == null) InitFieldIdxDict(reader);

			var dataReader = new PocoDataReader(reader);
			
			// Fields are written by ref rather than through the setters, so loading triggers no
			// edit tracking or notifications.
			dataReader.SetValue(ref _id, IdxId);
			dataReader.SetValue(ref _modelId, IdxModelId);
			dataReader.SetValue(ref _group, IdxGroup);
			dataReader.SetValue(ref _name, IdxName);
			dataReader.SetValue(ref _description, IdxDescription);
			dataReader.SetValue(ref _data, IdxData);
			dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		#endregion //ReaderStuff
		
		#region AddToRepository

		public override void AddToRepository()
		{
			// Does nothing when there is no unit of work or it yields no repository for this type.
			if (UnitOfWork != null)
			{
				var repo = GetRepository<AuswertungNeu>();
				if (repo != null)
				{
					repo.Add(this);
				}
			}
		}

		#endregion //AddToRepository

		#region UpdateNavPropsOnDelete

		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
		}

		#endregion //UpdateNavPropsOnDelete
	}
	
}
