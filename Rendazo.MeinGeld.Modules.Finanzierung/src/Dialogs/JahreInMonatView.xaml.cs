/*
 * Code-behind of a WindowExtHost dialog; its constructor only loads the XAML-defined content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für JahreInMonatView.xaml
	/// </summary>
	public partial class JahreInMonatView : WindowExtHost
	{
		public JahreInMonatView()
		{
			InitializeComponent();
		}
	}
}
