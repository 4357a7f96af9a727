using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.Serialization;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Per-user setting stored as group, entry and value. Edits go through BeginEdit before the
    /// field changes and raise OnPropertyChanged after, so change tracking sees the old value
    /// first.
    /// </summary>
    [Serializable]
    public class Userdaten : UserdatenBase, ISerializable, IUserdatenPlain
    {
        #region private Member

        private int _userdatenID;
        private string _gruppe;
        public const int CGruppeMaxLength = 50;
        private string _eintrag;
        public const int CEintragMaxLength = 100;
        private string _wert;
        private System.Byte[] _sSMA_TimeStamp;


        public const string CFieldUserdatenID = "UserdatenID";
        public const string CFieldGruppe = "Gruppe";
        public const string CFieldEintrag = "Eintrag";
        public const string CFieldWert = "Wert";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion

        public Userdaten()
        {
        }

        /// <summary>
        /// Only Gruppe, Eintrag and Wert travel through serialization; the id and the row version
        /// come back as their defaults, so a deserialized instance does not carry its database
        /// identity.
        /// </summary>
        protected Userdaten(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            _gruppe = (string)info.GetValue("Gruppe", typeof(string));
            _eintrag = (string)info.GetValue("Eintrag", typeof(string));
            _wert = (string)info.GetValue("Wert", typeof(string));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("Gruppe", Gruppe);
            info.AddValue("Eintrag", Eintrag);
            info.AddValue("Wert", Wert);
        }

        public override bool HasId() {
            // A loaded record always counts as having an id; a new one only once a positive id was
            // assigned, which reading UserdatenID on a new record does as a side effect.
            return (IsNew==false) || (_userdatenID > 0);
        }

        public override int GetId() {
            return UserdatenID;
        }

        #region public properties

        public virtual int UserdatenID
 		{
			get{
                // Reading the id of a new record with no positive id draws the next id and keeps
                // it, so repeated reads return the same number.
                if (_userdatenID <= 0 && IsNew == true)
                    _userdatenID = GetNextId(_userdatenID);
                return _userdatenID;
            }
			set{
				if(_userdatenID!=value){
					BeginEdit<Userdaten>(CFieldUserdatenID);
					_userdatenID=value;
					OnPropertyChanged((string)null, CFieldUserdatenID);
				}
			}
		}

        public virtual string Gruppe
        {
			get{
				return _gruppe;				
			}
			set{
				if(_gruppe!=value){
					BeginEdit<Userdaten>(CFieldGruppe);
					// CheckStringLength may change value through ref, so the stored text is
					// whatever it leaves, within 50 characters.
					CheckStringLength(CGruppeMaxLength, ref value, CFieldGruppe);
					_gruppe = value;
                    OnPropertyChanged((string)null, CFieldGruppe);
				}
			}
        }

        public int GruppeMaxLength
        {
            get { return CGruppeMaxLength; }
        }

        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        public bool SetGruppeSafe(string newContent)
        {
            return SetGruppeSafe(newContent, false);
        }

        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        /// <param name="exceptOnCut">if true, throws an exception if the property will be truncated</param>
        public bool SetGruppeSafe(string newContent, bool exceptOnCut)
        {
            bool cutOccured;
            string res = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CGruppeMaxLength, out cutOccured);
            if (cutOccured && exceptOnCut)
                throw new StringPropertyToLongException {PropertyName = Gruppe, MaxLength = CGruppeMaxLength};
            Gruppe = res;
            return cutOccured;
        }

        public virtual string Eintrag
        {
			get{
				return _eintrag;				
			}
			set{
				if(_eintrag!=value){
					BeginEdit<Userdaten>(CFieldEintrag);
					// Entries are limited to 100 characters; CheckStringLength may alter value
					// before it is stored.
					CheckStringLength(CEintragMaxLength, ref value, CFieldEintrag);
					_eintrag = value;
                    OnPropertyChanged((string)null, CFieldEintrag);
				}
			}
        }

        public int EintragMaxLength
        {
            get { return CEintragMaxLength; }
        }

        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        public bool SetEintragSafe(string newContent)
        {
            return SetEintragSafe(newContent, false);
        }

        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        /// <param name="exceptOnCut">if true, throws an exception if the property will be truncated</param>
        public bool SetEintragSafe(string newContent, bool exceptOnCut)
        {
            bool cutOccured;
            string res = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CEintragMaxLength, out cutOccured);
            if (cutOccured && exceptOnCut)
                throw new StringPropertyToLongException {PropertyName = Eintrag, MaxLength = CEintragMaxLength};
            Eintrag = res;
            return cutOccured;
        }

        public virtual string Wert
        {
			get{
				return _wert;				
			}
			set{
				if(_wert!=value){
					BeginEdit<Userdaten>(CFieldWert);
					_wert = value;
                    OnPropertyChanged((string)null, CFieldWert);
				}
			}
        }
        
        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        public bool SetWertSafe(string newContent)
        {
            return SetWertSafe(newContent, false);
        }

        /// <summary>
        /// Try to set the new content without throwing/signal an exception. Returns true, if the new content gets cut to
        /// fit the maximum length, or false if the content can be copied without truncating.
        /// </summary>
        /// <param name="newContent">the new string content</param>
        /// <param name="exceptOnCut">if true, throws an exception if the property will be truncated</param>
        public bool SetWertSafe(string newContent, bool exceptOnCut)
        {
            Wert = newContent;
            return false;
        }
        public virtual System.Byte[] SSMA_TimeStamp
        {
			get{
				return _sSMA_TimeStamp;				
			}
			set{
				// Byte arrays are compared by content, so assigning an equal copy of the stamp
				// does not start an edit or raise a change.
				if(!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value)){
					BeginEdit<Userdaten>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
                    OnPropertyChanged((string)null, CFieldSSMA_TimeStamp);
				}
			}
        }

        #endregion

        #region PocoBase specialisation

        protected override PocoBase CreatePoco()
        {
            return new Userdaten();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        /// <summary>
        /// The row version used for concurrency is the stamp bytes read as one 64-bit number;
        /// SetRowVersion writes it back through the tracked property.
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
        /// Copies fields directly, bypassing the setters, so the destination records no edit and
        /// raises no change. Byte arrays are shared by reference, not duplicated.
        /// </summary>
        public override void CopyTo(IPocoBase destination) {
            if (!(destination is Userdaten))
                throw new InvalidCastException();

            var castedDestination = destination as Userdaten;
            castedDestination._userdatenID = _userdatenID;
            castedDestination._gruppe = _gruppe;
            castedDestination._eintrag = _eintrag;
            castedDestination._wert = _wert;
            castedDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        #region static Member

		public static int IdxUserdatenID { get; private set; }
        public static int IdxGruppe { get; private set; }
        public static int IdxEintrag { get; private set; }
        public static int IdxWert { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }		

        protected override Dictionary<string, int> GetFieldIdxDict() {
            return CFieldIdxDict;
        }     

        /// <summary>
        /// Column ordinals are looked up once per class from the first reader and reused for every
        /// later row, so all readers must return these columns in the same positions. The cleanup
        /// entry clears the cache so the next load looks them up again.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader) {
            if (CFieldIdxDict != null)
                return;

            if (reader == null)
                throw new ArgumentNullException("reader");

            // Registered before the dictionary is filled, so a reader lacking a column makes
            // GetOrdinal throw and leaves a partly filled dictionary that later calls treat as
            // complete.
            CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

            CFieldIdxDict = new Dictionary<string, int>();
            IdxUserdatenID = reader.GetOrdinal(CFieldUserdatenID);
            CFieldIdxDict.Add(CFieldUserdatenID, IdxUserdatenID);
            IdxGruppe = reader.GetOrdinal(CFieldGruppe);
            CFieldIdxDict.Add(CFieldGruppe, IdxGruppe);
            IdxEintrag = reader.GetOrdinal(CFieldEintrag);
            CFieldIdxDict.Add(CFieldEintrag, IdxEintrag);
            IdxWert = reader.GetOrdinal(CFieldWert);
            CFieldIdxDict.Add(CFieldWert, IdxWert);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader){
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);

            // Values go straight into the fields, so loading from the database does not count as
            // an edit or raise changes.
            var pReader = new PocoDataReader(reader);
            pReader.SetValue(ref _userdatenID, IdxUserdatenID);
            pReader.SetValue(ref _gruppe, IdxGruppe);
            pReader.SetValue(ref _eintrag, IdxEintrag);
            pReader.SetValue(ref _wert, IdxWert);
            pReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        /// <summary>
        /// Registers only when a unit of work is attached and it supplies a repository; otherwise
        /// the call does nothing.
        /// </summary>
        public override void AddToRepository() {
            if (UnitOfWork != null)
            {
                var rep = GetRepository<Userdaten>();
                if (rep != null)
                    rep.Add(this);
            }
        }

        public override void UpdateNavPropsOnDelete() {
            base.UpdateNavPropsOnDelete();
        }
    }
}
