/*
 * Asks the user for proxy credentials and hands them to both the process-wide default web proxy
 * and an adapter event. AskProxyDataCommand runs AskProxyData with a URL. AskProxyData stops early
 * if WebInfo reports that no proxy authentication is needed or if the container or popup service
 * cannot be resolved. Otherwise it works out which proxy host to display, shows a
 * UserPasswortViewModel, and on confirmation keeps the entries in static fields. RegisterLtEvent
 * and UnregisterLtEvent attach and detach OnProxyAuthentification, which returns whatever those
 * fields currently hold.
 */
using System;
using System.Net;
using System.Windows;

using Rendazo.ApplicationModel;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.Utils.Classes;

using LT5Banking.Callback;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.Dialogs.UserPasswortDialog
{
    /// <summary>
    /// Methods to set authentication Proxy informations
    /// </summary>
    public class ProxyAuthenticationModel
    {
        /// <summary>
        /// Shared by the dialog path and the event handler. Both stay null until a dialog is
        /// confirmed, and _user is offered again as the prefilled name the next time the dialog
        /// opens.
        /// </summary>
        private static string _user;
        private static string _pw;


        /// <summary>
        /// Constructor
        /// </summary>
        static ProxyAuthenticationModel()
        {
            AskProxyDataCommand = new DelegateCommand<string>(AskProxyData);
        }

        private static void AskProxyData(string url)
        {
            if (!WebInfo.ProxyAuthenticationRequired)
            {
                return;
            }

            var container = DataProviderContainer.Resolve<IUnityContainer>();

            if (container is null)
            {
                return;
            }

            // The popup service is resolved under the named registration "UserPasswortDialog", not
            // the default one.
            var popup = container.Resolve<IPopupService>("UserPasswortDialog");

            if (popup is null)
            {
                return;
            }


            var args = new PopupArgs("Authentifizierung für Internetzugriff erforderlich")
            {
                CanResize = false,
                WindowSize = new System.Windows.Size(400, 240)
            };

            // Only used for display in the read-only server field, so any failure while resolving
            // it is logged and replaced by a placeholder instead of aborting the dialog.
            var proxy = string.Empty;

            try
            {
                Uri uri = null;

                try
                {
                    uri = new Uri(url);
                }
                catch (Exception)
                {
                    if (!url.Contains("://"))
                    {
                        try
                        {
                            uri = new Uri("http://" + url);
                        }
                        catch (Exception) { }
                    }
                }

                if (uri != null)
                {
                    var web = WebRequest.DefaultWebProxy.GetProxy(uri);

                    if (web != null)
                    {
                        // Authority is the proxy's host, plus the port when it is not the default
                        // one. When it is empty, the requested url itself is shown.
                        if (string.IsNullOrEmpty(web.Authority))
                        {
                            proxy = url;
                        }
                        else
                        {
                            proxy = web.Authority;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DefaultLogging.Log(ex);
            }


            if (string.IsNullOrEmpty(proxy))
            {
                proxy = "(unbekannt)";
            }


            // The password field always starts blank. The viewModel is disposed after the dialog
            // returns.
            using (var viewModel = new UserPasswortViewModel { Serverlabel = "Proxyserver:", Servername = proxy, ServernameReadonly = true, Username = _user, Passwort = string.Empty })
            {
                var result = popup.ShowViewModelInDialog(viewModel, args);

                // The result is a nullable bool, so a cancel or a closed window (false or null)
                // keeps the previous credentials.
                if (result == true)
                {
                    _user = viewModel.Username;
                    _pw = viewModel.Passwort;
                    WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(_user, _pw);
                }
            }
        }

        /// <summary>
        /// Command zum display der Authentication Dialog
        /// </summary>
        public static DelegateCommand<string> AskProxyDataCommand { get; private set; }

        /// <summary>
        /// Deregistriert den LT Event
        /// </summary>
        public static void UnregisterLtEvent()
        {
            LetsTradeApp.Instance.GetAdapter().ProxyAuthentification -= OnProxyAuthentification;
        }

        /// <summary>
        /// Registriert den LT Event
        /// </summary>
        public static void RegisterLtEvent()
        {
            LetsTradeApp.Instance.GetAdapter().ProxyAuthentification += OnProxyAuthentification;
        }

        /// <summary>
        /// Always reports success and supplies the last confirmed credentials, which may still be
        /// null.
        /// </summary>
        private static bool OnProxyAuthentification(IProxyAuthentification args)
        {
            args.Password = _pw;
            args.Username = _user;

            return true;
        }
    }
}
