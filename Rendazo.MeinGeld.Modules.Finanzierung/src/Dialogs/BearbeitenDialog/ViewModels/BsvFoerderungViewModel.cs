using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.BearbeitenDialog.ViewModels
{
	/// <summary>
	/// Viewmodel für den Förderungsreiter
	/// </summary>
	public class BsvFoerderungViewModel : BearbeitenBaseViewModel
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="bausparvertragViewModel"></param>
		public BsvFoerderungViewModel(BausparvertragViewModel bausparvertragViewModel) : base("Förderung")
		{
			// The tab keeps the passed contract object itself, so edits go to the shared data.
			Data = bausparvertragViewModel;
		}
		/// <summary>
		/// Daten die bearbeitet werden
		/// </summary>
		public BausparvertragViewModel Data { get; set; }
	}
}
