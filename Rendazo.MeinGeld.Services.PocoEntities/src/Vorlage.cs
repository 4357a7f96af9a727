/*
 * Vorlage is a database entity for one table row, with the columns VorlageID, VorlagenTyp,
 * Vorlagentext and SSMA_TimeStamp, plus editor state such as caret, focus and length limits that
 * is never persisted. Column values reach the backing fields in two ways: through the property
 * setters, which call BeginEdit and raise change notifications, or straight from a DbDataReader
 * through a column-index map held in static members. A change to Vorlagentext, and each load from
 * the database, recomputes VwzLineMaxLength from DefaultMaxLength. The SSMA_TimeStamp bytes serve
 * as the row version for the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.PlatzhalterHelper;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;

    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

    public class Vorlage : VorlageBase, IVorlagePlain
    {
        private string _tooltip;
        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                if (value != _tooltip)
                {
                    _tooltip = value;
                    OnPropertyChanged(null, nameof(Tooltip));
                }
            }
        }

        private bool _isFocused;
        public bool IsFocused
        {
            get { return _isFocused; }
            set
            {
                if (value != _isFocused)
                {
                    _isFocused = value;
                    OnPropertyChanged(null, nameof(IsFocused));
                }
            }
        }

        /// <summary>
        /// Unlike the other editor properties, this setter raises the notification on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        private bool _isTabStopEnable;
        public bool IsTabStopEnable
        {
            get { return _isTabStopEnable; }
            set
            {
                _isTabStopEnable = value;
                OnPropertyChanged(null, nameof(IsTabStopEnable));
            }
        }

        /// <summary>
        /// This value is derived by CalcMaxLength, so a value set directly is overwritten at the
        /// next text change or database load.
        /// </summary>
        private int _vwzLineMaxLength;
        public int VwzLineMaxLength
        {
            get { return _vwzLineMaxLength; }
            set
            {
                if (value != _vwzLineMaxLength)
                {
                    _vwzLineMaxLength = value;
                    OnPropertyChanged(null, nameof(VwzLineMaxLength));
                }
            }
        }

        /// <summary>
        /// A value of zero or less makes CalcMaxLength do nothing. Changing this value does not
        /// trigger a recalculation here; call CalcMaxLength afterwards.
        /// </summary>
        private int _defaultMaxLength;

        public int DefaultMaxLength
        {
            get { return _defaultMaxLength; }
            set
            {
                if (value != _defaultMaxLength)
                {
                    _defaultMaxLength = value;
                    OnPropertyChanged(null, nameof(DefaultMaxLength));
                }
            }
        }


        private int _caretIndex;
        public int CaretIndex
        {
            get { return _caretIndex; }
            set
            {
                if (value != _caretIndex)
                {
                    _caretIndex = value;
                    OnPropertyChanged(null, nameof(CaretIndex));
                }
            }
        }

        /// <summary>
        /// The line limit grows by however many characters PlatzhalterConverter.NameZuKuerzel
        /// removes from the text. For example, with DefaultMaxLength 27 and a 40-character text
        /// that converts to 30 characters, the limit becomes 27 + 10 = 37.
        /// </summary>
        public void CalcMaxLength()
        {
            // Leaves VwzLineMaxLength at its previous value when no positive default has been set.
            if (DefaultMaxLength <= 0)
            {
                return;
            }

            // Resetting first means a null or empty text yields exactly the default limit.
            VwzLineMaxLength = DefaultMaxLength;

            if (!string.IsNullOrEmpty(Vorlagentext))
            {
                var kuerzelLen = PlatzhalterConverter.NameZuKuerzel(Vorlagentext).Length;
                // This is the difference in length between the stored text and its converted form,
                // not the length of either one.
                var realContentLen = Vorlagentext.Length - kuerzelLen;

                VwzLineMaxLength = DefaultMaxLength + realContentLen;
            }
        }

        /// <summary>
        /// Only a Vorlagentext change triggers the recalculation here. The base handling runs
        /// first.
        /// </summary>
        protected override void DoOnPropertyChanged(string propertyName)
        {
            base.DoOnPropertyChanged(propertyName);
            if (propertyName == CFieldVorlagentext)
            {
                CalcMaxLength();
            }
        }

        /// <summary>
        /// Loading writes the backing field without going through the Vorlagentext setter, so the
        /// limit is recalculated here instead.
        /// </summary>
        protected override void DoAfterLoadFromDb()
        {
            base.DoAfterLoadFromDb();

            CalcMaxLength();
        }

        #region Properties

        /// <summary>
        /// Reads the field directly, so unlike GetId it never assigns a new id.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || _vorlageID > 0;
        }

        public override int GetId()
        {
            return VorlageID;
        }

        private int _vorlageID;
        public virtual int VorlageID
        {
            get
            {
                // On first read of a new entity with no positive id, an id from GetNextId is
                // stored in the field. No BeginEdit or notification is raised for it, so even a
                // read can change this state.
                if (_vorlageID <= 0 && IsNew)
                {
                    _vorlageID = GetNextId(_vorlageID);
                }

                return _vorlageID;
            }
            set
            {
                if (_vorlageID != value)
                {
                    // BeginEdit is called with the column name while the field still holds the old
                    // value; the notification follows the assignment.
                    BeginEdit<Vorlage>(CFieldVorlageID);
                    _vorlageID = value;
                    OnPropertyChanged(null, CFieldVorlageID);
                }
            }
        }
        private int? _vorlagenTyp;
        public virtual int? VorlagenTyp
        {
            get { return _vorlagenTyp; }
            set
            {
                if (_vorlagenTyp != value)
                {
                    BeginEdit<Vorlage>(CFieldVorlagenTyp);
                    _vorlagenTyp = value;
                    OnPropertyChanged(null, CFieldVorlagenTyp);
                }
            }
        }
        private string _vorlagentext;
        public virtual string Vorlagentext
        {
            get { return _vorlagentext; }
            set
            {
                // A plain string comparison, so setting the same text again starts no edit and
                // does not recompute the limit.
                if (_vorlagentext != value)
                {
                    BeginEdit<Vorlage>(CFieldVorlagentext);
                    _vorlagentext = value;
                    OnPropertyChanged(null, CFieldVorlagentext);
                }
            }
        }

        /// <summary>
        /// Forwards to the overload with exceptOnCut set to false.
        /// </summary>
        public bool SetVorlagentextSafe(string newContent)
        {
            return SetVorlagentextSafe(newContent, false);
        }

        /// <summary>
        /// Assigns the text through the Vorlagentext setter, so edit tracking and the limit
        /// recalculation run, and returns false.
        /// </summary>
        public bool SetVorlagentextSafe(string newContent, bool exceptOnCut)
        {
            Vorlagentext = newContent;
            return false;
        }


        private byte[] _sSMA_TimeStamp;
        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content, so assigning a new array with the same bytes
                // starts no edit.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<Vorlage>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }

        #endregion Properties

        #region Current-Versions

        /// <summary>
        /// These names serve as reader column names in GetOrdinal, as BeginEdit keys and as
        /// notification names. Renaming one breaks loading unless the column changes too.
        /// </summary>
        public const string CFieldVorlageID = "VorlageID";
        public const string CFieldVorlagenTyp = "VorlagenTyp";
        public const string CFieldVorlagentext = "Vorlagentext";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        #endregion Current-Versions

        /// <summary>
        /// Eine neue DB-Poco-Entität aus diese Poco-Entität clonen
        /// </summary>
        /// <returns>Geclonte DB-Entität</returns>
        protected override PocoBase CreatePoco()
        {
            return new Vorlage();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        /// <summary>
        /// The row version is stored only as the timestamp bytes, converted to and from ulong by
        /// the PocoBase helpers.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Generated code.")]
        public override void CopyTo(IPocoBase destination)
        {
            var dest = destination as Vorlage;
            // A null destination or one of another type both throw InvalidCastException.
            if (dest == null)
            {
                throw new InvalidCastException();
            }

            // Copies the backing fields without the setters: no BeginEdit, no notification, no
            // lazy id and no limit recalculation. The timestamp array reference is shared, not
            // duplicated, and the editor properties are not copied.
            dest._vorlageID = _vorlageID;
            dest._vorlagenTyp = _vorlagenTyp;
            dest._vorlagentext = _vorlagentext;
            dest._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        #region Fields-Index

        public static int IdxVorlageID { get; private set; }
        public static int IdxVorlagenTyp { get; private set; }
        public static int IdxVorlagentext { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // The map is static and built once per type from the first reader. Once it exists, the
            // null check on reader below is skipped.
            if (CFieldIdxDict != null)
            {
                return;
            }

            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The registered cleanup clears the map, so the next load rebuilds it from a fresh
            // reader.
            PocoBase.CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));

            CFieldIdxDict = new Dictionary<string, int>();
            // GetOrdinal throws if the reader lacks a column, so every query for this entity must
            // return all four columns.
            IdxVorlageID = reader.GetOrdinal(CFieldVorlageID);
            CFieldIdxDict.Add(CFieldVorlageID, IdxVorlageID);
            IdxVorlagenTyp = reader.GetOrdinal(CFieldVorlagenTyp);
            CFieldIdxDict.Add(CFieldVorlagenTyp, IdxVorlagenTyp);
            IdxVorlagentext = reader.GetOrdinal(CFieldVorlagentext);
            CFieldIdxDict.Add(CFieldVorlagentext, IdxVorlagentext);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        #endregion Fields-Index

        #region Load-Method

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Generated code.")]
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            var pocoReader = new PocoDataReader(reader);

            // Values go straight into the backing fields by ref, bypassing setters, edit tracking
            // and notifications.
            pocoReader.SetValue(ref _vorlageID, IdxVorlageID);
            pocoReader.SetValue(ref _vorlagenTyp, IdxVorlagenTyp);
            pocoReader.SetValue(ref _vorlagentext, IdxVorlagentext);
            pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        #endregion Load-Method

        public override void AddToRepository()
        {
            // With no unit of work, or no repository for Vorlage, the call returns without doing
            // anything.
            if (UnitOfWork != null)
            {
                var vorlageRepository = GetRepository<Vorlage>();
                if (vorlageRepository != null)
                {
                    vorlageRepository.Add(this);
                }
            }
        }


        /// <summary>
        /// Aktualisiert die Datenbank-Fremdschlüssel
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }
    }
}
