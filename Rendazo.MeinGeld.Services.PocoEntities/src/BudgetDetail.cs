/*
 * Maps one BudgetDetail row to an object with change tracking. Scalar setters call BeginEdit,
 * write the backing field and raise OnPropertyChanged, while InternalLoadDataFromReader and CopyTo
 * fill the fields directly. BudgetID and the Budget reference are kept in step: the getter loads
 * the parent from the unit of work's repository by key, and FixupBudget updates the parent's
 * BudgetDetailSet and the key whenever the reference changes. Column ordinals are read from the
 * first DbDataReader and cached in static members until a cleanup action clears them.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region POCO-Klasse

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data.Common;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Classes;

    /// <summary>
    /// POCO-Klasse der Tabelle BudgetDetail.
    /// </summary>
    public partial class BudgetDetail : BudgetDetailBase, IBudgetDetailPlain
    {
        #region Fields

        /// <summary>
        /// The backing fields are written raw by InternalLoadDataFromReader and CopyTo, which skips
        /// edit tracking, notifications and date clamping.
        /// </summary>
        private int _budgetDetailID;
        private int? _budgetID;
        private DateTime? _startDatum;
        private int? _typ;
        private decimal? _betrag;
        private byte[] _sSMA_TimeStamp;

        /// <summary>
        /// Each constant serves both as the change-notification name and as the column name looked
        /// up in the reader.
        /// </summary>
        public const string CFieldBudgetDetailID = "BudgetDetailID";
        public const string CFieldBudgetID = "BudgetID";
        public const string CFieldStartDatum = "StartDatum";
        public const string CFieldTyp = "Typ";
        public const string CFieldBetrag = "Betrag";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion Fields

        #region PocoBase-Implementierung

        public override bool HasId()
        {
            // A loaded entity always counts as having an id. A new one counts only after an id
            // above zero is stored. The field is read here rather than the property, so this check
            // never draws an id.
            return !IsNew || _budgetDetailID > 0;
        }

        public override int GetId()
        {
            return BudgetDetailID;
        }

        #endregion PocoBase-Implementierung

        #region Scalar Properties

        [XmlIgnore, DataMember]
        public virtual int BudgetDetailID
        {
            get
            {
                // Reading the id of a new entity is not side-effect free. The first read with id
                // <= 0 stores the value from GetNextId, and later reads return that same value.
                if (_budgetDetailID <= 0 && IsNew)
                {
                    _budgetDetailID = GetNextId(_budgetDetailID);
                }
                return _budgetDetailID;
            }
            set
            {
                // Equal values skip BeginEdit and the notification, so assigning the current value
                // leaves no edit trace.
                if (_budgetDetailID != value)
                {
                    BeginEdit<BudgetDetail>(CFieldBudgetDetailID);
                    _budgetDetailID = value;
                    OnPropertyChanged(null, CFieldBudgetDetailID);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? BudgetID
        {
            get { return _budgetID; }
            set
            {
                try
                {
                    // The flag tells FixupBudget, reached through Budget = null below, not to
                    // reset BudgetID to null while this setter is changing it. The finally block
                    // clears the flag even if a call throws.
                    _settingFK = true;
                    if (_budgetID != value)
                    {
                        BeginEdit<BudgetDetail>(CFieldBudgetID);
                        // A cached parent whose id no longer matches the new key is detached. For
                        // example, moving from 5 to 7 removes this row from budget 5's set, and
                        // the next Budget read loads budget 7. The getter may hit the repository
                        // here.
                        if (Budget != null && Budget.GetId() != value)
                        {
                            Budget = null;
                        }
                        _budgetID = value;
                        OnPropertyChanged(null, CFieldBudgetID);
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual DateTime? StartDatum
        {
            get { return _startDatum; }
            set
            {
                if (_startDatum != value)
                {
                    BeginEdit<BudgetDetail>(CFieldStartDatum);
                    // Dates are clamped into the PocoBase range. The inequality check runs before
                    // clamping, so an out-of-range value can still trigger BeginEdit and a
                    // notification even when the stored date ends up unchanged.
                    if (value.HasValue && value.Value < PocoBase.MinPocoDate)
                    {
                        value = PocoBase.MinPocoDate;
                    }
                    else if (value.HasValue && value.Value > PocoBase.MaxPocoDate)
                    {
                        value = PocoBase.MaxPocoDate;
                    }
                    _startDatum = value;
                    OnPropertyChanged(null, CFieldStartDatum);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual int? Typ
        {
            get { return _typ; }
            set
            {
                if (_typ != value)
                {
                    BeginEdit<BudgetDetail>(CFieldTyp);
                    _typ = value;
                    OnPropertyChanged(null, CFieldTyp);
                }
            }
        }

        [XmlIgnore, DataMember]
        public virtual decimal? Betrag
        {
            get { return _betrag; }
            set
            {
                if (_betrag != value)
                {
                    BeginEdit<BudgetDetail>(CFieldBetrag);
                    _betrag = value;
                    OnPropertyChanged(null, CFieldBetrag);
                }
            }
        }

        public virtual byte[] SSMA_TimeStamp
        {
            get { return _sSMA_TimeStamp; }
            set
            {
                // Arrays are compared by content, so a new array holding the same bytes is a
                // no-op. Two nulls also compare equal.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
                {
                    BeginEdit<BudgetDetail>(CFieldSSMA_TimeStamp);
                    _sSMA_TimeStamp = value;
                    OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            }
        }
        #endregion Scalar Properties

        #region Navigation Properties

        /// <summary>
        /// This is true only while the BudgetID setter runs.
        /// </summary>
        private bool _settingFK;

        #region Budget
        /// <summary>
        /// While the Budget setter runs, this flag makes the getter return the field instead of
        /// reloading it by the old key.
        /// </summary>
        private bool lockBudget;
        private Budget _budget;

        public virtual Budget Budget
        {
            get
            {
                // While the setter runs, the field is returned as is, so FixupBudget sees the new value.
                if (!lockBudget && UnitOfWork != null)
                {
                    // The key decides the result. With no key the cache is dropped, and a missing
                    // or mismatched cache is replaced by a repository lookup. Without a UnitOfWork
                    // the cached field comes back unchecked.
                    if (!BudgetID.HasValue)
                    {
                        _budget = null;
                    }
                    else if (_budget == null || _budget.GetId() != BudgetID.Value)
                    {
                        _budget = GetRepository<Budget>().GetById(BudgetID.Value);
                    }
                }
                return _budget;
            }
            set
            {
                // Reading through the getter can load the old parent. The comparison is by
                // reference.
                var currentValue = Budget;
                if (currentValue != value)
                {
                    try
                    {
                        lockBudget = true;
                        // BeginEdit gets an empty name because this reference has no column of its
                        // own.
                        BeginEdit<BudgetDetail>(string.Empty);
                        _budget = value;
                        FixupBudget(currentValue);
                        OnPropertyChanged(null, "Budget");
                    }
                    finally
                    {
                        lockBudget = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the cached field directly, with no repository lookup, edit tracking, fixup or change
        /// notification (bulk preload).
        /// </summary>
        public Budget PreloadBudget
        {
            get { return _budget; }
            set { _budget = value; }
        }

        private void FixupBudget(Budget previousValue)
        {
            // BudgetDetailSetNotNull is checked first so that a parent whose set was never created
            // is left untouched.
            if (previousValue != null && previousValue.BudgetDetailSetNotNull)
            {
                previousValue.BudgetDetailSet.Remove(this);
            }
            if (Budget != null)
            {
                // The Contains check keeps the parent's set free of duplicates.
                if (!Budget.BudgetDetailSet.Contains(this))
                {
                    Budget.BudgetDetailSet.Add(this);
                }
                if (BudgetID != Budget.GetId())
                {
                    // This re-enters the BudgetID setter. There, Budget returns this same field
                    // because of lockBudget, and its id equals the new value, so the setter does
                    // not detach it again.
                    BudgetID = Budget.GetId();
                }
            }
            else if (!_settingFK)
            {
                // Clearing the parent clears the key as well, except when the clear came from the
                // BudgetID setter, which is about to store its own key.
                BudgetID = null;
            }
        }
        #endregion Budget
        #endregion Navigation Properties

        #region Methods

        protected override PocoBase CreatePoco()
        {
            return new BudgetDetail();
        }

        public override void RestorePocoState()
        {
            base.RestorePocoState();
            // Dropping the cache makes the next getter call reload the parent by the restored key.
            _budget = null;
        }

        protected override ulong GetRowVersion()
        {
            // The row version is the timestamp bytes converted to a ulong. SetRowVersion writes
            // through the property, so that change is tracked and notified.
            return ConvertByteArrayToUInt64(SSMA_TimeStamp);
        }

        protected override void SetRowVersion(ulong rowVersion)
        {
            SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
        }

        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
            // The getter used here may load the parent from the repository before its set is
            // reset.
            if (Budget != null) Budget.ResetBudgetDetailSet();
        }

        /// <summary>
        /// Copies the scalar fields; any other destination type than BudgetDetail throws InvalidCastException.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            var p = destination as BudgetDetail;
            if (p == null)
            {
                throw new InvalidCastException();
            }
            // Fields are copied directly, so the destination raises no notifications and keeps its
            // own cached Budget. The timestamp array reference is shared with the destination.
            p._budgetDetailID = _budgetDetailID;
            p._budgetID = _budgetID;
            p._startDatum = _startDatum;
            p._typ = _typ;
            p._betrag = _betrag;
            p._sSMA_TimeStamp = _sSMA_TimeStamp;
        }

        /// <summary>
        /// These ordinals are static and shared by all instances. They are valid only for readers
        /// whose column layout matches the one they were read from.
        /// </summary>
        public static int IdxBudgetDetailID { get; private set; }
        public static int IdxBudgetID { get; private set; }
        public static int IdxStartDatum { get; private set; }
        public static int IdxTyp { get; private set; }
        public static int IdxBetrag { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }

        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }

        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Only the first call fills the cache. Later calls return at once, even with a
            // different reader.
            if (CFieldIdxDict != null)
            {
                return;
            }
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The registered cleanup nulls the dictionary, so the next load reads the ordinals
            // again. GetOrdinal throws if a column is missing.
            CleanupList.Add(() => CFieldIdxDict = null);

            CFieldIdxDict = new Dictionary<string, int>();
            IdxBudgetDetailID = reader.GetOrdinal(CFieldBudgetDetailID);
            CFieldIdxDict.Add(CFieldBudgetDetailID, IdxBudgetDetailID);
            IdxBudgetID = reader.GetOrdinal(CFieldBudgetID);
            CFieldIdxDict.Add(CFieldBudgetID, IdxBudgetID);
            IdxStartDatum = reader.GetOrdinal(CFieldStartDatum);
            CFieldIdxDict.Add(CFieldStartDatum, IdxStartDatum);
            IdxTyp = reader.GetOrdinal(CFieldTyp);
            CFieldIdxDict.Add(CFieldTyp, IdxTyp);
            IdxBetrag = reader.GetOrdinal(CFieldBetrag);
            CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // Values go into the fields by reference, bypassing the setters, and the cached Budget
            // is left as it was.
            var preader = new PocoDataReader(reader);
            preader.SetValue(ref _budgetDetailID, IdxBudgetDetailID);
            preader.SetValue(ref _budgetID, IdxBudgetID);
            preader.SetValue(ref _startDatum, IdxStartDatum);
            preader.SetValue(ref _typ, IdxTyp);
            preader.SetValue(ref _betrag, IdxBetrag);
            preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }

        public override void AddToRepository()
        {
            // Without a unit of work or a repository the entity is silently not added.
            if (UnitOfWork != null)
            {
                var repository = GetRepository<BudgetDetail>();
                if (repository != null)
                {
                    repository.Add(this);
                }
            }
        }

        /// <summary>
        /// Unlinks the parents and empties the loaded sets; each removal clears the link on the other side.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // This runs FixupBudget, which removes this row from the parent's set. Because
            // _settingFK is false at that point, it also sets BudgetID to null.
            Budget = null;
        }

        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var result = new List<ILinkedEntity>();
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                // Only parent links are produced, so Children yields an empty list. For example,
                // Parents with BudgetID 3 gives one entry with Id 3. Its Entity comes through the
                // getter and can be null when there is no UnitOfWork and nothing is cached.
                if (BudgetID.HasValue)
                {
                    result.Add(new LinkedEntity { Entity = Budget, IsSet = false, Name = "Budget", Id = BudgetID, IdName = CFieldBudgetID });
                }
            }
            return result;
        }

        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
        }

        #endregion Methods
    }
    #endregion
}
