using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaction logic for HypoSchritt5Page.xaml
	/// </summary>
	public partial class HypoSchritt5Page : Page
	{
		public HypoSchritt5Page()
		{
			// InitializeComponent loads the XAML markup.
			InitializeComponent();
		}
	}
}
