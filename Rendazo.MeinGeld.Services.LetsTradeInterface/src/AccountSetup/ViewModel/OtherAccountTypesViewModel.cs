/*
 * Runs the wizard page where the user picks an account kind. On each init it sorts the entries
 * from KontoartFactory into five group lists by their Gruppe text, publishes each list as a
 * collection with a flag telling whether it has entries, and may preselect the entry whose
 * KontoTypId was passed earlier through SetSelectedKontoart. ValidatePageIntern keeps the page
 * from passing until a Kontoart is selected. On moving next, the selected entry's LicenseAccess
 * account type becomes the model's AccountType plus a MakeOffline flag, and both are stored on the
 * shared AccountSetupModel before the base class continues.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
  public class OtherAccountTypesViewModel : WizardPageBaseViewModel
  {
    private AccountSetupModel _model;
    private Kontoart _selectedKontoart;
    /// <summary>
    /// Type id to preselect at the next init. The default of -1, like any value of zero or below,
    /// means no preselection, and only SetSelectedKontoart changes it.
    /// </summary>
    int _kontotypId = -1;
    /// <summary>
    /// Each group has one flag and one collection, and InitPageIntern sets the flag to whether that
    /// collection has any entry.
    /// </summary>
    bool _isBarmittelExpanderAvailable;
    ObservableCollection<Kontoart> _barmittelObsCol;

    bool _isGeldanlagenExpanderAvailable;
    ObservableCollection<Kontoart> _geldanlageObsCol;

    bool _isSonderkontenExpanderAvailable;
    ObservableCollection<Kontoart> _sonderkontenObsCol;

    bool _isVerbindlichkeitenExpanderAvailable;
    ObservableCollection<Kontoart> _verbindlichkeitenObsCol;

    bool _isDeportsExpanderAvailable;
    ObservableCollection<Kontoart> _depotsObsCol;

    public OtherAccountTypesViewModel(AccountSetupModel model)
    {
      _model = model;
    }

    public Kontoart SelectedKontoart
    {
      get
      {
        return _selectedKontoart;
      }
      set
      {
        if (value == _selectedKontoart)
        {
          return;
        }
        _selectedKontoart = value;
        OnPropertyChanged(null, "SelectedKontoart");
      }
    }

    public bool IsBarmittelExpanderAvailable
    {
      get { return _isBarmittelExpanderAvailable; }
      set
      {
        if (value != _isBarmittelExpanderAvailable)
        {
          _isBarmittelExpanderAvailable = value;
          OnPropertyChanged(null, "IsBarmittelExpanderAvailable");
        }
      }
    }

    public ObservableCollection<Kontoart> BarmittelObsCol
    {
      get
      {
        return _barmittelObsCol;
      }
      set
      {
        // The setter stores a new collection without raising a change notification, and
        // InitPageIntern writes the backing field directly instead of calling it.
        if (BarmittelObsCol == value)
        {
          return;
        }
        _barmittelObsCol = value;
      }
    }

    public bool IsGeldanlagenExpanderAvailable
    {
      get { return _isGeldanlagenExpanderAvailable; }
      set
      {
        if (value != _isGeldanlagenExpanderAvailable)
        {
          _isGeldanlagenExpanderAvailable = value;
          OnPropertyChanged(null, "IsGeldanlagenExpanderAvailable");
        }
      }
    }

    public ObservableCollection<Kontoart> GeldanlageObsCol
    {
      get
      {
        return _geldanlageObsCol;
      }
      set
      {
        if (GeldanlageObsCol == value)
        {
          return;
        }
        _geldanlageObsCol = value;
      }
    }

    public bool IsSonderkontenExpanderAvailable
    {
      get { return _isSonderkontenExpanderAvailable; }
      set
      {
        if (value != _isSonderkontenExpanderAvailable)
        {
          _isSonderkontenExpanderAvailable = value;
          OnPropertyChanged(null, "IsSonderkontenExpanderAvailable");
        }
      }
    }

    public ObservableCollection<Kontoart> SonderkontenObsCol
    {
      get
      {
        return _sonderkontenObsCol;
      }
      set
      {
        if (SonderkontenObsCol == value)
        {
          return;
        }
        _sonderkontenObsCol = value;
      }
    }

    public bool IsVerbindlichkeitenExpanderAvailable
    {
      get { return _isVerbindlichkeitenExpanderAvailable; }
      set
      {
        if (value != _isVerbindlichkeitenExpanderAvailable)
        {
          _isVerbindlichkeitenExpanderAvailable = value;
          OnPropertyChanged(null, "IsVerbindlichkeitenExpanderAvailable");
        }
      }
    }

    public ObservableCollection<Kontoart> VerbindlichkeitenObsCol
    {
      get
      {
        return _verbindlichkeitenObsCol;
      }
      set
      {
        if (VerbindlichkeitenObsCol == value)
        {
          return;
        }
        _verbindlichkeitenObsCol = value;
      }
    }

    public bool IsDeportsExpanderAvailable
    {
      get { return _isDeportsExpanderAvailable; }
      set
      {
        if (value != _isDeportsExpanderAvailable)
        {
          _isDeportsExpanderAvailable = value;
          OnPropertyChanged(null, "IsDeportsExpanderAvailable");
        }
      }
    }

    public ObservableCollection<Kontoart> DepotsObsCol
    {
      get
      {
        return _depotsObsCol;
      }
      set
      {
        if (DepotsObsCol == value)
        {
          return;
        }
        _depotsObsCol = value;
      }
    }


    /// <summary>
    /// Returns false with a message while nothing is selected. HandleMoveNext dereferences
    /// SelectedKontoart, so it needs this check to have passed.
    /// </summary>
    protected override bool ValidatePageIntern()
    {
      if (SelectedKontoart == null)
      {
        AddValidationError("Bitte wählen Sie eine Kontoart aus.");
        return false;
      }

      return true;
    }

    protected override void InitPageIntern()
    {
      // Each factory entry goes into at most one group by its Gruppe string. An entry whose Gruppe
      // matches none of the five cases lands in no list and cannot be chosen on this page.
      var kontoartCollection = KontoartFactory.GetKontoartCollection();

      var barmittelList = new List<Kontoart>();
      var geldanlageList = new List<Kontoart>();
      var sonderkontenList = new List<Kontoart>();
      var verbindlichkeitList = new List<Kontoart>();
      var depotsList = new List<Kontoart>();

      foreach (var kontoart in kontoartCollection)
      {
        switch (kontoart.Gruppe)
        {
          case "Barmittel":
            barmittelList.Add(kontoart);
            break;
          case "Geldanlage":
            geldanlageList.Add(kontoart);
            break;
          case "Sonderkonten":
            sonderkontenList.Add(kontoart);
            break;
          case "Verbindlichkeiten":
            verbindlichkeitList.Add(kontoart);
            break;
          case "Depots":
            depotsList.Add(kontoart);
            break;
        }
      }

      //Barmittel
      _barmittelObsCol = new ObservableCollection<Kontoart>(barmittelList);
      // The collections are rebuilt on every init and assigned to the fields rather than through
      // the properties. The flags go through their setters, so a view is notified only when a
      // group switches between empty and non-empty.
      IsBarmittelExpanderAvailable = _barmittelObsCol.Any();

      //Geldanlage
      _geldanlageObsCol = new ObservableCollection<Kontoart>(geldanlageList);
      IsGeldanlagenExpanderAvailable = _geldanlageObsCol.Any();

      //Sonderkonten
      _sonderkontenObsCol = new ObservableCollection<Kontoart>(sonderkontenList);
      IsSonderkontenExpanderAvailable = _sonderkontenObsCol.Any();

      //Verbindlichkeiten
      _verbindlichkeitenObsCol = new ObservableCollection<Kontoart>(verbindlichkeitList);
      IsVerbindlichkeitenExpanderAvailable = _verbindlichkeitenObsCol.Any();

      //Depot
      _depotsObsCol = new ObservableCollection<Kontoart>(depotsList);
      IsDeportsExpanderAvailable = _depotsObsCol.Any();

      // Preselection runs only when an id above zero was set and nothing is selected yet, so
      // coming back to this page keeps an earlier choice. Example: after SetSelectedKontoart(7),
      // with no selection, the first entry with KontoTypId 7 becomes selected.
      if (_kontotypId <= 0 || SelectedKontoart != null)
      {
        return;
      }

      // The groups are searched in the fixed order Barmittel, Geldanlage, Sonderkonten,
      // Verbindlichkeiten, Depots, and the first match wins. If no group holds the id, the
      // selection stays null.
      var ka = BarmittelObsCol.FirstOrDefault(b => b.KontoTypId == _kontotypId);
      if (ka != null)
      {
        SelectedKontoart = ka;
        return;
      }

      ka = GeldanlageObsCol.FirstOrDefault(b => b.KontoTypId == _kontotypId);
      if (ka != null)
      {
        SelectedKontoart = ka;
        return;
      }

      ka = SonderkontenObsCol.FirstOrDefault(b => b.KontoTypId == _kontotypId);
      if (ka != null)
      {
        SelectedKontoart = ka;
        return;
      }

      ka = VerbindlichkeitenObsCol.FirstOrDefault(b => b.KontoTypId == _kontotypId);
      if (ka != null)
      {
        SelectedKontoart = ka;
        return;
      }

      ka = DepotsObsCol.FirstOrDefault(b => b.KontoTypId == _kontotypId);
      if (ka != null)
      {
        SelectedKontoart = ka;
      }
    }

    protected override object GetHelp()
    {
      // The help content is a dictionary that maps one question to its answer text.
      var dict = new Dictionary<string, string>
      {
        {
          "Wofür ist der Kontotyp wichtig und warum sollte ich ihn gegebenenfalls ändern?",
          "Ändern Sie den Kontotyp, wenn der angebotene Typ nicht dem Konto entspricht das Sie einrichten wollen. Der Kontotyp ist zum Beispiel für die Gruppierung auf den Startseiten relevant. Außerdem dient er u.a. dazu, Ihre persönlichen Auswertungen an die realen Bedingungen anzupassen."
        }
      };
      return dict;
    }

    /// <summary>
    /// Translates the selected kind into the model's account type before handing control to the
    /// base class, so SelectedKontoart must not be null here.
    /// </summary>
    public override void HandleMoveNext()
    {
      //set account type
      AccountType accountType;
      // Only Online_Bank, FintsBanking, Online_Depot, Depot and Gesamt_Online set this flag to
      // true, and every other case leaves it false.
      bool makeOffline = false;
      switch (SelectedKontoart.AccountType)
      {
        case LicenseAccess.AccountTypes.Online_Bank:
          accountType = AccountType.OnlineBanking;
          makeOffline = true;
          break;
        case LicenseAccess.AccountTypes.FintsBanking:
          accountType = AccountType.FinTs;
          makeOffline = true;
          break;
        case LicenseAccess.AccountTypes.Bank:
          accountType = AccountType.Bank;
          break;
        case LicenseAccess.AccountTypes.Girokonto:
          accountType = AccountType.Debit;
          break;
        case LicenseAccess.AccountTypes.Wertpapierkonto:
          accountType = AccountType.Depot;
          break;
        case LicenseAccess.AccountTypes.Wertpapierkonto_Online:
          accountType = AccountType.DepotOnline;
          break;
        case LicenseAccess.AccountTypes.Online_Depot:
          accountType = AccountType.OnlineDepot;
          makeOffline = true;
          break;
        case LicenseAccess.AccountTypes.Verbindlichkeiten:
          accountType = AccountType.Liability;
          break;
        case LicenseAccess.AccountTypes.Depotkonto:
          accountType = AccountType.ClearingAccount;
          break;
        case LicenseAccess.AccountTypes.Kredit:
          accountType = AccountType.Credit;
          break;
        case LicenseAccess.AccountTypes.Prepaidkonto:
          accountType = AccountType.Prepaid;
          break;
        case LicenseAccess.AccountTypes.Depot:
          accountType = AccountType.FinTsDepot;
          makeOffline = true;
          break;
        case LicenseAccess.AccountTypes.Gesamt_Online:
          accountType = AccountType.Gesamt;
          makeOffline = true;
          break;
        case LicenseAccess.AccountTypes.Mischkonto:
          accountType = AccountType.Mischkonto;
          break;
        case LicenseAccess.AccountTypes.Sparkonto:
          accountType = AccountType.Savings;
          break;
        // Any LicenseAccess account type without its own case maps to Undefined with MakeOffline
        // left false.
        default:
          accountType = AccountType.Undefined;
          break;
      }

      // OwnerAndAccountNameViewModel reads _model.AccountType to build its default account name.
      _model.AccountType = accountType;
      _model.MakeOffline = makeOffline;

      base.HandleMoveNext();
    }

    /// <summary>
    /// Only stores the id. It takes effect at the next InitPageIntern, and only if nothing is
    /// selected at that point.
    /// </summary>
    public void SetSelectedKontoart(int kontotypId)
    {
      _kontotypId = kontotypId;
    }
  }
}
