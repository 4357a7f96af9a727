/*
 * Maps one budget-to-category assignment row to an entity with change tracking, a row-version
 * timestamp and lazy-loaded Budget and Kategorie parents. Scalar setters call BeginEdit and raise
 * a notification only on a real change, while reader loading and CopyTo write the backing fields
 * directly. Foreign-key IDs and parent objects are kept in step in both directions: setting an ID
 * drops a parent whose ID differs, and setting a parent runs a fixup. The fixup moves this row
 * between the parents' BudgetZuordnungSet collections and copies the parent's ID. The _settingFK
 * flag and the lock flags stop these two paths from undoing each other while one is in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  public class BudgetZuordnung : BudgetZuordnungBase, IBudgetZuordnungPlain
  {
    /// <summary>
    /// True only while a foreign-key setter runs; the fixups then leave the ID alone when the
    /// parent becomes null, so clearing a mismatched parent does not wipe the ID being set.
    /// </summary>
    private bool _settingFK;

    #region Properties

    #region BudgetZuordnungID

    private int _budgetZuordnungID;
    public const string CFieldBudgetZuordnungID = "BudgetZuordnungID";
    public virtual int BudgetZuordnungID
    {
      get
      {
        // A new entity with no positive ID gets one from GetNextId on first read, so merely
        // reading this property assigns the ID.
        if (_budgetZuordnungID <= 0 && IsNew)
        {
          _budgetZuordnungID = GetNextId(_budgetZuordnungID);
        }

        return _budgetZuordnungID;
      }
      set
      {
        if (_budgetZuordnungID != value)
        {
          BeginEdit<BudgetZuordnung>(CFieldBudgetZuordnungID);
          _budgetZuordnungID = value;
          OnPropertyChanged(null, CFieldBudgetZuordnungID);
        }
      }
    }

    #endregion
    #region BudgetID

    private int? _budgetID;
    public const string CFieldBudgetID = "BudgetID";
    public virtual int? BudgetID
    {
      get { return _budgetID; }
      set
      {
        // Set before the parent check, because that check may assign Budget = null, and its fixup
        // would otherwise set BudgetID to null in the middle of the change. E.g. moving from 3 to
        // 7 with Budget 3 cached: the parent is cleared and this row leaves its set, the ID
        // becomes 7, and the next getter read loads Budget 7.
        _settingFK = true;
        try
        {
          if (_budgetID != value)
          {
            BeginEdit<BudgetZuordnung>(CFieldBudgetID);
            if (Budget != null && Budget.BudgetID != value)
            {
              Budget = null;
            }
            _budgetID = value;
            OnPropertyChanged(null, CFieldBudgetID);
          }
        }
        finally
        {
          // Resets the flag even if BeginEdit or the parent clearing throws.
          _settingFK = false;
        }
      }
    }

    #endregion
    #region KategorieID

    private int? _kategorieID;
    public const string CFieldKategorieID = "KategorieID";
    public virtual int? KategorieID
    {
      get { return _kategorieID; }
      set
      {
        // Same guard as BudgetID, here for the Kategorie parent.
        _settingFK = true;
        try
        {
          if (_kategorieID != value)
          {
            BeginEdit<BudgetZuordnung>(CFieldKategorieID);
            if (Kategorie != null && Kategorie.KategorieID != value)
            {
              Kategorie = null;
            }
            _kategorieID = value;
            OnPropertyChanged(null, CFieldKategorieID);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }

    #endregion
    #region MitUnterkategorien

    private bool? _mitUnterkategorien;
    public const string CFieldMitUnterkategorien = "MitUnterkategorien";
    public virtual bool? MitUnterkategorien
    {
      get
      {
        return _mitUnterkategorien;
      }

      set
      {
        if (_mitUnterkategorien != value)
        {
          BeginEdit<BudgetZuordnung>(CFieldMitUnterkategorien);
          _mitUnterkategorien = value;
          OnPropertyChanged(null, CFieldMitUnterkategorien);
        }
      }
    }

    #endregion
    #region SSMA_TimeStamp

    private byte[] _sSMA_TimeStamp;
    public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
    public virtual byte[] SSMA_TimeStamp
    {
      get
      {
        return _sSMA_TimeStamp;
      }

      set
      {
        // Compares array contents, so a new array with equal bytes is not treated as an edit; two
        // nulls also count as equal.
        if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
        {
          BeginEdit<BudgetZuordnung>(CFieldSSMA_TimeStamp);
          _sSMA_TimeStamp = value;
          OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }

    #endregion

    #endregion

    #region Methods

    protected override PocoBase CreatePoco()
    {
      return new BudgetZuordnung();
    }
    public override bool HasId()
    {
      // Reads the field rather than the property, because the property getter would allocate an ID
      // for a new entity.
      return !IsNew || _budgetZuordnungID > 0;
    }
    public override int GetId()
    {
      return BudgetZuordnungID;
    }
    public override void RestorePocoState()
    {
      // Cached parents are dropped after the base restore, so the next read of Budget or Kategorie
      // looks them up again by the restored IDs when a UnitOfWork is present.
      base.RestorePocoState();
        _budget = null;
        _kategorie = null;
    }

    protected override ulong GetRowVersion()
    {
      // The timestamp bytes serve as the row version and are converted to and from ulong by the
      // base helpers.
      return ConvertByteArrayToUInt64(SSMA_TimeStamp);
    }
    protected override void SetRowVersion(ulong rowVersion)
    {
      SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
    }

    public override void ResetDependendSets()
    {
      base.ResetDependendSets();
      // Reading the parents here can load them from the repository; each parent found has its
      // child set reset.
      if (Budget != null)
      {
        Budget.ResetBudgetZuordnungSet();
      }
      if (Kategorie != null)
      {
        Kategorie.ResetBudgetZuordnungSet();
      }
    }
    public override void CopyTo(IPocoBase destination)
    {
      // Also throws for a null destination, since the is test fails on null.
      if (!(destination is BudgetZuordnung))
      {
        throw new InvalidCastException();
      }
      BudgetZuordnung dest = (BudgetZuordnung)destination;
      // Backing fields are copied directly, so no BeginEdit, notification or parent fixup runs;
      // parent objects are not copied, and the timestamp array reference is shared.
      dest._budgetZuordnungID = _budgetZuordnungID;
      dest._budgetID = _budgetID;
      dest._kategorieID = _kategorieID;
      dest._mitUnterkategorien = _mitUnterkategorien;
      dest._sSMA_TimeStamp = _sSMA_TimeStamp;
    }

    #region Reader-Mapping

    /// <summary>
    /// Column ordinals are static, so every instance reads with the ordinals found on the first
    /// reader, and all readers must return the same column layout.
    /// </summary>
    public static int IdxBudgetZuordnungID { get; private set; }
    public static int IdxBudgetID { get; private set; }
    public static int IdxKategorieID { get; private set; }
    public static int IdxMitUnterkategorien { get; private set; }
    public static int IdxSSMA_TimeStamp { get; private set; }

    public static Dictionary<string, int> CFieldIdxDict { get; private set; }
    protected override Dictionary<string, int> GetFieldIdxDict()
    {
      return CFieldIdxDict;
    }

    protected override void InitFieldIdxDict(System.Data.Common.DbDataReader reader)
    {
      // Runs once until the cleanup action registered below sets the dictionary back to null; the
      // next load then looks up the ordinals again.
      if (CFieldIdxDict != null) return;
      if (reader == null) throw new ArgumentNullException("reader");
      CleanupList.Add(() => { CFieldIdxDict = null; });
      CFieldIdxDict = new Dictionary<string, int>();
      // GetOrdinal throws when the reader has no column with this name.
      IdxBudgetZuordnungID = reader.GetOrdinal(CFieldBudgetZuordnungID);
      CFieldIdxDict.Add(CFieldBudgetZuordnungID, IdxBudgetZuordnungID);
      IdxBudgetID = reader.GetOrdinal(CFieldBudgetID);
      CFieldIdxDict.Add(CFieldBudgetID, IdxBudgetID);
      IdxKategorieID = reader.GetOrdinal(CFieldKategorieID);
      CFieldIdxDict.Add(CFieldKategorieID, IdxKategorieID);
      IdxMitUnterkategorien = reader.GetOrdinal(CFieldMitUnterkategorien);
      CFieldIdxDict.Add(CFieldMitUnterkategorien, IdxMitUnterkategorien);
      IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
      CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
    }
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      if (CFieldIdxDict == null) InitFieldIdxDict(reader);
      PocoDataReader pocoDataReader = new PocoDataReader(reader);
      #region BudgetZuordnungID

      // Values go into the backing fields by ref, bypassing the setters, so loading raises no edit
      // or change notification. The getters still reload a cached parent whose ID no longer
      // matches.
      pocoDataReader.SetValue(ref _budgetZuordnungID, IdxBudgetZuordnungID);
      #endregion

      #region BudgetID

      pocoDataReader.SetValue(ref _budgetID, IdxBudgetID);
      #endregion

      #region KategorieID

      pocoDataReader.SetValue(ref _kategorieID, IdxKategorieID);
      #endregion

      #region MitUnterkategorien

      pocoDataReader.SetValue(ref _mitUnterkategorien, IdxMitUnterkategorien);
      #endregion

      #region SSMA_TimeStamp

      pocoDataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
      #endregion

    }

    #endregion

    #endregion

    #region Navigationseigenschaften

    private bool lockBudget;
    private Budget _budget;

    public virtual Budget Budget
    {
      get
      {
        // ReSharper disable once InvertIf
        if (!lockBudget && UnitOfWork != null)
        {
          // Reloads when the cached parent's ID differs from BudgetID, e.g. after BudgetID changes
          // from 3 to 7 the next read fetches Budget 7; a null ID clears the cache.
          if (_budget == null ||
            _budget.BudgetID != BudgetID)
          {
            if (BudgetID == null)
            {
              _budget = null;
            }
            else
            {
              int id = BudgetID.GetValueOrDefault();
              _budget = GetRepository<Budget>().GetById(id);
            }
          }
        }

        return _budget;
      }
      set
      {
        // Reading the getter first may load the current parent, so the fixup knows which set to
        // remove this row from.
        Budget previousValue = Budget;
        if (previousValue != value)
        {
          // The lock keeps the getter from reloading by the still-old BudgetID while FixupBudget
          // reads Budget; without it, that read would replace the new value with the old parent.
          lockBudget = true;
          try
          {
            BeginEdit<BudgetZuordnung>("");
            _budget = value;
            // Must run after _budget is assigned, since it reads Budget to add this row to the new
            // parent's set and copy the parent's ID.
            FixupBudget(previousValue);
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
    /// Sets the cached parent without lookup, BeginEdit, fixup or notification; the getter still
    /// replaces it if its ID differs from BudgetID.
    /// </summary>
    public Budget PreloadBudget
    {
      get { return _budget; }
      set
      {
        _budget = value;
      }
    }

    private bool lockKategorie;
    private Kategorie _kategorie;

    public virtual Kategorie Kategorie
    {
      get
      {
        // ReSharper disable once InvertIf
        if (!lockKategorie && UnitOfWork != null)
        {
          if (_kategorie == null ||
            _kategorie.KategorieID != KategorieID)
          {
            if (KategorieID == null)
            {
              _kategorie = null;
            }
            else
            {
              int id = KategorieID.GetValueOrDefault();
              _kategorie = GetRepository<Kategorie>().GetById(id);
            }
          }
        }

        return _kategorie;
      }
      set
      {
        // Same sequence as Budget: read the old parent, lock the getter, assign, then run the
        // fixup.
        Kategorie previousValue = Kategorie;
        if (previousValue != value)
        {
          lockKategorie = true;
          try
          {
            BeginEdit<BudgetZuordnung>("");
            _kategorie = value;
            FixupKategorie(previousValue);
            OnPropertyChanged(null, "Kategorie");
          }
          finally
          {
            lockKategorie = false;
          }
        }
      }
    }

    public Kategorie PreloadKategorie
    {
      get { return _kategorie; }
      set
      {
        _kategorie = value;
      }
    }

    protected void FixupBudget(Budget previousValue)
    {
      // Removal is skipped when BudgetZuordnungSetNotNull is false on the previous parent.
      if (previousValue != null && previousValue.BudgetZuordnungSetNotNull)
      {
        previousValue.BudgetZuordnungSet.Remove(this);
      }

      if (Budget != null)
      {
        Budget.BudgetZuordnungSet.Add(this);
        if (BudgetID != Budget.BudgetID)
        {
          // Runs the BudgetID setter while the matching parent is already cached and the getter is
          // locked, so the setter keeps the parent and only records the ID.
          BudgetID = Budget.BudgetID;
        }
      }
      else if (!_settingFK)
      {
        // Clearing the parent outside a foreign-key setter also clears the ID; inside one, that
        // setter writes the new ID itself.
        BudgetID = null;
      }
    }
    protected void FixupKategorie(Kategorie previousValue)
    {
      if (previousValue != null && previousValue.BudgetZuordnungSetNotNull)
      {
        previousValue.BudgetZuordnungSet.Remove(this);
      }

      if (Kategorie != null)
      {
        Kategorie.BudgetZuordnungSet.Add(this);
        if (KategorieID != Kategorie.KategorieID)
        {
          KategorieID = Kategorie.KategorieID;
        }
      }
      else if (!_settingFK)
      {
        KategorieID = null;
      }
    }

    public override void AddToRepository()
    {
      #region Insert für die POCO-Entity

      // Without a UnitOfWork or a repository, nothing is added.
      if (UnitOfWork != null)
      {
        var repository = GetRepository<BudgetZuordnung>();
        if (repository == null)
        {
          return;
        }
        repository.Add(this);
      }
      #endregion
    }

    public override void UpdateNavPropsOnDelete()
    {
      base.UpdateNavPropsOnDelete();
      // Each assignment runs its fixup, which removes this row from the parent's set and sets the
      // foreign key to null.
      Budget = null;
      Kategorie = null;
    }

    public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
    {
      // Only parent links are produced, so any type other than Parents or All gets an empty list.
      // A link is added only when its foreign key has a value, and reading its Entity may load the
      // parent.
      var retVal = new List<ILinkedEntity>();
      if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
      {
        if (BudgetID.HasValue)
        {
          retVal.Add(new LinkedEntity()
          {
            Entity = Budget,
            IsSet = false,
            Name = "Budget",
            Id = BudgetID,
            IdName = CFieldBudgetID
          });
        }
        if (KategorieID.HasValue)
        {
          retVal.Add(new LinkedEntity()
          {
            Entity = Kategorie,
            IsSet = false,
            Name = "Kategorie",
            Id = KategorieID,
            IdName = CFieldKategorieID
          });
        }
      }

      return retVal;
    }

    #endregion

  }
}
