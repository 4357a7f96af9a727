namespace Rendazo.MeinGeld.Services.PocoEntities
{
  using System;
  using System.Data.Common;
  using System.Collections.Generic;
  using System.Linq;
  using System.Collections;
  using System.Runtime.Serialization;
  using Rendazo.Utils.Classes;
  using Constanten;
  using Contracts;
  using PocoEntitiesInterfaces;
  using DatabaseAccess.RepositoryInterfaces;
  using DatabaseAccess.UnitOfWorkInterfaces;
  using Rendazo.Utils.Interfaces;

  /// <summary>
  /// Alternativer Name der Bank bzw. des Kontoinhabers.
  /// </summary>
  [Serializable, DataContract(IsReference = true), KnownType(typeof(OnlineName))]
  public class OnlineName : OnlineNameBase, IOnlineNamePlain
  {
    #region members

    private int _onlineNameID;
    private int _bankverbindungID;
    private string _name;
    public const int CNameMaxLength = 255;
    private byte[] _sSMA_TimeStamp;
    private bool _settingFK;

    /// <summary>
    /// Feldname der ID
    /// </summary>
    public const string CFieldOnlineNameID = "OnlineNameID";

    /// <summary>
    /// Feldname der Bankverbindungs-ID
    /// </summary>
    public const string CFieldBankverbindungID = "BankverbindungID";

    /// <summary>
    /// Feldname des Namens
    /// </summary>
    public const string CFieldName = "Name";

    /// <summary>
    /// Feldname der Timestamp-Spalte
    /// </summary>
    public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

    #endregion members

    #region methods

    /// <summary>
    /// Textdarstellung des Online-Namens
    /// </summary>
    /// <returns>ID und Name als Text</returns>
    public override string ToString()
    {
      // Reading OnlineNameID here may assign a provisional ID to a new entity.
      return "OnlineName: ID " + OnlineNameID.ToString() + ", Name \"" + Name + "\"";
    }

    #endregion methods

    #region properties

    /// <summary>
    /// Prüft ob für <see cref="OnlineName"/> eine ID existiert (= CreatePoco() == false)
    /// </summary>
    public override bool HasId()
    {
      return !IsNew || _onlineNameID > 0;
    }

    /// <summary>
    /// Gibt den die eindeutig ID wieder.
    /// </summary>
    public override int GetId()
    {
      return OnlineNameID;
    }

    /// <summary>
    /// Interner Schlüssel.
    /// </summary>
    [DataMember, DbColumn("OnlineNameID", StoreGeneratedPattern.Identity)]
    public virtual int OnlineNameID
    {
      get
      {
        if (_onlineNameID <= 0 && IsNew)
        {
          _onlineNameID = GetNextId(_onlineNameID);
        }
        return _onlineNameID;
      }

      set
      {
        if (_onlineNameID != value)
        {
          BeginEdit<OnlineName>(OnlineName.CFieldOnlineNameID);
          _onlineNameID = value;
          OnPropertyChanged(null, CFieldOnlineNameID);
        }
      }
    }

    /// <summary>
    /// Bankverbindung
    /// </summary>
    [DataMember, DbColumn("BankverbindungID")]
    public virtual int BankverbindungID
    {
      get
      {
        return _bankverbindungID;
      }

      set
      {
        try
        {
          // While the flag is set, FixupBankverbindung does not reset the key to 0 when the
          // navigation property is cleared from inside this setter. It is reset in finally even if
          // BeginEdit throws.
          _settingFK = true;
          if (_bankverbindungID != value)
          {
            BeginEdit<OnlineName>(OnlineName.CFieldBankverbindungID);
            // A loaded Bankverbindung that points to a different ID is detached first, which also
            // removes this name from that connection's OnlineNameSet. Reading Bankverbindung here
            // may lazy-load through the repository.
            if (Bankverbindung != null && Bankverbindung.BankverbindungID != value)
              Bankverbindung = null;
            _bankverbindungID = value;
            OnPropertyChanged(null, CFieldBankverbindungID);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }

    /// <summary>
    /// Alternativer Name
    /// </summary>
    [DataMember, DbColumn("Name")]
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
          BeginEdit<OnlineName>(OnlineName.CFieldName);
          // Applies NameMaxLength (255) to the value before it is stored. How too-long text is
          // handled is up to CheckStringLength.
          CheckStringLength(NameMaxLength, ref value, CFieldName);
          _name = value;
          OnPropertyChanged(null, CFieldName);
        }
      }
    }

    /// <summary>
    /// Maximal erlaubte Länge der Zeichenkette
    /// </summary>
    /// <value>Maximale Länge</value>
    public int NameMaxLength
    {
      get
      {
        return CNameMaxLength;
      }
    }

    /// <summary>
    /// Setzt einen String und schneidet diesen ggf. ab.
    /// </summary>
    /// <param name="newContent">Neuer Inhalt.</param>
    /// <returns>TRUE falls der übergebene Text zu lang war und abgeschnitten wurde.</returns>
    public bool SetNameSafe(string newContent)
    {
      return SetNameSafe(newContent, false);
    }

    /// <summary>
    /// Setzt einen String und schneidet diesen ggf. ab.
    /// </summary>
    /// <param name="newContent">Neuer Inhalt.</param>
    /// <param name="exceptOnCut">Falls gesetzt, wird bei zu hohem Text (also abgeschnittenem) direkt eine Exception geworfen.</param>
    /// <returns>TRUE falls der übergebene Text zu lang war und abgeschnitten wurde.</returns>
    public bool SetNameSafe(string newContent, bool exceptOnCut)
    {
      bool wasCut;
      // Cuts to CNameMaxLength, e.g. 300 characters become 255 and wasCut is true. The throw
      // happens before Name is assigned, so a rejected value leaves Name unchanged.
      var result = Utils.CutStringToLength(newContent, CNameMaxLength, out wasCut);
      if (wasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = CFieldName, MaxLength = CNameMaxLength };
      }
      Name = result;
      return wasCut;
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
        if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
        {
          BeginEdit<OnlineName>(OnlineName.CFieldSSMA_TimeStamp);
          _sSMA_TimeStamp = value;
          OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }

    /// <summary>
    /// Erstellt eine neue Instanz von <see cref="OnlineName"/>
    /// </summary>
    protected override PocoBase CreatePoco()
    {
      return new OnlineName();
    }

    /// <summary>
    /// Stellt den Ursprung wieder her, ohne Änderungen zu berücksichtigen
    /// </summary>
    public override void RestorePocoState()
    {
      base.RestorePocoState();
      // Only the cached reference is dropped, without fixup. The next getter call reloads it from
      // BankverbindungID.
      _bankverbindung = null;
    }

    /// <summary>
    /// Holt die aktuelle Versionsnummer
    /// </summary>
    /// <returns>Versionsnummer</returns>
    protected override ulong GetRowVersion()
    {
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
      // Releases the connection's whole OnlineNameSet, not just this entry. The getter may load
      // the connection just to reset it.
      var bankverbindung = Bankverbindung;
      if (bankverbindung != null)
      {
        bankverbindung.ResetOnlineNameSet();
      }
    }

    /// <summary>
    /// Kopiert alle Werte in den angegebenen POCO
    /// </summary>
    /// <param name="destination">Ziel-Entität</param>
    public override void CopyTo(IPocoBase destination)
    {
      OnlineName dest = destination as OnlineName;
      if (!(destination is OnlineName))
      {
        throw new InvalidCastException();
      }

      dest._onlineNameID = _onlineNameID;
      // Copies only the key, not the _bankverbindung reference, so the destination lazy-loads its
      // own connection.
      dest._bankverbindungID = _bankverbindungID;
      dest._name = _name;
      dest._sSMA_TimeStamp = _sSMA_TimeStamp;
    }

    #region Internal data reader functions

    /// <summary>
    /// Speicherindex der zu lesenden Daten
    /// </summary>
    public static int IdxOnlineNameID { get; private set; }

    /// <summary>
    /// Speicherindex der zu lesenden Daten
    /// </summary>
    public static int IdxBankverbindungID { get; private set; }

    /// <summary>
    /// Speicherindex der zu lesenden Daten
    /// </summary>
    public static int IdxName { get; private set; }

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
      if (CFieldIdxDict != null)
      {
        return;
      }

      if (reader == null)
      {
        throw new ArgumentNullException(nameof(reader));
      }

      PocoBase.CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

      CFieldIdxDict = new Dictionary<string, int>();

      IdxOnlineNameID = reader.GetOrdinal(CFieldOnlineNameID);
      CFieldIdxDict.Add(CFieldOnlineNameID, IdxOnlineNameID);

      IdxBankverbindungID = reader.GetOrdinal(CFieldBankverbindungID);
      CFieldIdxDict.Add(CFieldBankverbindungID, IdxBankverbindungID);

      IdxName = reader.GetOrdinal(CFieldName);
      CFieldIdxDict.Add(CFieldName, IdxName);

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

      var dataReader = new PocoDataReader(reader);
      dataReader.SetValue(ref _onlineNameID, IdxOnlineNameID);
      dataReader.SetValue(ref _bankverbindungID, IdxBankverbindungID);
      dataReader.SetValue(ref _name, IdxName);
      dataReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
    }

    #endregion internal data reader functions

    #endregion

    #region Migration for Navigation properties in OnlineBlzNameBase

    #region Navigation Properties

    private bool lockBankverbindung = false;
    private Bankverbindung _bankverbindung;

    #endregion

    #region Navigation Methods

    /// <summary>
    /// Bankverbindung
    /// </summary>
    public virtual Bankverbindung Bankverbindung
    {
      get
      {
        // While the setter holds the lock, the getter returns the new value as assigned instead of
        // reloading it by the old key during fixup.
        if (!lockBankverbindung)
        {
          if (UnitOfWork != null)
          {
            // Lazy-loads again whenever the cached connection does not match BankverbindungID.
            // Without a unit of work the cached value, even a stale one, is returned.
            if (_bankverbindung == null || _bankverbindung.BankverbindungID != this.BankverbindungID)
            {
              var key = BankverbindungID;
              _bankverbindung = GetRepository<Bankverbindung>().GetById(key);
            }
          }
        }
        return _bankverbindung;
      }
      set
      {
        // Reading the previous value goes through the getter, so it may be loaded first; otherwise
        // the old connection's set would not be fixed up.
        var previousValue = Bankverbindung;
        if (previousValue != value)
        {
          lockBankverbindung = true;
          try
          {
            // The empty field name marks an edit of the navigation property itself, not of a
            // column.
            BeginEdit<OnlineName>(string.Empty);
            _bankverbindung = value;
            FixupBankverbindung(previousValue);
            OnPropertyChanged(null, nameof(Bankverbindung));
          }
          finally
          {
            lockBankverbindung = false;
          }
        }
      }
    }

    /// <summary>
    /// Allows loading Bankverbindung property without lazy loading.
    /// </summary>
    public Bankverbindung PreloadBankverbindung
    {
      get
      {
        return _bankverbindung;
      }
      set
      {
        _bankverbindung = value;
      }
    }

    #endregion

    #region Fixup Methods

    /// <summary>
    /// Helper method to fixup Bankverbindung.
    /// </summary>
    /// <param name="previousValue">Vorheriger Wert.</param>
    protected void FixupBankverbindung(Bankverbindung previousValue)
    {
      // Remove this element from the navigation properties of the previous element (if any)
      if (previousValue != null)
      {
        // Checks OnlineNameSetNotNull before removing, so this code does not itself touch the
        // previous connection's OnlineNameSet when that set is null.
        if (previousValue.OnlineNameSetNotNull)
        {
          previousValue.OnlineNameSet.Remove(this);
        }
      }

      // Add this element to the navigation properties of the new element (if any)
      if (Bankverbindung != null)
      {
        // Add is called without checking whether the set already contains this entry; what happens
        // on a duplicate depends on the set.
        Bankverbindung.OnlineNameSet.Add(this);
        if (BankverbindungID != Bankverbindung.BankverbindungID)
        {
          // Writing the key calls the BankverbindungID setter again. Because the IDs then match,
          // it does not clear the navigation property, so there is no loop.
          BankverbindungID = Bankverbindung.BankverbindungID;
        }
      }
      else if (!_settingFK)
      {
        BankverbindungID = default(int);
      }
    }

    #endregion

    #endregion

    /// <summary>
    /// Dies ist der einzige Weg, die Entitäten einem zugeordneten Repository hinzuzufügen. Diese Methode muss vor der eigentlichen Eigenschaftszuweisung stattfinden.
    /// Datenintegritäts-Constraints würden dies andernfalls verletzen
    /// </summary>
    public override void AddToRepository()
    {
      if (UnitOfWork != null)
      {
        var repository = GetRepository<OnlineName>();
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
      // Going through the setter removes this name from the connection's OnlineNameSet and resets
      // BankverbindungID to 0.
      Bankverbindung = null;
    }

    /// <summary>
    /// Gets all the linked entities.
    /// </summary>
    /// <param name="type">Type of linked entities</param>
    /// <param name="skipNullSets">Skip if the entity is null (result is undefined if not set, use IsSet attribute)</param>
    /// <returns>List of entities</returns>
    public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
    {
      var result = new List<ILinkedEntity>();

      if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
      {
        // This may lazy-load the connection. If it cannot be loaded, the key is not reported
        // either.
        if (Bankverbindung != null)
        {
          result.Add(new LinkedEntity { Entity = Bankverbindung, IsSet = false, Name = "Bankverbindung", Id = BankverbindungID, IdName = CFieldBankverbindungID });
        }
      }

      return result;
    }
  }
}
