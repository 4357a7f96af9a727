/*
 * Represents one row of the StartseitenBlock table as a change-tracked object. Every column setter
 * does nothing when the value is unchanged; otherwise it calls BeginEdit, stores the field and
 * raises OnPropertyChanged. Rows are read from a DbDataReader using column ordinals that are
 * looked up once and cached in static members. The Startseite and Zeitraum navigation properties
 * are loaded lazily from the unit of work's repositories and kept in step with StartseiteID and
 * ZeitraumID by the Fixup methods. Deleting a PendingPayments or Reports block also deletes the
 * Zeitraum named in its serialized settings.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Serialization;
  using System.Data.Entity;
  using System.Data.Entity.Core.Objects;
  using System.Data.Entity.Infrastructure;
  using System.Data.Common;
  using System.Linq.Expressions;
  using System.Reflection.Emit;
  using Rendazo.MeinGeld.DatabaseAccess;
  using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
  using Rendazo.MeinGeld.Services.Base.Enums;
  using Rendazo.MeinGeld.Services.PocoEntities;
  using Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings;
  using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
  using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
  using Rendazo.MeinGeld.Services.Base;

  /// <summary>
  /// Extends StartseitenBlockBase and implements IStartseitenBlockPlain; the base supplies change
  /// tracking, the unit of work and the repository helpers used below.
  /// </summary>
  public class StartseitenBlock : StartseitenBlockBase, IStartseitenBlockPlain
  {
    #region Primitive Properties
    private int _startseitenBlockID;
    
    private int _startseiteID;
    
    private int _blockTyp;
    
    private bool _minimiert;
    
    private int _position;
    
    private int _spalte;
    
    private string _titel;
    
    private bool _visible;
    
    private System.Nullable<int> _zeitraumID;
    
    private byte[] _einstellungen;
    
    private System.Nullable<int> _sysID;
    
    private byte[] _sSMA_TimeStamp;
    
    private bool _useFixHeight;
    
    /// <summary>
    /// The 100 here and the 200 on _maxHeight match what the constructor assigns again.
    /// </summary>
    private int _fixHeight = 100;
    
    private bool _useMaxHeight;
    
    private int _maxHeight = 200;
    
    private int _lastHeight;

    /// <summary>
    /// True only while the StartseiteID or ZeitraumID setter runs. It stops FixupStartseite and
    /// FixupZeitraum from resetting the foreign key that is being assigned at that moment.
    /// </summary>
    private bool _settingFK;
    
    /// <summary>
    /// These column names serve as reader column names, BeginEdit keys and property-change names,
    /// so renaming one affects all three uses.
    /// </summary>
    public const string CFieldStartseitenBlockID = "StartseitenBlockID";

    public const string CFieldStartseiteID = "StartseiteID";

    public const string CFieldBlockTyp = "BlockTyp";

    public const string CFieldMinimiert = "Minimiert";

    public const string CFieldPosition = "Position";

    public const string CFieldSpalte = "Spalte";

    public const string CFieldTitel = "Titel";

    public const string CFieldVisible = "Visible";

    public const string CFieldZeitraumID = "ZeitraumID";

    public const string CFieldEinstellungen = "Einstellungen";

    public const string CFieldSysID = "SysID";

    public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

    public const string CFieldUseFixHeight = "UseFixHeight";

    public const string CFieldFixHeight = "FixHeight";

    public const string CFieldUseMaxHeight = "UseMaxHeight";

    public const string CFieldMaxHeight = "MaxHeight";

    public const string CFieldLastHeight = "LastHeight";

    /// <summary>
    /// Sets the defaults a new block starts with: visible, no fixed or maximum height, and heights
    /// of 100 and 200.
    /// </summary>
    public StartseitenBlock()
    {
      this._visible = true;
      this._useFixHeight = false;
      this._fixHeight = 100;
      this._useMaxHeight = false;
      this._maxHeight = 200;
    }

    // non DB persistent properties
    public bool Created { get; set; }

    /// <summary>
    /// A typed view of BlockTyp. The setter goes through BlockTyp, so the change is still tracked
    /// and announced.
    /// </summary>
    public BlockType BlockTypeEnum
    {
      get { return (BlockType)this.BlockTyp; }
      set { this.BlockTyp = (int)value; }
    }

    public BlockSysType? BlockSysTypeEnum
    {
      // A null SysID maps to null; any other value, for example 3, is cast straight to
      // (BlockSysType)3 without checking that the enum defines it.
      get { return this.SysID == null ? (BlockSysType?)null : (BlockSysType)this.SysID; }
      set { this.SysID = value == null ? null : (int?)value.Value; }
    }

    /// <summary>
    /// A change to BlockTyp or SysID also announces the matching enum wrapper, so listeners bound
    /// to BlockTypeEnum or BlockSysTypeEnum refresh. The raw property name is raised last.
    /// </summary>
    protected override void DoOnPropertyChanged(string propertyName)
    {
      if (propertyName == CFieldBlockTyp)
      {
        base.DoOnPropertyChanged("BlockTypeEnum");
      }
      if (propertyName == CFieldSysID)
      {
        base.DoOnPropertyChanged("BlockSysTypeEnum");
      }

      base.DoOnPropertyChanged(propertyName);
    }

    protected override void DoBeforeDelete()
    {
      // Only these two block types keep a Zeitraum id inside their serialized Einstellungen; other
      // types delete nothing extra.
      if (this.BlockTypeEnum == BlockType.PendingPayments)
      {
        var settings = new PendingPaymentsBlockSettings();
        settings.DeserializeSettings(this.Einstellungen);
        // -1 means the settings hold no Zeitraum.
        if (settings.EmptyPeriodId != -1)
        {
          var zeitraumRepo = this.UnitOfWork.GetRepository<Zeitraum>();
          // The Zeitraum is looked up by the id from the settings and handed to the repository's
          // Delete in the same unit of work, before the base delete runs.
          var zeitraum = zeitraumRepo.FirstOrDefault(z => z.ZeitraumID == settings.EmptyPeriodId);
          zeitraumRepo.Delete(zeitraum);
        }
      }
      else if (this.BlockTypeEnum == BlockType.Reports)
      {
        var settings = new ReportBlockSettings();
        settings.DeserializeSettings(this.Einstellungen);
        if (settings.EmptyPeriodId != -1)
        {
          var zeitraumRepo = this.UnitOfWork.GetRepository<Zeitraum>();
          var zeitraum = zeitraumRepo.FirstOrDefault(z => z.ZeitraumID == settings.EmptyPeriodId);
          zeitraumRepo.Delete(zeitraum);
        }
      }
      base.DoBeforeDelete();
    }

    public override bool HasId()
    {
      // Reads the field directly rather than StartseitenBlockID, so asking HasId on a new block
      // does not allocate an id. A loaded block always counts as having one.
      return !this.IsNew || this._startseitenBlockID > 0;
    }

    public override int GetId()
    {
      return this.StartseitenBlockID;
    }

    /// <summary>
    /// On a new block with no positive id, the first read stores the result of GetNextId in the
    /// field, so later reads return the same number. The setter replaces it with no such check.
    /// </summary>
    public virtual int StartseitenBlockID
    {
      get
      {
        // Dieser Code ist ein Hack. Es wird ein Zähler vergeben,
        // falls die ID nicht explizit gesetzt wurde.
        // Eigentlich müsste das in SaveData passieren.
        if (this._startseitenBlockID <= 0 && this.IsNew)
        {
          this._startseitenBlockID = this.GetNextId(this._startseitenBlockID);
        }

        return this._startseitenBlockID;
      }

      set
      {
        if (this._startseitenBlockID != value)
        {
          // Every setter here calls BeginEdit before the field changes and OnPropertyChanged after
          // it; that order is kept throughout.
          this.BeginEdit<StartseitenBlock>(CFieldStartseitenBlockID);
          this._startseitenBlockID = value;
          this.OnPropertyChanged(null, CFieldStartseitenBlockID);
        }
      }
    }

    public virtual int StartseiteID
    {
      get
      { return this._startseiteID; }

      set
      {
        // The try/finally clears _settingFK even if a setter or notification throws, so later
        // navigation changes can reset the key again.
        try
        {
          this._settingFK = true;
          if (this._startseiteID != value)
          {
            this.BeginEdit<StartseitenBlock>(CFieldStartseiteID);
            // Example: with StartseiteID 5 and Startseite 5 loaded, setting 7 clears Startseite.
            // FixupStartseite then sees _settingFK true and leaves the key alone, and the field
            // becomes 7.
            if (this.Startseite != null && this.Startseite.StartseiteID != value)
            {
                this.Startseite = null;
            }

            this._startseiteID = value;
            this.OnPropertyChanged(null, CFieldStartseiteID);
          }
        }
        finally
        {
          this._settingFK = false;
        }
      }
    }

    public virtual int BlockTyp
    {
      get
      { return this._blockTyp; }

      set
      {
        if (this._blockTyp != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldBlockTyp);
          this._blockTyp = value;
          this.OnPropertyChanged(null, CFieldBlockTyp);
        }
      }
    }

    public virtual bool Minimiert
    {
      get
      { return this._minimiert; }

      set
      {
        if (this._minimiert != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldMinimiert);
          this._minimiert = value;
          this.OnPropertyChanged(null, CFieldMinimiert);
        }
      }
    }

    public virtual int Position
    {
      get
      { return this._position; }

      set
      {
        if (this._position != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldPosition);
          this._position = value;
          this.OnPropertyChanged(null, CFieldPosition);
        }
      }
    }

    public virtual int Spalte
    {
      get
      { return this._spalte; }

      set
      {
        if (this._spalte != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldSpalte);
          this._spalte = value;
          this.OnPropertyChanged(null, CFieldSpalte);
        }
      }
    }

    public virtual string Titel
    {
      get
      { return this._titel; }

      set
      {
        if (this._titel != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldTitel);
          this._titel = value;
          this.OnPropertyChanged(null, CFieldTitel);
        }
      }
    }

    public bool SetTitelSafe(string newContent)
    {
      return this.SetTitelSafe(newContent, false);
    }

    /// <summary>
    /// Assigns through the tracked Titel setter and returns false in every case.
    /// </summary>
    public bool SetTitelSafe(string newContent, bool exceptOnCut)
    {
      this.Titel = newContent;
      return false;
    }

    public virtual bool Visible
    {
      get
      { return this._visible; }

      set
      {
        if (this._visible != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldVisible);
          this._visible = value;
          this.OnPropertyChanged(null, CFieldVisible);
        }
      }
    }

    public virtual System.Nullable<int> ZeitraumID
    {
      get
      { return this._zeitraumID; }

      set
      {
        try
        {
          this._settingFK = true;
          if (this._zeitraumID != value)
          {
            this.BeginEdit<StartseitenBlock>(CFieldZeitraumID);
            // The comparison lifts to int?, so setting ZeitraumID to null also clears a loaded
            // Zeitraum.
            if (this.Zeitraum != null && this.Zeitraum.ZeitraumID != value)
            {
                this.Zeitraum = null;
            }

            this._zeitraumID = value;
            this.OnPropertyChanged(null, CFieldZeitraumID);
          }
        }
        finally
        {
          this._settingFK = false;
        }
      }
    }

    public virtual byte[] Einstellungen
    {
      get
      { return this._einstellungen; }

      set
      {
        // Byte arrays are compared by content, so assigning an equal copy records no edit. When
        // they differ, the array reference itself is stored.
        if (!StructuralComparisons.StructuralEqualityComparer.Equals(this._einstellungen, value))
        {
          this.BeginEdit<StartseitenBlock>(CFieldEinstellungen);
          this._einstellungen = value;
          this.OnPropertyChanged(null, CFieldEinstellungen);
        }
      }
    }

    public virtual System.Nullable<int> SysID
    {
      get
      { return this._sysID; }

      set
      {
        if (this._sysID != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldSysID);
          this._sysID = value;
          this.OnPropertyChanged(null, CFieldSysID);
        }
      }
    }

    public virtual byte[] SSMA_TimeStamp
    {
      get
      { return this._sSMA_TimeStamp; }

      set
      {
        // Compared by content like Einstellungen, so re-reading an identical timestamp is not a
        // change.
        if (!StructuralComparisons.StructuralEqualityComparer.Equals(this._sSMA_TimeStamp, value))
        {
          this.BeginEdit<StartseitenBlock>(CFieldSSMA_TimeStamp);
          this._sSMA_TimeStamp = value;
          this.OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }

    public virtual bool UseFixHeight
    {
      get
      { return this._useFixHeight; }

      set
      {
        if (this._useFixHeight != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldUseFixHeight);
          this._useFixHeight = value;
          this.OnPropertyChanged(null, CFieldUseFixHeight);
        }
      }
    }

    public virtual int FixHeight
    {
      get
      { return this._fixHeight; }

      set
      {
        if (this._fixHeight != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldFixHeight);
          this._fixHeight = value;
          this.OnPropertyChanged(null, CFieldFixHeight);
        }
      }
    }

    public virtual bool UseMaxHeight
    {
      get
      { return this._useMaxHeight; }

      set
      {
        if (this._useMaxHeight != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldUseMaxHeight);
          this._useMaxHeight = value;
          this.OnPropertyChanged(null, CFieldUseMaxHeight);
        }
      }
    }

    public virtual int MaxHeight
    {
      get
      { return this._maxHeight; }

      set
      {
        if (this._maxHeight != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldMaxHeight);
          this._maxHeight = value;
          this.OnPropertyChanged(null, CFieldMaxHeight);
        }
      }
    }

    public virtual int LastHeight
    {
      get
      { return this._lastHeight; }

      set
      {
        if (this._lastHeight != value)
        {
          this.BeginEdit<StartseitenBlock>(CFieldLastHeight);
          this._lastHeight = value;
          this.OnPropertyChanged(null, CFieldLastHeight);
        }
      }
    }
    #endregion

    #region Copy Methods
    /// <summary>
    /// Returns a fresh block carrying the constructor defaults, with no loaded data.
    /// </summary>
    protected override Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.PocoBase CreatePoco()
    {
      return new StartseitenBlock();
    }

    /// <summary>
    /// Dropping the cached Startseite and Zeitraum makes the next getter call load them again using
    /// the restored foreign keys.
    /// </summary>
    public override void RestorePocoState()
    {
      base.RestorePocoState();
      this._startseite = null;
      this._zeitraum = null;
    }

    protected override ulong GetRowVersion()
    {
      // The row version is the SSMA_TimeStamp byte array converted to a ulong; SetRowVersion
      // writes it back through the tracked setter.
      return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
    }

    protected override void SetRowVersion(ulong rowVersion)
    {
      this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
    }

    /// <summary>
    /// Reading Startseite and Zeitraum here may load them from the repository before their
    /// collections are reset.
    /// </summary>
    public override void ResetDependendSets()
    {
      base.ResetDependendSets();
      if (this.Startseite != null)
      {
        this.Startseite.ResetStartseitenBloecke();
      }
      if (this.Zeitraum != null)
      {
        this.Zeitraum.ResetStartseitenBlockSet();
      }
    }

    public override void CopyTo(IPocoBase destination)
    {
      var pocoDestination = destination as StartseitenBlock;
      // A null destination also fails this check and throws.
      if (destination is StartseitenBlock == false) throw new InvalidCastException();
      // Fields are written directly, so the destination records no edits and raises no
      // notifications. Byte arrays are shared by reference, and the cached navigation objects are
      // not copied.
      pocoDestination._startseitenBlockID = this._startseitenBlockID;
      pocoDestination._startseiteID = this._startseiteID;
      pocoDestination._blockTyp = this._blockTyp;
      pocoDestination._minimiert = this._minimiert;
      pocoDestination._position = this._position;
      pocoDestination._spalte = this._spalte;
      pocoDestination._titel = this._titel;
      pocoDestination._visible = this._visible;
      pocoDestination._zeitraumID = this._zeitraumID;
      pocoDestination._einstellungen = this._einstellungen;
      pocoDestination._sysID = this._sysID;
      pocoDestination._sSMA_TimeStamp = this._sSMA_TimeStamp;
      pocoDestination._useFixHeight = this._useFixHeight;
      pocoDestination._fixHeight = this._fixHeight;
      pocoDestination._useMaxHeight = this._useMaxHeight;
      pocoDestination._maxHeight = this._maxHeight;
      pocoDestination._lastHeight = this._lastHeight;
    }
    #endregion

    #region Reader
    /// <summary>
    /// These ordinals are static, so they are shared by every instance and filled from the first
    /// reader that loads a row.
    /// </summary>
    public static int IdxStartseitenBlockID { get; private set; }
    public static int IdxStartseiteID { get; private set; }
    public static int IdxBlockTyp { get; private set; }
    public static int IdxMinimiert { get; private set; }
    public static int IdxPosition { get; private set; }
    public static int IdxSpalte { get; private set; }
    public static int IdxTitel { get; private set; }
    public static int IdxVisible { get; private set; }
    public static int IdxZeitraumID { get; private set; }
    public static int IdxEinstellungen { get; private set; }
    public static int IdxSysID { get; private set; }
    public static int IdxSSMA_TimeStamp { get; private set; }
    public static int IdxUseFixHeight { get; private set; }
    public static int IdxFixHeight { get; private set; }
    public static int IdxUseMaxHeight { get; private set; }
    public static int IdxMaxHeight { get; private set; }
    public static int IdxLastHeight { get; private set; }
    public static Dictionary<string, int> CFieldIdxDict { get; private set; }

    protected override Dictionary<string, int> GetFieldIdxDict()
    {
      return CFieldIdxDict;
    }

    protected override void InitFieldIdxDict(DbDataReader reader)
    {
      // Once the dictionary exists, later readers are assumed to have the same column layout. The
      // cleanup entry below is the only thing that sets it back to null.
      if (CFieldIdxDict != null) return;
      if (reader == null) throw new ArgumentNullException("reader");
      // Registers a reset that nulls the dictionary, so the next load looks the ordinals up again.
      CleanupList.Add(() => { CFieldIdxDict = null; return; });
      CFieldIdxDict = new Dictionary<string, int>();

      // GetOrdinal throws if the reader lacks the column, which leaves the dictionary partly
      // filled.
      IdxStartseitenBlockID = reader.GetOrdinal(CFieldStartseitenBlockID);
      CFieldIdxDict.Add(CFieldStartseitenBlockID, IdxStartseitenBlockID);
      IdxStartseiteID = reader.GetOrdinal(CFieldStartseiteID);
      CFieldIdxDict.Add(CFieldStartseiteID, IdxStartseiteID);
      IdxBlockTyp = reader.GetOrdinal(CFieldBlockTyp);
      CFieldIdxDict.Add(CFieldBlockTyp, IdxBlockTyp);
      IdxMinimiert = reader.GetOrdinal(CFieldMinimiert);
      CFieldIdxDict.Add(CFieldMinimiert, IdxMinimiert);
      IdxPosition = reader.GetOrdinal(CFieldPosition);
      CFieldIdxDict.Add(CFieldPosition, IdxPosition);
      IdxSpalte = reader.GetOrdinal(CFieldSpalte);
      CFieldIdxDict.Add(CFieldSpalte, IdxSpalte);
      IdxTitel = reader.GetOrdinal(CFieldTitel);
      CFieldIdxDict.Add(CFieldTitel, IdxTitel);
      IdxVisible = reader.GetOrdinal(CFieldVisible);
      CFieldIdxDict.Add(CFieldVisible, IdxVisible);
      IdxZeitraumID = reader.GetOrdinal(CFieldZeitraumID);
      CFieldIdxDict.Add(CFieldZeitraumID, IdxZeitraumID);
      IdxEinstellungen = reader.GetOrdinal(CFieldEinstellungen);
      CFieldIdxDict.Add(CFieldEinstellungen, IdxEinstellungen);
      IdxSysID = reader.GetOrdinal(CFieldSysID);
      CFieldIdxDict.Add(CFieldSysID, IdxSysID);
      IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
      CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
      IdxUseFixHeight = reader.GetOrdinal(CFieldUseFixHeight);
      CFieldIdxDict.Add(CFieldUseFixHeight, IdxUseFixHeight);
      IdxFixHeight = reader.GetOrdinal(CFieldFixHeight);
      CFieldIdxDict.Add(CFieldFixHeight, IdxFixHeight);
      IdxUseMaxHeight = reader.GetOrdinal(CFieldUseMaxHeight);
      CFieldIdxDict.Add(CFieldUseMaxHeight, IdxUseMaxHeight);
      IdxMaxHeight = reader.GetOrdinal(CFieldMaxHeight);
      CFieldIdxDict.Add(CFieldMaxHeight, IdxMaxHeight);
      IdxLastHeight = reader.GetOrdinal(CFieldLastHeight);
      CFieldIdxDict.Add(CFieldLastHeight, IdxLastHeight);
    }

    /// <summary>
    /// Fills the fields by ref, bypassing the setters, so loading records no edits. The cached
    /// Startseite and Zeitraum are not cleared here.
    /// </summary>
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      if (CFieldIdxDict == null) this.InitFieldIdxDict(reader);
      var pocoReader = new PocoDataReader(reader);
      pocoReader.SetValue(ref this._startseitenBlockID, IdxStartseitenBlockID);
      pocoReader.SetValue(ref this._startseiteID, IdxStartseiteID);
      pocoReader.SetValue(ref this._blockTyp, IdxBlockTyp);
      pocoReader.SetValue(ref this._minimiert, IdxMinimiert);
      pocoReader.SetValue(ref this._position, IdxPosition);
      pocoReader.SetValue(ref this._spalte, IdxSpalte);
      pocoReader.SetValue(ref this._titel, IdxTitel);
      pocoReader.SetValue(ref this._visible, IdxVisible);
      pocoReader.SetValue(ref this._zeitraumID, IdxZeitraumID);
      pocoReader.SetValue(ref this._einstellungen, IdxEinstellungen);
      pocoReader.SetValue(ref this._sysID, IdxSysID);
      pocoReader.SetValue(ref this._sSMA_TimeStamp, IdxSSMA_TimeStamp);
      pocoReader.SetValue(ref this._useFixHeight, IdxUseFixHeight);
      pocoReader.SetValue(ref this._fixHeight, IdxFixHeight);
      pocoReader.SetValue(ref this._useMaxHeight, IdxUseMaxHeight);
      pocoReader.SetValue(ref this._maxHeight, IdxMaxHeight);
      pocoReader.SetValue(ref this._lastHeight, IdxLastHeight);
    }
    #endregion

    #region Navigation Properties
    /// <summary>
    /// Set while the Startseite setter runs, so the getter called from FixupStartseite returns the
    /// new field value instead of reloading by the old StartseiteID.
    /// </summary>
    private bool lockStartseite;

    private Startseite _startseite;

    public virtual Startseite Startseite
    {
      get
      {
        // Without a unit of work, or while locked, the cached field is returned as is. Otherwise
        // it reloads whenever the cached entity's id differs from StartseiteID.
        if (!this.lockStartseite && this.UnitOfWork != null)
        {
          if (this._startseite == null || this._startseite.StartseiteID != this.StartseiteID)
          {
            var id = this.StartseiteID;
            this._startseite = this.GetRepository<Startseite>().GetById(id);
          }
        }
        return this._startseite;
      }
      set
      {
        // Reading the previous value through the getter may load it from the repository.
        var prev = this.Startseite;
        if (!ReferenceEquals(prev, value))
        {
          this.lockStartseite = true;
          try
          {
            this.BeginEdit<StartseitenBlock>(string.Empty);
            this._startseite = value;
            this.FixupStartseite(prev);
            this.OnPropertyChanged(null, "Startseite");
          }
          finally
          {
            this.lockStartseite = false;
          }
        }
      }
    }

    /// <summary>
    /// Sets or reads the cached field directly, with no loading, no fixup and no change tracking.
    /// </summary>
    public Startseite PreloadStartseite
    {
      get { return this._startseite; }
      set { this._startseite = value; }
    }

    private bool lockZeitraum;

    private Zeitraum _zeitraum;

    public virtual Zeitraum Zeitraum
    {
      get
      {
        if (!this.lockZeitraum && this.UnitOfWork != null)
        {
          if (this._zeitraum == null || this._zeitraum.ZeitraumID != this.ZeitraumID)
          {
            // A null ZeitraumID clears the cache and returns null without querying the repository.
            if (this.ZeitraumID == null)
            {
                this._zeitraum = null;
                return null;
            }

            var id = this.ZeitraumID == null ? 0 : this.ZeitraumID.Value;
            this._zeitraum = this.GetRepository<Zeitraum>().GetById(id);
          }
        }
        return this._zeitraum;
      }
      set
      {
        // As with Startseite, the previous value may be loaded here so that FixupZeitraum can
        // detach from it.
        var prev = this.Zeitraum;
        if (!ReferenceEquals(prev, value))
        {
          this.lockZeitraum = true;
          try
          {
            this.BeginEdit<StartseitenBlock>(string.Empty);
            this._zeitraum = value;
            this.FixupZeitraum(prev);
            this.OnPropertyChanged(null, "Zeitraum");
          }
          finally
          {
            this.lockZeitraum = false;
          }
        }
      }
    }

    public Zeitraum PreloadZeitraum
    {
      get { return this._zeitraum; }
      set { this._zeitraum = value; }
    }

    protected void FixupStartseite(Startseite previousValue)
    {
      // The block is removed from the old parent's collection only when StartseitenBloeckeNotNull
      // is true for that parent.
      if (previousValue != null && previousValue.StartseitenBloeckeNotNull)
        previousValue.StartseitenBloecke.Remove(this);

      // Example: assigning a Startseite with id 9 while StartseiteID is 5 adds the block to its
      // collection and sets StartseiteID to 9. That setter keeps the new Startseite because its id
      // matches.
      if (this.Startseite != null)
      {
        this.Startseite.StartseitenBloecke.Add(this);
        if (this.StartseiteID != this.Startseite.StartseiteID)
        {
          this.StartseiteID = this.Startseite.StartseiteID;
        }
      }
      else if (!this._settingFK)
      {
        // Clearing Startseite outside the StartseiteID setter resets the key to 0.
        this.StartseiteID = default(int);
      }
    }

    protected void FixupZeitraum(Zeitraum previousValue)
    {
      // Same pattern as FixupStartseite, using StartseitenBlockSetNotNull and StartseitenBlockSet.
      if (previousValue != null && previousValue.StartseitenBlockSetNotNull)
        previousValue.StartseitenBlockSet.Remove(this);

      if (this.Zeitraum != null)
      {
        this.Zeitraum.StartseitenBlockSet.Add(this);
        if (this.ZeitraumID != this.Zeitraum.ZeitraumID)
        {
          this.ZeitraumID = this.Zeitraum.ZeitraumID;
        }
      }
      else if (!this._settingFK)
      {
        // Clearing Zeitraum outside the ZeitraumID setter resets the key to null.
        this.ZeitraumID = default(int?);
      }
    }
    #endregion

    #region POCO and UoW
    public override void AddToRepository()
    {
      // With no unit of work or no repository, nothing is added and no error is raised.
      if (this.UnitOfWork != null)
      {
        var rep = this.GetRepository<StartseitenBlock>();
        if (rep != null)
        {
          rep.Add(this);
        }
      }
    }

    public override void UpdateNavPropsOnDelete()
    {
      base.UpdateNavPropsOnDelete();
      // Each null assignment runs its fixup. That removes the block from the parent collection,
      // sets StartseiteID to 0 and sets ZeitraumID to null.
      this.Startseite = null;
      this.Zeitraum = null;
    }

    public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
    {
      var result = new List<ILinkedEntity>();
      // Only the two parents are reported; a request for any other kind returns an empty list.
      if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
      {
        // Startseite is listed only when its getter returns an entity, which may load it.
        if (this.Startseite != null) result.Add(new LinkedEntity { Entity = this.Startseite, IsSet = false, Name = "Startseite", Id = this.StartseiteID, IdName = "StartseiteID" });
        // Zeitraum is listed whenever ZeitraumID has a value, so its Entity can be null if the
        // lookup finds nothing.
        if (this.ZeitraumID != null) result.Add(new LinkedEntity { Entity = this.Zeitraum, IsSet = false, Name = "Zeitraum", Id = this.ZeitraumID, IdName = "ZeitraumID" });
      }
      return result;
    }
    #endregion
  }
}
