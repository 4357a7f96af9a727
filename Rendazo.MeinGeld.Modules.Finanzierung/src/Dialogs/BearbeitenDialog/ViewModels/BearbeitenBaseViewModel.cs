using Rendazo.Utils.Classes.BaseClasses;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
	/// <summary>
	/// Basisklasse für ein Element auf der linken Auswahlseite der Dialogbox
	/// </summary>
	public class BearbeitenBaseViewModel : NotifyPropertyChanged
	{
		string _header;
		bool _hasDetails;

		/// <summary>
		/// Bezeichnung der Auswahl
		/// </summary>
		public string Header
		{
			get
			{
				return _header;
			}
			set
			{
				_header = value;
				// Header raises the change event on every set, even when the value is unchanged.
				OnPropertyChanged(null, nameof(Header));
			}
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="header">überschrift</param>
		public BearbeitenBaseViewModel(string header)
		{
			Header = header;
			// Setting false here raises no event, because the field already starts as false.
			HasDetails = false;
		}

		/// <summary>
		/// bestimmt ob dieser Schritt Details enthält
		/// </summary>
		public bool HasDetails
		{
			get
			{
				return _hasDetails;
			}
			set
			{
				// Only a real change raises the event, so setting the same value again does not
				// notify bindings.
				if (value != _hasDetails)
				{
					_hasDetails = value;
					OnPropertyChanged(null, nameof(HasDetails));
				}
			}
		}
	}
}
