/*
 * Code-behind of a WindowExtHost window whose only code loads the XAML-defined content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für RateLaufzeitView.xaml
	/// </summary>
	public partial class RateLaufzeitView : WindowExtHost
	{
		public RateLaufzeitView()
		{
			InitializeComponent();
		}
	}
}
