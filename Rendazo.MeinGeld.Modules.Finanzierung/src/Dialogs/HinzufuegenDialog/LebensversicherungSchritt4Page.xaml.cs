using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaction logic for LebensversicherungSchritt4Page.xaml
	/// </summary>
	public partial class LebensversicherungSchritt4Page : Page
	{
		public LebensversicherungSchritt4Page()
		{
			// InitializeComponent loads the XAML markup.
			InitializeComponent();
		}
	}
}
