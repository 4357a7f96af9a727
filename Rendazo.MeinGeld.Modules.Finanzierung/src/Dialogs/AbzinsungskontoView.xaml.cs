/*
 * Code-behind of a WindowExtHost dialog window; its constructor only loads the XAML-defined
 * content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für AbzinsungskontoView.xaml
	/// </summary>
	public partial class AbzinsungskontoView : WindowExtHost
	{
		public AbzinsungskontoView()
		{
			InitializeComponent();
		}
	}
}
