namespace Rendazo.MeinGeld.Services.PocoEntities
{
  using System;
  using System.Data.Common;
  using System.Collections.Generic;
  using System.Collections;
  using System.Runtime.Serialization;
  using Constanten;
  using Contracts;
  using PocoEntitiesInterfaces;
  using DatabaseAccess.RepositoryInterfaces;
  using DatabaseAccess.UnitOfWorkInterfaces;
  using Rendazo.Utils.Interfaces;

  /// <summary>
  /// Log-Eintrag.
  /// </summary>
  [Serializable, DataContract(IsReference = true), KnownType(typeof(LogDBPflege))]
  public class LogDBPflege : LogDBPflegeBase, ILogDBPflegePlain
  {
    #region members

    private int _logDBPflegeID;
    private DateTime _datum;
    private Nullable<int> _id;
    private Nullable<int> _idTyp;
    private string _meldung;
    private byte[] _sSMA_TimeStamp;

    /// <summary>
    /// Feldname der ID
    /// </summary>
    public const string CFieldLogDBPflegeID = "LogDBPflegeID";

    /// <summary>
    /// Feldname des Datums
    /// </summary>
    public const string CFieldDatum = "Datum";

    /// <summary>
    /// Feldname der Bankverbindungs-Id
    /// </summary>
    public const string CFieldId = "Id";

    /// <summary>
    /// Feldname des Typs
    /// </summary>
    public const string CFieldIdTyp = "IdTyp";

    /// <summary>
    /// Feldname der Meldung
    /// </summary>
    public const string CFieldMeldung = "Meldung";

    /// <summary>
    /// Feldname der Timestamp-Spalte
    /// </summary>
    public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

    #endregion members

    #region methods

    /// <summary>
    /// Speichert eine Zeile in der Log-DB-Tabelle
    /// </summary>
    /// <param name="id">ID der Bankverbindung</param>
    /// <param name="text">Meldung</param>
    /// <param name="typ">Typ des Log-Eintrags</param>
    /// <param name="repLog">Repository für Logs (null, wenn das Loggen deaktiviert werden soll)</param>
    public static void Log(int id, string text, LogDBPflegeTyp typ, IEntityRepository<LogDBPflege> repLog)
    {
      // A null repository turns logging off: the call returns without creating or adding anything,
      // so callers can pass null instead of branching.
      if (repLog == null)
      {
        return;
      }

      // The entry is created through the repository and added to it at the end; nothing here
      // saves, so the row reaches the database only when the caller's unit of work commits.
      var log = repLog.CreateObject();
      // Local time, not UTC. The Datum setter clamps it into the PocoBase date range.
      log.Datum = DateTime.Now;
      log.Id = id;
      log.IdTypEnum = typ;
      log.Meldung = text;
      repLog.Add(log);
    }

    #endregion methods

    #region properties

    /// <summary>
    /// LogDBPflegeTyp als Enum-Wert
    /// </summary>
    /// <value>Wert des LogDBPflegeTyp</value>
    public LogDBPflegeTyp IdTypEnum
    {
      get
      {
        // IdTyp is read back by going through its text form. A null IdTyp gives an empty string,
        // which does not parse, so the result is Unbekannt. A number outside the enum may still
        // parse to an undefined LogDBPflegeTyp value.
        if (Enum.TryParse(IdTyp.ToString(), out LogDBPflegeTyp result))
        {
          return result;
        }
        return LogDBPflegeTyp.Unbekannt;
      }
      set
      {
        // Stores the enum's underlying number, so renumbering LogDBPflegeTyp members changes how
        // existing rows are read.
        IdTyp = (int)value;
      }
    }

    #endregion properties

    /// <summary>
    /// Prüft ob für <see cref="LogDBPflege"/> eine ID existiert (= CreatePoco() == false)
    /// </summary>
    public override bool HasId()
    {
      // A loaded entity always counts as having an ID. A new one counts only after the
      // LogDBPflegeID getter has assigned one.
      return !IsNew || _logDBPflegeID > 0;
    }

