using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
	/// <summary>
	/// Viewmodel für den Reiter Kreditphase
	/// </summary>
	public class BsvKreditphaseViewModel : BearbeitenBaseViewModel
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="bausparvertragViewModel"></param>
		public BsvKreditphaseViewModel(BausparvertragViewModel bausparvertragViewModel) : base("Kreditphase")
		{
			// The tab keeps the passed contract object itself, so edits go to the shared data.
			Data = bausparvertragViewModel;
		}
		/// <summary>
		/// Bausparvertragsdaten
		/// </summary>
		public BausparvertragViewModel Data { get; set; }
	}
}
