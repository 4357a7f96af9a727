using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.Model;
using Rendazo.Utils.Classes.BaseClasses;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AccountSetup.ViewModel
{
  /// <summary>
  /// Wizard page for one round of the bank's contact setup guide: it shows the fields and buttons
  /// of the last response and sends the entered values with the chosen button on "next".
  /// </summary>
  public class DynamicViewModel : WizardPageBaseViewModel
  {
    private readonly AccountSetupModel _model;
    private string _message;
    private IList<DynamicField> _fields;
    private IList<DynamicButton> _buttons;
    private DynamicButton _selectedButton;

    public DynamicViewModel(AccountSetupModel model)
    {
      _model = model;
    }

    protected override void InitPageIntern()
    {
      var response = _model.ContactSetupGuideResponse;
      if (response == null)
      {
        return;
      }

      Message = response.Message;
      Fields = (response.Fields ?? new LT5Banking.Response.ISetupField[0])
        .Select(f => new DynamicField { Id = f.Id, Label = f.Label, Value = f.Value, IsPassword = f.IsPassword })
        .ToList();
      Buttons = (response.Buttons ?? new LT5Banking.Response.ISetupButton[0])
        .Select(b => new DynamicButton { Id = b.Id, Label = b.Text })
        .ToList();
      // A single button needs no choice.
      SelectedButton = Buttons.Count == 1 ? Buttons[0] : null;
    }

    protected override bool ValidatePageIntern()
    {
      if (Buttons != null && Buttons.Count > 1 && SelectedButton == null)
      {
        AddValidationError("Bitte wählen Sie eine der angebotenen Möglichkeiten aus.");
      }

      return IsValid;
    }

    /// <summary>
    /// Sends the entered values and the chosen button to the bank; the wizard then decides by the
    /// new response whether another round, the account list or an error follows.
    /// </summary>
    public override void HandleMoveNext()
    {
      var response = _model.ContactSetupGuideResponse;
      var values = (Fields ?? new List<DynamicField>()).ToDictionary(f => f.Id, f => f.Value ?? string.Empty);
      _model.AssignFieldValues(values, SelectedButton?.Id, response?.ContactSetupData, false);
    }

    public string Message
    {
      get { return _message; }
      set
      {
        if (value != _message)
        {
          _message = value;
          OnPropertyChanged(null, "Message");
        }
      }
    }

    public IList<DynamicField> Fields
    {
      get { return _fields; }
      set
      {
        _fields = value;
        OnPropertyChanged(null, "Fields");
      }
    }

    public IList<DynamicButton> Buttons
    {
      get { return _buttons; }
      set
      {
        _buttons = value;
        OnPropertyChanged(null, "Buttons");
      }
    }

    public DynamicButton SelectedButton
    {
      get { return _selectedButton; }
      set
      {
        if (value != _selectedButton)
        {
          _selectedButton = value;
          OnPropertyChanged(null, "SelectedButton");
        }
      }
    }

    /// <summary>
    /// One input field asked by the bank
    /// </summary>
    public class DynamicField : NotifyPropertyChanged
    {
      private string _value;

      public string Id { get; set; }

      public string Label { get; set; }

      public bool IsPassword { get; set; }

      public string Value
      {
        get { return _value; }
        set
        {
          if (value != _value)
          {
            _value = value;
            OnPropertyChanged(null, "Value");
          }
        }
      }
    }

    /// <summary>
    /// One choice offered by the bank
    /// </summary>
    public class DynamicButton
    {
      public string Id { get; set; }

      public string Label { get; set; }
    }
  }
}