    /// <summary>
    /// Gibt den die eindeutig ID wieder.
    /// </summary>
    public override int GetId()
    {
      return LogDBPflegeID;
    }

    /// <summary>
    /// Interner Schlüssel.
    /// </summary>
    [DataMember, DbColumn("LogDBPflegeID", StoreGeneratedPattern.Identity)]
    public virtual int LogDBPflegeID
    {
      get
      {
        // Reading the key of a new entity assigns a provisional ID from GetNextId, so reading it
        // has a side effect. HasId depends on that.
        if (_logDBPflegeID <= 0 && IsNew)
        {
          _logDBPflegeID = GetNextId(_logDBPflegeID);
        }
        return _logDBPflegeID;
      }

      set
      {
        if (_logDBPflegeID != value)
        {
          BeginEdit<LogDBPflege>(LogDBPflege.CFieldLogDBPflegeID);
          _logDBPflegeID = value;
          OnPropertyChanged(null, CFieldLogDBPflegeID);
        }
      }
    }

    /// <summary>
    /// Datum und Zeit wann der Eintrag erstellt wurde.
    /// </summary>
    [DataMember, DbColumn("Datum")]
    public virtual DateTime Datum
    {
      get
      {
        return _datum;
      }

      set
      {
        // The MinValue check makes the first assignment always run through BeginEdit and the
        // clamping, even when the same value is assigned again.
        if (_datum == DateTime.MinValue || _datum != value)
        {
          BeginEdit<LogDBPflege>(LogDBPflege.CFieldDatum);
          // Values outside PocoBase.MinPocoDate..MaxPocoDate are clamped, not rejected, so the
          // stored date can differ from the one assigned.
          if (value < PocoBase.MinPocoDate)
          {
            value = PocoBase.MinPocoDate;
          }
          else if (value > PocoBase.MaxPocoDate)
          {
            value = PocoBase.MaxPocoDate;
          }
          _datum = value;
          OnPropertyChanged(null, CFieldDatum);
        }
      }
    }

    /// <summary>
    /// Bankverbindungs-Id auf die sich der Eintrag bezieht, null falls nicht bezogen.
    /// </summary>
    [DataMember, DbColumn("Id")]
    public virtual Nullable<int> Id
    {
      get
      {
        return _id;
      }

      set
      {
        if (_id != value)
        {
          BeginEdit<LogDBPflege>(LogDBPflege.CFieldId);
          _id = value;
          OnPropertyChanged(null, CFieldId);
        }
      }
    }

    /// <summary>
    /// Typ des Log-Eintrags.
    /// </summary>
    [DataMember, DbColumn("IdTyp")]
    public virtual Nullable<int> IdTyp
    {
      get
      {
        return _idTyp;
      }

      set
      {
        if (_idTyp != value)
        {
          BeginEdit<LogDBPflege>(LogDBPflege.CFieldIdTyp);
          _idTyp = value;
          OnPropertyChanged(null, CFieldIdTyp);
        }
      }
    }

    /// <summary>
    /// Log-Eintrag.
    /// </summary>
    [DataMember, DbColumn("Meldung")]
    public virtual string Meldung
    {
      get
      {
        return _meldung;
      }

      set
      {
        if (_meldung != value)
        {
          BeginEdit<LogDBPflege>(LogDBPflege.CFieldMeldung);
          _meldung = value;
          OnPropertyChanged(null, CFieldMeldung);
        }
      }
    }

    /// <summary>
    /// Setzt den Meldung-Text. Der Text wird nicht gekürzt.
    /// </summary>
    /// <param name="newContent">Neuer Inhalt.</param>
    /// <returns>Immer FALSE.</returns>
    public bool SetMeldungSafe(string newContent)
    {
      // Meldung has no length limit here, so the "safe" setters just assign the value and always
      // return false. They mirror the SetNameSafe signature of other entities.
      return SetMeldungSafe(newContent, false);
    }

