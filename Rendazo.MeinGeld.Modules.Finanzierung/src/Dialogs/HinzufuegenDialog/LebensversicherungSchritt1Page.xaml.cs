/*
 * Code-behind of a WPF Page; the constructor only builds the markup-defined content, and the page
 * adds no behaviour.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaktionslogik für LebensversicherungSchritt1Page.xaml
	/// </summary>
	public partial class LebensversicherungSchritt1Page : Page
	{
		public LebensversicherungSchritt1Page()
		{
			InitializeComponent();
		}
	}
}
