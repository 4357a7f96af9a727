/*
 * Dialog view model for entering a user name and password, where OK only closes the dialog after a
 * live connection test succeeds. Ok_Execute calls DoPruefe, which sets the default proxy
 * credentials to the entered values for the duration of one WebInfo.CheckConnection call and then
 * restores the previous credentials. If the test fails, it fills Hinweistext, sets Fehler and
 * returns without closing, so the user can correct the input. Callers read Username and Passwort
 * after a confirmed close and apply them themselves.
 */
using System.Windows;

using Rendazo.MeinGeld.Services.Interfaces.Dialogs;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.Utils.Classes;
using System.Net;

namespace Rendazo.MeinGeld.Services.Dialogs.UserPasswortDialog
{
    /// <summary>
    /// Dialog zeigen, um den Benutzernamen und das Passwort für die Proxyauthentifikation querden zu können
    /// </summary>
    public class UserPasswortViewModel : DialogBaseViewModel
    {
        private string _servername;
        private bool _servernameReadonly;
        private string _serverlabel;
        private string _username;
        private string _passwort;
        private string _hinweistext;
        private bool _fehler;


        /// <summary>
        /// Konstruktor
        /// </summary>
        public UserPasswortViewModel()
        {
            Url = "http://www.rendazo.de";
            // The dialog opens with no hint text and no error flag set.
            Hinweistext = string.Empty;
            Fehler = false;
        }


        private bool DoPruefe()
        {
            HttpStatusCode status;
            // The previous credentials are saved so the test leaves the proxy as it was, whether
            // the check passes, fails or throws. An exception from CheckConnection propagates out
            // of Ok_Execute after the restore.
            var c = WebRequest.DefaultWebProxy.Credentials;

            bool ok;

            try
            {
                WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(Username, Passwort);

                ok = WebInfo.CheckConnection(out status, HttpStatusCode.NotFound);
            }
            finally
            {
                WebRequest.DefaultWebProxy.Credentials = c;
            }
                
            // A passed check clears any error left by an earlier attempt, but Hinweistext keeps
            // its old text.
            if (ok)
            {
                Fehler = false;
                return true;
            }

            // A 407 status means the proxy rejected the credentials. Any other status is shown
            // with its number and name, for example 502 becomes "Statuscode 502 (BadGateway)".
            if (status == HttpStatusCode.ProxyAuthenticationRequired)
            {
                Hinweistext = "Authentifizierung fehlgeschlagen";
            }
            else
            {
                Hinweistext = string.Format("Überprüfung fehlerhaft; Statuscode {0} ({1})", (int)status, status);
            }
            Fehler = true;
            return false;
        }


        public string Url { get; set; }

        /// <summary>
        /// All property setters raise PropertyChanged on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public string Serverlabel
        {
            get
            {
                return _serverlabel;
            }
            set
            {
                _serverlabel = value;
                OnPropertyChanged("Serverlabel");
            }
        }

        public string Hinweistext
        {
            get
            {
                return _hinweistext;
            }
            set
            {
                _hinweistext = value;
                OnPropertyChanged("Hinweistext");
            }
        }

        public bool Fehler
        {
            get
            {
                return _fehler;
            }
            set
            {
                _fehler = value;
                OnPropertyChanged("Fehler");
            }
        }

        public string Servername
        {
            get
            {
                return _servername;
            }
            set
            {
                _servername = value;
                OnPropertyChanged("Servername");
            }
        }


        public bool ServernameReadonly
        {
            get
            {
                return _servernameReadonly;
            }
            set
            {
                _servernameReadonly = value;
                OnPropertyChanged("ServernameReadonly");
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
                OnPropertyChanged("Username");
            }
        }

        public string Passwort
        {
            get
            {
                return _passwort;
            }
            set
            {
                _passwort = value;
                OnPropertyChanged("Passwort");
            }
        }


        public override void Ok_Execute(Window obj)
        {
            // A failed check returns before the base close, so the dialog stays open showing the
            // hint.
            if (!DoPruefe())
            {
                return;
            }

            base.Ok_Execute(obj);
        }

    }
}
