/*
 * Change-tracked entity with three text columns limited to 50 characters and a row-version byte
 * array. Setters act only when the value differs: they call BeginEdit, apply CheckStringLength to
 * strings, write the backing field and raise OnPropertyChanged. The Set...Safe methods cut the
 * text first and throw only on request. Loading from a DbDataReader fills the backing fields
 * through column indexes cached in static members, and CopyTo copies those fields directly; both
 * bypass edit tracking. The key is taken from Modul, and the row version is converted between
 * SSMA_TimeStamp and UInt64.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities
{
  public class Version : VersionBase, IVersionPlain
  {
    public override bool HasId()
    {
      // An instance counts as having an ID once it is no longer new; the content of Modul is not
      // checked.
      return !IsNew;
    }
    
    public override int GetId()
    {
      // The key is Modul parsed as a number: "12" gives 12, a null Modul gives 0 through
      // Convert.ToInt32, and non-numeric text throws FormatException.
      return Convert.ToInt32(Modul);
    }
    
    private string _modul;
    public const int CModulMaxLength = 50;
    
    public virtual string Modul
    {
      get
      {
        return _modul;
      }
      set
      {
        // Equal values skip everything below, so assigning the same text again raises no edit and
        // no change notification.
        if (_modul != value)
        {
          // BeginEdit runs while _modul still holds the old value, before the length check may
          // alter value through ref.
          BeginEdit<Version>(CFieldModul);
          CheckStringLength(ModulMaxLength, ref value, CFieldModul);
          _modul = value;
          OnPropertyChanged(null, CFieldModul);
        }
      }
    }

    public int ModulMaxLength
    {
      get
      {
        return CModulMaxLength;
      }
    }

    public bool SetModulSafe(string newContent)
    {
      return SetModulSafe(newContent, false);
    }

    public bool SetModulSafe(string newContent, bool exceptOnCut)
    {
      bool cut;
      // Cutting happens before the property setter, so with exceptOnCut false an over-long text is
      // shortened and stored and the cut flag is returned. If the exception is thrown, Modul stays
      // unchanged.
      string cutString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CModulMaxLength, out cut);
      if ((cut) && (exceptOnCut))
      {
        throw new StringPropertyToLongException{PropertyName = CFieldModul, MaxLength = CModulMaxLength};
      }
      // Assigns through the property, not the field, so the usual edit tracking and notification
      // still run.
      Modul = cutString;
      return cut;
    }
    
    private string _version1;
    public const int CVersion1MaxLength = 50;
    
    public virtual string Version1
    {
      get
      {
        return _version1;
      }
      set
      {
        if (_version1 != value)
        {
          BeginEdit<Version>(CFieldVersion1);
          CheckStringLength(Version1MaxLength, ref value, CFieldVersion1);
          _version1 = value;
          OnPropertyChanged(null, CFieldVersion1);
        }
      }
    }

    public int Version1MaxLength
    {
      get
      {
        return CVersion1MaxLength;
      }
    }

    public bool SetVersion1Safe(string newContent)
    {
      return SetVersion1Safe(newContent, false);
    }

    public bool SetVersion1Safe(string newContent, bool exceptOnCut)
    {
      bool cut;
      string cutString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CVersion1MaxLength, out cut);
      if ((cut) && (exceptOnCut))
      {
        throw new StringPropertyToLongException{PropertyName = CFieldVersion1, MaxLength = CVersion1MaxLength};
      }
      Version1 = cutString;
      return cut;
    }
    
    private string _dBVersion;
    public const int CDBVersionMaxLength = 50;
    
    public virtual string DBVersion
    {
      get
      {
        return _dBVersion;
      }
      set
      {
        if (_dBVersion != value)
        {
          BeginEdit<Version>(CFieldDBVersion);
          CheckStringLength(DBVersionMaxLength, ref value, CFieldDBVersion);
          _dBVersion = value;
          OnPropertyChanged(null, CFieldDBVersion);
        }
      }
    }

    public int DBVersionMaxLength
    {
      get
      {
        return CDBVersionMaxLength;
      }
    }

    public bool SetDBVersionSafe(string newContent)
    {
      return SetDBVersionSafe(newContent, false);
    }

    public bool SetDBVersionSafe(string newContent, bool exceptOnCut)
    {
      bool cut;
      string cutString = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CDBVersionMaxLength, out cut);
      if ((cut) && (exceptOnCut))
      {
        throw new StringPropertyToLongException{PropertyName = CFieldDBVersion, MaxLength = CDBVersionMaxLength};
      }
      DBVersion = cutString;
      return cut;
    }
    
    private byte[] _sSMA_TimeStamp;
    
    public const string CFieldModul = "Modul";
    public const string CFieldVersion1 = "Version1";
    public const string CFieldDBVersion = "DBVersion";
    public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";



    public virtual byte[] SSMA_TimeStamp
    {
      get
      {
        return _sSMA_TimeStamp;
      }
      set
      {
        // Arrays are compared by content, not by reference: assigning a new array {0,0,1} over an
        // existing {0,0,1} counts as no change.
        if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
        {
          BeginEdit<Version>(CFieldSSMA_TimeStamp);
          _sSMA_TimeStamp = value;
          OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }
    protected override PocoBase CreatePoco()
    {
      return new Version();
    }
      
    public override void RestorePocoState()
    {
      base.RestorePocoState();
    }

    protected override UInt64 GetRowVersion()
    {
      // The row version is the SSMA_TimeStamp bytes converted to UInt64 by the base helper.
      return ConvertByteArrayToUInt64(SSMA_TimeStamp);
    }
    
    protected override void SetRowVersion(UInt64 rowVersion)
    {
      // Goes through the property setter, so bytes that differ from the current ones start an edit
      // and raise a change notification.
      SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
    }
    
    public override void ResetDependendSets()
    {
      // Only calls the base; RestorePocoState and UpdateNavPropsOnDelete likewise add nothing for
      // Version.
      base.ResetDependendSets();
    }
    /// <summary>
    ///   Kopiert alle Properties dieses POCO-Objekts in das als Argument übergebene POCO-Objekt
    /// </summary>
    /// <param name="destination">Ziel POCO-Objekt</param>
    public override void CopyTo(IPocoBase destination)
    {
      Version dest = destination as Version;
      // Any destination that is not a Version, null included, fails the is-test and raises
      // InvalidCastException before anything is written.
      if (!(destination is Version))
      {
        throw new InvalidCastException();
      }
      // Backing fields are written directly, so the destination gets no BeginEdit, no length check
      // and no change notification, and both objects share the same timestamp array.
      dest._modul = _modul;
      dest._version1 = _version1;
      dest._dBVersion = _dBVersion;
      dest._sSMA_TimeStamp = _sSMA_TimeStamp;
    }
    
    /// <summary>
    ///   Index für das Property Modul
    /// </summary>
    public static int IdxModul { get; private set; }
    
    /// <summary>
    ///   Index für das Property Version1
    /// </summary>
    public static int IdxVersion1 { get; private set; }
    
    /// <summary>
    ///   Index für das Property DBVersion
    /// </summary>
    public static int IdxDBVersion { get; private set; }
    
    /// <summary>
    ///   Index für das Property SSMA_TimeStamp
    /// </summary>
    public static int IdxSSMA_TimeStamp { get; private set; }
    
    /// <summary>
    ///   Dictionary mit den Namen und Indexen aller Properties dieser Klasse
    /// </summary>
    public static Dictionary<string, int> CFieldIdxDict { get; private set; }

    /// <summary>
    ///   Liefert <see cref="CFieldIdxDict" />
    /// </summary>
    /// <returns>Das Dictionary mit den Namen und Indexen aller Properties dieser Klasse</returns>
    protected override Dictionary<string, int> GetFieldIdxDict()
    {
      return CFieldIdxDict;
    }
    /// <summary>
    ///   Initialisiert <see cref="CFieldIdxDict" />; und alle Indexe <see cref="IdxModul" />,
    ///   <see cref="IdxVersion1" />,
    ///   <see cref="IdxDBVersion" />,
    ///   <see cref="IdxSSMA_TimeStamp" />,
    ///   falls <see cref="CFieldIdxDict" /> noch nicht initialisert ist
    /// </summary>
    /// <param name="reader">
    ///   <see cref="DbDataReader" />, mit dem die Indexe ermittelt werden
    /// </param>
    protected override void InitFieldIdxDict(DbDataReader reader)
    {
      // The indexes are static and shared by every Version. Once set, they are reused for all
      // later readers, so each reader must expose these columns at the same positions. This early
      // return also skips the null check on reader.
      if (CFieldIdxDict != null)
      {
        return;
      }
      if (reader == null)
      {
        throw new ArgumentNullException(nameof(reader));
      }
      // Registers a cleanup that clears the dictionary, so the next load after cleanup looks up
      // the ordinals again.
      CleanupList.Add(new PocoClassCleanup(delegate { CFieldIdxDict = null; }));
      CFieldIdxDict = new Dictionary<string, int>();
      
      IdxModul = reader.GetOrdinal(CFieldModul);
      CFieldIdxDict.Add(CFieldModul, IdxModul);
      
      IdxVersion1 = reader.GetOrdinal(CFieldVersion1);
      CFieldIdxDict.Add(CFieldVersion1, IdxVersion1);
      
      IdxDBVersion = reader.GetOrdinal(CFieldDBVersion);
      CFieldIdxDict.Add(CFieldDBVersion, IdxDBVersion);
      
      IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
      CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
      
    }
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      if (CFieldIdxDict == null)
      {
        InitFieldIdxDict(reader);
      }
      // Values go straight into the backing fields by index, bypassing the setters, so loading
      // raises no edit or change notification and applies no length check.
      PocoDataReader aReader = new PocoDataReader(reader);
      
      aReader.SetValue(ref _modul, IdxModul);
      aReader.SetValue(ref _version1, IdxVersion1);
      aReader.SetValue(ref _dBVersion, IdxDBVersion);
      
      aReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
    }
    public override void AddToRepository()
    {
      // Without a unit of work, or when GetRepository returns null, the call does nothing and
      // reports no error.
      if (UnitOfWork != null)
      {
        IEntityRepository<Version> aRepository = GetRepository<Version>();
        if (aRepository != null)
        {
          aRepository.Add(this);
        }
      }
    }
    public override void UpdateNavPropsOnDelete()
    {
      base.UpdateNavPropsOnDelete();
    }
  }
}
