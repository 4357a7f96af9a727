namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
   using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
   using Rendazo.MeinGeld.Services.Base;
   using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
   using Rendazo.Utils.Classes.Extensions;
   using Rendazo.Utils.Interfaces;
   using Rendazo.MeinGeld.Services;
   using System.Collections.ObjectModel;
   using System.ComponentModel;
   using Microsoft.Practices.Prism.Commands;

   /// <summary>
   /// Klasse für die verschiedenen Tilgungspläne
   /// </summary>
   public class AuswertungBaseViewModel : INotifyPropertyChanged
   {
      #region Properties

      /// <summary>
      /// Konstante für Gesamt
      /// </summary>
      public const string Alle = "Alle";

      /// <summary>
      ///  Text der im Header Menu Stehen soll
      /// </summary>
      private string _auswertungsText;

      /// <summary>
      /// DialogHelper
      /// </summary>
      protected DialogHelper DialogHelper { get; private set; }

      /// <summary>
      /// Collections and the command are created here so that the SelectedAnsicht setter can run
      /// from a derived constructor. That setter clears IntervallCollection and refreshes
      /// RestschuldAmCommand.
      /// </summary>
      protected AuswertungBaseViewModel(DialogHelper dialogHelper)
      {
         this.AnsichtCollection = new ObservableCollection<IHypo>();
         this.IntervallCollection = new ObservableCollection<string>();

         // Whether the command can run depends only on SelectedAnsicht having a non-empty PlanLst.
         // It is re-evaluated only when SelectedAnsicht is assigned.
         this.RestschuldAmCommand = new DelegateCommand<object>(this.RestschuldAm_Execute, RestschuldAm_CanExecute);
         this.Collection = new ObservableCollection<TilgungsplanItem>();

         this.DialogHelper = dialogHelper;
      }

      public IFPlan Finanzplan { get; set; }

      public DelegateCommand<object> RestschuldAmCommand { get; set; }

      public ObservableCollection<IHypo> AnsichtCollection { get; set; }

      public ObservableCollection<TilgungsplanItem> Collection { get; set; }

      /// <summary>
      /// hypo must not be null. Any KreditType not listed here returns an empty label.
      /// </summary>
      public string GetBausteinDescription(IHypo hypo)
      {
         string desc = "";

         switch (hypo.KreditType)
         {
            case TKreditType.HypothekBauspar:
               // Only the HypothekBauspar type splits its label by IsHypoVariabel.
               desc = hypo.IsHypoVariabel ? "Hypothek (variabel)" : "Hypothek (fest)";
               break;
            case TKreditType.LVersicherungAusgezahlt:
               desc = "LV-Darlehen";
               break;
            case TKreditType.LVersicherungBeitraege:
               desc = "LV-Beiträge";
               break;
            case TKreditType.ANSPARPHASE: // Ansparphase
               desc = "BSV-Ansparphase";
               break;
            case TKreditType.Bauspardarlehen:
               desc = "BSV-Darlehen";
               break;
            case TKreditType.Annuitaet:
               desc = "Tilgungsdarlehen";
               break;
            case TKreditType.KTILG_FREI:
               desc = "Tilgungsfreies Darlehen";
               break;
            default:
               desc = "";
               break;
         }
         return desc;
      }


      /// <summary>
      /// Text der im Header Menu Stehen soll
      /// </summary>
      public string AuswertungsText
      {
         get { return _auswertungsText; }
         set
         {
            if (value == _auswertungsText) return;
            _auswertungsText = value;
            this.OnPropertyChanged("AuswertungsText");
         }
      }


      /// <summary>
      ///  IHypo zu dem der Tilgungsplan angezeit werden soll
      /// </summary>
      private IHypo _selectedAnsicht;

      /// <summary>
      ///  IHypo zu dem der Tilgungsplan angezeit werden soll
      /// </summary>
      public IHypo SelectedAnsicht
      {
         get { return _selectedAnsicht; }
         set
         {
            // There is no equality check, so assigning the same plan again still rebuilds the
            // intervals and header and refreshes the command.
            _selectedAnsicht = value;
            this.OnPropertyChanged("SelectedAnsicht");
            // The interval list is rebuilt before the header text is set, so an override of
            // SetHeaderText sees the new list.
            this.SetIntervallCollection();
            this.SetHeaderText();
            // Nothing else raises this. If PlanLst is filled after selection, the command stays
            // disabled until SelectedAnsicht is assigned again.
            this.RestschuldAmCommand.RaiseCanExecuteChanged();
         }

      }

      /// <summary>
      ///  IHypo zu dem der Tilgungsplan angezeit werden soll
      /// </summary>
      public IHypo Baustein { get; set; }


      /// <summary>
      /// GridColumnIntervall wird aktiviert fals mehr als eine Zeile
      /// gefüllt wurde
      /// min TilgungsPlaeneLstIHypo darf nicht null sein
      /// min Baustein darf nicht null sein
      /// min Ausgewählter Tag darf nicht null sein
      /// </summary>
      private bool _isAnsichtEnable;

      /// <summary>
      /// GridColumnIntervall wird aktiviert fals mehr als eine Zeile
      /// gefüllt wurde
      /// min TilgungsPlaeneLstIHypo darf nicht null sein
      /// min Baustein darf nicht null sein
      /// min Ausgewählter Tag darf nicht null sein
      /// </summary>
      public bool IsAnsichtEnable
      {
         get { return _isAnsichtEnable; }
         set
         {
            _isAnsichtEnable = value;
            this.OnPropertyChanged("IsAnsichtEnable");
         }
      }

      /// <summary>
      /// Zum Enablen der ComboBox fuer den Intervall
      /// </summary>
      private bool _isIntervallEnable;

      /// <summary>
      /// Zum Enablen der ComboBox fuer den Intervall
      /// </summary>
      public bool IsIntervallEnable
      {
         get { return _isIntervallEnable; }
         set
         {
            _isIntervallEnable = value;
            this.OnPropertyChanged("IsIntervallEnable");
         }
      }

      /// <summary>
      /// Gibt die MAximale Anzahl an Spalten in Monaten an d.h 12 Monate Bedeutung 2 Spalten im ZAhlungsBlock
      /// </summary>
      protected int GetMonth()
         => this.SelectedIntervall switch
         {
            "5-jährlich" => 60,
            "halbjährlich" => 6,
            "vierteljährlich" => 3,
            "monatlich" => 1,
            _ => 12,
         };

      /// <summary>
      /// CollectionIntervall
      /// </summary>
      public ObservableCollection<string> IntervallCollection { get; set; }

      /// <summary>
      /// Selektierter INtervall
      /// Hierüber wird bestimmt ob eine Spalte in der Tabelle mehr als 1 Monat umspannt oder nicht
      /// </summary>
      private string _selectedIntervall;

      /// <summary>
      /// Selektierter INtervall
      /// Hierüber wird bestimmt ob eine Spalte in der Tabelle mehr als 1 Monat umspannt oder nicht
      /// </summary>
      public string SelectedIntervall
      {
         get { return _selectedIntervall; }
         set
         {
            // IsZinstage is updated before SelectedIntervall is announced, so listeners see both
            // values already consistent. A null or any other value makes IsZinstage false, unless
            // IsFPlan forces it.
            _selectedIntervall = value;
            this.IsZinstage = value == "Zinstage";
            this.OnPropertyChanged("SelectedIntervall");
         }
      }

      /// <summary>
      /// This is read only inside the IsZinstage setter. It must be set before the interval
      /// changes, or an already stored false stays until the next change.
      /// </summary>
      public bool IsFPlan { get; set; }

      /// <summary>
      /// Indikator für Zinstage
      /// </summary>
      private bool _isZinstage;

      /// <summary>
      /// Indikator für Zinstage
      /// </summary>
      public bool IsZinstage
      {
         get { return this._isZinstage; }
         set
         {
            // The comparison is against the stored value. With IsFPlan set, assigning false stores
            // true again but still raises a notification.
            if (value == this._isZinstage)
               return;
            this._isZinstage = value;
            // With IsFPlan, IsZinstage always ends up true whatever interval is chosen.
            if (IsFPlan)
               this._isZinstage = true;
            this.OnPropertyChanged("IsZinstage");
         }
      }

      /// <summary>
      /// Private Variable für die Details
      /// </summary>
      private bool _details;

      /// <summary>
      /// Indikator für Details
      /// </summary>
      public bool Details
      {
         get { return _details; }
         set
         {
            _details = value;
            this.OnPropertyChanged("Details");
         }
      }

      /// <summary>
      ///  private Variable für barwert
      /// </summary>
      private double _barwert;

      /// <summary>
      /// Barwert 
      /// </summary>
      public double Barwert
      {
         get { return _barwert; }
         set
         {
            // Values within the EqualsWithDelta tolerance count as unchanged and raise no
            // notification. The same applies to the other amount properties below.
            if (value.EqualsWithDelta(_barwert)) return;
            _barwert = value;
            this.OnPropertyChanged("Barwert");
         }
      }

      /// <summary>
      ///  private Variable für restschuld
      /// </summary>
      private double _restschuld;

      /// <summary>
      /// Restschuld
      /// </summary>
      public double Restschuld
      {
         get { return _restschuld; }
         set
         {
            if (value.EqualsWithDelta(_restschuld)) return;
            _restschuld = value;
            this.OnPropertyChanged("Restschuld");
         }
      }

      /// <summary>
      ///  private Variable für gebuehren
      /// </summary>
      private double _gebuehren;

      /// <summary>
      /// Gebühren
      /// </summary>
      public double Gebuehren
      {
         get { return _gebuehren; }
         set
         {
            if (value.EqualsWithDelta(_gebuehren)) return;
            _gebuehren = value;
            this.OnPropertyChanged("Gebuehren");
         }
      }

      /// <summary>
      ///  private Variable für zinsen
      /// </summary>
      private double _zinsen;

      /// <summary>
      /// zinsen
      /// </summary>
      public double Zinsen
      {
         get { return _zinsen; }
         set
         {
            if (value.EqualsWithDelta(_zinsen)) return;
            _zinsen = value;
            this.OnPropertyChanged("Zinsen");
         }
      }

      /// <summary>
      ///  private Variable für gesamtaufwand
      /// </summary>
      private double _gesamtaufwand;

      /// <summary>
      /// gesamtAufwand
      /// </summary>
      public double Gesamtaufwand
      {
         get { return _gesamtaufwand; }
         set
         {
            if (value.EqualsWithDelta(_gesamtaufwand)) return;
            _gesamtaufwand = value;
            this.OnPropertyChanged("Gesamtaufwand");
         }
      }

      /// <summary>
      ///  private Variable für effauszahlung
      /// </summary>
      private double _effAuszahlung;

      /// <summary>
      /// Effektive Auszahlung
      /// </summary>
      public double EffAuszahlung
      {
         get { return _effAuszahlung; }
         set
         {
            if (value.EqualsWithDelta(_effAuszahlung)) return;
            _effAuszahlung = value;
            this.OnPropertyChanged("EffAuszahlung");
         }
      }

      /// <summary>
      ///  private Variable für selected an der Tabelle
      /// </summary>
      private TilgungsplanItem _selecteditem;

      /// <summary>
      /// Selektiiertes Element
      /// </summary>
      public TilgungsplanItem SelectedItem
      {
         get { return _selecteditem; }
         set
         {
            // Assigning the same item again raises no notification.
            if (value == _selecteditem) return;
            _selecteditem = value;
            this.OnPropertyChanged("SelectedItem");
         }
      }

      /// <summary>
      /// Setzen der Collection
      /// </summary>
      protected virtual void SetCollection()
      {
      }

      /// <summary>
      /// Setzt den Text im Header
      /// </summary>
      protected virtual void SetHeaderText()
      {
         return;
      }

      /// <summary>
      /// Drucken
      /// </summary>
      public virtual void Drucken(object o)
      {
         return;
      }

      /// <summary>
      /// Setzen der Collection mit den Intervallen
      /// </summary>
      protected virtual void SetIntervallCollection() => IntervallCollection.Clear();

      /// <summary>
      /// <see cref="DelegateCommand"/> zu schauen, ob eine Restschuld berechnet werden kann.
      /// </summary>
      /// <param name="arg">Der Parameter, an dem geprüft werden soll.</param>
      /// <returns><c>true</c>, wenn die Restschuld berechnet werden kann, sonst false.</returns>
      private bool RestschuldAm_CanExecute(object arg) => TilgungsPlanVerfügbar();

      /// <summary>
      /// Sagt, ob ein Tilgungsplan verfügbar ist.
      /// </summary>
      /// <returns>True, wenn ein Tilgungsplan verfügbar ist, sonst false.</returns>
      private bool TilgungsPlanVerfügbar() => this.SelectedAnsicht is not null && this.SelectedAnsicht.PlanLst is not null
            && this.SelectedAnsicht.PlanLst.Count > 0;

      /// <summary>
      /// <see cref="DelegateCommand"/>, um die Restschuld am ausgewählten Datum zu berechnen.
      /// </summary>
      /// <param name="obj">Der Parameter (nicht verwendet).</param>
      public void RestschuldAm_Execute(object obj)
      {
         // CanExecute does not check for a selected row. The command can be enabled without one,
         // and then does nothing here.
         if (this.SelectedItem == null) return;
         // The remaining-debt dialog gets the selected plan and the date of the selected row.
         this.DialogHelper.ShowRestschuldAmDialog(this.SelectedAnsicht, this.SelectedItem.Datum);
      }

      #endregion

      #region INotifyPropertyChanged

      /// <summary>
      /// Property names are passed as string literals, so renaming a property means updating its
      /// string as well.
      /// </summary>
      public virtual void OnPropertyChanged(string name)
         => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

      public event PropertyChangedEventHandler PropertyChanged;

      #endregion
   }
}
