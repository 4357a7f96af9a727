/*
 * Maps one stored user filter row (Id, Guid, Name, Description, Data and a row-version timestamp)
 * to an object and converts a live IAggregateFilter to and from the Data bytes. SetFilter settles
 * the Guid shared by row and filter, then serializes the filter with BStreamWriter into Data.
 * GetFilter builds a filter of the requested type and either deserializes it from Data or seeds it
 * with the row's Guid and Name. Property setters call BeginEdit before changing a field and
 * OnPropertyChanged after it. Loading from a DbDataReader writes the fields directly, using column
 * ordinals cached statically on the first load.
 */
#region using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Rendazo.Utils.Classes.StreamWriterReader;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces.Filter;
using Rendazo.MeinGeld.Services.Auswertung.Interfaces;
using Rendazo.Utils.Classes;

#endregion

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public class UserFilter : UserFilterBase, IUserFilter, IUserFilterPlain
    {
        #region private Member

        private int _id;
        private Guid _guid;
        private string _name;
        /// <summary>
        /// Limit enforced both by CheckStringLength in the Name setter and by truncation in
        /// SetNameSafe.
        /// </summary>
        public const int CNameMaxLength = 100;
        private string _description;
        public const int CDescriptionMaxLength = 255;
        /// <summary>
        /// Bytes produced by SetFilter; null means no serialized filter, so GetFilter falls back to
        /// the Guid and Name columns.
        /// </summary>
        private byte[] _data;
        /// <summary>
        /// Raw row-version bytes, converted to and from UInt64 by GetRowVersion and SetRowVersion.
        /// </summary>
        private System.Byte[] _sSMA_TimeStamp;


        /// <summary>
        /// Each constant is both the column name looked up with GetOrdinal and the field name
        /// passed to BeginEdit and OnPropertyChanged.
        /// </summary>
        public const string CFieldId = "Id";
        public const string CFieldGuid = "Guid";
        public const string CFieldName = "Name";
        public const string CFieldDescription = "Description";
        public const string CFieldData = "Data";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion

        
        /// <summary>
        /// The factory creates the instance and the manager is attached before any deserialization,
        /// so the filter has its manager whichever branch runs.
        /// </summary>
        public IAggregateFilter GetFilter<T>(IFilterFactoryManager manager)
            where T : class, IAggregateFilter
        {
#pragma warning disable CS0618 // Typ oder Element ist veraltet
            var filter = manager.FilterFactory.CreateObject<T>();
            filter.FilterFactoryManager = manager;
            if (Data != null)
            {
                using (MemoryStream stream = new MemoryStream(Data))
                {
                    using (var reader = new BStreamReader(stream))
                    {
                        filter.Deserialize(reader, -1);
                    }
                }
            }
            else
            {
                // Without Data, only identity and the manually given name are restored; every
                // other filter setting keeps the factory default.
                filter.Guid = Guid;
                filter.NameManualGiven = Name;                
            }
#pragma warning restore CS0618 // Typ oder Element ist veraltet
            return filter;
        }

        /// <summary>
        /// A null filter clears Data only; Name, Guid and Description keep their values.
        /// </summary>
        public void SetFilter(IAggregateFilter filterOption)
        {
            if (filterOption == null)
            {
                Data = null;
                return;
            }
#pragma warning disable CS0618 // Typ oder Element ist veraltet
            Name = filterOption.NameManualGiven;
            // Guid resolution order: keep the row's Guid, else adopt the filter's, else create
            // one. For example, row empty and filter X gives X for both; row Y and filter X
            // overwrites the filter with Y.
            if (Guid == System.Guid.Empty && filterOption.Guid != System.Guid.Empty)
                Guid = filterOption.Guid;
            if (Guid == System.Guid.Empty)
                Guid = System.Guid.NewGuid();
            // Written back so the serialized bytes carry the same Guid as the row.
            filterOption.Guid = Guid;
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();
                var ress = ms;
                using (var writer = new BStreamWriter(ms))
                {
                    // Once the writer owns the stream, ms is nulled so the finally block does not
                    // dispose it a second time; if the writer constructor throws first, finally
                    // still disposes the stream.
                    ms = null;
                    filterOption.Serialize(writer);
                }                

                // ress still references the stream after the writer is disposed;
                // MemoryStream.ToArray works on a closed stream.
                Data = ress.ToArray();
            }
            finally
            {
                ms?.Dispose();
            }

#pragma warning restore CS0618 // Typ oder Element ist veraltet
        }

        /// <summary>
        /// A loaded row counts as having an id even if it is 0; a new row only once its id is
        /// positive.
        /// </summary>
        public override bool HasId() {
            return (IsNew==false) || (_id > 0);
        }

        public override int GetId() {
            return Id;
        }

        #region public properties

        /// <summary>
        /// On a new object, reading Id with a value of 0 or less assigns the next id from
        /// GetNextId, directly to the field and without BeginEdit or a change notification.
        /// </summary>
        public virtual int Id
 		{
			get{
                if (_id <= 0 && IsNew == true)
                    _id = GetNextId(_id);
                return _id;
            }
			set{
				// Assigning an equal value does nothing, so no edit is begun and no notification
				// is raised.
				if(_id!=value){
					BeginEdit<UserFilter>(CFieldId);
					_id=value;
					OnPropertyChanged((string)null, CFieldId);
				}
			}
		}

        public virtual Guid Guid
 		{
			get{
				return _guid;				
			}
			set{
				if(_guid!=value){
					BeginEdit<UserFilter>(CFieldGuid);
					_guid=value;
					OnPropertyChanged((string)null, CFieldGuid);
				}
			}
        }

        public virtual string Name
        {
			get{
				return _name;				
			}
			set{
				if(_name!=value){
					BeginEdit<UserFilter>(CFieldName);
					// The value is passed by ref, so the checked value is what gets stored.
					CheckStringLength(CNameMaxLength, ref value, CFieldName);
					_name = value;
                    OnPropertyChanged((string)null, CFieldName);
				}
			}
        }

        public int NameMaxLength
        {
            get { return CNameMaxLength; }
        }

        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }

        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        /// <param name="exceptOnCut">if true, throws an exception if the property will be truncated</param>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            // Truncating first means the Name setter always receives a value within 100
            // characters, e.g. a 120-character string stores its first 100 and returns true.
            bool cutOccured;
            string res = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CNameMaxLength, out cutOccured);
            if (cutOccured && exceptOnCut)
                throw new StringPropertyToLongException {PropertyName = Name, MaxLength = CNameMaxLength};
            Name = res;
            return cutOccured;
        }

        public virtual string Description
        {
			get{
				return _description;				
			}
			set{
				if(_description!=value){
					BeginEdit<UserFilter>(CFieldDescription);
					CheckStringLength(CDescriptionMaxLength, ref value, CFieldDescription);
					_description = value;
                    OnPropertyChanged((string)null, CFieldDescription);
				}
			}
        }

        public int DescriptionMaxLength
        {
            get { return CDescriptionMaxLength; }
        }

        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        public bool SetDescriptionSafe(string newContent)
        {
            return SetDescriptionSafe(newContent, false);
        }

        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        /// <param name="exceptOnCut">if true, throws an exception if the property will be truncated</param>
        public bool SetDescriptionSafe(string newContent, bool exceptOnCut)
        {
            // Same scheme as SetNameSafe with the 255-character limit.
            bool cutOccured;
            string res = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CDescriptionMaxLength, out cutOccured);
            if (cutOccured && exceptOnCut)
                throw new StringPropertyToLongException {PropertyName = Description, MaxLength = CDescriptionMaxLength};
            Description = res;
            return cutOccured;
        }
        public virtual byte[] Data
        {
			get{
				return _data;				
			}
			set{
				// Structural comparison treats a new array with identical bytes as unchanged, so
				// re-serializing an unchanged filter raises no edit or notification.
				if(!StructuralComparisons.StructuralEqualityComparer.Equals(_data, value)){
					BeginEdit<UserFilter>(CFieldData);
					_data = value;
                    OnPropertyChanged((string)null, CFieldData);
				}
			}
        }
        public virtual System.Byte[] SSMA_TimeStamp
        {
			get{
				return _sSMA_TimeStamp;				
			}
			set{
				if(!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value)){
					BeginEdit<UserFilter>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
                    OnPropertyChanged((string)null, CFieldSSMA_TimeStamp);
				}
			}
        }

        #endregion

        #region PocoBase specialisation

        protected override PocoBase CreatePoco()
        {
            return new UserFilter();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        /// <summary>
        /// The timestamp bytes become the UInt64 row version that PocoBase works with.
        /// </summary>
        protected override UInt64 GetRowVersion()
        {
            return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(UInt64 rowVersion)
        {
            SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }
        #endregion

        #region navigation properties

        /// <summary>
        /// Reset all set when they have been dependend loaded.
        /// </summary>
        public override void ResetDependendSets() {
            base.ResetDependendSets();
        }

        #endregion

        /// <summary>
        /// Fields are copied directly, bypassing BeginEdit and notifications; Data and the
        /// timestamp arrays are shared by reference, not duplicated.
        /// </summary>
        public override void CopyTo(IPocoBase destination) {
            if (!(destination is UserFilter))
                throw new InvalidCastException();

            var castedDestination = destination as UserFilter;
            castedDestination._id = _id;
            castedDestination._guid = _guid;
            castedDestination._name = _name;
            castedDestination._description = _description;
            castedDestination._data = _data;
            castedDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        #region static Member

		/// <summary>
		/// Column ordinals are static and shared by every instance; they are valid only for result
		/// sets with the same column layout as the first one read.
		/// </summary>
		public static int IdxId { get; private set; }
        public static int IdxGuid { get; private set; }
        public static int IdxName { get; private set; }
        public static int IdxDescription { get; private set; }
        public static int IdxData { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }		

        protected override Dictionary<string, int> GetFieldIdxDict() {
            return CFieldIdxDict;
        }     

        /// <summary>
        /// Runs once until the registered cleanup resets the dictionary to null; the next load then
        /// recomputes all ordinals.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader) {
            if (CFieldIdxDict != null)
                return;

            if (reader == null)
                throw new ArgumentNullException("reader");

            // The cleanup clears only the dictionary; the Idx properties keep their old values
            // until InitFieldIdxDict overwrites them.
            CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws if a column is missing, leaving the dictionary partly filled and
            // non-null, so later calls skip initialization.
            IdxId = reader.GetOrdinal(CFieldId);
            CFieldIdxDict.Add(CFieldId, IdxId);
            IdxGuid = reader.GetOrdinal(CFieldGuid);
            CFieldIdxDict.Add(CFieldGuid, IdxGuid);
            IdxName = reader.GetOrdinal(CFieldName);
            CFieldIdxDict.Add(CFieldName, IdxName);
            IdxDescription = reader.GetOrdinal(CFieldDescription);
            CFieldIdxDict.Add(CFieldDescription, IdxDescription);
            IdxData = reader.GetOrdinal(CFieldData);
            CFieldIdxDict.Add(CFieldData, IdxData);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        /// <summary>
        /// Values go straight into the fields, so a load triggers no BeginEdit, no length check and
        /// no change notification.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader){
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);

            var pReader = new PocoDataReader(reader);
            pReader.SetValue(ref _id, IdxId);
            pReader.SetValue(ref _guid, IdxGuid);
            pReader.SetValue(ref _name, IdxName);
            pReader.SetValue(ref _description, IdxDescription);
            pReader.SetValue(ref _data, IdxData);
            pReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        /// <summary>
        /// Does nothing when there is no unit of work or it supplies no repository for this type.
        /// </summary>
        public override void AddToRepository() {
            if (UnitOfWork != null)
            {
                var rep = GetRepository<UserFilter>();
                if (rep != null)
                    rep.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete() {
            base.UpdateNavPropsOnDelete();
        }

    }
}
