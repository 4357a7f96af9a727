using System.Windows.Controls;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog.Pages
{
	/// <summary>
	/// Interaktionslogik für BausparKreditphasePage.xaml
	/// </summary>
	public partial class BausparKreditphasePage : Page
	{
		public BausparKreditphasePage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Nach dem Bearbeiten einer Zeile rechnet der Bausparvertrag seine Ansparphase neu.
		/// </summary>
		private void BausparGrid_OnRowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
		{
			(DataContext as BausparvertragViewModel)?.OnRowEditEnding(e, sender);
		}
	}
}
