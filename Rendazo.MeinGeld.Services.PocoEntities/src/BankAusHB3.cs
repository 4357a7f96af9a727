/*
 * Holds one bank record with code, name, location, web address, BIC and icon number, and each
 * stored setter raises a change notification only when the value differs. The autocomplete search
 * and display strings are built from the bank code and BIC unless they are set explicitly. The
 * icon number maps to WPF resource keys and a pack URI. Those mappings take effect only when the
 * matching exists flag is true. The flags start false, so the keys fall back to the default until
 * CheckImageKeyExist or a caller sets them.
 */
using System;
using System.Windows;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  /// <summary>
  /// Repräsentiert die Bank-Informationen aus Home Banking 3.
  /// </summary>
  public class BankAusHB3 : PocoBase
  {
    #region Constants

    /// <summary>
    /// Resource key that the icon lookups return whenever the icon number is 0 or its exists flag
    /// is false.
    /// </summary>
    public const string DefaultImageKey = "IMG_DEFAULT";

    public const string DefaultImageRessource = "DefaultBankIcon.png";
    /// <summary>
    /// WPF pack URI prefix into a referenced resource assembly; Ressource appends the BankImages
    /// folder and a file name to it.
    /// </summary>
    private const string PackPraefix =
      "pack://application:,,,/Rendazo.Shared.UI.Resources;component/";

    #endregion

    #region Properties

    #region BankID

    private int _bankID;
    public virtual int BankID
    {
      get { return _bankID; }
      set
      {
        if (_bankID != value)
        {
          _bankID = value; OnPropertyChanged(null, "BankID");
        }
      }
    }

    #endregion

    #region BLZ

    private string _bLZ;
    public virtual string BLZ
    {
      get { return _bLZ; }
      set
      {
        if (_bLZ != value)
        {
          _bLZ = value; OnPropertyChanged(null, "BLZ");
        }
      }
    }

    #endregion

    #region Bankname

    private string _bankname;
    public virtual string Bankname
    {
      get { return _bankname; }
      set
      {
        if (_bankname != value)
        {
          _bankname = value; OnPropertyChanged(null, "Bankname");
        }
      }
    }

    #endregion

    #region PLZ

    private int _pLZ;
    public virtual int PLZ
    {
      get { return _pLZ; }
      set
      {
        if (_pLZ != value)
        {
          _pLZ = value; OnPropertyChanged(null, "PLZ");
        }
      }
    }

    #endregion

    #region Ort

    private string _ort;
    public virtual string Ort
    {
      get { return _ort; }
      set
      {
        if (_ort != value)
        {
          _ort = value; OnPropertyChanged(null, "Ort");
        }
      }
    }

    #endregion

    #region IconID

    private int _iconID;
    public virtual int IconID
    {
      get { return _iconID; }
      set
      {
        if (_iconID != value)
        {
          _iconID = value; OnPropertyChanged(null, "IconID");
        }
      }
    }

    #endregion

    #region Web

    private string _web;
    public virtual string Web
    {
      get { return _web; }
      set
      {
        if (_web != value)
        {
          _web = value; OnPropertyChanged(null, "Web");
        }
      }
    }

    #endregion

    #region BIC

    private string _bic;
    public virtual string BIC
    {
      get { return _bic; }
      set
      {
        if (_bic != value)
        {
          _bic = value; OnPropertyChanged(null, "BIC");
        }
      }
    }

    #endregion

    #region AutoCompleteSearchString

    private string _autoCompleteSearchString;
    public string AutoCompleteSearchString
    {
      get
      {
        // An explicitly set value wins, but an empty string counts as unset and falls back to the
        // computed string.
        if (!String.IsNullOrEmpty(_autoCompleteSearchString))
        {
          return _autoCompleteSearchString;
        }
        // Built on every read, e.g. BLZ "10000000" and BIC "XYZ" give "10000000 XYZ"; null parts
        // concatenate as empty, so both null yield a single space.
        return BLZ + " " + BIC;
      }
      set
      {
        _autoCompleteSearchString = value;
      }
    }

    #endregion

    #region AutoCompleteDisplayString

    private string _autoCompleteDisplayString;
    public string AutoCompleteDisplayString
    {
      get
      {
        if (!String.IsNullOrEmpty(_autoCompleteDisplayString))
        {
          return _autoCompleteDisplayString;
        }
        // BLZString hides the placeholder "0", so a bank with BLZ "0" and a BIC shows " / "
        // followed by the BIC.
        string displayString = BLZString;
        if (!String.IsNullOrEmpty(BIC))
        {
          displayString += " / " + BIC;
        }
        // The built string is stored, so later reads return it until the setter assigns another
        // value, even after BLZ or BIC change; an empty result is rebuilt on every read because
        // the check above treats it as unset.
        _autoCompleteDisplayString = displayString;
        return _autoCompleteDisplayString;
      }
      set
      {
        _autoCompleteDisplayString = value;
      }
    }

    #endregion

    #region BlzAsInt

    public int BlzAsInt
    {
      get
      {
        int blzInt;
        // Non-numeric, null or out-of-range codes all yield 0, the same result as a real "0".
        if (int.TryParse(BLZ, out blzInt))
        {
          return blzInt;
        }
        return 0;
      }
    }

    #endregion

    #region BLZString

    public string BLZString
    {
      get
      {
        // "0" is the stored placeholder for no bank code and reads as empty, while null passes
        // through unchanged.
        if (BLZ == "0")
        {
          return string.Empty;
        }
        return BLZ;
      }
      set
      {
        // BLZ raises its own notification only on a real change, while BLZString is notified on
        // every write.
        BLZ = value;
        OnPropertyChanged(null, "BLZString");
      }
    }

    #endregion

    #region Uri

    public string Uri
    {
      get
      {
        return GetBankIconImageKey(IconID);
      }
    }

    public string Uri32px
    {
      get
      {
        return GetBankIconImageKey32px(IconID);
      }
    }

    public string Uri48px
    {
      get
      {
        return GetBankIconImageKey48px(IconID);
      }
    }

    #region GetBankIconImageKey => leitet Resource-Key für Icon ab

    private string GetBankIconImageKey(int iconId)
    {
      string retVal;
      // Icon number 0 means no icon; any other number uses the derived key only when the flag says
      // the resource was found.
      if ((iconId != 0) && (ImageKeyExist))
      {
        retVal = ImageKey;
      }
      else
      {
        retVal = DefaultImageKey;
      }
      return retVal;
    }

    private string GetBankIconImageKey32px(int iconId)
    {
      string retVal;
      if ((iconId != 0) && (ImageKey32pxExist))
      {
        retVal = ImageKey32px;
      }
      else
      {
        retVal = DefaultImageKey;
      }
      return retVal;
    }

    private string GetBankIconImageKey48px(int iconId)
    {
      string retVal;
      if ((iconId != 0) && (ImageKey48pxExist))
      {
        retVal = ImageKey48px;
      }
      else
      {
        retVal = DefaultImageKey;
      }
      return retVal;
    }

    #endregion

    #region ImageKey

    private string ImageKey
    {
      get
      {
        // Icon numbers are offset by 100, e.g. IconID 105 gives "IMG_BANK_5"; numbers below 100
        // give negative suffixes such as "IMG_BANK_-3".
        return "IMG_BANK_" + (IconID - 100);
      }
    }

    private string ImageKey32px
    {
      get
      {
        return "IMG_BANK_32_" + (IconID - 100);
      }
    }

    private string ImageKey48px
    {
      get
      {
        return "IMG_BANK_48_" + (IconID - 100);
      }
    }

    #endregion

    /// <summary>
    /// Lookup results, false by default; CheckImageKeyExist fills the first two, and the 48px flag
    /// changes only through its own setter.
    /// </summary>
    public bool ImageKeyExist { get; set; }
    public bool ImageKey32pxExist { get; set; }
    public bool ImageKey48pxExist { get; set; }

    public string Ressource
    {
      get
      {
        string retVal;
        if ((IconID != 0))
        {
          // Uses the same offset as the keys, e.g. IconID 105 gives ".../BankImages/5.png", but
          // only the standard-size flag decides whether this file is returned.
          retVal = PackPraefix + @"BankImages/" + (IconID - 100) + ".png";
          if (ImageKeyExist)
          {
            return retVal;
          }
        }
        // Fallback for icon 0 or a key that was not found.
        retVal = PackPraefix + @"BankImages/" + DefaultImageRessource;
        return retVal;
      }
    }

    public void CheckImageKeyExist()
    {
      // Without a running WPF application both flags become false, so every icon lookup returns
      // the default; TryFindResource returns null when the key is absent.
      ImageKeyExist = Application.Current != null && Application.Current.TryFindResource(ImageKey) != null;
      ImageKey32pxExist = Application.Current != null && Application.Current.TryFindResource(ImageKey32px) != null;
    }

    #endregion

    #endregion
  }
}
