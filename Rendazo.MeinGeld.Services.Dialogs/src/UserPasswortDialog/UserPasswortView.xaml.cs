/*
 * Code-behind for a WPF window that, once loaded, focuses the first field still needing input:
 * server name, then user name, then password.
 */
using System.Windows;
using Rendazo.ApplicationModel.Controls;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.Dialogs.UserPasswortDialog
{
	/// <summary>
	/// Interaktionslogik für UserPasswortView.xaml
	/// </summary>
	public partial class UserPasswortView : WindowExtHost
	{
        public UserPasswortView()
		{
			InitializeComponent();
		}

	    private void UserPasswortView_OnLoaded(object sender, RoutedEventArgs e)
	    {
	        // A disabled server field is skipped even when empty, and a filled user name sends
	        // focus on to the password.
	        if (_servername.IsEnabled && string.IsNullOrEmpty(_servername.Text))
	        {
	            FocusHelper.Focus(_servername);
	        }
	        else if (string.IsNullOrEmpty(_username.Text))
	        {
	            FocusHelper.Focus(_username);
	        }
	        else
	        {
	            FocusHelper.Focus(_passwort);
	        }
        }
	}
}
