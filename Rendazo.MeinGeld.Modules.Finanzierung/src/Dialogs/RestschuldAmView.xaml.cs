/*
 * Code-behind of a WindowExtHost dialog; construction only builds the content declared in markup.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für RestschuldAmView.xaml
	/// </summary>
	public partial class RestschuldAmView : WindowExtHost
	{
		public RestschuldAmView()
		{
			InitializeComponent();
		}
	}
}
