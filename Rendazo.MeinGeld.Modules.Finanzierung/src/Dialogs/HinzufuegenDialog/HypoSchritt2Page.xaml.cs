/*
 * Code-behind of a WPF Page whose constructor just builds its content via InitializeComponent.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaktionslogik für HypoSchritt2Page.xaml
	/// </summary>
	public partial class HypoSchritt2Page : Page
	{
		public HypoSchritt2Page()
		{
			InitializeComponent();
		}
	}
}
