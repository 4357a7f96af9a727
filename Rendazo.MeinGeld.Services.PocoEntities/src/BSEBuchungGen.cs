using System;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  //auto generated code, do not edit
  public partial class BSEBuchung : BSEBuchungBase, IBSEBuchungPlain
  {
    #region Field Names

    public const string CFieldBSEBuchungID = "BSEBuchungID";
    public const string CFieldKontoID = "KontoID";
    public const string CFieldEmpfaengerID = "EmpfaengerID";
    public const string CFieldKategorieID = "KategorieID";
    public const string CFieldEmpfaenger = "Empfaenger";
    public const string CFieldDatum = "Datum";
    public const string CFieldBetrag = "Betrag";
    public const string CFieldVerwendung = "Verwendung";
    public const string CFieldArt = "Art";
    public const string CFieldArtID = "ArtID";
    public const string CFieldMwSt = "MwSt";
    public const string CFieldSplittID = "SplittID";
    public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

    #endregion

    #region Id

    public override bool HasId()
    {
      return !this.IsNew || this._bSEBuchungID > 0;
    }

    public override int GetId()
    {
      return this.BSEBuchungID;
    }

    #endregion

    #region Properties & Fields

    private int _bSEBuchungID;
    virtual public int BSEBuchungID
    {
      get
      {
        if (this._bSEBuchungID <= 0 && this.IsNew)
          this._bSEBuchungID = GetNextId(this._bSEBuchungID);
        return this._bSEBuchungID;
      }
      set
      {
        if (this._bSEBuchungID != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldBSEBuchungID);
          this._bSEBuchungID = value;
          OnPropertyChanged(null, CFieldBSEBuchungID);
        }
      }
    }

    private int? _kontoID;
    virtual public int? KontoID
    {
      get { return this._kontoID; }
      set
      {
        try
        {
          this._settingFK = true;
          if (this._kontoID != value)
          {
            this.BeginEdit<BSEBuchung>(CFieldKontoID);
            if (this.Konto != null && this.Konto.KontoID != value)
              this.Konto = null;
            this._kontoID = value;
            OnPropertyChanged(null, CFieldKontoID);
          }
        }
        finally
        {
          this._settingFK = false;
        }
      }
    }

    private int? _empfaengerID;
    virtual public int? EmpfaengerID
    {
      get { return this._empfaengerID; }
      set
      {
        if (this._empfaengerID != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldEmpfaengerID);
          this._empfaengerID = value;
          OnPropertyChanged(null, CFieldEmpfaengerID);
        }
      }
    }

    private int? _kategorieID;
    virtual public int? KategorieID
    {
      get { return this._kategorieID; }
      set
      {
        try
        {
          this._settingFK = true;
          if (this._kategorieID != value)
          {
            this.BeginEdit<BSEBuchung>(CFieldKategorieID);
            if (this.Kategorie != null && this.Kategorie.KategorieID != value)
              this.Kategorie = null;
            this._kategorieID = value;
            OnPropertyChanged(null, CFieldKategorieID);
          }
        }
        finally
        {
          this._settingFK = false;
        }
      }
    }

    private string _empfaenger;
    public const int CEmpfaengerMaxLength = 100;
    virtual public string Empfaenger
    {
      get { return this._empfaenger; }
      set
      {
        if (this._empfaenger != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldEmpfaenger);
          CheckStringLength(this.EmpfaengerMaxLength, ref value, CFieldEmpfaenger);
          this._empfaenger = value;
          OnPropertyChanged(null, CFieldEmpfaenger);
        }
      }
    }
    public int EmpfaengerMaxLength => CEmpfaengerMaxLength;

    public bool SetEmpfaengerSafe(string newContent)
    {
      return SetEmpfaengerSafe(newContent, false);
    }
    public bool SetEmpfaengerSafe(string newContent, bool exceptOnCut)
    {
      bool cutted;
      var temp = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CEmpfaengerMaxLength, out cutted);
      if (cutted && exceptOnCut)
        throw new StringPropertyToLongException() {PropertyName = CFieldEmpfaenger, MaxLength = CEmpfaengerMaxLength};
      this.Empfaenger = temp;
      return cutted;
    }
    private DateTime? _datum;
    virtual public DateTime? Datum
    {
      get { return this._datum; }
      set
      {
        if (this._datum == DateTime.MinValue || this._datum != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldDatum);

          if (value != null)
            if (value < PocoBase.MinPocoDate)
              value = PocoBase.MinPocoDate;
            else if (value > PocoBase.MaxPocoDate)
              value = PocoBase.MaxPocoDate;

          this._datum = value;
          OnPropertyChanged(null, CFieldDatum);
        }
      }
    }

    private decimal? _betrag;
    virtual public decimal? Betrag
    {
      get { return this._betrag; }
      set
      {
        if (this._betrag != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldBetrag);
          this._betrag = value;
          OnPropertyChanged(null, CFieldBetrag);
        }
      }
    }

    private string _verwendung;
    public const int CVerwendungMaxLength = 255;
    virtual public string Verwendung
    {
      get { return this._verwendung; }
      set
      {
        if (this._verwendung != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldVerwendung);
          CheckStringLength(this.VerwendungMaxLength, ref value, CFieldVerwendung);
          this._verwendung = value;
          OnPropertyChanged(null, CFieldVerwendung);
        }
      }
    }
    public int VerwendungMaxLength => CVerwendungMaxLength;

    public bool SetVerwendungSafe(string newContent)
    {
      return SetVerwendungSafe(newContent, false);
    }
    public bool SetVerwendungSafe(string newContent, bool exceptOnCut)
    {
      bool cutted;
      var temp = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CVerwendungMaxLength, out cutted);
      if (cutted && exceptOnCut)
        throw new StringPropertyToLongException() {PropertyName = CFieldVerwendung, MaxLength = CVerwendungMaxLength};
      this.Verwendung = temp;
      return cutted;
    }
    private string _art;
    public const int CArtMaxLength = 30;
    virtual public string Art
    {
      get { return this._art; }
      set
      {
        if (this._art != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldArt);
          CheckStringLength(this.ArtMaxLength, ref value, CFieldArt);
          this._art = value;
          OnPropertyChanged(null, CFieldArt);
        }
      }
    }
    public int ArtMaxLength => CArtMaxLength;

    public bool SetArtSafe(string newContent)
    {
      return SetArtSafe(newContent, false);
    }
    public bool SetArtSafe(string newContent, bool exceptOnCut)
    {
      bool cutted;
      var temp = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CArtMaxLength, out cutted);
      if (cutted && exceptOnCut)
        throw new StringPropertyToLongException() {PropertyName = CFieldArt, MaxLength = CArtMaxLength};
      this.Art = temp;
      return cutted;
    }
    private int? _artID;
    virtual public int? ArtID
    {
      get { return this._artID; }
      set
      {
        if (this._artID != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldArtID);
          this._artID = value;
          OnPropertyChanged(null, CFieldArtID);
        }
      }
    }

    private decimal? _mwSt;
    virtual public decimal? MwSt
    {
      get { return this._mwSt; }
      set
      {
        if (this._mwSt != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldMwSt);
          this._mwSt = value;
          OnPropertyChanged(null, CFieldMwSt);
        }
      }
    }

    private int? _splittID;
    virtual public int? SplittID
    {
      get { return this._splittID; }
      set
      {
        if (this._splittID != value)
        {
          this.BeginEdit<BSEBuchung>(CFieldSplittID);
          this._splittID = value;
          OnPropertyChanged(null, CFieldSplittID);
        }
      }
    }

    private byte[] _sSMA_TimeStamp;
    virtual public byte[] SSMA_TimeStamp
    {
      get { return this._sSMA_TimeStamp; }
      set
      {
        if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(this._sSMA_TimeStamp, value))
        {
          this.BeginEdit<BSEBuchung>(CFieldSSMA_TimeStamp);
          this._sSMA_TimeStamp = value;
          OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }

    #endregion

    #region COMPASS

    protected override PocoBase CreatePoco()
    {
      return new BSEBuchung();
    }

    public override void RestorePocoState()
    {
      base.RestorePocoState();
      _kategorie = null;
      _konto = null;
    }

    protected override ulong GetRowVersion()
    {
      return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
    }

    protected override void SetRowVersion(ulong rowVersion)
    {
      this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
    }

    public override void ResetDependendSets()
    {
      base.ResetDependendSets();
      this.Kategorie?.ResetBSEBuchungSet();
      this.Konto?.ResetBSEBuchungSet();
    }


    public override void CopyTo(IPocoBase destination)
    {
      var dest = destination as BSEBuchung;
      if (!(destination is BSEBuchung))
      {
        throw new InvalidCastException();
      }
      dest._bSEBuchungID = this._bSEBuchungID;
      dest._kontoID = this._kontoID;
      dest._empfaengerID = this._empfaengerID;
      dest._kategorieID = this._kategorieID;
      dest._empfaenger = this._empfaenger;
      dest._datum = this._datum;
      dest._betrag = this._betrag;
      dest._verwendung = this._verwendung;
      dest._art = this._art;
      dest._artID = this._artID;
      dest._mwSt = this._mwSt;
      dest._splittID = this._splittID;
      dest._sSMA_TimeStamp = this._sSMA_TimeStamp;
    }

    #endregion

    #region Reader

    public static int IdxBSEBuchungID { get; private set; }
    public static int IdxKontoID { get; private set; }
    public static int IdxEmpfaengerID { get; private set; }
    public static int IdxKategorieID { get; private set; }
    public static int IdxEmpfaenger { get; private set; }
    public static int IdxDatum { get; private set; }
    public static int IdxBetrag { get; private set; }
    public static int IdxVerwendung { get; private set; }
    public static int IdxArt { get; private set; }
    public static int IdxArtID { get; private set; }
    public static int IdxMwSt { get; private set; }
    public static int IdxSplittID { get; private set; }
    public static int IdxSSMA_TimeStamp { get; private set; }
    public static Dictionary<string, int> CFieldIdxDict { get; private set; }

    protected override Dictionary<string, int> GetFieldIdxDict()
    {
      return CFieldIdxDict;
    }

    protected override void InitFieldIdxDict(DbDataReader reader)
    {
      if (CFieldIdxDict != null)
        return;

      if (reader == null)
        throw new ArgumentNullException(nameof(reader));

      CleanupList.Add(new PocoClassCleanup(() =>
      {
        CFieldIdxDict = null;
      }));

      CFieldIdxDict = new Dictionary<string, int>();
      IdxBSEBuchungID = reader.GetOrdinal(CFieldBSEBuchungID);
      CFieldIdxDict.Add(CFieldBSEBuchungID, IdxBSEBuchungID);
      IdxKontoID = reader.GetOrdinal(CFieldKontoID);
      CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
      IdxEmpfaengerID = reader.GetOrdinal(CFieldEmpfaengerID);
      CFieldIdxDict.Add(CFieldEmpfaengerID, IdxEmpfaengerID);
      IdxKategorieID = reader.GetOrdinal(CFieldKategorieID);
      CFieldIdxDict.Add(CFieldKategorieID, IdxKategorieID);
      IdxEmpfaenger = reader.GetOrdinal(CFieldEmpfaenger);
      CFieldIdxDict.Add(CFieldEmpfaenger, IdxEmpfaenger);
      IdxDatum = reader.GetOrdinal(CFieldDatum);
      CFieldIdxDict.Add(CFieldDatum, IdxDatum);
      IdxBetrag = reader.GetOrdinal(CFieldBetrag);
      CFieldIdxDict.Add(CFieldBetrag, IdxBetrag);
      IdxVerwendung = reader.GetOrdinal(CFieldVerwendung);
      CFieldIdxDict.Add(CFieldVerwendung, IdxVerwendung);
      IdxArt = reader.GetOrdinal(CFieldArt);
      CFieldIdxDict.Add(CFieldArt, IdxArt);
      IdxArtID = reader.GetOrdinal(CFieldArtID);
      CFieldIdxDict.Add(CFieldArtID, IdxArtID);
      IdxMwSt = reader.GetOrdinal(CFieldMwSt);
      CFieldIdxDict.Add(CFieldMwSt, IdxMwSt);
      IdxSplittID = reader.GetOrdinal(CFieldSplittID);
      CFieldIdxDict.Add(CFieldSplittID, IdxSplittID);
      IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
      CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
    }

    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      if (CFieldIdxDict == null)
        InitFieldIdxDict(reader);

      var pDatReader = new PocoDataReader(reader);
      pDatReader.SetValue(ref _bSEBuchungID, IdxBSEBuchungID);
      pDatReader.SetValue(ref _kontoID, IdxKontoID);
      pDatReader.SetValue(ref _empfaengerID, IdxEmpfaengerID);
      pDatReader.SetValue(ref _kategorieID, IdxKategorieID);
      pDatReader.SetValue(ref _empfaenger, IdxEmpfaenger);
      pDatReader.SetValue(ref _datum, IdxDatum);
      pDatReader.SetValue(ref _betrag, IdxBetrag);
      pDatReader.SetValue(ref _verwendung, IdxVerwendung);
      pDatReader.SetValue(ref _art, IdxArt);
      pDatReader.SetValue(ref _artID, IdxArtID);
      pDatReader.SetValue(ref _mwSt, IdxMwSt);
      pDatReader.SetValue(ref _splittID, IdxSplittID);
      pDatReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
    }

    #endregion
    #region Navigation Properties

    #region Kategorie

    protected Kategorie _kategorie;
    virtual public Kategorie Kategorie
    {
      get
      {
        if (!this.lockKategorie && this.UnitOfWork != null)
        {
          if (_kategorie != null && _kategorie.KategorieID == KategorieID)
          {
            // value exist, do nothing
          }
          else if (KategorieID == null)
          {
            _kategorie = null;
          }
          else
          {
            var id = KategorieID ?? 0;

          _kategorie = this.GetRepository<Kategorie>().GetById(id);
          }
        }

          return _kategorie;
      }
      set
      {
        var previousValue = this.Kategorie;
        if(previousValue != value)
        {
          this.lockKategorie = true;
          try
          {
            this.BeginEdit<BSEBuchung>("");
            _kategorie = value;
            FixupKategorie(previousValue);
            OnPropertyChanged(null, "Kategorie");
          }
          finally
          {
            this.lockKategorie = false;
          }
        }
      }
    }
    private bool lockKategorie;

    #endregion

    #region Konto

    protected Konto _konto;
    virtual public Konto Konto
    {
      get
      {
        if (!this.lockKonto && this.UnitOfWork != null)
        {
          if (_konto != null && _konto.KontoID == KontoID)
          {
            // value exist, do nothing
          }
          else if (KontoID == null)
          {
            _konto = null;
          }
          else
          {
            var id = KontoID ?? 0;

          _konto = this.GetRepository<Konto>().GetById(id);
          }
        }

          return _konto;
      }
      set
      {
        var previousValue = this.Konto;
        if(previousValue != value)
        {
          this.lockKonto = true;
          try
          {
            this.BeginEdit<BSEBuchung>("");
            _konto = value;
            FixupKonto(previousValue);
            OnPropertyChanged(null, "Konto");
          }
          finally
          {
            this.lockKonto = false;
          }
        }
      }
    }
    private bool lockKonto;

    #endregion

    #region Fixup

    private bool _settingFK;

    protected void FixupKategorie(Kategorie previousValue)
    {
      if (previousValue != null && previousValue.BSEBuchungSetNotNull)
      {
        previousValue.BSEBuchungSet.Remove(this);
      }

      if (Kategorie != null)
      {
        Kategorie.BSEBuchungSet.Add(this);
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

    protected void FixupKonto(Konto previousValue)
    {
      if (previousValue != null && previousValue.BSEBuchungSetNotNull)
      {
        previousValue.BSEBuchungSet.Remove(this);
      }

      if (Konto != null)
      {
        Konto.BSEBuchungSet.Add(this);
        if (KontoID != Konto.KontoID)
        {
          KontoID = Konto.KontoID;
        }
      }
      else if (!_settingFK)
      {
        KontoID = null;
      }
    }

    #endregion

    #region AddToRepository

    public override void AddToRepository()
    {
      if (this.UnitOfWork != null)
      {
        var eRepository = this.GetRepository<BSEBuchung>();
        eRepository?.Add(this);
      }
    }

    #endregion

    #region ResetSet

    #endregion

    #region Cascade Delete

    public override void UpdateNavPropsOnDelete()
    {
      base.UpdateNavPropsOnDelete();
        this.Kategorie = null;
        this.Konto = null;
    }

    #endregion

    #region Linked Entities

    public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
    {
      var list = new List<ILinkedEntity>();

      if(type == LinkedEntityType.All || type == LinkedEntityType.Parents)
      {
        if (this.KategorieID != null)
          list.Add(new LinkedEntity
          {
            Entity = this.Kategorie,
            IsSet = false,
            Name = "Kategorie",
            Id = this.KategorieID,
            IdName = CFieldKategorieID
          });

        if (this.KontoID != null)
          list.Add(new LinkedEntity
          {
            Entity = this.Konto,
            IsSet = false,
            Name = "Konto",
            Id = this.KontoID,
            IdName = CFieldKontoID
          });
      }

      return list;
    }

    #endregion

    #endregion
  }
}
