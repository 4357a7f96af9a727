/*
 * Code-behind of a WPF Page with no logic beyond loading its XAML content in the constructor.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaktionslogik für LebensversicherungSchritt2Page.xaml
	/// </summary>
	public partial class LebensversicherungSchritt2Page : Page
	{
		public LebensversicherungSchritt2Page()
		{
			InitializeComponent();
		}
	}
}
