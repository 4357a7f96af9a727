/*
 * Wraps a DatentresorService built from the given Unity container and passes most calls straight
 * through to it, sending a short description of each call, its arguments or its result to
 * DebugPrint. All vault state lives in the wrapped instance, so this class holds nothing of its
 * own except UserPassword. Queries call the inner service first so that the result can be logged.
 * Commands log first and then delegate.
 */
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public class DatentresorServiceDebug : IDatentresorService
    {
        /// <summary>
        /// A fresh inner service is created for each wrapper, so separate wrappers do not share
        /// vault state through this field.
        /// </summary>
        private readonly DatentresorService _dts;

        public DatentresorServiceDebug(IUnityContainer container)
        {
            _dts = new DatentresorService(container);
        }

        /// <summary>
        /// The body is empty, so nothing is written anywhere, but every caller still evaluates its
        /// format arguments before this is reached.
        /// </summary>
        private void DebugPrint(string format, params object[] args)
        {
        }

        public string UserPassword { get; set; }

        public string GetDatentresorDatei()
        {
            var ret = _dts.GetDatentresorDatei();
            DebugPrint("GetDatentresorDatei {0}", ret);
            return ret;
        }

        public void SetDatentresorDatei(string newFilename)
        {
            DebugPrint("SetDatentresorDatei {0}", newFilename);
            _dts.SetDatentresorDatei(newFilename);
            // Reads the file name back after setting it, so the second log line shows the value
            // the inner service now reports rather than the requested one.
            var ret = _dts.GetDatentresorDatei();
            DebugPrint("GetDatentresorDatei {0}", ret);
        }

        public bool IsDtOpen
        {
            get
            {
                var ret = _dts.IsDtOpen;
                DebugPrint("IsDtOpen: {0}", ret);
                return ret;
            }
        }

        public void DatentresorverwaltungOeffnen(DtMode mode)
        {
            DebugPrint("DatentresorverwaltungOeffnen; mode {0}", mode.ToString());
            _dts.DatentresorverwaltungOeffnen(mode);
        }

        public void DatentresorOeffnen()
        {
            // The parameterless overload forwards a null konto through the overload below.
            DatentresorOeffnen(null);
        }

        /// <summary>
        /// The konto argument is passed on to the inner service.
        /// </summary>
        public void DatentresorOeffnen(Konto konto)
        {
            DebugPrint("DatentresorOeffnen");
            _dts.DatentresorOeffnen(konto);
        }

        public bool IsPasswordValid(string name, string password)
        {
            return false;
        }

        public void DatentresorAnzeigen()
        {
            DebugPrint("DatentresorAnzeigen");
            _dts.DatentresorAnzeigen();
        }

        public void KontoInDtUebernehmen(Konto konto, bool showMessage)
        {
            // Kontoname is read for the log before delegating, so a null konto throws here and the
            // inner service is never called.
            DebugPrint("KontoInDtUebernehmen: Konto {0}, showMessage {1}", konto.Kontoname, showMessage);
            _dts.KontoInDtUebernehmen(konto, showMessage);
        }

        public void KontoInDtUebernehmen(Konto konto, string pin)
        {
            DebugPrint("KontoInDtUebernehmen: Konto {0}, Pin {1}", konto.Kontoname, pin);
            _dts.KontoInDtUebernehmen(konto, pin);
        }

        public void KontoAusDtEntfernen(Konto konto, bool showMessage)
        {
            DebugPrint("KontoAusDtEntfernen: Konto {0}, showMessage {1}", konto.Kontoname, showMessage);
            _dts.KontoAusDtEntfernen(konto, showMessage);
        }

        public void OpenDt()
        {
            DebugPrint("OpenDt");
            _dts.OpenDt();
        }

        public int OpenDt(string dtPin)
        {
            // Only a marker is logged here. The returned int comes from the inner service
            // unchanged and is not logged.
            DebugPrint("OpenDt(dtPin)");
            return _dts.OpenDt(dtPin);
        }

        public void FreeDt()
        {
            DebugPrint("FreeDt");
            _dts.FreeDt();
        }

        public void CreateOrInitDt()
        {
            DebugPrint("CreateOrInitDt");
            _dts.CreateOrInitDt();
        }

        public bool CheckKonto(Konto konto)
        {
            // The check runs before logging so that its result can be logged together with the
            // account id and name.
            var ret = _dts.CheckKonto(konto);
            DebugPrint("CheckKonto ({0} {1}): {2}", konto.KontoID, konto.Kontoname, ret);
            return ret;
        }

        public string GetPassword()
        {
            var ret = _dts.GetPassword();
            DebugPrint("GetPassword: {0}", ret);
            return ret;
        }

        public string GetPinSilent(Konto konto)
        {
            DebugPrint("GetPinSilent: {0}", konto.Kontoname);
            return _dts.GetPinSilent(konto);
        }

        public void SetTresor(string selectedDt, string dtPassword, bool savePin)
        {
        }

        public void CheckCloseDt()
        {
        }

        public void SetPassword(string password)
        {
        }

        public void ChangePasswort(string oldPassword, string password)
        {
        }
    }
}
