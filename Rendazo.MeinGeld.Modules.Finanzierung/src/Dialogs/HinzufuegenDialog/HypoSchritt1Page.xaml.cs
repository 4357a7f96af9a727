/*
 * Code-behind of a WPF Page; its constructor only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaktionslogik für HypoSchritt1Page.xaml
	/// </summary>
	public partial class HypoSchritt1Page : Page
	{
		public HypoSchritt1Page()
		{
			InitializeComponent();
		}
	}
}
