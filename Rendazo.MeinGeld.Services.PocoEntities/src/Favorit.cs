using System;
using System.Diagnostics;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.Utils.Classes;

// ReSharper disable EmptyNamespace
// ReSharper disable InconsistentNaming

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  /// <summary>
  /// Property der Tabelle <c>Favorit</c>
  /// </summary>
  [DebuggerDisplay("Favorit: ID {FavoritID}, Reihenfolge {Reihenfolge} GehoertZu {GehoertZu}, Bereich {ProgrammBereich}, Funktion {ProgrammFunktion}, Caption {Caption}, Parameter {Parameter},")]
    // ReSharper disable once UnusedMember.Global
    public class Favorit : FavoritBase, IFavoritPlain
  {
    
    #region BereichTyp des Programmstarts in Favoriten
    public Rendazo.MeinGeld.Services.Base.Enums.ProgrammBereichTyp BereichTypEnum
    {
      get
      {
        // A missing type maps to enum value 0, not to a named member.
        if (!BereichTyp.HasValue)
          return 0;
        return (Rendazo.MeinGeld.Services.Base.Enums.ProgrammBereichTyp) BereichTyp.Value;
      }
      set
      {
        BereichTyp = (int)value;
      }
    }
    /// <summary>
    /// Programm-Gruppe (min. Gruppe für die Autorisierung) in Favoriten
    /// </summary>
    public Rendazo.MeinGeld.Services.Base.Enums.ProgrammGruppe GruppeEnum
    {
      get
      {
        if (!Gruppe.HasValue)
          return Rendazo.MeinGeld.Services.Base.Enums.ProgrammGruppe.Undefined;
        return (Rendazo.MeinGeld.Services.Base.Enums.ProgrammGruppe)Gruppe.Value;
      }
      set
      {
        Gruppe = (int)value;
      }
    }
    /// <summary>
    /// Bereich des Programmstarts in Favoriten
    /// </summary>
    public Rendazo.MeinGeld.Services.Base.Enums.ProgrammBereiche ProgrammBereich
    {
      get
      {
        // Bereich holds either a program area or a global function; which one is decided by
        // BereichTyp, so this reports Undefined unless the type is Persistent.
        if (!Bereich.HasValue || BereichTypEnum != Rendazo.MeinGeld.Services.Base.Enums.ProgrammBereichTyp.Persistent)
          return Rendazo.MeinGeld.Services.Base.Enums.ProgrammBereiche.Undefined;
        return (Rendazo.MeinGeld.Services.Base.Enums.ProgrammBereiche)Bereich.Value;
      }
      set
      {
        Bereich =(int)value;
        // Setting the area also switches the type, so ProgrammFunktion then reads as Undefined for
        // the same Bereich value.
        BereichTypEnum = Rendazo.MeinGeld.Services.Base.Enums.ProgrammBereichTyp.Persistent;
      }
    }
    /// <summary>
    /// ProgrammFunktionen
    /// </summary>
    public Rendazo.MeinGeld.Services.Base.Enums.ProgrammGlobaleFunktionen ProgrammFunktion
    {
      get
      {
        // Mirror of ProgrammBereich: the shared Bereich value counts as a function only when the
        // type is GlobaleFunktion.
        if (!Bereich.HasValue || BereichTypEnum != Rendazo.MeinGeld.Services.Base.Enums.ProgrammBereichTyp.GlobaleFunktion)
          return Rendazo.MeinGeld.Services.Base.Enums.ProgrammGlobaleFunktionen.Undefined;
        return (Rendazo.MeinGeld.Services.Base.Enums.ProgrammGlobaleFunktionen)Bereich.Value;
      }
      set
      {
        Bereich =(int)value;
        BereichTypEnum = Rendazo.MeinGeld.Services.Base.Enums.ProgrammBereichTyp.GlobaleFunktion;
      }
    }
    #endregion
    #region Basisfunktionen

    /// <summary>
    /// Überprüft die Existenz der Schlüsselwerte
    /// </summary>
    public override bool HasId()
    {
      // Loaded entries always count as having a key; new ones only once a positive ID has been
      // assigned after adding.
      return !IsNew || _favoritID > 0; // autoincrement, wird bei erstellten Neues Poco nach Add erst nachgetragen
    }
    /// <summary>
    /// Enthält der Schlüssel selber mehrere Spalten, wird die Methode überschrieben und liefert in diesem Fall den 1. Schlüsselwert.
    /// </summary>
	public override int GetId()
    {
      return FavoritID;
    }
    #endregion
    
    #region Primitive Properties

    private int _favoritID;
    private int? _gehoertZu;
    private int? _reihenfolge;
    private int? _gruppe;
    private int? _bereich;
    private int? _bereichTyp;
    private string _caption;
    private string _parameter;
    private bool? _autoFavorit;
    private byte[] _sSMA_TimeStamp;

    /// <summary>
    /// <c>FavoritID</c> default: <c>null</c>
    /// </summary>
    public virtual int FavoritID
    {
      get
      {
        // autoincrement: Neue Verbindung + Neue Daten => wird bereits beim SaveChanges gelesen, ansonsten NewAutoincTable im UofW
        if (_favoritID <= 0 && IsNew)
          _favoritID = GetNextId(_favoritID);
        return _favoritID;
      }
      set
      {
        if (_favoritID != value)
        {
          BeginEdit<Favorit>(CFieldFavoritID);
          _favoritID = value;
          OnPropertyChanged(null, CFieldFavoritID);
        }
      }
    }
    public const string CFieldFavoritID = "FavoritID";

    /// <summary>
    /// <c>GehoertZu</c> default: <c>null</c>
    /// </summary>
    public virtual int? GehoertZu
    {
      get
      {
        return _gehoertZu;
      }
      set
      {
        try
        {
          // The flag marks that the foreign key is the source of the change, so the fixup
          // triggered by clearing ParentFavorit below does not null the key; the finally block
          // resets it even if an edit hook throws.
          _settingFK = true;
          if (_gehoertZu != value)
          {
            BeginEdit<Favorit>(CFieldGehoertZu);
            // A held parent whose ID differs from the new key is dropped so navigation and key
            // never point at different entries; the getter then loads the matching parent on
            // demand.
            if (ParentFavorit != null && ParentFavorit.FavoritID != value)
              ParentFavorit = null;
            _gehoertZu = value;
            OnPropertyChanged(null, CFieldGehoertZu);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }
    public const string CFieldGehoertZu = "GehoertZu";

    /// <summary>
    /// <c>Reihenfolge</c> default: <c>null</c>
    /// </summary>
    public virtual int? Reihenfolge
    {
      get
      {
        return _reihenfolge;
      }
      set
      {
        if (_reihenfolge != value)
        {
          BeginEdit<Favorit>(CFieldReihenfolge);
          _reihenfolge = value;
          OnPropertyChanged(null, CFieldReihenfolge);
        }
      }
    }
    public const string CFieldReihenfolge = "Reihenfolge";

    /// <summary>
    /// <c>Gruppe</c> default: <c>null</c>
    /// </summary>
    public virtual int? Gruppe
    {
      get
      {
        return _gruppe;
      }
      set
      {
        if (_gruppe != value)
        {
          BeginEdit<Favorit>(CFieldGruppe);
          _gruppe = value;
          OnPropertyChanged(null, CFieldGruppe);
        }
      }
    }
    public const string CFieldGruppe = "Gruppe";

    /// <summary>
    /// <c>Bereich</c> default: <c>null</c>
    /// </summary>
    public virtual int? Bereich
    {
      get
      {
        return _bereich;
      }
      set
      {
        if (_bereich != value)
        {
          BeginEdit<Favorit>(CFieldBereich);
          _bereich = value;
          OnPropertyChanged(null, CFieldBereich);
        }
      }
    }
    public const string CFieldBereich = "Bereich";

    /// <summary>
    /// <c>BereichTyp</c> default: <c>null</c>
    /// </summary>
    public virtual int? BereichTyp
    {
      get
      {
        return _bereichTyp;
      }
      set
      {
        if (_bereichTyp != value)
        {
          BeginEdit<Favorit>(CFieldBereichTyp);
          _bereichTyp = value;
          OnPropertyChanged(null, CFieldBereichTyp);
        }
      }
    }
    public const string CFieldBereichTyp = "BereichTyp";

    /// <summary>
    /// <c>Caption</c> default: <c>null</c>
    /// </summary>
    public virtual string Caption
    {
      get
      {
        return _caption;
      }
      set
      {
        if (_caption != value)
        {
          BeginEdit<Favorit>(CFieldCaption);
          CheckStringLength(CaptionMaxLength, ref value, CFieldCaption);
          _caption = value;
          OnPropertyChanged(null, CFieldCaption);
        }
      }
    }
    /// <summary>
    /// Gibt die Maximallänge der Spalten-Property Caption zurück
    /// </summary>
	public int CaptionMaxLength { get { return CCaptionMaxLength; } }
    /// <summary>
    /// Weist den Text der Spalten-Property <c>Caption</c> zu, wenn dieser die Maximallänge nicht überschreitet.
    /// Ein Abschneiden genürgt ggf. noch nicht (double-byte/utf-8 encodings). Hier siehe TextByteLength für codePages, ansonsten ggf. überschreiben.
    /// </summary>
    /// <returns>Gibt true zurück, wenn Text verkürzt wurde</returns>
    public bool SetCaptionSafe(string newContent)
    {
      return SetCaptionSafe(newContent, false);
    }
    /// <summary>
    /// Schneidet den Text nach newContent wenn dieser die Maximallänge der Spalten-Property Caption überschreitet.
    /// Wird aber stattdessen bei exceptOnCut true eine Exception StringPropertyToLongException geworfen, ohne abzuschneiden.
    /// </summary>
	public bool SetCaptionSafe(string newContent, bool exceptOnCut)
    {
      bool isCutted;
      // Cutting is to 255 characters; as the summary notes, the byte length of multibyte text can
      // still exceed the column.
      var newVal = newContent.CutStringToLength(CCaptionMaxLength, out isCutted);
      // With exceptOnCut the exception is thrown before assignment, so Caption keeps its old
      // value.
      if (isCutted && exceptOnCut)
        throw new StringPropertyToLongException {PropertyName = CFieldCaption, MaxLength = CCaptionMaxLength};
      Caption = newVal;
      return isCutted;
    }
    public const int CCaptionMaxLength = 255;
    public const string CFieldCaption = "Caption";

    /// <summary>
    /// <c>Parameter</c> default: <c>null</c>
    /// </summary>
    public virtual string Parameter
    {
      get
      {
        return _parameter;
      }
      set
      {
        if (_parameter != value)
        {
          BeginEdit<Favorit>(CFieldParameter);
          CheckStringLength(ParameterMaxLength, ref value, CFieldParameter);
          _parameter = value;
          OnPropertyChanged(null, CFieldParameter);
        }
      }
    }
    /// <summary>
    /// Gibt die Maximallänge der Spalten-Property Parameter zurück
    /// </summary>
	public int ParameterMaxLength { get { return CParameterMaxLength; } }
    /// <summary>
    /// Weist den Text der Spalten-Property <c>Parameter</c> zu, wenn dieser die Maximallänge nicht überschreitet.
    /// Ein Abschneiden genürgt ggf. noch nicht (double-byte/utf-8 encodings). Hier siehe TextByteLength für codePages, ansonsten ggf. überschreiben.
    /// </summary>
    /// <returns>Gibt true zurück, wenn Text verkürzt wurde</returns>
    public bool SetParameterSafe(string newContent)
    {
      return SetParameterSafe(newContent, false);
    }
    /// <summary>
    /// Schneidet den Text nach newContent wenn dieser die Maximallänge der Spalten-Property Parameter überschreitet.
    /// Wird aber stattdessen bei exceptOnCut true eine Exception StringPropertyToLongException geworfen, ohne abzuschneiden.
    /// </summary>
	public bool SetParameterSafe(string newContent, bool exceptOnCut)
    {
      bool isCutted;
      var newVal = newContent.CutStringToLength(CParameterMaxLength, out isCutted);
      if (isCutted && exceptOnCut)
        throw new StringPropertyToLongException {PropertyName = CFieldParameter, MaxLength = CParameterMaxLength};
      Parameter = newVal;
      return isCutted;
    }
    public const int CParameterMaxLength = 255;
    public const string CFieldParameter = "Parameter";

    /// <summary>
    /// <c>AutoFavorit</c> default: <c>null</c>
    /// </summary>
    public virtual bool? AutoFavorit
    {
      get
      {
        return _autoFavorit;
      }
      set
      {
        if (_autoFavorit != value)
        {
          BeginEdit<Favorit>(CFieldAutoFavorit);
          _autoFavorit = value;
          OnPropertyChanged(null, CFieldAutoFavorit);
        }
      }
    }
    public const string CFieldAutoFavorit = "AutoFavorit";

    /// <summary>
    /// <c>SSMA_TimeStamp</c> default: <c>System.Data.SqlTypes.SqlBytes.Null</c>
    /// </summary>
		public virtual byte[] SSMA_TimeStamp
    {
      get
      {
        return _sSMA_TimeStamp;
      }
      set
      {
        // Byte arrays are compared by content, so assigning an equal timestamp copy starts no
        // edit.
        if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
        {
          BeginEdit<Favorit>(CFieldSSMA_TimeStamp);
          _sSMA_TimeStamp = value;
          OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }
    public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
    #endregion
    #region Clone, Restore, Copy
    /// <summary>
    /// Erzeugt eine gleiche Instanz, setzt aber nur die Prim-Eigenschaften
    /// </summary>
	protected override PocoBase CreatePoco()
    {
      return new Favorit();
    }
    /// <summary>
    /// Setzt die problematischen Felder (Change-Tracking etc.) wieder zurück. Zuerst die Basis, danach die Child/Parent-Felder.
    /// </summary>
	public override void RestorePocoState()
    {
      base.RestorePocoState();
      // Navigation caches are cleared after the base state so they reload from the restored key
      // values.
      _childFavoritSet = null;
      _parentFavorit = null;
    }
    /// <summary>
    /// Gibt den RowVersion-Wert (sqlbinary/timestamp) nach dem letzten SaveChanges als UInt64-Wert zurück
    /// </summary>
    protected override ulong GetRowVersion()
    {
      return ConvertByteArrayToUInt64(SSMA_TimeStamp);
    }
    /// <summary>
    /// Überschreibt den RowVersion-Wert (sqlbinary/timestamp)
    /// </summary>
    protected override void SetRowVersion(ulong rowVersion)
    {
      SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
    }
    /// <summary>
    /// Setzt beim übergeordneten Favoriten die Child-Collection zurück, damit sie beim nächsten Zugriff neu geladen wird.
    /// </summary>
    public override void ResetDependendSets()
    {
      base.ResetDependendSets();
      Favorit parentFavorit = ParentFavorit;
      // The parent's child set is dropped so a later access re-queries and reflects this entry's
      // changed state.
      if (parentFavorit != null) parentFavorit.ResetChildFavoritSet();
    }
    /// <summary>
    /// Alle Werte des POCOs kopieren
    /// Gleiche Ableitung wie beim Clone.
    /// </summary>
    public override void CopyTo(IPocoBase destination)
    {
      var dest = destination as Favorit;
      // Null or a different type both raise InvalidCastException; only primitive fields are
      // copied, bypassing change tracking and notifications.
      if (destination is Favorit == false || dest == null)
        throw new InvalidCastException();
      // Copy Value-Properties
      dest._favoritID = _favoritID;
      dest._gehoertZu = _gehoertZu;
      dest._reihenfolge = _reihenfolge;
      dest._gruppe = _gruppe;
      dest._bereich = _bereich;
      dest._bereichTyp = _bereichTyp;
      dest._caption = _caption;
      dest._parameter = _parameter;
      dest._autoFavorit = _autoFavorit;
      dest._sSMA_TimeStamp = _sSMA_TimeStamp;

      // !!! Navigation Properties not copyied - use deep-copy functions instead !!!
    }
    #endregion
    #region Lesen Daten
    static public int IdxFavoritID { get; private set; } // property int? 
    static public int IdxGehoertZu { get; private set; } // property int? 
    static public int IdxReihenfolge { get; private set; } // property int? 
    static public int IdxGruppe { get; private set; } // property int? 
    static public int IdxBereich { get; private set; } // property int? 
    static public int IdxBereichTyp { get; private set; } // property int? 
    static public int IdxCaption { get; private set; } // property string  charcolumn bytecount: 255
    static public int IdxParameter { get; private set; } // property string  charcolumn bytecount: 255
    static public int IdxAutoFavorit { get; private set; } // property bool? 
    static public int IdxSSMA_TimeStamp { get; private set; } // property byte[] 
    static public Dictionary<string, int> CFieldIdxDict { get; private set; } 
    
	protected override Dictionary<string, int> GetFieldIdxDict()
    {
      return CFieldIdxDict;
    }
    /// <summary>
    /// Optional Funktion zum setzen der Feldindizes
    /// </summary>
    protected override void InitFieldIdxDict(System.Data.Common.DbDataReader reader)
    {
      // Field ordinals are static and computed once from the first reader; all later readers must
      // return the same column layout.
      if (CFieldIdxDict != null)
        return;
      // optional
      if (reader == null) throw new ArgumentNullException("reader");
      // Registering the reset lets a global cleanup clear the cached ordinals, for example when
      // the schema or connection changes.
      PocoBase.CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));
      CFieldIdxDict = new Dictionary<string, int>();
      // Primitive
      IdxFavoritID = reader.GetOrdinal(CFieldFavoritID);
      CFieldIdxDict.Add(CFieldFavoritID, IdxFavoritID);
      IdxGehoertZu = reader.GetOrdinal(CFieldGehoertZu);
      CFieldIdxDict.Add(CFieldGehoertZu, IdxGehoertZu);
      IdxReihenfolge = reader.GetOrdinal(CFieldReihenfolge);
      CFieldIdxDict.Add(CFieldReihenfolge, IdxReihenfolge);
      IdxGruppe = reader.GetOrdinal(CFieldGruppe);
      CFieldIdxDict.Add(CFieldGruppe, IdxGruppe);
      IdxBereich = reader.GetOrdinal(CFieldBereich);
      CFieldIdxDict.Add(CFieldBereich, IdxBereich);
      IdxBereichTyp = reader.GetOrdinal(CFieldBereichTyp);
      CFieldIdxDict.Add(CFieldBereichTyp, IdxBereichTyp);
      IdxCaption = reader.GetOrdinal(CFieldCaption);
      CFieldIdxDict.Add(CFieldCaption, IdxCaption);
      IdxParameter = reader.GetOrdinal(CFieldParameter);
      CFieldIdxDict.Add(CFieldParameter, IdxParameter);
      IdxAutoFavorit = reader.GetOrdinal(CFieldAutoFavorit);
      CFieldIdxDict.Add(CFieldAutoFavorit, IdxAutoFavorit);
      IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
      CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
    }

    /// <summary>
    /// Uitility-Funktion die mit der internen Daten-Adapter-Klasse die Werte (Primitive) aus dem DataReader in den POCO überträgt.
    /// </summary>
    protected override void InternalLoadDataFromReader(System.Data.Common.DbDataReader reader)
    {
      if (CFieldIdxDict == null)
        InitFieldIdxDict(reader);

      var dr = new PocoDataReader(reader);

      // Primitive
      dr.SetValue(ref _favoritID, IdxFavoritID); // property int? 
      dr.SetValue(ref _gehoertZu, IdxGehoertZu); // property int? 
      dr.SetValue(ref _reihenfolge, IdxReihenfolge); // property int? 
      dr.SetValue(ref _gruppe, IdxGruppe); // property int? 
      dr.SetValue(ref _bereich, IdxBereich); // property int? 
      dr.SetValue(ref _bereichTyp, IdxBereichTyp); // property int? 
      dr.SetValue(ref _caption, IdxCaption); // property string  charcolumn bytecount: 255
      dr.SetValue(ref _parameter, IdxParameter); // property string  charcolumn bytecount: 255
      dr.SetValue(ref _autoFavorit, IdxAutoFavorit); // property bool? 
      dr.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp); // property byte[] 
    }
    #endregion
    
    #region Navigationseigenschaften

    /// <summary>
    /// Rücksetzen der Navigation-Fixups (Instanzen-Collections)
    /// </summary>
    public void ResetChildFavoritSet()
    {
      _childFavoritSet = null;
    }
    /// <summary>
    /// Prüft auf Null des Fixups der Navigation-Eigenschaft
    /// </summary>
    public bool ChildFavoritSetNotNull { get { return _childFavoritSet != null; } }
    private FixupCollection<Favorit> _childFavoritSet;
    /// <summary>
    /// Navigations-Property ChildFavoritSet
    /// </summary>
    public virtual FixupCollection<Favorit> ChildFavoritSet
    {
      get
      {
        if (_childFavoritSet == null)
        {
          var newSet = new FixupCollection<Favorit>();

          if (UnitOfWork != null)
          {
            var favoritRepo = GetRepository<Favorit>();
            if (HasId())
            {
              var childBedingungId = GetId();
              var finalresult = favoritRepo.Where(childBedingungen => childBedingungen.GehoertZu == childBedingungId).ToList();
              newSet.Load(finalresult, true, true, finalresult.Count);
            }
            else
            {
              // A new entry has no key yet, so its children can only be found by reference; their
              // GehoertZu is expected to still be 0 before the ID is assigned.
              var finalresult = favoritRepo.Where(childBedingungen => childBedingungen.GehoertZu == 0 && childBedingungen.ParentFavorit == this).ToList();
              newSet.Load(finalresult, true, true, finalresult.Count);
            }
          }
          // The handler is attached after Load, so the loaded children do not go through the
          // parent fixup again.
          newSet.CollectionChanged += FixupChildFavoritSet;
          _childFavoritSet = newSet;
        }
        return _childFavoritSet;
      }
    }

    private void PreloadChildFavoritSet(List<Favorit> liste)
    {
      var newSet = new FixupCollection<Favorit>();
      // Preloaded lists are loaded with a different first flag than ChildFavoritSet uses for the
      // repository query; the children's parent references are set separately through
      // PreloadParentFavorit.
      newSet.Load(liste, false, true, liste.Count);
      newSet.CollectionChanged += FixupChildFavoritSet;
      _childFavoritSet = newSet;
    }

    public static int PreloadChildFavoritSet(IUnitOfWork unitOfWork)
    {
      var preLoad = new PreloadDataAndNavProps<Favorit, Favorit, int?>();
      preLoad.UnitOfWork = unitOfWork;
      preLoad.NameMaster = "Favorit";
      preLoad.NameDetail = "Favorit";
      preLoad.NameOfSet = "ChildFavoritSet";
      preLoad.DetailMasterKey = detail => detail.GehoertZu;
      // Master and detail are matched by key; GreaterFunc gives the ordering comparison the
      // preloader uses alongside equality.
      preLoad.EqualFunc = (master, detail) => master.GetId() == detail.GehoertZu;
      preLoad.GreaterFunc = (master, detail) => master.GetId() > detail.GehoertZu;

      // Entries without a parent key are excluded from grouping, so root entries get no parent
      // assigned by preloading.
      preLoad.DetailMasterKeyNotNull = detail => detail.GehoertZu != null;
      // The parent is written straight to the field to avoid the setter's change tracking and
      // fixups during bulk loading.
      preLoad.SetNavPropFunc = (master, detail) => detail.PreloadParentFavorit = master;

      preLoad.SetNavPropSetFunc = (master, details) => master.PreloadChildFavoritSet(details);

      return preLoad.PreloadNavigationProperties();
    }

    private bool lockParentFavorit;
    private Favorit _parentFavorit;
    private bool _settingFK;

    /// <summary>
    /// Navigations-Property ParentFavorit
    /// </summary>
    public virtual Favorit ParentFavorit
    {
      get
      {
        // While the setter runs, the lock stops this getter from reloading the parent from the
        // repository, so FixupParentFavorit sees exactly the value just assigned rather than one
        // re-read through GehoertZu.
        if (!lockParentFavorit)
        {
          // The cache is rebuilt whenever the held parent no longer matches GehoertZu, so setting
          // GehoertZu directly makes the next read fetch the matching parent; without a UnitOfWork
          // the held value is returned unchanged even if stale.
          if (UnitOfWork != null && ((_parentFavorit == null || _parentFavorit.FavoritID != GehoertZu)))
          {
            if (GehoertZu == null)
              _parentFavorit = null;
            else
              _parentFavorit = GetRepository<Favorit>().GetById(GehoertZu.GetValueOrDefault());
          }
        }
        return _parentFavorit;
      }
      set
      {
        // The previous value is read through the getter, so it may trigger a repository load; it
        // is needed so the entry can be removed from the old parent's child set.
        var previousValue = ParentFavorit;
        if (previousValue != value)
        {
          lockParentFavorit = true;
          try
          {
            BeginEdit<Favorit>("");
            _parentFavorit = value;
            FixupParentFavorit(previousValue);
            OnPropertyChanged(null, "ParentFavorit");
          }
          finally
          {
            lockParentFavorit = false;
          }
        }
      }
    }
    /// <summary>
    /// nur für den Dummy des PreloadingNavProps - per Default Getter, der zugrundeliegende Wert privat
    /// </summary>
    public Favorit PreloadParentFavorit { get { return _parentFavorit; } set { _parentFavorit = value; } }
    /// <summary>
    /// Lädt die Daten und alle Navigations-Collections vorab
    /// </summary>
    public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
    {
      PreloadChildFavoritSet(unitOfWork);
    }
    /// <summary>
    /// Aktualisiert nach dem Wechsel des übergeordneten Favoriten die Child-Collections und den Fremdschlüssel
    /// </summary>
    protected void FixupParentFavorit(Favorit previousValue)
    {
      // Only an already materialised child set of the old parent is updated; an unloaded set would
      // be read fresh from the repository later anyway.
      if (previousValue != null && previousValue.ChildFavoritSetNotNull)
      {
        previousValue.ChildFavoritSet.Remove(this);
      }
      if (ParentFavorit != null)
      {
        ParentFavorit.ChildFavoritSet.Add(this);
        // Adopting the parent's key keeps GehoertZu consistent with the navigation; the comparison
        // avoids a redundant edit and change notification when the key already matches.
        if (GehoertZu != ParentFavorit.FavoritID)
        {
          GehoertZu = ParentFavorit.FavoritID;
        }
      }
      else if (!_settingFK)
      {
        GehoertZu = null;
      }
    }
    /// <summary>
    /// Führt bei allen detail-Instanzen im Fixup-Set eine Aktualisierung des Navigationszeigers durch - bzw. setzt die andere FK-Eigenschaft
    /// </summary>
    private void FixupChildFavoritSet(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      if (e.NewItems != null)
      {
        // Adding an entry to a child set makes this entry its parent, which in turn sets the
        // child's GehoertZu through FixupParentFavorit.
        foreach (Favorit item in e.NewItems)
        {
          item.ParentFavorit = this;
        }
      }
      if (e.OldItems != null)
      {
        foreach (Favorit item in e.OldItems)
        {
          // A removed child is detached only if it still points here, so an entry already moved to
          // another parent is not cut loose from it.
          if (item.ParentFavorit == this)
          {
            item.ParentFavorit = null;
          }
        }
      }
    }
    #endregion
    /// <summary>
    /// Fügt die Entität dem Repository hinzu - Abstract-Verweis des Interface <c>IPocoBase</c>
    /// </summary>
    public override void AddToRepository()
    {
      if (UnitOfWork != null)
      {
        var repo = GetRepository<Favorit>();
        if (repo != null) repo.Add(this);
      }
    }

    /// <summary>
    /// Zusatz-Aktionen beim Löschen durchführen - bspw. UpdateNavProps. Damit werden seltener Sync-Datenprobleme im Zwischenspeicher von Parent- oder Child-Repositories zu lösen sein.
    /// </summary>
    public override void UpdateNavPropsOnDelete()
    {
      base.UpdateNavPropsOnDelete();
      // Detaching from the parent first removes this entry from the parent's loaded child set.
      ParentFavorit = null;
      if (ChildFavoritSetNotNull)
      {
        // The set is copied with ToList because removing while enumerating the live collection
        // would fail; each removal clears the child's parent and key.
        foreach (var deletedobj in ChildFavoritSet.ToList())
        {
          ChildFavoritSet.Remove(deletedobj);
        }
      }
    }

    #region Linked Entities Zu LeentityFavorits I/1M (Favorit), Name: ParentFavorit
    /// <summary>
    /// Diese Methode liefert die Menge der verknüpften Entities - wahlweise nur die Fremdschlüsselverweise oder auch die Sets
    /// </summary>
    public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
    {
      var result = new List<ILinkedEntity>();
      if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
      {
        if (GehoertZu != null)
        {
          result.Add(new LinkedEntity {Entity = ParentFavorit, IsSet = false, Name = "ParentFavorit", Id = GehoertZu, IdName = CFieldGehoertZu});
        }
      }
      if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
      {
        // With skipNullSets false an unloaded child set is loaded from the repository just to list
        // the links.
        if (_childFavoritSet != null || !skipNullSets)
          foreach (var item in ChildFavoritSet)
            result.Add(new LinkedEntity {Entity = item, IsSet = true, Name = "ChildFavoritSet"});
      }
      return result;
    }
    #endregion
  }
}
