/*
 * Code-behind of a WPF Page; construction just calls InitializeComponent, and the page holds no
 * state or handlers.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaktionslogik für LebensversicherungSchritt3Page.xaml
	/// </summary>
	public partial class LebensversicherungSchritt3Page : Page
	{
		public LebensversicherungSchritt3Page()
		{
			InitializeComponent();
		}
	}
}
