using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaction logic for LebensversicherungSchritt5Page.xaml
	/// </summary>
	public partial class LebensversicherungSchritt5Page : Page
	{
		public LebensversicherungSchritt5Page()
		{
			// InitializeComponent loads the XAML markup.
			InitializeComponent();
		}
	}
}
