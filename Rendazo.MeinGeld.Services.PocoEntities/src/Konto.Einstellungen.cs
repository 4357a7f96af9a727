namespace Rendazo.MeinGeld.Services.PocoEntities
{
  #region Using Directives

  using System;


  using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
  using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
  using Rendazo.Utils.Classes;
  #endregion Using Directives

  /// <summary>
  /// Companion class Konto of the class <see cref="Rendazo.MeinGeld.Services.PocoEntities.Konto"/>.<para/>
  /// 
  /// Required properties: <see cref="Konto.KontoID"/>, <see cref="Konto.Kontotyp"/>, <see cref="Konto.KontotypID"/>, <see cref="Konto.IBAN"/>, <see cref="Konto.BIC"/>.
  /// </summary>
  /// <seealso href="Konto.cs"/>
  public partial class Konto : global::Rendazo.MeinGeld.Services.PocoEntities.KontoBase, global::Rendazo.MeinGeld.Services.PocoEntities.Interface.IPrognoseKonto, global::Rendazo.MeinGeld.Services.PocoEntities.Interface.IPocoWithDocument, global::Rendazo.Banking.Adapter.Interfaces.IBankAccount, global::Rendazo.MeinGeld.Services.PocoEntities.IKontoPlain
  {
    #region Public interface
    #region Properties

    /// <summary>
    /// Get/set property KontotickerAktiv (identifier Kontoticker_Aktiv of type integer, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum value: 2.147.483.647, minimum value: -2.147.483.648.
    /// </remarks>
    public virtual System.Nullable<int> KontotickerAktiv
    {
      get { return _kontotickerAktiv; }
      set
      {
        // Assigning the same value, including null to null, starts no edit and raises no
        // notification.
        if (_kontotickerAktiv != value)
        {
          // BeginEdit is called before the field changes, so the edit state is recorded while the
          // old value is still in place.
          BeginEdit<Konto>(CFieldKontotickerAktiv);
          _kontotickerAktiv = value;
          // Notification follows the store, so handlers read the new value.
          OnPropertyChanged(null, CFieldKontotickerAktiv);
        }
      }
    }

    /// <summary>
    /// Get/set property BSEAktiv (identifier BSE_Aktiv of type integer, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum value: 2.147.483.647, minimum value: -2.147.483.648.
    /// </remarks>
    public virtual System.Nullable<int> BSEAktiv
    {
      get { return _bSEAktiv; }
      set
      {
        // Equal values, including null to null, are not treated as an edit.
        if (_bSEAktiv != value)
        {
          BeginEdit<Konto>(CFieldBSEAktiv);
          _bSEAktiv = value;
          OnPropertyChanged(null, CFieldBSEAktiv);
        }
      }
    }

    /// <summary>
    /// Get/set property IgnoreForBudget (identifier Exclude_from_overview of type boolean, nullable, primary false).
    /// </summary>
    public virtual System.Nullable<bool> IgnoreForBudget
    {
      get { return _ignoreForBudget; }
      set
      {
        // Nullable comparison: null to null counts as unchanged, null to false as a change.
        if (_ignoreForBudget != value)
        {
          BeginEdit<Konto>(CFieldIgnoreForBudget);
          _ignoreForBudget = value;
          OnPropertyChanged(null, CFieldIgnoreForBudget);
        }
      }
    }

    /// <summary>
    /// Get/set property UmsaetzeAmGrenztag (identifier Bookings_at_ref_date of type string, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum length: undefined.<br/>
    /// </remarks>
    public virtual string UmsaetzeAmGrenztag
    {
      get { return _umsaetzeAmGrenztag; }
      set
      {
        // String comparison by content; equal text starts no edit.
        if (_umsaetzeAmGrenztag != value)
        {
          BeginEdit<Konto>(CFieldUmsaetzeAmGrenztag);
          _umsaetzeAmGrenztag = value;
          OnPropertyChanged(null, CFieldUmsaetzeAmGrenztag);
        }
      }
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property UmsaetzeAmGrenztag (identifier Bookings_at_ref_date of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <remarks>
    /// Maximum length: undefined.<br/>
    /// </remarks>
    /// <seealso cref="UmsaetzeAmGrenztag" />
    public bool SetUmsaetzeAmGrenztagSafe(string newContent)
    {
      // Delegates with exceptOnCut false, so this overload never throws for length.
      return SetUmsaetzeAmGrenztagSafe(newContent, false);
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property UmsaetzeAmGrenztag (identifier Bookings_at_ref_date of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <param name="exceptOnCut">
    /// Whether to raise an exception (<see cref="StringPropertyToLongException"/>) if the property is to be truncated by the assignment.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <exception cref="StringPropertyToLongException">
    /// Thrown when <paramref name="exceptOnCut"/> is <c>true</c> and <paramref name="newContent"/> is truncated during assignment to the property.
    /// </exception>
    /// <remarks>
    /// Maximum length: undefined.<br/>
    /// </remarks>
    /// <seealso cref="UmsaetzeAmGrenztag" />
    public bool SetUmsaetzeAmGrenztagSafe(string newContent, bool exceptOnCut)
    {
      // The column has no length limit, so the value is stored whole and exceptOnCut has no
      // effect.
      this.UmsaetzeAmGrenztag = newContent;
      // Always false because nothing is ever cut.
      return false;
    }
    /// <summary>
    /// Get/set property LetzteAktualisierungAm (identifier Last_update_at of type DateTime-UTC, nullable, primary false).
    /// </summary>
    public virtual System.Nullable<System.DateTime> LetzteAktualisierungAm
    {
      get { return _letzteAktualisierungAm; }
      set
      {
        // The value is written again even when it is unchanged if the stored date is
        // DateTime.MinValue, so a placeholder minimum date is always replaced and clamped instead
        // of being skipped by the equality test.
        if ((_letzteAktualisierungAm.HasValue && _letzteAktualisierungAm.Value == DateTime.MinValue) || _letzteAktualisierungAm != value)
        {
          BeginEdit<Konto>(CFieldLetzteAktualisierungAm);
          if (value.HasValue)
          {
            // Dates outside PocoBase.MinPocoDate..MaxPocoDate are clamped to the nearer bound
            // rather than rejected, so the stored value can differ from the one assigned; null
            // passes through unchanged.
            if (value.Value < PocoBase.MinPocoDate)
            {
              value = PocoBase.MinPocoDate;
            }
            else if (value.Value > PocoBase.MaxPocoDate)
            {
              value = PocoBase.MaxPocoDate;
            }
          }
          // The clamped value is what gets stored and reported, so a reader may see a bound
          // instead of the date that was assigned.
          _letzteAktualisierungAm = value;
          OnPropertyChanged(null, CFieldLetzteAktualisierungAm);
        }
      }
    }

    /// <summary>
    /// Get/set property HBCIVersion (identifier HBCI_Version of type string, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum length: 10.
    /// </remarks>
    public virtual string HBCIVersion
    {
      get { return _hBCIVersion; }
      set
      {
        // Unchanged values start no edit and raise no notification; string comparison is by
        // content.
        if (_hBCIVersion != value)
        {
          BeginEdit<Konto>(CFieldHBCIVersion);
          // The length check runs after BeginEdit and before storing, and may replace value
          // through the ref parameter, so the stored value can differ from the assigned one.
          CheckStringLength(HBCIVersionMaxLength, ref value, CFieldHBCIVersion);
          _hBCIVersion = value;
          OnPropertyChanged(null, CFieldHBCIVersion);
        }
      }
    }

    /// <summary>
    /// Gets the maximum allowed length of the string property HBCIVersion.<para/>
    /// 
    /// The maximum length is: 10.
    /// </summary>
    public int HBCIVersionMaxLength { get { return 10; } }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property HBCIVersion (identifier HBCI_Version of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <remarks>
    /// Maximum length: 10.<br/>
    /// </remarks>
    /// <seealso cref="HBCIVersion" />
    public bool SetHBCIVersionSafe(string newContent)
    {
      // Delegates with exceptOnCut false: an overlong value is cut silently and true is returned.
      return SetHBCIVersionSafe(newContent, false);
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property HBCIVersion (identifier HBCI_Version of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <param name="exceptOnCut">
    /// Whether to raise an exception (<see cref="StringPropertyToLongException"/>) if the property is to be truncated by the assignment.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <exception cref="StringPropertyToLongException">
    /// Thrown when <paramref name="exceptOnCut"/> is <c>true</c> and <paramref name="newContent"/> is truncated during assignment to the property.
    /// </exception>
    /// <remarks>
    /// Maximum length: 10.<br/>
    /// </remarks>
    /// <seealso cref="HBCIVersion" />
    public bool SetHBCIVersionSafe(string newContent, bool exceptOnCut)
    {
      bool lCutOccurred;
      // The cut result, not the raw input, is assigned, so the setter's own length check is given
      // a value that already fits the limit of 10.
      string localNewContent = Utils.CutStringToLength(newContent, HBCIVersionMaxLength, out lCutOccurred);
      // The exception is thrown before any assignment, so with exceptOnCut set an overlong value
      // leaves the property unchanged.
      if (lCutOccurred && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = this.HBCIVersion, MaxLength = HBCIVersionMaxLength };
      }
      this.HBCIVersion = localNewContent;
      // True only when the input was longer than the limit; the assignment above has already
      // happened in that case.
      return lCutOccurred;
    }
    /// <summary>
    /// Get/set property SSMA_TimeStamp (identifier SSMA_TimeStamp of type byte[], primary false).
    /// </summary>
    public virtual byte[] SSMA_TimeStamp
    {
      get { return _sSMA_TimeStamp; }
      set
      {
        // Byte arrays are compared by content, not by reference: assigning a new array with the
        // same bytes is not an edit and raises no notification. Null equals only null.
        if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
        {
          BeginEdit<Konto>(CFieldSSMA_TimeStamp);
          // The array reference is stored as is, so later changes to the caller's array also
          // change this value without any tracking.
          _sSMA_TimeStamp = value;
          OnPropertyChanged(null, CFieldSSMA_TimeStamp);
        }
      }
    }

    /// <summary>
    /// Get/set property Settings (identifier Settings of type string, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum length: undefined.<br/>
    /// </remarks>
    public virtual string Settings
    {
      get { return _settings; }
      set
      {
        // Equal text or null to null starts no edit and raises no notification.
        if (_settings != value)
        {
          BeginEdit<Konto>(CFieldSettings);
          _settings = value;
          OnPropertyChanged(null, CFieldSettings);
        }
      }
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property Settings (identifier Settings of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <remarks>
    /// Maximum length: undefined.<br/>
    /// </remarks>
    /// <seealso cref="Settings" />
    public bool SetSettingsSafe(string newContent)
    {
      return SetSettingsSafe(newContent, false);
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property Settings (identifier Settings of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <param name="exceptOnCut">
    /// Whether to raise an exception (<see cref="StringPropertyToLongException"/>) if the property is to be truncated by the assignment.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <exception cref="StringPropertyToLongException">
    /// Thrown when <paramref name="exceptOnCut"/> is <c>true</c> and <paramref name="newContent"/> is truncated during assignment to the property.
    /// </exception>
    /// <remarks>
    /// Maximum length: undefined.<br/>
    /// </remarks>
    /// <seealso cref="Settings" />
    public bool SetSettingsSafe(string newContent, bool exceptOnCut)
    {
      // No length limit applies to Settings, so the value is assigned unchanged and no exception
      // can come from cutting.
      this.Settings = newContent;
      // Always false: the content is never shortened.
      return false;
    }
    /// <summary>
    /// Get/set property AgreedServerBanking (identifier Agreed_serverBanking of type DateTime-UTC, nullable, primary false).
    /// </summary>
    public virtual System.Nullable<System.DateTime> AgreedServerBanking
    {
      get { return _agreedServerBanking; }
      set
      {
        // Same rule as the other UTC date setters: a stored DateTime.MinValue forces the write
        // even when the new value is equal, so the clamping below still runs.
        if ((_agreedServerBanking.HasValue && _agreedServerBanking.Value == DateTime.MinValue) || _agreedServerBanking != value)
        {
          BeginEdit<Konto>(CFieldAgreedServerBanking);
          if (value.HasValue)
          {
            // Out-of-range dates are clamped to PocoBase.MinPocoDate or MaxPocoDate; null is kept
            // as null.
            if (value.Value < PocoBase.MinPocoDate)
            {
              value = PocoBase.MinPocoDate;
            }
            else if (value.Value > PocoBase.MaxPocoDate)
            {
              value = PocoBase.MaxPocoDate;
            }
          }
          _agreedServerBanking = value;
          OnPropertyChanged(null, CFieldAgreedServerBanking);
        }
      }
    }

    /// <summary>
    /// Get/set property BatchBooking (identifier Batch_booking of type boolean, nullable, primary false).
    /// </summary>
    public virtual System.Nullable<bool> BatchBooking
    {
      get { return _batchBooking; }
      set
      {
        // Null and false are distinct values here, so switching between them is an edit.
        if (_batchBooking != value)
        {
          BeginEdit<Konto>(CFieldBatchBooking);
          _batchBooking = value;
          OnPropertyChanged(null, CFieldBatchBooking);
        }
      }
    }

    /// <summary>
    /// Get/set property PinBezeichnung (identifier PIN_Bezeichnung of type string, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum length: <see cref="CPinBezeichnungMaxLength"/>.
    /// </remarks>
    public virtual string PinBezeichnung
    {
      get { return _pinBezeichnung; }
      set
      {
        if (_pinBezeichnung != value)
        {
          BeginEdit<Konto>(CFieldPinBezeichnung);
          // Checked against PinBezeichnungMaxLength before storing; value may be replaced through
          // the ref parameter.
          CheckStringLength(PinBezeichnungMaxLength, ref value, CFieldPinBezeichnung);
          _pinBezeichnung = value;
          OnPropertyChanged(null, CFieldPinBezeichnung);
        }
      }
    }

    /// <summary>
    /// Gets the maximum allowed length of the string property PinBezeichnung.<para/>
    /// 
    /// The maximum length is: <see cref="CPinBezeichnungMaxLength"/>.
    /// </summary>
    public int PinBezeichnungMaxLength { get { return CPinBezeichnungMaxLength; } }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property PinBezeichnung (identifier PIN_Bezeichnung of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <remarks>
    /// Maximum length: <see cref="CPinBezeichnungMaxLength"/>.<br/>
    /// </remarks>
    /// <seealso cref="PinBezeichnung" />
    public bool SetPinBezeichnungSafe(string newContent)
    {
      // Delegates with exceptOnCut false, so a value too long is cut rather than rejected.
      return SetPinBezeichnungSafe(newContent, false);
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property PinBezeichnung (identifier PIN_Bezeichnung of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <param name="exceptOnCut">
    /// Whether to raise an exception (<see cref="StringPropertyToLongException"/>) if the property is to be truncated by the assignment.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <exception cref="StringPropertyToLongException">
    /// Thrown when <paramref name="exceptOnCut"/> is <c>true</c> and <paramref name="newContent"/> is truncated during assignment to the property.
    /// </exception>
    /// <remarks>
    /// Maximum length: <see cref="CPinBezeichnungMaxLength"/>.<br/>
    /// </remarks>
    /// <seealso cref="PinBezeichnung" />
    public bool SetPinBezeichnungSafe(string newContent, bool exceptOnCut)
    {
      bool lCutOccurred;
      // Truncation uses the constant CPinBezeichnungMaxLength directly; the setter checks against
      // PinBezeichnungMaxLength, which returns the same constant.
      string localNewContent = Utils.CutStringToLength(newContent, CPinBezeichnungMaxLength, out lCutOccurred);
      // With exceptOnCut set, an overlong value throws and the stored value stays as it was.
      if (lCutOccurred && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = this.PinBezeichnung, MaxLength = CPinBezeichnungMaxLength };
      }
      this.PinBezeichnung = localNewContent;
      return lCutOccurred;
    }
    /// <summary>
    /// Get/set property AusgleichErstellen (identifier Administer_clearing of type boolean, nullable, primary false).
    /// </summary>
    public virtual System.Nullable<bool> AusgleichErstellen
    {
      get { return _ausgleichErstellen; }
      set
      {
        // Null to false or back is a change; equal values are ignored.
        if (_ausgleichErstellen != value)
        {
          BeginEdit<Konto>(CFieldAusgleichErstellen);
          _ausgleichErstellen = value;
          OnPropertyChanged(null, CFieldAusgleichErstellen);
        }
      }
    }

    /// <summary>
    /// Get/set property CID (identifier CID of type string, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum length: 255.
    /// </remarks>
    public virtual string CID
    {
      get { return _cID; }
      set
      {
        if (_cID != value)
        {
          BeginEdit<Konto>(CFieldCID);
          // Checked against the 255 limit before storing; value may be replaced through the ref
          // parameter.
          CheckStringLength(CIDMaxLength, ref value, CFieldCID);
          _cID = value;
          OnPropertyChanged(null, CFieldCID);
        }
      }
    }

    /// <summary>
    /// Gets the maximum allowed length of the string property CID.<para/>
    /// 
    /// The maximum length is: 255.
    /// </summary>
    public int CIDMaxLength { get { return 255; } }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property CID (identifier CID of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <remarks>
    /// Maximum length: 255.<br/>
    /// </remarks>
    /// <seealso cref="CID" />
    public bool SetCIDSafe(string newContent)
    {
      // Cuts silently to 255 characters and reports the cut through the return value.
      return SetCIDSafe(newContent, false);
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property CID (identifier CID of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <param name="exceptOnCut">
    /// Whether to raise an exception (<see cref="StringPropertyToLongException"/>) if the property is to be truncated by the assignment.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <exception cref="StringPropertyToLongException">
    /// Thrown when <paramref name="exceptOnCut"/> is <c>true</c> and <paramref name="newContent"/> is truncated during assignment to the property.
    /// </exception>
    /// <remarks>
    /// Maximum length: 255.<br/>
    /// </remarks>
    /// <seealso cref="CID" />
    public bool SetCIDSafe(string newContent, bool exceptOnCut)
    {
      bool lCutOccurred;
      // Input is cut to 255 characters before it reaches the setter, so the setter check sees a
      // value within the limit.
      string localNewContent = Utils.CutStringToLength(newContent, CIDMaxLength, out lCutOccurred);
      // The throw happens before assignment, so no edit is started for a rejected value.
      if (lCutOccurred && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = this.CID, MaxLength = CIDMaxLength };
      }
      this.CID = localNewContent;
      return lCutOccurred;
    }
    /// <summary>
    /// Get/set property HandlePortfolioMethod (identifier Handle_portfolio_method of type integer, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum value: 2.147.483.647, minimum value: -2.147.483.648.
    /// </remarks>
    public virtual int HandlePortfolioMethod
    {
      get { return _handlePortfolioMethod; }
      set
      {
        // Non-nullable, so only a differing integer starts an edit.
        if (_handlePortfolioMethod != value)
        {
          BeginEdit<Konto>(CFieldHandlePortfolioMethod);
          _handlePortfolioMethod = value;
          OnPropertyChanged(null, CFieldHandlePortfolioMethod);
        }
      }
    }

    /// <summary>
    /// Get/set property HandleDevisenMethod (identifier Handle_devisen_method of type integer, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum value: 2.147.483.647, minimum value: -2.147.483.648.
    /// </remarks>
    public virtual int HandleDevisenMethod
    {
      get { return _handleDevisenMethod; }
      set
      {
        // Only a differing integer starts an edit and raises a notification.
        if (_handleDevisenMethod != value)
        {
          BeginEdit<Konto>(CFieldHandleDevisenMethod);
          _handleDevisenMethod = value;
          OnPropertyChanged(null, CFieldHandleDevisenMethod);
        }
      }
    }

    /// <summary>
    /// Get/set property CreditorId (identifier CreditorID of type string, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum length: <see cref="CCreditorIdMaxLength"/>.
    /// </remarks>
    public virtual string CreditorId
    {
      get { return _creditorId; }
      set
      {
        if (_creditorId != value)
        {
          BeginEdit<Konto>(CFieldCreditorId);
          // Checked against CreditorIdMaxLength before storing; value may be replaced through the
          // ref parameter.
          CheckStringLength(CreditorIdMaxLength, ref value, CFieldCreditorId);
          _creditorId = value;
          OnPropertyChanged(null, CFieldCreditorId);
        }
      }
    }

    /// <summary>
    /// Gets the maximum allowed length of the string property CreditorId.<para/>
    /// 
    /// The maximum length is: <see cref="CCreditorIdMaxLength"/>.
    /// </summary>
    public int CreditorIdMaxLength { get { return CCreditorIdMaxLength; } }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property CreditorId (identifier CreditorID of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <remarks>
    /// Maximum length: <see cref="CCreditorIdMaxLength"/>.<br/>
    /// </remarks>
    /// <seealso cref="CreditorId" />
    public bool SetCreditorIdSafe(string newContent)
    {
      // Delegates with exceptOnCut false; the caller learns of a cut only from the result.
      return SetCreditorIdSafe(newContent, false);
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property CreditorId (identifier CreditorID of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <param name="exceptOnCut">
    /// Whether to raise an exception (<see cref="StringPropertyToLongException"/>) if the property is to be truncated by the assignment.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <exception cref="StringPropertyToLongException">
    /// Thrown when <paramref name="exceptOnCut"/> is <c>true</c> and <paramref name="newContent"/> is truncated during assignment to the property.
    /// </exception>
    /// <remarks>
    /// Maximum length: <see cref="CCreditorIdMaxLength"/>.<br/>
    /// </remarks>
    /// <seealso cref="CreditorId" />
    public bool SetCreditorIdSafe(string newContent, bool exceptOnCut)
    {
      bool lCutOccurred;
      // The cut length is CCreditorIdMaxLength, the same value CreditorIdMaxLength returns for the
      // setter check.
      string localNewContent = Utils.CutStringToLength(newContent, CCreditorIdMaxLength, out lCutOccurred);
      // An overlong value with exceptOnCut set throws and leaves CreditorId unchanged.
      if (lCutOccurred && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = this.CreditorId, MaxLength = CCreditorIdMaxLength };
      }
      this.CreditorId = localNewContent;
      return lCutOccurred;
    }
    /// <summary>
    /// Get/set property GegenbuchungErzeugen (identifier CreateCounterBooking of type boolean, nullable, primary false).
    /// </summary>
    public virtual System.Nullable<bool> GegenbuchungErzeugen
    {
      get { return _gegenbuchungErzeugen; }
      set
      {
        // Null and false differ, so switching between them is tracked as an edit.
        if (_gegenbuchungErzeugen != value)
        {
          BeginEdit<Konto>(CFieldGegenbuchungErzeugen);
          _gegenbuchungErzeugen = value;
          OnPropertyChanged(null, CFieldGegenbuchungErzeugen);
        }
      }
    }

    /// <summary>
    /// Get/set property ContactID (identifier ContactID of type integer, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum value: 2.147.483.647, minimum value: -2.147.483.648.
    /// </remarks>
    public virtual System.Nullable<int> ContactID
    {
      get { return _contactID; }
      set
      {
        // The try/finally keeps _settingFK true only for the length of this setter, so the flag is
        // reset even when BeginEdit or a change handler throws.
        try
        {
          // The flag is raised before the equality check, so it is also set, briefly, when the
          // assigned key is unchanged.
          _settingFK = true;
          if (_contactID != value)
          {
            BeginEdit<Konto>(CFieldContactID);
            // A loaded Contact whose KontaktID no longer matches the new key is dropped, so the
            // navigation object and the key never disagree; a matching Contact is kept.
            if (Contact != null && Contact.KontaktID != value)
            {
              Contact = null;
            }
            // The key is stored after the navigation object is cleared, so handlers of the Contact
            // change already see the old key.
            _contactID = value;
            OnPropertyChanged(null, CFieldContactID);
          }
        }
        finally
        {
          _settingFK = false;
        }
      }
    }

    /// <summary>
    /// Get/set property Additional (identifier Additional of type string, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum length: undefined.<br/>
    /// </remarks>
    public virtual string Additional
    {
      get { return _additional; }
      set
      {
        // Equal content starts no edit.
        if (_additional != value)
        {
          BeginEdit<Konto>(CFieldAdditional);
          _additional = value;
          OnPropertyChanged(null, CFieldAdditional);
        }
      }
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property Additional (identifier Additional of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <remarks>
    /// Maximum length: undefined.<br/>
    /// </remarks>
    /// <seealso cref="Additional" />
    public bool SetAdditionalSafe(string newContent)
    {
      return SetAdditionalSafe(newContent, false);
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property Additional (identifier Additional of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <param name="exceptOnCut">
    /// Whether to raise an exception (<see cref="StringPropertyToLongException"/>) if the property is to be truncated by the assignment.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <exception cref="StringPropertyToLongException">
    /// Thrown when <paramref name="exceptOnCut"/> is <c>true</c> and <paramref name="newContent"/> is truncated during assignment to the property.
    /// </exception>
    /// <remarks>
    /// Maximum length: undefined.<br/>
    /// </remarks>
    /// <seealso cref="Additional" />
    public bool SetAdditionalSafe(string newContent, bool exceptOnCut)
    {
      // Additional has no length limit, so the content is assigned whole whatever exceptOnCut is.
      this.Additional = newContent;
      // Always false, since no cut can occur.
      return false;
    }
    /// <summary>
    /// Get/set property AutoAccountStatementOption (identifier AutoAccountStatementOption of type integer, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum value: 2.147.483.647, minimum value: -2.147.483.648.
    /// </remarks>
    public virtual int AutoAccountStatementOption
    {
      get { return _autoAccountStatementOption; }
      set
      {
        // Only a differing value starts an edit.
        if (_autoAccountStatementOption != value)
        {
          BeginEdit<Konto>(CFieldAutoAccountStatementOption);
          _autoAccountStatementOption = value;
          OnPropertyChanged(null, CFieldAutoAccountStatementOption);
        }
      }
    }

    /// <summary>
    /// Get/set property AutoAccountStatementTime (identifier AutoAccountStatementTime of type integer, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum value: 2.147.483.647, minimum value: -2.147.483.648.
    /// </remarks>
    public virtual int AutoAccountStatementTime
    {
      get { return _autoAccountStatementTime; }
      set
      {
        // Only a differing value starts an edit.
        if (_autoAccountStatementTime != value)
        {
          BeginEdit<Konto>(CFieldAutoAccountStatementTime);
          _autoAccountStatementTime = value;
          OnPropertyChanged(null, CFieldAutoAccountStatementTime);
        }
      }
    }

    /// <summary>
    /// Get/set property LastAutoAccountStatement (identifier LastAutoAccountStatement of type DateTime-UTC, nullable, primary false).
    /// </summary>
    public virtual System.Nullable<System.DateTime> LastAutoAccountStatement
    {
      get { return _lastAutoAccountStatement; }
      set
      {
        // A stored DateTime.MinValue always forces a write, so an equal assignment still passes
        // through the clamping and raises a change notification.
        if ((_lastAutoAccountStatement.HasValue && _lastAutoAccountStatement.Value == DateTime.MinValue) || _lastAutoAccountStatement != value)
        {
          BeginEdit<Konto>(CFieldLastAutoAccountStatement);
          if (value.HasValue)
          {
            // Clamped into the PocoBase date range; a later read returns the bound, not the
            // assigned value.
            if (value.Value < PocoBase.MinPocoDate)
            {
              value = PocoBase.MinPocoDate;
            }
            else if (value.Value > PocoBase.MaxPocoDate)
            {
              value = PocoBase.MaxPocoDate;
            }
          }
          _lastAutoAccountStatement = value;
          OnPropertyChanged(null, CFieldLastAutoAccountStatement);
        }
      }
    }

    /// <summary>
    /// Get/set property FbGuid (identifier FBGUID of type Guid, nullable, primary false).
    /// </summary>
    public virtual System.Nullable<System.Guid> FbGuid
    {
      get { return _fbGuid; }
      set
      {
        // Null to null is unchanged; any differing Guid, or a change to or from null, is an edit.
        if (_fbGuid != value)
        {
          BeginEdit<Konto>(CFieldFbGuid);
          _fbGuid = value;
          OnPropertyChanged(null, CFieldFbGuid);
        }
      }
    }

    /// <summary>
    /// Get/set property UserBankname (identifier User_bankname of type string, nullable, primary false).
    /// </summary>
    /// <remarks>
    /// Maximum length: 50.
    /// </remarks>
    public virtual string UserBankname
    {
      get { return _userBankname; }
      set
      {
        if (_userBankname != value)
        {
          BeginEdit<Konto>(CFieldUserBankname);
          // Checked against the 50 limit before storing; value may be replaced through the ref
          // parameter.
          CheckStringLength(UserBanknameMaxLength, ref value, CFieldUserBankname);
          _userBankname = value;
          OnPropertyChanged(null, CFieldUserBankname);
        }
      }
    }

    /// <summary>
    /// Gets the maximum allowed length of the string property UserBankname.<para/>
    /// 
    /// The maximum length is: 50.
    /// </summary>
    public int UserBanknameMaxLength { get { return 50; } }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property UserBankname (identifier User_bankname of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <remarks>
    /// Maximum length: 50.<br/>
    /// </remarks>
    /// <seealso cref="UserBankname" />
    public bool SetUserBanknameSafe(string newContent)
    {
      // Cuts silently to 50 characters; the result tells whether that happened.
      return SetUserBanknameSafe(newContent, false);
    }

    /// <summary>
    /// Get/set safely (i.e. potentially cutting the content to an allowed length) property UserBankname (identifier User_bankname of type string, nullable, primary false).
    /// </summary>
    /// <param name="newContent">
    /// The new content; if it is truncated during assignment to the property then <value>true</value> will be returned, and <value>false</value> otherwise.
    /// </param>
    /// <param name="exceptOnCut">
    /// Whether to raise an exception (<see cref="StringPropertyToLongException"/>) if the property is to be truncated by the assignment.
    /// </param>
    /// <returns>
    /// <value>true</value> when the new content has been truncated; <value>false</value> otherwise.
    /// </returns>
    /// <exception cref="StringPropertyToLongException">
    /// Thrown when <paramref name="exceptOnCut"/> is <c>true</c> and <paramref name="newContent"/> is truncated during assignment to the property.
    /// </exception>
    /// <remarks>
    /// Maximum length: 50.<br/>
    /// </remarks>
    /// <seealso cref="UserBankname" />
    public bool SetUserBanknameSafe(string newContent, bool exceptOnCut)
    {
      bool lCutOccurred;
      string localNewContent = Utils.CutStringToLength(newContent, UserBanknameMaxLength, out lCutOccurred);
      // With exceptOnCut set, an overlong name throws before any assignment.
      if (lCutOccurred && exceptOnCut)
      {
        throw new StringPropertyToLongException { PropertyName = this.UserBankname, MaxLength = UserBanknameMaxLength };
      }
      this.UserBankname = localNewContent;
      // True when the name was longer than 50 characters, for example 60 characters are stored as
      // the first 50 and true is returned.
      return lCutOccurred;
    }
    /// <summary>
    /// Get/set property SaldoDifferenceFutureBookings (identifier SaldoDifferenceFutureBookings of type decimal, primary false).
    /// </summary>
    public virtual decimal SaldoDifferenceFutureBookings
    {
      get { return _saldoDifferenceFutureBookings; }
      set
      {
        // Decimal equality ignores trailing zeros, so 1.0 and 1.00 count as equal and start no
        // edit.
        if (_saldoDifferenceFutureBookings != value)
        {
          BeginEdit<Konto>(CFieldSaldoDifferenceFutureBookings);
          _saldoDifferenceFutureBookings = value;
          OnPropertyChanged(null, CFieldSaldoDifferenceFutureBookings);
        }
      }
    }

    /// <summary>
    /// Get/set property AddNonBookedToProgrammSaldo (identifier AddNonBookedToProgrammSaldo of type boolean, nullable, primary false).
    /// </summary>
    public virtual System.Nullable<bool> AddNonBookedToProgrammSaldo
    {
      get { return _addNonBookedToProgrammSaldo; }
      set
      {
        // Null and false are distinct, so switching between them is tracked.
        if (_addNonBookedToProgrammSaldo != value)
        {
          BeginEdit<Konto>(CFieldAddNonBookedToProgrammSaldo);
          _addNonBookedToProgrammSaldo = value;
          OnPropertyChanged(null, CFieldAddNonBookedToProgrammSaldo);
        }
      }
    }
    #endregion Properties

    #region Methods

    /// <summary>
    /// Creates a <see cref="Konto"/> POCO instance with all properties initialized to default values.
    /// </summary>
    /// <returns>
    /// The created <see cref="Konto"/> POCO instance.
    /// </returns>
    protected override PocoBase CreatePoco()
    {
      // Returns a fresh instance with default values; the base class uses it where it needs a new
      // object of this exact type.
      return new Konto();
    }

    /// <summary>
    /// Restores the state of this poco object to its original state (similar to all edits have been cancelled for this instance).
    /// </summary>
    /// <remarks>
    /// <note type="caution">
    /// Only call this method when you really want to cancel the modifications of the poco instance. The state of the object will be
    /// set to <see cref="PocoObjectState.Unchanged"/> after the call, so it will not be saved by the base repository!
    /// </note>
    /// </remarks>
    public override void RestorePocoState()
    {
      // chain up
      base.RestorePocoState();

      // release some aggregated objects
      _adresse = null;
      // Cached related objects and sets are released so they are loaded again after the restore
      // rather than showing state from the cancelled edits.
      _adresse2 = null;
      _ausgangskorbSet = null;
      _bSEBuchungSet = null;
      _buchungGegenKontoIDSet = null;
      _buchungKontoIDSet = null;
      _depotOrderSet = null;
      _dokumentZuordnungSet = null;
      _vertragZuordnungSet = null;
      _erinnerung = null;
      _fPlanMaster = null;
      _tilgungsKategorie = null;
      _zinsKategorie = null;
      _kennzeichnung = null;
      _gegenKontoSet = null;
      _gegenKonto = null;
      _kontotyp = null;
      _waehrung = null;
      _screenParserSet = null;
      _steuerschaetzerSet = null;
      _terminZuGegenKontoIDSet = null;
      _terminZuKontoIDSet = null;
      _depotOrderVerrechnungskonten = null;
      _bestandsdepotOrderSet = null;
      _sepaBankseitigeEmpfaengerSet = null;

      // release some resolved aggregated objects
      _contact = null;
    }

    /// <summary>
    /// Gets the row version of this object.
    /// </summary>
    /// <returns>
    /// The row version of this object.
    /// </returns>
    protected override ulong GetRowVersion()
    {
      // The row version is derived from the SSMA_TimeStamp bytes, so both always describe the same
      // value; changing one changes the other.
      return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
    }

    /// <summary>
    /// Sets the ulong row version for this object.
    /// </summary>
    protected override void SetRowVersion(ulong rowVersion)
    {
      // Assigning through the property rather than the field means a row version that differs from
      // the current bytes is tracked as an edit and notified.
      this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
    }
    /// <summary>
    /// Resets the dependent sets.
    /// </summary>
    public override void ResetDependendSets()
    {
      // The base reset runs first; then each loaded parent object drops its cached set of accounts
      // so it no longer lists a stale copy of this one.
      base.ResetDependendSets();
      // Only loaded parents are reset; a null navigation object is skipped.
      if (Adresse != null) { Adresse.ResetKontoAdressIDSet(); }
      if (Adresse2 != null) { Adresse2.ResetKontoAdresseID2Set(); }
      if (Erinnerung != null) { Erinnerung.ResetKontoes(); }
      if (FPlanMaster != null) { FPlanMaster.ResetKontoes(); }
      if (TilgungsKategorie != null) { TilgungsKategorie.ResetKontoTilgungskategorieSet(); }
      if (ZinsKategorie != null) { ZinsKategorie.ResetKontoZinskategorieSet(); }
      if (Kennzeichnung != null) { Kennzeichnung.ResetKontoSet(); }
      if (GegenKonto != null) { GegenKonto.ResetGegenKontoSet(); }
      if (Kontotyp != null) { Kontotyp.ResetKontoes(); }
      if (Waehrung != null) { Waehrung.ResetKontoSet(); }
      // Contact is reset like the other parents, through its own set of accounts.
      if (Contact != null) { Contact.ResetKontoes(); }
    }

    /// <summary>
    /// Copies the values of this instance into the <paramref name="destination"/> instance.<para/>
    /// 
    /// Note that the change tracking state of this instance and <paramref name="destination"/> are not changed,
    /// i.e. the POCOs may initially have different change tracking states.<para/>
    ///
    /// </summary>
    /// <param name="destination">
    /// The destination must be a <see cref="Konto"/> POCO object.
    /// </param>
    /// <remarks>
    /// <note type="caution">
    /// Be aware that no property clones are made! For example: after copying this poco instance to the destination POCO, the
    /// changes in the contents of reference-type properties of this instance will be immediately
    /// reflected in the destination instance. If you want to avoid this link between the two instances then you have to clone the contents of the property yourself.
    /// </note>
    /// </remarks>
    /// <exception cref="InvalidCastException">
    /// Thrown when the <paramref name="destination"/> is not a <see cref="Konto"/> POCO instance.
    /// </exception>
    public override void CopyTo(IPocoBase destination)
    {
      // The type test runs before any field is written, so a wrong destination leaves it
      // untouched. A null destination also fails the test and throws InvalidCastException.
      var poco = destination as Konto;
      if (!(destination is Konto)) { throw new InvalidCastException(); }
      // Fields are copied directly, bypassing the setters: the destination records no edit, raises
      // no change notification and gets no clamping or length checks.
      poco._kontoID = this._kontoID;
      poco._kontotypID = this._kontotypID;
      poco._bLZ = this._bLZ;
      poco._kontonummer = this._kontonummer;
      poco._kontoname = this._kontoname;
      poco._kontowaehrung = this._kontowaehrung;
      poco._hBCIUnterkonto = this._hBCIUnterkonto;
      poco._adresseID = this._adresseID;
      poco._adresseID2 = this._adresseID2;
      poco._eroeffnungssaldo = this._eroeffnungssaldo;
      poco._kontostand = this._kontostand;
      poco._onlineZugang = this._onlineZugang;
      poco._onlineZeitraum = this._onlineZeitraum;
      poco._abgleichArt = this._abgleichArt;
      poco._abgleichGenauigkeit = this._abgleichGenauigkeit;
      poco._saldoVom = this._saldoVom;
      poco._lUAbfrage = this._lUAbfrage;
      poco._bankkontostand = this._bankkontostand;
      poco._gegenkontoID = this._gegenkontoID;
      poco._zinskategorieID = this._zinskategorieID;
      poco._dispolimit = this._dispolimit;
      poco._dispozins = this._dispozins;
      poco._habenZins = this._habenZins;
      poco._sollZins = this._sollZins;
      poco._kontofuehrungsgebuehr = this._kontofuehrungsgebuehr;
      poco._mwstVorgabe = this._mwstVorgabe;
      poco._freistellungssumme = this._freistellungssumme;
      poco._kontobeschreibung = this._kontobeschreibung;
      poco._verrechnungstyp = this._verrechnungstyp;
      poco._minMaxStatus = this._minMaxStatus;
      poco._max = this._max;
      poco._min = this._min;
      poco._vertragsabschluss = this._vertragsabschluss;
      poco._laufzeit = this._laufzeit;
      poco._laufzeittyp = this._laufzeittyp;
      poco._zahlungshaeufigkeit = this._zahlungshaeufigkeit;
      poco._kKHerausgeber = this._kKHerausgeber;
      poco._validbis = this._validbis;
      poco._notrufnummer = this._notrufnummer;
      poco._jahresgebuehr = this._jahresgebuehr;
      poco._abhebungsgebuehrBetrag = this._abhebungsgebuehrBetrag;
      poco._abhebungsgebuehrProzent = this._abhebungsgebuehrProzent;
      poco._auslandsgebuehr = this._auslandsgebuehr;
      poco._abrechnungstag = this._abrechnungstag;
      poco._kreditAnlageBetrag = this._kreditAnlageBetrag;
      poco._disagiotyp = this._disagiotyp;
      poco._disagio = this._disagio;
      poco._laufenderbetrag = this._laufenderbetrag;
      poco._teilauszahlungsgebuehr = this._teilauszahlungsgebuehr;
      poco._restzahlung = this._restzahlung;
      poco._autoErzeugung = this._autoErzeugung;
      poco._verzinsungstyp = this._verzinsungstyp;
      poco._verzinsungam = this._verzinsungam;
      poco._hypothek = this._hypothek;
      poco._kreditZinssteuer = this._kreditZinssteuer;
      poco._kreditgebuehrtyp = this._kreditgebuehrtyp;
      poco._kreditgebuehr = this._kreditgebuehr;
      poco._tilgungskategorieID = this._tilgungskategorieID;
      poco._vLWann = this._vLWann;
      poco._vLBetrag = this._vLBetrag;
      poco._vLZahlungam = this._vLZahlungam;
      poco._bestaetigung = this._bestaetigung;
      poco._uebernehmen = this._uebernehmen;
      poco._aktualisieren = this._aktualisieren;
      poco._medium = this._medium;
      poco._anzeigen = this._anzeigen;
      poco._wertsteigerung1 = this._wertsteigerung1;
      poco._wertsteigerung2 = this._wertsteigerung2;
      poco._sammlerSeparat = this._sammlerSeparat;
      poco._fPlanMasterID = this._fPlanMasterID;
      poco._kreditId = this._kreditId;
      poco._kreditTyp = this._kreditTyp;
      poco._kreditAuto = this._kreditAuto;
      poco._kreditZvId = this._kreditZvId;
      poco._kontoAktiv = this._kontoAktiv;
      poco._newOrder = this._newOrder;
      poco._uRL = this._uRL;
      poco._accountSetupData = this._accountSetupData;
      poco._auszugOrdner = this._auszugOrdner;
      poco._waehrungID = this._waehrungID;
      poco._waehrungSymbol = this._waehrungSymbol;
      poco._letzteKtoAuszugNr = this._letzteKtoAuszugNr;
      poco._institutsMeldungMD5 = this._institutsMeldungMD5;
      poco._autoBestandsabfrage = this._autoBestandsabfrage;
      poco._gKInterneID = this._gKInterneID;
      poco._gKMaxBetrag = this._gKMaxBetrag;
      poco._gKLimit = this._gKLimit;
      poco._gKKartentyp = this._gKKartentyp;
      poco._shortCut = this._shortCut;
      poco._kennzeichnungID = this._kennzeichnungID;
      poco._erinnerungID = this._erinnerungID;
      poco._iBAN = this._iBAN;
      poco._bIC = this._bIC;
      poco._kontaktID = this._kontaktID;
      poco._hBCIName = this._hBCIName;
      poco._uAKeinBisDatum = this._uAKeinBisDatum;
      poco._aktualisierenBestand = this._aktualisierenBestand;
      poco._aktualisierenBoerse = this._aktualisierenBoerse;
      poco._bankKontonummer = this._bankKontonummer;
      poco._favorit = this._favorit;
      // Reference-type values are shared, not cloned, so both instances point to the same object
      // afterwards.
      poco._blob = this._blob;
      poco._tANMedium = this._tANMedium;
      poco._sicherheitsfunktion = this._sicherheitsfunktion;
      poco._kontotickerAktiv = this._kontotickerAktiv;
      poco._bSEAktiv = this._bSEAktiv;
      poco._ignoreForBudget = this._ignoreForBudget;
      poco._umsaetzeAmGrenztag = this._umsaetzeAmGrenztag;
      poco._letzteAktualisierungAm = this._letzteAktualisierungAm;
      poco._hBCIVersion = this._hBCIVersion;
      // The timestamp array is shared, so the row version of both instances refers to the same
      // byte array.
      poco._sSMA_TimeStamp = this._sSMA_TimeStamp;
      poco._settings = this._settings;
      poco._agreedServerBanking = this._agreedServerBanking;
      poco._batchBooking = this._batchBooking;
      poco._pinBezeichnung = this._pinBezeichnung;
      poco._ausgleichErstellen = this._ausgleichErstellen;
      poco._cID = this._cID;
      poco._handlePortfolioMethod = this._handlePortfolioMethod;
      poco._handleDevisenMethod = this._handleDevisenMethod;
      poco._creditorId = this._creditorId;
      poco._gegenbuchungErzeugen = this._gegenbuchungErzeugen;
      // Only the key is copied; the destination's loaded Contact object is not touched and may not
      // match this key.
      poco._contactID = this._contactID;
      poco._additional = this._additional;
      poco._autoAccountStatementOption = this._autoAccountStatementOption;
      poco._autoAccountStatementTime = this._autoAccountStatementTime;
      poco._lastAutoAccountStatement = this._lastAutoAccountStatement;
      poco._fbGuid = this._fbGuid;
      poco._userBankname = this._userBankname;
      poco._saldoDifferenceFutureBookings = this._saldoDifferenceFutureBookings;
      poco._addNonBookedToProgrammSaldo = this._addNonBookedToProgrammSaldo;
    }

    #endregion Methods
    #region Index properties

    /// <summary>
    /// Gets the ordinal index of the property KontoID (identifier Konto_ID, type integer, primary).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxKontoID { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property KontotypID (identifier Kontotyp_ID, type integer, foreign key).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxKontotypID { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property BLZ (identifier BLZ, type string, primary).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxBLZ { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Kontonummer (identifier Kontonummer, type string, primary).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxKontonummer { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Kontoname (identifier Kontoname, type string, primary).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxKontoname { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Kontowaehrung (identifier Kontowaehrung, type string, primary).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxKontowaehrung { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property HBCIUnterkonto (identifier HBCI_Unterkonto, type string, primary).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxHBCIUnterkonto { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property AdresseID (identifier Adresse_ID, type integer, foreign key).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxAdresseID { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property AdresseID2 (identifier Adresse_ID_2, type integer, foreign key).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxAdresseID2 { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Eroeffnungssaldo (identifier Eroeffnungssaldo, type decimal, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxEroeffnungssaldo { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Kontostand (identifier Kontostand, type decimal, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxKontostand { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property OnlineZugang (identifier Online_Zugang, type boolean, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxOnlineZugang { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property OnlineZeitraum (identifier Online_Zeitraum, type integer, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxOnlineZeitraum { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property AbgleichArt (identifier Abgleich_Art, type integer, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxAbgleichArt { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property AbgleichGenauigkeit (identifier Abgleich_Genauigkeit, type integer, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxAbgleichGenauigkeit { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property SaldoVom (identifier Saldo_vom, type DateTime-Local, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxSaldoVom { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property LUAbfrage (identifier LU_Abfrage, type boolean, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxLUAbfrage { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Bankkontostand (identifier Bankkontostand, type decimal, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxBankkontostand { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property GegenkontoID (identifier Gegenkonto_ID, type integer, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxGegenkontoID { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property ZinskategorieID (identifier Zinskategorie_ID, type integer, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxZinskategorieID { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Dispolimit (identifier Dispo_Limit, type decimal, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxDispolimit { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Dispozins (identifier Dispo_Zins, type decimal, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxDispozins { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property HabenZins (identifier Haben_Zins, type decimal, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxHabenZins { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property SollZins (identifier Soll_Zins, type decimal, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxSollZins { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Kontofuehrungsgebuehr (identifier Kontofuehrungsgebuehr, type decimal, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxKontofuehrungsgebuehr { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property MwstVorgabe (identifier Mwst-Vorgabe, type integer, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxMwstVorgabe { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Freistellungssumme (identifier Freistellungssumme, type decimal, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxFreistellungssumme { get; private set; }

    /// <summary>
    /// Gets the ordinal index of the property Kontobeschreibung (identifier Kontobeschreibung, type string, nullable).<para/>
    /// 
    /// As ordinal index the position in the data table of the poco's corresponding table is used. Therefore
    /// calls/accesses via the ordinal index have a better performance than calls via the property name.
    /// </summary>
    public static int IdxKontobeschreibung { get; private set; }
    #endregion Index properties
    #endregion Public interface
  }
}