    /// <summary>
    /// Setzt den Meldung-Text. Der Text wird nicht gekürzt.
    /// </summary>
    /// <param name="newContent">Neuer Inhalt.</param>
    /// <param name="exceptOnCut">Wird nicht ausgewertet.</param>
    /// <returns>Immer FALSE.</returns>
    public bool SetMeldungSafe(string newContent, bool exceptOnCut)
    {
      Meldung = newContent;
      return false;
    }

    /// <summary>
    /// TimestampSpalte für Sync Framework
    /// </summary>
    [DataMember, DbColumn("SSMA_TimeStamp", StoreGeneratedPattern.Computed)]
    public virtual byte[] SSMA_TimeStamp
    {
      get
      {
        return _sSMA_TimeStamp;
      }

      set
      {
        // Compares the arrays by content, so assigning an equal copy of the timestamp does not
        // mark the entity as edited.
        if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
        {
          BeginEdit<LogDBPflege>(LogDBPflege.CFieldSSMA_TimeStamp);
          _sSMA_TimeStamp = value;
          OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }

    /// <summary>
    /// Erstellt eine neue Instanz von <see cref="LogDBPflege"/>
    /// </summary>
    protected override PocoBase CreatePoco()
    {
      return new LogDBPflege();
    }

    /// <summary>
    /// Stellt den Ursprung wieder her, ohne Änderungen zu berücksichtigen
    /// </summary>
    public override void RestorePocoState()
    {
      base.RestorePocoState();
    }

    /// <summary>
    /// Holt die aktuelle Versionsnummer
    /// </summary>
    /// <returns>Versionsnummer</returns>
    protected override ulong GetRowVersion()
    {
      // The timestamp bytes act as the row version; GetRowVersion and SetRowVersion convert in
      // both directions through PocoBase.
      return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
    }

    /// <summary>
    /// Setzt die Versionsnummer
    /// </summary>
    /// <param name="rowVersion">Versionsnummer</param>
    protected override void SetRowVersion(ulong rowVersion)
    {
      SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
    }

    /// <summary>
    /// Setzt alle Referenzen auf null (außer das Context-Objekt) um die Entität zu „releasen“.
    /// </summary>
    public override void ResetDependendSets()
    {
      base.ResetDependendSets();
    }

    /// <summary>
    /// Kopiert alle Werte in den angegebenen POCO
    /// </summary>
    /// <param name="destination">Ziel-Entität</param>
    public override void CopyTo(IPocoBase destination)
    {
      LogDBPflege dest = destination as LogDBPflege;
      // Checks the runtime type before any field is written, so a wrong type leaves the
      // destination untouched.
      if (!(destination is LogDBPflege))
      {
        throw new InvalidCastException();
      }

      // Copies the fields directly, bypassing the setters, so no BeginEdit, change notification,
      // date clamping or ID generation happens. The timestamp array is shared, not cloned.
      dest._logDBPflegeID = _logDBPflegeID;
      dest._datum = _datum;
      dest._id = _id;
      dest._idTyp = _idTyp;
      dest._meldung = _meldung;
      dest._sSMA_TimeStamp = _sSMA_TimeStamp;
    }

    #region Internal data reader functions

    /// <summary>
    /// Speicherindex der zu lesenden Daten
    /// </summary>
    public static int IdxLogDBPflegeID { get; private set; }

    /// <summary>
    /// Speicherindex der zu lesenden Daten
    /// </summary>
    public static int IdxDatum { get; private set; }

    /// <summary>
    /// Speicherindex der zu lesenden Daten
    /// </summary>
    public static int IdxId { get; private set; }

    /// <summary>
    /// Speicherindex der zu lesenden Daten
    /// </summary>
    public static int IdxIdTyp { get; private set; }

    /// <summary>
    /// Speicherindex der zu lesenden Daten
    /// </summary>
    public static int IdxMeldung { get; private set; }

    /// <summary>
    /// Speicherindex der zu lesenden Daten
    /// </summary>
    public static int IdxSSMA_TimeStamp { get; private set; }

    /// <summary>
    /// Storage für Index der zu lesenden Daten
    /// </summary>
    public static Dictionary<string, int> CFieldIdxDict { get; private set; }

    /// <summary>
    /// Indizes holen
    /// </summary>
    /// <returns>Field Index Dictionary</returns>
    protected override Dictionary<string, int> GetFieldIdxDict()
    {
      return CFieldIdxDict;
    }

    /// <summary>
    /// Indizes aus dem Reader holen
    /// </summary>
    /// <param name="reader">DataReader</param>
    protected override void InitFieldIdxDict(DbDataReader reader)
    {
      // The ordinals are cached statically per class and resolved once, from the first reader.
      // Every later reader must return the same columns in the same positions.
      if (CFieldIdxDict != null)
      {
        return;
      }

      // The null check comes after the cache check, so a null reader is accepted once the cache
      // exists.
      if (reader == null)
      {
        throw new ArgumentNullException(nameof(reader));
      }

      // Registering a cleanup lets PocoBase clear the cache, so the next reader resolves the
      // ordinals again.
      PocoBase.CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

      CFieldIdxDict = new Dictionary<string, int>();

      // GetOrdinal throws if a column is missing. The dictionary is then left partly filled and
      // non-null, so later loads skip initialisation.
      IdxLogDBPflegeID = reader.GetOrdinal(CFieldLogDBPflegeID);
      CFieldIdxDict.Add(CFieldLogDBPflegeID, IdxLogDBPflegeID);

      IdxDatum = reader.GetOrdinal(CFieldDatum);
      CFieldIdxDict.Add(CFieldDatum, IdxDatum);

      IdxId = reader.GetOrdinal(CFieldId);
      CFieldIdxDict.Add(CFieldId, IdxId);

      IdxIdTyp = reader.GetOrdinal(CFieldIdTyp);
      CFieldIdxDict.Add(CFieldIdTyp, IdxIdTyp);

      IdxMeldung = reader.GetOrdinal(CFieldMeldung);
      CFieldIdxDict.Add(CFieldMeldung, IdxMeldung);

      IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
      CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
    }

    /// <summary>
    /// Daten aus einem Reader holen
    /// </summary>
    /// <param name="reader">DataReader</param>
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      if (CFieldIdxDict == null)
      {
        InitFieldIdxDict(reader);
      }

      // Loads into the fields directly, bypassing setters, so loaded values are not clamped and do
      // not count as edits.
      var dataReader = new PocoDataReader(reader);
      dataReader.SetValue(ref _logDBPflegeID, IdxLogDBPflegeID);
      dataReader.SetValue(ref _datum, IdxDatum);
      dataReader.SetValue(ref _id, IdxId);
      dataReader.SetValue(ref _idTyp, IdxIdTyp);
      dataReader.SetValue(ref _meldung, IdxMeldung);
      dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
    }

    #endregion internal data reader functions

    /// <summary>
    /// Dies ist der einzige Weg, die Entitäten einem zugeordneten Repository hinzuzufügen. Diese Methode muss vor der eigentlichen Eigenschaftszuweisung stattfinden.
    /// Datenintegritäts-Constraints würden dies andernfalls verletzen
    /// </summary>
    public override void AddToRepository()
    {
      // Without a unit of work, or if no repository is found, the entity is silently not added.
      if (UnitOfWork != null)
      {
        var repository = GetRepository<LogDBPflege>();
        if (repository != null)
        {
          repository.Add(this);
        }
      }
    }

    /// <summary>
    /// Löst die Verbindungen des Objektes zu der Datenbank, d.h. zu allen verbundenen Objekten, im Falle eines Löschens der Entität.
    /// </summary>
    public override void UpdateNavPropsOnDelete()
    {
      base.UpdateNavPropsOnDelete();
    }
  }
}
