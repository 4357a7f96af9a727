using System;
using System.Net;

namespace Rendazo.Utils.Classes
{
    /// <summary>
    /// Prüft die Internetverbindung über den Standard-Proxy.
    /// </summary>
    public static class WebInfo
    {
        /// <summary>
        /// Adresse, die zur Prüfung abgerufen wird.
        /// </summary>
        public static string CheckUrl { get; set; } = "http://www.rendazo.de";

        /// <summary>
        /// Verlangt der Proxy eine Anmeldung (Antwort 407 auf die Prüfadresse)?
        /// </summary>
        public static bool ProxyAuthenticationRequired
        {
            get
            {
                CheckConnection(out HttpStatusCode status, HttpStatusCode.OK);
                return status == HttpStatusCode.ProxyAuthenticationRequired;
            }
        }

        /// <summary>
        /// Ruft die Prüfadresse ab.
        /// </summary>
        /// <param name="status">Antwort des Servers (bzw. des Proxys)</param>
        /// <param name="alsoAccepted">weitere Antwort, die als erreichbar gilt</param>
        /// <returns>true, wenn der Server mit OK oder <paramref name="alsoAccepted"/> antwortet</returns>
        public static bool CheckConnection(out HttpStatusCode status, HttpStatusCode alsoAccepted)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(CheckUrl);
                request.Method = "HEAD";
                request.Timeout = 10000;
                request.Proxy = WebRequest.DefaultWebProxy;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    status = response.StatusCode;
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse response)
            {
                status = response.StatusCode;
                response.Dispose();
            }
            catch (Exception)
            {
                status = HttpStatusCode.ServiceUnavailable;
            }
            return status == HttpStatusCode.OK || status == alsoAccepted;
        }
    }
}
