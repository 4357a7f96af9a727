namespace Rendazo.MeinGeld.Services.PocoEntities
{
  using System;
  using System.Data.Common;

  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Serialization;
  using System.Collections; // needed for structural equality
  using Rendazo.MeinGeld.LetsTrade.Constanten;

  #region using
  using DatabaseAccess.UnitOfWorkInterfaces;
  using Utils.Classes;
  using Utils.Interfaces;

  #endregion using

  #region POCO

  /// <summary>class that represents table Kategorie.</summary>
  public partial class Kategorie : KategorieBase, ITrieCodeNode, IKategoriePlain
  {
    public string UstKennzahl
    {
      get
      {
        // An explicit Kennzahl always wins over the name. The name is parsed only when Kennzahl is
        // null or empty and a name exists. Otherwise Kennzahl is returned unchanged, which can be
        // null.
        if (string.IsNullOrEmpty(Kennzahl) && !string.IsNullOrEmpty(Kategoriename))
        {
          // Only "(KZ" is searched for, case-insensitive, and everything after it is kept. For a
          // Kategoriename of "Umsatz (KZ 81)", Substring(pos + 3) gives " 81)", Trim gives "81)"
          // and TrimEnd gives "81".
          var pos = Kategoriename.IndexOf("(KZ", StringComparison.OrdinalIgnoreCase);
          // When the name has no "(KZ" marker, the result is an empty string, not null.
          if (pos < 0)
            return string.Empty;
          // TrimEnd removes every trailing ')', so the text "(KZ 81))" also yields "81". Text
          // after the closing bracket is kept, because the substring runs to the end of the name.
          return Kategoriename.Substring(pos + 3).Trim().TrimEnd(')');
        }
        return Kennzahl;
      }
    }

    #region AllowIdZero Manipulation
    public bool AllowIdZero { get; set; }

    protected override int GetNextId(int defaultValue)
    {
      // When a new entity has AllowIdZero set and its key is still 0, the key stays 0 instead of
      // being generated. This is the only path by which a new Kategorie can keep the id 0.
      if ((IsNew) && (AllowIdZero) && (_kategorieID == 0))
      {
        return _kategorieID;
      }
      return base.GetNextId(defaultValue);
    }

    protected override void DoAfterSave(IStateInfo stateInfo)
    {
      // The flag is cleared once a save finishes, so a later new state of this instance gets a
      // generated key again rather than 0.
      AllowIdZero = false;
      // call parent after!
      base.DoAfterSave(stateInfo);
    }
    #endregion
    #region Parent Child Einheimische Logik
    public bool IsChildOf(Kategorie parent)
    {
      if (parent == null)
        return false;
      // Direct children are checked first, so a match one level down needs no recursion.
      var res = parent.ChildKategorieSet.Contains(this);
      if (res)
        return true;
      // For each child of parent, this asks whether this is a descendant of that child. The search
      // is depth-first through ChildKategorieSet, so its depth follows the depth of the tree.
      return parent.ChildKategorieSet.Any(_ => IsChildOf(_));
    }

    public bool IsParentOf(Kategorie child)
    {
      // A null child gives false. This is the mirror image of IsChildOf.
      return child?.IsChildOf(this) ?? false;
    }
    #endregion

    /// <summary>
    ///   Gets a value indicating whether the object has an id.
    /// </summary>
    /// <returns>
    ///   The <see cref="bool"/>.
    /// </returns>
    public override bool HasId()
    {
      // The field is read directly rather than through KategorieID, so asking HasId never triggers
      // key generation. A saved entity counts as having an id even when its key is 0. A new one
      // counts only when its key is positive.
      return (!IsNew) || (_kategorieID > 0);
    }

    public override int GetId()
    {
      return KategorieID;
    }

    #region Basisentity


    /// <summary>Attribute _kategorieID corresponding to field KategorieID.</summary>

    /// <summary>Gets or sets the value of field KategorieID in attribute _kategorieID.</summary>
    /// <value>Integer value.</value>
    public virtual int KategorieID
    {
      get
      {
        // The key is generated lazily, on the first read of a new entity whose key is 0 or
        // negative. With AllowIdZero set, GetNextId hands back 0, so the key stays 0 and this
        // branch runs again on every read until the entity is saved.
        if ((_kategorieID <= 0) && IsNew)
        {
          // init KatID
          _kategorieID = GetNextId(_kategorieID);
        }
        return _kategorieID;
      }
      set
      {
        if (!_kategorieID.Equals(value))
        {
          // BeginEdit runs before the field is assigned, so the edit snapshot holds the old key.
          // Setting the value it already has is a no-op and starts no edit.
          BeginEdit<Kategorie>(CFieldKategorieID);
          _kategorieID = value;
          OnPropertyChanged(null, CFieldKategorieID);
        }
      }
    }
    #endregion Basisentity

    /// <summary>Attribute _sortierID corresponding to field SortierID.</summary>

    /// <summary>Gets or sets the value of field SortierID in attribute _sortierID.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? SortierID
    {
      get
      {
        return _sortierID;
      }
      set
      {
        try
        {
          // _settingFK stays true for the whole key change, including the clearing of the
          // navigation property below. The finally block resets it even if BeginEdit, the
          // navigation setter or a change handler throws.
          _settingFK = true;
          if (!_sortierID.Equals(value))
          {
            BeginEdit<Kategorie>(CFieldSortierID);
            // set definining entity to null if the key changes
            if (ParentKategorie != null)
              if (ParentKategorie.KategorieID != value)
                ParentKategorie = null;
            _sortierID = value;
            OnPropertyChanged(null, CFieldSortierID);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }
    /// <summary>Attribute _baumID corresponding to field BaumID.</summary>

    /// <summary>Gets or sets the value of field BaumID in attribute _baumID.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? BaumID
    {
      get
      {
        return _baumID;
      }
      set
      {
        try
        {
          _settingFK = true;
          if (!_baumID.Equals(value))
          {
            BeginEdit<Kategorie>(CFieldBaumID);
            // set definining entity to null if the key changes
            if (Baum != null)
              if (Baum.BaumID != value)
                Baum = null;
            _baumID = value;
            OnPropertyChanged(null, CFieldBaumID);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }
    /// <summary>Attribute _kategoriename corresponding to field Kategoriename.</summary>

    /// <summary>Gets or sets the value of field Kategoriename in attribute _kategoriename.</summary>
    /// <value>String value.</value>
    public virtual string Kategoriename
    {
      get
      {
        return _kategoriename;
      }
      set
      {
        // The equality check runs on the untruncated value, so assigning an over-long string that
        // would cut to the current value still starts an edit.
        if (_kategoriename != value)
        {
          BeginEdit<Kategorie>(CFieldKategoriename);
          // CheckStringLength gets value by ref and may replace it before it is stored. What
          // happens on overflow is decided there, not in this setter.
          CheckStringLength(KategorienameMaxLength, ref value, CFieldKategoriename);
          _kategoriename = value;
          OnPropertyChanged(null, CFieldKategoriename);
        }
      }
    }

    /// <summary>Gets the maximum allowed length for column Kategoriename</summary>
    /// <returns>Maximum allowed string length</returns>
    public int KategorienameMaxLength
    {
      get { return CKategorienameMaxLength; }
    }

    /// <summary>
    ///   Assigns a new value to property Kategoriename while checking if the
    ///   assigned string is not to long; is therefore safe.
    /// </summary>
    /// <param name="newContent">Assigned string.</param>
    /// <returns>True if string was cuted.</returns>
    public bool SetKategorienameSafe(string newContent)
    {
      return SetKategorienameSafe(newContent, false);
    }

    /// <summary>
    /// Assigns a new value to property Kategoriename while checking if the
    ///   assigned string is not to long; is therefore safe.
    /// </summary>
    /// <param name="newContent">Assigned string.</param>
    /// <param name="exceptOnCut">If string was cut then throw exception</param>
    /// <returns>True if string was cuted.</returns>
    /// <exception cref="StringPropertyToLongException">Thrown if exceptOnCut and string was cut</exception>
    public bool SetKategorienameSafe(string newContent, bool exceptOnCut)
    {
      bool stringWasCut;
      // The text is cut to CKategorienameMaxLength before anything is assigned. When exceptOnCut
      // is true and a cut happened, the exception leaves Kategoriename unchanged.
      var newValue = Utils.CutStringToLength(newContent, CKategorienameMaxLength, out stringWasCut);
      if (stringWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException
        {
          PropertyName = nameof(Kategoriename),
          MaxLength = CKategorienameMaxLength
        };
      }
      // The value goes through the property setter, so edit tracking and change notification still
      // apply. The return value reports only whether text was lost.
      Kategoriename = newValue;
      return stringWasCut;
    }

    /// <summary>Attribute _kategoriebezeichnung corresponding to field Kategoriebezeichnung.</summary>

    /// <summary>
    ///   Gets or sets the value of field Kategoriebezeichnung in attribute
    ///   _kategoriebezeichnung.
    /// </summary>
    /// <value>String value.</value>
    public virtual string Kategoriebezeichnung
    {
      get
      {
        return _kategoriebezeichnung;
      }
      set
      {
        if (_kategoriebezeichnung != value)
        {
          BeginEdit<Kategorie>(CFieldKategoriebezeichnung);
          CheckStringLength(KategoriebezeichnungMaxLength, ref value, CFieldKategoriebezeichnung);
          _kategoriebezeichnung = value;
          OnPropertyChanged(null, CFieldKategoriebezeichnung);
        }
      }
    }

    /// <summary>Gets the maximum allowed length for column Kategoriebezeichnung</summary>
    /// <returns>Maximum allowed string length</returns>
    public int KategoriebezeichnungMaxLength
    {
      get { return CKategoriebezeichnungMaxLength; }
    }

    /// <summary>
    ///   Assigns a new value to property Kategoriebezeichnung while checking if the
    ///   assigned string is not to long; is therefore safe.
    /// </summary>
    /// <param name="newContent">Assigned string.</param>
    /// <returns>True if string was cuted.</returns>
    public bool SetKategoriebezeichnungSafe(string newContent)
    {
      return SetKategoriebezeichnungSafe(newContent, false);
    }

    /// <summary>
    /// Assigns a new value to property Kategoriebezeichnung while checking if the
    ///   assigned string is not to long; is therefore safe.
    /// </summary>
    /// <param name="newContent">Assigned string.</param>
    /// <param name="exceptOnCut">If string was cut then throw exception</param>
    /// <returns>True if string was cuted.</returns>
    /// <exception cref="StringPropertyToLongException">Thrown if exceptOnCut and string was cut</exception>
    public bool SetKategoriebezeichnungSafe(string newContent, bool exceptOnCut)
    {
      bool stringWasCut;
      // The same rule applies as for Kategoriename: the cut comes first, and an exception leaves
      // the old value in place.
      var newValue = Utils.CutStringToLength(newContent, CKategoriebezeichnungMaxLength, out stringWasCut);
      if (stringWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException
        {
          PropertyName = nameof(Kategoriebezeichnung),
          MaxLength = CKategoriebezeichnungMaxLength
        };
      }
      Kategoriebezeichnung = newValue;
      return stringWasCut;
    }

    /// <summary>Attribute _kategorieIDBaum2 corresponding to field KategorieIDBaum2.</summary>

    /// <summary>
    ///   Gets or sets the value of field KategorieIDBaum2 in attribute _kategorieIDBaum2.
    /// </summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? KategorieIDBaum2
    {
      get
      {
        return _kategorieIDBaum2;
      }
      set
      {
        try
        {
          _settingFK = true;
          if (!_kategorieIDBaum2.Equals(value))
          {
            BeginEdit<Kategorie>(CFieldKategorieIDBaum2);
            // set definining entity to null if the key changes
            if (KategorieBaum2 != null)
              if (KategorieBaum2.KategorieID != value)
                KategorieBaum2 = null;
            _kategorieIDBaum2 = value;
            OnPropertyChanged(null, CFieldKategorieIDBaum2);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }
    /// <summary>Attribute _kategorieIDBaum3 corresponding to field KategorieIDBaum3.</summary>

    /// <summary>
    ///   Gets or sets the value of field KategorieIDBaum3 in attribute _kategorieIDBaum3.
    /// </summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? KategorieIDBaum3
    {
      get
      {
        return _kategorieIDBaum3;
      }
      set
      {
        try
        {
          _settingFK = true;
          if (!_kategorieIDBaum3.Equals(value))
          {
            BeginEdit<Kategorie>(CFieldKategorieIDBaum3);
            // set definining entity to null if the key changes
            if (KategorieBaum3 != null)
              if (KategorieBaum3.KategorieID != value)
                KategorieBaum3 = null;
            _kategorieIDBaum3 = value;
            OnPropertyChanged(null, CFieldKategorieIDBaum3);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }
    /// <summary>Attribute _kategorieIDBaum4 corresponding to field KategorieIDBaum4.</summary>

    /// <summary>
    ///   Gets or sets the value of field KategorieIDBaum4 in attribute _kategorieIDBaum4.
    /// </summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? KategorieIDBaum4
    {
      get
      {
        return _kategorieIDBaum4;
      }
      set
      {
        try
        {
          _settingFK = true;
          if (!_kategorieIDBaum4.Equals(value))
          {
            BeginEdit<Kategorie>(CFieldKategorieIDBaum4);
            // set definining entity to null if the key changes
            if (KategorieBaum4 != null)
              if (KategorieBaum4.KategorieID != value)
                KategorieBaum4 = null;
            _kategorieIDBaum4 = value;
            OnPropertyChanged(null, CFieldKategorieIDBaum4);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }
    /// <summary>Attribute _kategorieIDBaum5 corresponding to field KategorieIDBaum5.</summary>

    /// <summary>
    ///   Gets or sets the value of field KategorieIDBaum5 in attribute _kategorieIDBaum5.
    /// </summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? KategorieIDBaum5
    {
      get
      {
        return _kategorieIDBaum5;
      }
      set
      {
        try
        {
          _settingFK = true;
          if (!_kategorieIDBaum5.Equals(value))
          {
            BeginEdit<Kategorie>(CFieldKategorieIDBaum5);
            // set definining entity to null if the key changes
            if (KategorieBaum5 != null)
              if (KategorieBaum5.KategorieID != value)
                KategorieBaum5 = null;
            _kategorieIDBaum5 = value;
            OnPropertyChanged(null, CFieldKategorieIDBaum5);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }
    /// <summary>Attribute _mwstSatz corresponding to field MwstSatz.</summary>

    /// <summary>Gets or sets the value of field MwstSatz in attribute _mwstSatz.</summary>
    /// <value>Decimal value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual decimal? MwstSatz
    {
      get
      {
        return _mwstSatz;
      }
      set
      {
        if (!_mwstSatz.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldMwstSatz);
          _mwstSatz = value;
          OnPropertyChanged(null, CFieldMwstSatz);
        }
      }
    }
    /// <summary>Attribute _zeitraumMonat corresponding to field ZeitraumMonat.</summary>

    /// <summary>Gets or sets the value of field ZeitraumMonat in attribute _zeitraumMonat.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? ZeitraumMonat
    {
      get
      {
        return _zeitraumMonat;
      }
      set
      {
        if (!_zeitraumMonat.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldZeitraumMonat);
          _zeitraumMonat = value;
          OnPropertyChanged(null, CFieldZeitraumMonat);
        }
      }
    }
    /// <summary>Attribute _vorzeichen corresponding to field Vorzeichen.</summary>

    /// <summary>Gets or sets the value of field Vorzeichen in attribute _vorzeichen.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? Vorzeichen
    {
      get
      {
        return _vorzeichen;
      }
      set
      {
        if (!_vorzeichen.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldVorzeichen);
          _vorzeichen = value;
          OnPropertyChanged(null, CFieldVorzeichen);
        }
      }
    }
    /// <summary>Attribute _startseite corresponding to field Startseite.</summary>

    /// <summary>Gets or sets the value of field Startseite in attribute _startseite.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? Startseite
    {
      get
      {
        return _startseite;
      }
      set
      {
        if (!_startseite.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldStartseite);
          _startseite = value;
          OnPropertyChanged(null, CFieldStartseite);
        }
      }
    }
    /// <summary>Attribute _fahrzeugID corresponding to field FahrzeugID.</summary>

    /// <summary>Gets or sets the value of field FahrzeugID in attribute _fahrzeugID.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? FahrzeugID
    {
      get
      {
        return _fahrzeugID;
      }
      set
      {
        if (!_fahrzeugID.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldFahrzeugID);
          _fahrzeugID = value;
          OnPropertyChanged(null, CFieldFahrzeugID);
        }
      }
    }
    /// <summary>Attribute _verbraucherID corresponding to field VerbraucherID.</summary>

    /// <summary>Gets or sets the value of field VerbraucherID in attribute _verbraucherID.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? VerbraucherID
    {
      get
      {
        return _verbraucherID;
      }
      set
      {
        if (!_verbraucherID.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldVerbraucherID);
          _verbraucherID = value;
          OnPropertyChanged(null, CFieldVerbraucherID);
        }
      }
    }
    /// <summary>Attribute _kennzahl corresponding to field Kennzahl.</summary>

    /// <summary>Gets or sets the value of field Kennzahl in attribute _kennzahl.</summary>
    /// <value>String value.</value>
    public virtual string Kennzahl
    {
      get
      {
        return _kennzahl;
      }
      set
      {
        if (_kennzahl != value)
        {
          BeginEdit<Kategorie>(CFieldKennzahl);
          CheckStringLength(KennzahlMaxLength, ref value, CFieldKennzahl);
          _kennzahl = value;
          OnPropertyChanged(null, CFieldKennzahl);
        }
      }
    }

    /// <summary>Gets the maximum allowed length for column Kennzahl</summary>
    /// <returns>Maximum allowed string length</returns>
    public int KennzahlMaxLength
    {
      get { return CKennzahlMaxLength; }
    }

    /// <summary>
    ///   Assigns a new value to property Kennzahl while checking if the
    ///   assigned string is not to long; is therefore safe.
    /// </summary>
    /// <param name="newContent">Assigned string.</param>
    /// <returns>True if string was cuted.</returns>
    public bool SetKennzahlSafe(string newContent)
    {
      return SetKennzahlSafe(newContent, false);
    }

    /// <summary>
    /// Assigns a new value to property Kennzahl while checking if the
    ///   assigned string is not to long; is therefore safe.
    /// </summary>
    /// <param name="newContent">Assigned string.</param>
    /// <param name="exceptOnCut">If string was cut then throw exception</param>
    /// <returns>True if string was cuted.</returns>
    /// <exception cref="StringPropertyToLongException">Thrown if exceptOnCut and string was cut</exception>
    public bool SetKennzahlSafe(string newContent, bool exceptOnCut)
    {
      bool stringWasCut;
      // The same rule applies: the text is cut to CKennzahlMaxLength, and with exceptOnCut set, an
      // over-long value throws before Kennzahl changes. A non-empty Kennzahl also switches
      // UstKennzahl away from parsing the name.
      var newValue = Utils.CutStringToLength(newContent, CKennzahlMaxLength, out stringWasCut);
      if (stringWasCut && exceptOnCut)
      {
        throw new StringPropertyToLongException
        {
          PropertyName = nameof(Kennzahl),
          MaxLength = CKennzahlMaxLength
        };
      }
      Kennzahl = newValue;
      return stringWasCut;
    }

    /// <summary>Attribute _folge corresponding to field Folge.</summary>

    /// <summary>Gets or sets the value of field Folge in attribute _folge.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? Folge
    {
      get
      {
        return _folge;
      }
      set
      {
        if (!_folge.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldFolge);
          _folge = value;
          OnPropertyChanged(null, CFieldFolge);
        }
      }
    }
    /// <summary>Attribute _ident corresponding to field Ident.</summary>

    /// <summary>Gets or sets the value of field Ident in attribute _ident.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? Ident
    {
      get
      {
        return _ident;
      }
      set
      {
        if (!_ident.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldIdent);
          _ident = value;
          OnPropertyChanged(null, CFieldIdent);
        }
      }
    }
    /// <summary>Attribute _tC_LeftID corresponding to field TC_LeftID.</summary>

    /// <summary>Gets or sets the value of field TC_LeftID in attribute _tC_LeftID.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? TC_LeftID
    {
      get
      {
        return _tC_LeftID;
      }
      set
      {
        if (!_tC_LeftID.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldTC_LeftID);
          _tC_LeftID = value;
          OnPropertyChanged(null, CFieldTC_LeftID);
        }
      }
    }
    /// <summary>Attribute _tC_RightID corresponding to field TC_RightID.</summary>

    /// <summary>Gets or sets the value of field TC_RightID in attribute _tC_RightID.</summary>
    /// <value>Integer value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual int? TC_RightID
    {
      get
      {
        return _tC_RightID;
      }
      set
      {
        if (!_tC_RightID.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldTC_RightID);
          _tC_RightID = value;
          OnPropertyChanged(null, CFieldTC_RightID);
        }
      }
    }
    /// <summary>Attribute _sSMA_TimeStamp corresponding to field SSMA_TimeStamp.</summary>

    /// <summary>Gets or sets the value of field SSMA_TimeStamp in attribute _sSMA_TimeStamp.</summary>
    /// <value>Byte array value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual byte[] SSMA_TimeStamp
    {
      get
      {
        return _sSMA_TimeStamp;
      }
      set
      {
        // The bytes are compared, not the array references. A freshly loaded array with the same
        // content therefore starts no edit, while any change of a byte does.
        if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
        {
          BeginEdit<Kategorie>(CFieldSSMA_TimeStamp);
          // The array is stored by reference, so later changes to the caller's array also change
          // this field without tracking.
          _sSMA_TimeStamp = value;
          OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }
    /// <summary>Attribute _steuerRelevant corresponding to field SteuerRelevant.</summary>

    /// <summary>Gets or sets the value of field SteuerRelevant in attribute _steuerRelevant.</summary>
    /// <value>bool value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual bool? SteuerRelevant
    {
      get
      {
        return _steuerRelevant;
      }
      set
      {
        if (!_steuerRelevant.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldSteuerRelevant);
          _steuerRelevant = value;
          OnPropertyChanged(null, CFieldSteuerRelevant);
        }
      }
    }
    /// <summary>Attribute _inaktiv corresponding to field Inaktiv.</summary>

    /// <summary>Gets or sets the value of field Inaktiv in attribute _inaktiv.</summary>
    /// <value>bool value.</value>
    /// <remarks>Can be null if database field allows nulls.</remarks>
    public virtual bool? Inaktiv
    {
      get
      {
        return _inaktiv;
      }
      set
      {
        if (!_inaktiv.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldInaktiv);
          _inaktiv = value;
          OnPropertyChanged(null, CFieldInaktiv);
        }
      }
    }
    /// <summary>Attribute _fixkosten corresponding to field Fixkosten.</summary>

    /// <summary>Gets or sets the value of field Fixkosten in attribute _fixkosten.</summary>
    /// <value>bool value.</value>
    public virtual bool Fixkosten
    {
      get
      {
        return _fixkosten;
      }
      set
      {
        // This flag is not nullable, unlike SteuerRelevant and Inaktiv, so it always holds true or
        // false.
        if (!_fixkosten.Equals(value))
        {
          BeginEdit<Kategorie>(CFieldFixkosten);
          _fixkosten = value;
          OnPropertyChanged(null, CFieldFixkosten);
        }
      }
    }
    /// <summary>
    ///   Factory method that creates a new instance
    ///   of this class.
    /// </summary>
    /// <returns>the newly created instance</returns>
    protected override PocoBase CreatePoco()
    {
      return new Kategorie();
    }

    /// <summary>
    /// Resets the internal state of the poco as if it was never saved. 
    /// Overwrite in subclasses to handle state fields.
    /// </summary>
    public override void RestorePocoState()
    {
      // The base state is reset first. Then every cached navigation entity and related list is
      // dropped, so each one is fetched again on its next access instead of keeping data from the
      // earlier saved state.
      base.RestorePocoState();
      _baum = null;
      _bSEBuchungSet = null;
      _buchungMitKategorie1Set = null;
      _buchungMitKategorie2Set = null;
      _buchungMitKategorie3Set = null;
      _buchungMitKategorie4Set = null;
      _buchungMitKategorie5Set = null;
      _gehaltsrechnerAVKatSet = null;
      _gehaltsrechnerBruttoKatSet = null;
      _gehaltsrechnerKirchenSteuerKatSet = null;
      _gehaltsrechnerKVKatSet = null;
      _gehaltsrechnerLohnsteuerKatSet = null;
      _gehaltsrechnerNettoKatSet = null;
      _gehaltsrechnerPVKatSet = null;
      _gehaltsrechnerRVKatSet = null;
      _gehaltsrechnerSoliZuschlagKatSet = null;
      _kategorieMitBaum2Set = null;
      _kategorieBaum2 = null;
      _kategorieMitBaum3Set = null;
      _kategorieBaum3 = null;
      _kategorieMitBaum4Set = null;
      _kategorieBaum4 = null;
      _kategorieMitBaum5Set = null;
      _kategorieBaum5 = null;
      _childKategorieSet = null;
      _parentKategorie = null;
      _kontoTilgungskategorieSet = null;
      _kontoZinskategorieSet = null;
      _terminMitKategorie1Set = null;
      _terminMitKategorie2Set = null;
      _terminMitKategorie3Set = null;
      _terminMitKategorie4Set = null;
      _terminMitKategorie5Set = null;
      _budgetZuordnungSet = null;
      _autoKatMappingSet = null;
    }

    /// <summary>
    /// extending 3 step caching mechanism 
    /// </summary>
    /// <returns>The SSMA_TimeStamp field as a ulong</returns>
    protected override ulong GetRowVersion()
    {
      // The row version used by the caching in the base class comes from SSMA_TimeStamp. Reading
      // it does not change the entity.
      return ConvertByteArrayToUInt64(SSMA_TimeStamp);
    }

    /// <summary>
    /// extending 3 step caching mechanism 
    /// </summary>
    protected override void SetRowVersion(ulong rowVersion)
    {
      // The value is written through the property, so a differing row version starts an edit and
      // raises change notification. An equal one does nothing.
      SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
    }

    /// <summary>
    /// removes dependend sets and sets to null so they get refreshed on access.
    /// override in classes using this techique to reset the 
    /// dependent collections.
    /// </summary>
    public override void ResetDependendSets()
    {
      // Each parent that is currently set is told to drop its cached child list, the list in which
      // this Kategorie appears. That list is then rebuilt when next used. Parents that are null
      // are skipped.
      base.ResetDependendSets();
      var parent0 = Baum;
      if (parent0 != null)
        parent0.ResetKategorieSet();
      var parent1 = KategorieBaum2;
      if (parent1 != null)
        parent1.ResetKategorieMitBaum2Set();
      var parent2 = KategorieBaum3;
      if (parent2 != null)
        parent2.ResetKategorieMitBaum3Set();
      var parent3 = KategorieBaum4;
      if (parent3 != null)
        parent3.ResetKategorieMitBaum4Set();
      var parent4 = KategorieBaum5;
      if (parent4 != null)
        parent4.ResetKategorieMitBaum5Set();
      // ParentKategorie is the parent behind SortierID, so its ChildKategorieSet is the list that
      // IsChildOf and IsParentOf walk.
      var parent5 = ParentKategorie;
      if (parent5 != null)
        parent5.ResetChildKategorieSet();
    }

#region Metadata

      /// <summary>To support partial POCO classes - allows to CopyTo < T >the values of an instance of T
    /// to another instance of type T. Implemented in a partial class.</summary>
    /// <param name="destination">The destination POCO Kategorie must be of type Kategorie.</param>
    /// <exception cref="InvalidCastException">Thrown if the destination object is not of type Kategorie</exception>
    public override void CopyTo(IPocoBase destination)
    {
      // A destination that is null or of another type fails the check below and throws
      // InvalidCastException before anything is written.
      Kategorie typedDestination = destination as Kategorie;
      if (!(destination is Kategorie))
      {
        throw new InvalidCastException();
      }
      // Only the column fields are copied, and they bypass the setters. There is no BeginEdit, no
      // truncation, no change notification and no clearing of navigation properties on the
      // destination. Cached related lists and entities are not copied.
      typedDestination._kategorieID = _kategorieID;
      typedDestination._sortierID = _sortierID;
      typedDestination._baumID = _baumID;
      typedDestination._kategoriename = _kategoriename;
      typedDestination._kategoriebezeichnung = _kategoriebezeichnung;
      typedDestination._kategorieIDBaum2 = _kategorieIDBaum2;
      typedDestination._kategorieIDBaum3 = _kategorieIDBaum3;
      typedDestination._kategorieIDBaum4 = _kategorieIDBaum4;
      typedDestination._kategorieIDBaum5 = _kategorieIDBaum5;
      typedDestination._mwstSatz = _mwstSatz;
      typedDestination._zeitraumMonat = _zeitraumMonat;
      typedDestination._vorzeichen = _vorzeichen;
      typedDestination._startseite = _startseite;
      typedDestination._fahrzeugID = _fahrzeugID;
      typedDestination._verbraucherID = _verbraucherID;
      typedDestination._kennzahl = _kennzahl;
      typedDestination._folge = _folge;
      typedDestination._ident = _ident;
      typedDestination._tC_LeftID = _tC_LeftID;
      typedDestination._tC_RightID = _tC_RightID;
      // The timestamp array is shared by reference, not cloned, so both instances point at the
      // same bytes.
      typedDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
      typedDestination._steuerRelevant = _steuerRelevant;
      typedDestination._inaktiv = _inaktiv;
      // AllowIdZero is not among the copied values.
      typedDestination._fixkosten = _fixkosten;

    }
 
    #endregion Metadata

    #region Metadata Statics

    public static int IdxKategorieID { get; private set; }

    public static int IdxSortierID { get; private set; }

    public static int IdxBaumID { get; private set; }

    public static int IdxKategoriename { get; private set; }

    public static int IdxKategoriebezeichnung { get; private set; }

    public static int IdxKategorieIDBaum2 { get; private set; }

    public static int IdxKategorieIDBaum3 { get; private set; }

    public static int IdxKategorieIDBaum4 { get; private set; }

    public static int IdxKategorieIDBaum5 { get; private set; }

    public static int IdxMwstSatz { get; private set; }

    public static int IdxZeitraumMonat { get; private set; }

    public static int IdxVorzeichen { get; private set; }

    public static int IdxStartseite { get; private set; }

    public static int IdxFahrzeugID { get; private set; }

    public static int IdxVerbraucherID { get; private set; }

    public static int IdxKennzahl { get; private set; }

    public static int IdxFolge { get; private set; }

    public static int IdxIdent { get; private set; }

    public static int IdxTC_LeftID { get; private set; }

    public static int IdxTC_RightID { get; private set; }

    public static int IdxSSMA_TimeStamp { get; private set; }

    public static int IdxSteuerRelevant { get; private set; }

    public static int IdxInaktiv { get; private set; }

    public static int IdxFixkosten { get; private set; }

    /// <summary>A look up table that is statically provided
    /// to map all fields onto the index used in queries.</summary>
    /// <returns>An int value reflecting the index following a ADO.NET query. </returns>
    public static Dictionary<string, int> CFieldIdxDict { get; private set; }

    /// <summary>
    /// Abstracts from the property CFieldIdxDict to support
    /// base class query handling. 
    /// </summary>
    /// <returns>CFieldIdxDict</returns>
    protected override Dictionary<string, int> GetFieldIdxDict()
    {
      return CFieldIdxDict;
    }

    /// <summary>
    /// Generates table of indices of the columns of the queried table so that
    /// the load methods can access data by index.
    /// </summary>
    /// <param name="reader">Needed to determine the index of 
    /// columns by column names.</param>
    protected override void InitFieldIdxDict(DbDataReader reader)
    {
      // The column lookup is static and built only once for the type. Every later reader is
      // assumed to return the same columns in the same positions.
      if (CFieldIdxDict != null)
        return;
      // The null check runs only when the dictionary is still missing. Once it has been built, a
      // null reader returns early without error.
      if (reader == null)
        throw new ArgumentNullException("reader");
      // Cleanup before provider (database) change (for add-in scenario).
      CleanupList.Add(new PocoClassCleanup(() => { CFieldIdxDict = null; }));
      // initialize dictionary
      CFieldIdxDict
        = new Dictionary<string, int>();
      // GetOrdinal resolves each column by name, so the select order of the query does not matter.
      // A missing column makes GetOrdinal throw and leaves the lookup unfinished.
      IdxKategorieID = reader.GetOrdinal(CFieldKategorieID);
      // Each column is added once. A second Add for the same name would throw, so every field
      // constant has to be distinct.
      CFieldIdxDict.Add(CFieldKategorieID, IdxKategorieID);
      IdxSortierID = reader.GetOrdinal(CFieldSortierID);
      CFieldIdxDict.Add(CFieldSortierID, IdxSortierID);
      IdxBaumID = reader.GetOrdinal(CFieldBaumID);
      CFieldIdxDict.Add(CFieldBaumID, IdxBaumID);
      IdxKategoriename = reader.GetOrdinal(CFieldKategoriename);
      CFieldIdxDict.Add(CFieldKategoriename, IdxKategoriename);
      IdxKategoriebezeichnung = reader.GetOrdinal(CFieldKategoriebezeichnung);
      CFieldIdxDict.Add(CFieldKategoriebezeichnung, IdxKategoriebezeichnung);
      IdxKategorieIDBaum2 = reader.GetOrdinal(CFieldKategorieIDBaum2);
      CFieldIdxDict.Add(CFieldKategorieIDBaum2, IdxKategorieIDBaum2);
      IdxKategorieIDBaum3 = reader.GetOrdinal(CFieldKategorieIDBaum3);
      CFieldIdxDict.Add(CFieldKategorieIDBaum3, IdxKategorieIDBaum3);
      IdxKategorieIDBaum4 = reader.GetOrdinal(CFieldKategorieIDBaum4);
      CFieldIdxDict.Add(CFieldKategorieIDBaum4, IdxKategorieIDBaum4);
      IdxKategorieIDBaum5 = reader.GetOrdinal(CFieldKategorieIDBaum5);
      CFieldIdxDict.Add(CFieldKategorieIDBaum5, IdxKategorieIDBaum5);
      IdxMwstSatz = reader.GetOrdinal(CFieldMwstSatz);
      CFieldIdxDict.Add(CFieldMwstSatz, IdxMwstSatz);
      IdxZeitraumMonat = reader.GetOrdinal(CFieldZeitraumMonat);
      CFieldIdxDict.Add(CFieldZeitraumMonat, IdxZeitraumMonat);
      IdxVorzeichen = reader.GetOrdinal(CFieldVorzeichen);
      CFieldIdxDict.Add(CFieldVorzeichen, IdxVorzeichen);
      IdxStartseite = reader.GetOrdinal(CFieldStartseite);
      CFieldIdxDict.Add(CFieldStartseite, IdxStartseite);
      IdxFahrzeugID = reader.GetOrdinal(CFieldFahrzeugID);
      CFieldIdxDict.Add(CFieldFahrzeugID, IdxFahrzeugID);
      IdxVerbraucherID = reader.GetOrdinal(CFieldVerbraucherID);
      CFieldIdxDict.Add(CFieldVerbraucherID, IdxVerbraucherID);
      IdxKennzahl = reader.GetOrdinal(CFieldKennzahl);
      CFieldIdxDict.Add(CFieldKennzahl, IdxKennzahl);
      IdxFolge = reader.GetOrdinal(CFieldFolge);
      CFieldIdxDict.Add(CFieldFolge, IdxFolge);
      IdxIdent = reader.GetOrdinal(CFieldIdent);
      CFieldIdxDict.Add(CFieldIdent, IdxIdent);
      IdxTC_LeftID = reader.GetOrdinal(CFieldTC_LeftID);
      CFieldIdxDict.Add(CFieldTC_LeftID, IdxTC_LeftID);
      IdxTC_RightID = reader.GetOrdinal(CFieldTC_RightID);
      CFieldIdxDict.Add(CFieldTC_RightID, IdxTC_RightID);
      IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
      CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
      IdxSteuerRelevant = reader.GetOrdinal(CFieldSteuerRelevant);
      CFieldIdxDict.Add(CFieldSteuerRelevant, IdxSteuerRelevant);
      IdxInaktiv = reader.GetOrdinal(CFieldInaktiv);
      CFieldIdxDict.Add(CFieldInaktiv, IdxInaktiv);
      IdxFixkosten = reader.GetOrdinal(CFieldFixkosten);
      CFieldIdxDict.Add(CFieldFixkosten, IdxFixkosten);
    }

    /// <summary>Allows POCO to load from a DataReader..</summary>
    /// <param name="reader">Accessor for database fetched data.</param>
    /// <remarks>Needed to accelerate performance-heavy data queries. 
    /// Static member CFieldIdxDict must be valid.</remarks>
    /// <exception cref="InvalidCastException">Invalid datatype from IDataReader.</exception>
    /// <exception cref="ArgumentNullException">CFieldIDxDict is null.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Invalid index of ordinal.</exception>
    protected override void InternalLoadDataFromReader(DbDataReader reader)
    {
      // The index table is built lazily from the first reader that loads a row.
      if (CFieldIdxDict == null)
        InitFieldIdxDict(reader);
      // The fields are filled directly, bypassing the setters. Loading therefore starts no edit,
      // raises no notification, does not cut over-long strings and does not clear navigation
      // properties whose keys change.
      PocoDataReader tmpReader = new PocoDataReader(reader);
      // Every index used here must come from the same InitFieldIdxDict run. A field not read here
      // keeps the value it had before.
      tmpReader.SetValue(ref _kategorieID, IdxKategorieID);
      tmpReader.SetValue(ref _sortierID, IdxSortierID);
      tmpReader.SetValue(ref _baumID, IdxBaumID);
      tmpReader.SetValue(ref _kategoriename, IdxKategoriename);
      tmpReader.SetValue(ref _kategoriebezeichnung, IdxKategoriebezeichnung);
      tmpReader.SetValue(ref _kategorieIDBaum2, IdxKategorieIDBaum2);
      tmpReader.SetValue(ref _kategorieIDBaum3, IdxKategorieIDBaum3);
      tmpReader.SetValue(ref _kategorieIDBaum4, IdxKategorieIDBaum4);
      tmpReader.SetValue(ref _kategorieIDBaum5, IdxKategorieIDBaum5);
      tmpReader.SetValue(ref _mwstSatz, IdxMwstSatz);
      tmpReader.SetValue(ref _zeitraumMonat, IdxZeitraumMonat);
      tmpReader.SetValue(ref _vorzeichen, IdxVorzeichen);
      tmpReader.SetValue(ref _startseite, IdxStartseite);
      tmpReader.SetValue(ref _fahrzeugID, IdxFahrzeugID);
      tmpReader.SetValue(ref _verbraucherID, IdxVerbraucherID);
      tmpReader.SetValue(ref _kennzahl, IdxKennzahl);
      tmpReader.SetValue(ref _folge, IdxFolge);
      tmpReader.SetValue(ref _ident, IdxIdent);
      tmpReader.SetValue(ref _tC_LeftID, IdxTC_LeftID);
      tmpReader.SetValue(ref _tC_RightID, IdxTC_RightID);
      tmpReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
      tmpReader.SetValue(ref _steuerRelevant, IdxSteuerRelevant);
      tmpReader.SetValue(ref _inaktiv, IdxInaktiv);
      // Fixkosten is read into a non-nullable bool, so how a database null is handled depends on
      // PocoDataReader.
      tmpReader.SetValue(ref _fixkosten, IdxFixkosten);
    }
 
    #endregion Metadata Statics

    /// <summary>Removes _bSEBuchungSet.</summary>
    public void ResetBSEBuchungSet()
    {
      // The list is only dropped here, not reloaded. The next access decides when it is fetched
      // again.
      _bSEBuchungSet = null;
    }

    /// <summary>Removes _buchungMitKategorie1Set.</summary>
    public void ResetBuchungMitKategorie1Set()
    {
      // This clears the cache of one of the five booking lists. Each has its own reset, so
      // resetting one keeps the others.
      _buchungMitKategorie1Set = null;
    }

    /// <summary>Removes _buchungMitKategorie2Set.</summary>
    public void ResetBuchungMitKategorie2Set()
    {
      _buchungMitKategorie2Set = null;
    }

    /// <summary>Removes _buchungMitKategorie3Set.</summary>
    public void ResetBuchungMitKategorie3Set()
    {
      _buchungMitKategorie3Set = null;
    }

    /// <summary>Removes _buchungMitKategorie4Set.</summary>
    public void ResetBuchungMitKategorie4Set()
    {
      _buchungMitKategorie4Set = null;
    }

    /// <summary>Removes _buchungMitKategorie5Set.</summary>
    public void ResetBuchungMitKategorie5Set()
    {
      _buchungMitKategorie5Set = null;
    }

    /// <summary>Removes _gehaltsrechnerAVKatSet.</summary>
    public void ResetGehaltsrechnerAVKatSet()
    {
      // Only this salary list is cleared here. The other salary lists are cleared together only in
      // RestorePocoState.
      _gehaltsrechnerAVKatSet = null;
    }

  }

  #endregion POCO
}
