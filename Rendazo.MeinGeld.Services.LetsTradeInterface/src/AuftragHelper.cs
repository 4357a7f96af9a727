/*
 * Decides which bank order object to build for an account and then builds it. The Handle methods
 * check the requested TransactionType against what the account supports (IsTransactionAvailable),
 * against account settings and against the licence. Where the requested type is not supported they
 * fall back to a related type, then pass the chosen type to AuftragFactory. They return null when
 * no request should be built. AuftragFactory maps each TransactionType to a concrete AuftragBase
 * subclass, normalises the basket's recipient fields first, and turns a licence refusal during
 * construction into a logged null. The class has no fields, so its methods share no state and can
 * be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Microsoft.Practices.Unity;
using LT5Banking.Interface;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    /// <summary>
    /// Der AuftragHelper half bei der Entscheidung welcher Auftrag erstellt werden soll und welche Ui auf Requests reagieren soll.
    /// </summary>
    public class AuftragHelper
    {
        /// <summary>
        /// Erstellt eine Terminbestands- oder Dauerbestandsabfrage bzw gibt für diese null zurück falls nicht notwendig oder möglich.
        /// </summary>
        /// <param name="vorgaenge">geplante Geschäftsvorfälle</param>
        /// <param name="konto">zu verwendetes Konto</param>
        /// <param name="type">welche Abfrage soll erstellt werden</param>
        /// <param name="container">Iunitycontainer um den Auftrag zu erstellen</param>
        public AuftragBase HandleTerminUndDauerauftragsabfrage(IEnumerable<TransactionType> vorgaenge, Konto konto, TransactionType type, IUnityContainer container, bool makeBestandsabfrage)
        {
            //Wenn KeineSperranzeigenTerminbestandsabfragen an ist und der Vorgang unterstützt wird und der Vorgang im Ausgangskorb vorhanden ist dann keiner abfrage hinzufuegen
            if (type == TransactionType.Terminbestandsabfrage && konto.IsTransactionAvailable(TransactionType.KeineSperranzeigenTerminbestandsabfrage) &&
                 vorgaenge.Contains(TransactionType.KeineSperranzeigenTerminbestandsabfrage))
            {
                // The plain Terminbestandsabfrage is skipped only when all three conditions hold:
                // the requested type is Terminbestandsabfrage, the account supports the
                // KeineSperranzeigen variant, and that variant is already among the planned
                // vorgaenge.
                return null;
            }
            //Wenn KeineSperranzeigenDauerbestandsabfragen an ist und der Vorgang unterstützt wird und der Vorgang im Ausgangskorb vorhanden ist dann keiner abfrage hinzufuegen
            if (type == TransactionType.Dauerbestandsabfrage && konto.IsTransactionAvailable(TransactionType.KeineSperranzeigenDauerbestandsabfrage) &&
                 vorgaenge.Contains(TransactionType.KeineSperranzeigenDauerbestandsabfrage))
            {
                // Same rule as above for standing orders: a planned and supported
                // KeineSperranzeigenDauerbestandsabfrage suppresses the plain
                // Dauerbestandsabfrage.
                return null;
            }
            //Wenn die Abfragen nicht erzwungen wird und im Konto eingestellt ist dass automatisch eine Bestandsabfrage ausgefuehrt werden soll und der Vorgang unterstuetzt wird dann die Abfrage hinzufügen
            if (!makeBestandsabfrage)
            {
                // When the query is not forced, AutoBestandsabfrage is a nullable flag, and both
                // null and false fall through to the final null. Example: makeBestandsabfrage
                // false, AutoBestandsabfrage null, type supported gives null.
                if (konto.AutoBestandsabfrage != null)
                {
                    if (konto.AutoBestandsabfrage == true &&
                        konto.IsTransactionAvailable(type))
                    {
                        return AuftragFactory(type, konto);
                    }
                }
            }
            else
            {
                // When forced, the account's AutoBestandsabfrage setting is ignored and only
                // support for the type decides.
                if (konto.IsTransactionAvailable(type))
                {
                    return AuftragFactory(type, konto);

                }
            }
            return null;
        }


        /// <summary>
        /// Erzeugt eine Umsatzanzeige wenn <param name="type"></param>unterstuetzt wird oder Saldenabfrage 
        /// ansonsten wird null zurueckgegeben da static Accounts nicht unterstuetzt werden
        /// </summary>
        public AuftragBase HandleUmsatzabfrage(TransactionType type, Konto konto)
        {
            // Accounts whose AccountType casts to 501 never get a turnover request.
            // HandleSaldenabfrage treats the same value the other way and builds without any
            // support check.
            if (konto.Kontotyp != null && (int)konto.Kontotyp.AccountType == 501)
            {
                return null;
            }
            var requestType = type;
            // Fallbacks apply only when the requested type itself is unsupported. Both checks run
            // in sequence, so the second wins. Example: Umsatzabfrage unsupported, with
            // Umsatzanzeige and KeineSperranzeigenUmsatzanzeige both supported, gives requestType
            // KeineSperranzeigenUmsatzanzeige.
            if (!konto.IsTransactionAvailable(type) && konto.IsTransactionAvailable(TransactionType.Umsatzanzeige))
                requestType = TransactionType.Umsatzanzeige;
            if (!konto.IsTransactionAvailable(type) && konto.IsTransactionAvailable(TransactionType.KeineSperranzeigenUmsatzanzeige))
                requestType = TransactionType.KeineSperranzeigenUmsatzanzeige;
            if (konto.IsTransactionAvailable(requestType))
            {
                // With MT940_3 reconciliation and a supported Saldenabfrage, a balance query is
                // built instead of the turnover request, even though turnover is available.
                if (konto.Abgleichverfahren == AbgleichVerfahren.MT940_3 && konto.IsTransactionAvailable(TransactionType.Saldenabfrage))
                    return AuftragFactory(TransactionType.Saldenabfrage, konto);
                return AuftragFactory(requestType, konto);
            }
            else
            {
                // Last resort when neither the requested type nor either fallback is supported. If
                // Saldenabfrage is also unsupported, the method returns null.
                if(konto.IsTransactionAvailable(TransactionType.Saldenabfrage))
                {
                    return AuftragFactory(TransactionType.Saldenabfrage, konto);
                }
            }
            return null;
        }


        /// <summary>
        /// Erzeugt eine Saldenbestandsabfrage oder Saldenabfrage entsprechend von Abfrageart <param name="type"></param> und fuer <param name="konto"></param>
        /// </summary>
        public AuftragBase HandleSaldenabfrage(TransactionType type,Konto konto)
        {
            if (konto.Kontotyp != null && (int)konto.Kontotyp.AccountType == 501)
            {
                // For this account type the requested type is built directly, without
                // IsTransactionAvailable.
                return AuftragFactory(type, konto); // Saldenabfrage bzw. NonKontoiSpezifischeAnfragen für Static Accounts 
            }
            var requestType = type;
            // Saldenbestandsabfrage replaces the requested type only if the requested type is
            // unsupported and Saldenbestandsabfrage is supported. Otherwise requestType stays as
            // given, and the check below decides between building it and null.
            if (!konto.IsTransactionAvailable(type))
            {
                if (konto.IsTransactionAvailable(TransactionType.Saldenbestandsabfrage))
                    requestType = TransactionType.Saldenbestandsabfrage;
            }

            if(konto.IsTransactionAvailable(requestType))
            {
                return AuftragFactory(requestType, konto);
            }
            return null;
        }



        /// <summary>
        /// Erzeugt eine WertpapierApplikationRequest falls die FeatureSet Wertpapier und Wpdecoder zur Verfuegung steht falls auf dem Konto der VorgangType unterstuetzt wird
        /// ansonsten auf die Saldenabfrage zurueckgegriffen
        /// </summary>
        public AuftragBase HandleWpd(TransactionType type, Konto konto)
        {
            // Both the EnhancedAccountStatement licence feature and account support are required.
            // If either is missing, a Saldenabfrage is built without checking whether the account
            // supports it.
            if (LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.EnhancedAccountStatement) && konto.IsTransactionAvailable(type))
            {
                return AuftragFactory(type, konto);
            }
            else
            {
                return AuftragFactory(TransactionType.Saldenabfrage, konto);
            }
        }

        /// <summary>
        /// Eine Factory um zur gegebenen TransactionType und dem Konto die entsprechende Auftrag application Request zu erzeugen.
        /// </summary>
        public AuftragBase AuftragFactory(TransactionType type, Konto konto, Ausgangskorb korb = null)
        {
            // Runs before any order is constructed, so the constructors see the recipient account
            // number and bank code already stripped of whitespace. A null korb is allowed and
            // skipped.
            ValidateKorb(korb);
            try
            {
                // Several types share one order class. The original type is passed to the
                // constructor so that the object carries which variant was asked for, e.g.
                // Umsatzanzeige versus Umsatzabfrage.
                switch (type)
                {
                    case TransactionType.Umsatzabfrage:
                    case TransactionType.KeineSperranzeigenUmsatzabfrage:
                    case TransactionType.KeineSperranzeigenUmsatzanzeige:
                    case TransactionType.Umsatzanzeige: return new Umsatzabfrage(konto, type, korb);

                    case TransactionType.Terminbestandsabfrage:
                    case TransactionType.KeineSperranzeigenTerminbestandsabfrage: return new Terminbestandsabfrage(konto, type, korb);

                    case TransactionType.Dauerbestandsabfrage:
                    case TransactionType.KeineSperranzeigenDauerbestandsabfrage: return new Dauerbestandsabfrage(konto, type, korb);

                    case TransactionType.Saldenabfrage:
                    case TransactionType.Saldenbestandsabfrage: return new Saldoabfrage(konto, type, korb);

                    case TransactionType.Ueberweisung: return new Ueberweisung(konto, type, korb);
                    case TransactionType.Dauerauftrag_anlegen: return new DauerauftragEinrichten(konto, type, korb);
                    case TransactionType.Terminauftrag_anlegen: return new TerminauftragEinrichten(konto, type, korb);
                    case TransactionType.SEPA_Ueberweisung: return new SepaUeberweisung(konto, type, korb);
                    case TransactionType.SEPA_BasisEcheckUeberweisung: return new SepaInstantUeberweisung(konto, type, korb);
                    case TransactionType.StraightThroughProcessing_Ueberweisung: return new StpUeberweisung(konto, type, korb);
                    case TransactionType.HandyKarteLaden: return new HandyKarteLaden(konto, type, korb);
                    case TransactionType.Dauerauftrag_aendern: return new DauerauftragAendern(konto, type, korb);
                    case TransactionType.Dauerauftrag_loeschen: return new DauerauftragLoeschen(konto, type, korb);
                    case TransactionType.Terminauftrag_aendern: return new TerminauftragAendern(konto, type, korb);
                    case TransactionType.Terminauftrag_loeschen: return new TerminauftragLoeschen(konto, type, korb);

                    case TransactionType.Kontoauszug:
                    case TransactionType.KeineSperranzeigenUkuaz:
                    case TransactionType.Ukuaz: return new KontoauszugAbholen(konto, type, korb);

                    case TransactionType.Umbuchung: return new Umbuchung(konto, type, korb);
                    case TransactionType.Portfolioabfrage: return new Portfolioabfrage(konto, type, korb);
                    case TransactionType.WaehrungskurseAktualisieren: return new WaehrungskurseAktualisieren(konto, type, korb);
                    case TransactionType.WertpapierkurseAktualisieren: return new WertpapierkurseAktualisieren(konto, type, korb);
                    case TransactionType.SepaDauerauftragEinrichten: return new SepaDauerauftragEinrichten(konto, type, korb);
                    case TransactionType.SepaTerminauftragEinrichten: return new SepaTerminauftragEinrichten(konto, type, korb);
                    case TransactionType.SepaTerminauftragLoeschen: return new SepaTerminauftragLoeschen(konto, type, korb);
                    case TransactionType.SepaTerminauftragAendern: return new SepaTerminauftragAendern(konto, type, korb);
                    case TransactionType.SepaDauerauftragLoeschen: return new SepaDauerauftragLoeschen(konto, type, korb);
                    case TransactionType.SepaDauerauftragAendern: return new SepaDauerauftragAendern(konto, type, korb);
                    case TransactionType.SepaSammelueberweisung: return new SepaSammelueberweisung(konto, type, korb);
                    case TransactionType.SepaUmbuchung: return new SepaUmbuchung(konto, type, korb);
                    case TransactionType.Sammelueberweisung: return new Sammelueberweisung(konto, type, korb);
                    case TransactionType.SEPALastschriftEinrichten:
                    case TransactionType.SEPABasisLastschriftEinrichten:
                    case TransactionType.SEPA_Firmenlastschrift_einreichen: return new SepaLastschriftEinrichten(konto, type, korb);
                    case TransactionType.SEPA_FirmenlastschriftBestandsabfrage: return new SepaFirmenLastschriftBestandsabfrage(konto, type, korb);
                    case TransactionType.SEPA_BasisLastschriftBestandsabfrage: return new SepaBasisLastschriftBestandsabfrage(konto, type, korb);
                    case TransactionType.SEPA_BasisSammellastschriftBestandsabfrage: return new SepaBasisSammelLastschriftBestandsabfrage(konto, type, korb);
                    case TransactionType.SEPA_FirmenSammellastschriftBestandsabfrage: return new SepaFirmenSammellastschriftBestandsabfrage(konto, type, korb);
                    case TransactionType.SEPA_SammelueberweisungBestandsabfrage: return new SepaSammelueberweisungBestandsabfrage(konto, type, korb);
                    case TransactionType.SEPA_FirmenSammellastschriftLoeschen: return new SepaFirmenSammellastschriftLoeschen(konto, type, korb);
                    case TransactionType.SEPA_BasisSammelLastschriftLoeschen: return new SepaBasisSammelLastschriftLoeschen(konto, type, korb);
                    case TransactionType.SEPA_SammelueberweisungLoeschen: return new SepaSammelueberweisungLoeschen(konto, type, korb);
                    case TransactionType.SEPA_BasisLastschriftLoeschen: return new SepaBasisLastschriftLoeschen(konto, type, korb);
                    case TransactionType.SEPA_FirmenlastschriftLoeschen: return new SepaFirmenlastschriftLoeschen(konto, type, korb);
                    case TransactionType.SEPA_SammelueberweisungTerminiert: return new SepaSammelueberweisungTerminiert(konto, type, korb);
                    case TransactionType.SEPASammellastschriftEinrichten:
                    case TransactionType.SEPABasisSammellastschriftEinrichten:
                    case TransactionType.SEPA_FirmenSammellastschriftEinrichten: return new SepaSammellastschriftEinrichten(konto, type, korb);
                    // This order always receives a null basket, even when a korb was passed in.
                    // That korb has still been normalised by ValidateKorb.
                    case TransactionType.SEPA_BankseitigeEmpfaengerAbfrage: return new SepaBankseitigeEmpfaengerAbfrage(konto, type, null);
                    case TransactionType.Bankinternenachricht: return new Bankmitteilung(konto, type, korb);
                    case TransactionType.LastschriftWiderruf: return new LastschriftWiderruf(konto, type, korb);

                    // Types without a mapping return null, which callers cannot tell apart from
                    // the null returned when a Handle method decides no request is needed.
                    default: return null;
                }
            }
            catch (LicenseAccessFeatureNotAllowedException e)
            {
                // Only LicenseAccessFeatureNotAllowedException thrown by a constructor is caught.
                // It is logged and the method returns null; any other exception propagates to the
                // caller.
                DefaultLogging.Log(e);
            }
            return null;            

        }

        /// <summary>
        /// Mutates the passed basket in place, so the caller's Ausgangskorb keeps the cleaned
        /// values. Example: an AkEmpfBlz of "100 200 30" becomes "10020030".
        /// </summary>
        private void ValidateKorb(Ausgangskorb korb)
        {
            if (korb == null)
                return;

            korb.AkEmpfKtoNr = korb.AkEmpfKtoNr.RemoveWhitespaces();
            korb.AkEmpfBlz = korb.AkEmpfBlz.RemoveWhitespaces();
        }

        public AuftragBase CreateErrorAuftrag(Konto konto)
        {
            // Builds the placeholder order for an unsupported business case. Only the account is
            // needed and no TransactionType is involved.
            return new GeschaeftsvorfallNichtUnterstuetzt(konto);
        }

        /// <summary>
        /// Erzeugt den Tresoroeffnungsauftrag zur DatentresorOeffnungsabfrage
        /// </summary>
        public OpenTresor CreateDtAuftrag()
        {
            // The vault-opening order is not tied to a real account. It gets a new, empty Konto
            // instance.
            return new OpenTresor() {Konto = new Konto()};
        }

        /// <summary>
        /// Erzeugt einen Kontoauszugabholen auftrag falls der Auftrag auf einem <param name="konto"></param> AutoAccountStatement aktiv ist ansonsten wird null zurueckgegeben
        /// </summary>
        public AuftragBase HandleAutoAccountStatement(Konto konto)
        {
            // Whether an automatic statement is due is decided entirely by the account's
            // DoAutoAccountStatement; otherwise the method returns null.
            if (konto.DoAutoAccountStatement(true))
            {
                // Ukuaz is the default and is built without a support check. Kontoauszug is
                // preferred when supported. If only KeineSperranzeigenKontoauszug is supported,
                // the type requested is KeineSperranzeigenUkuaz.
                TransactionType accountStatementType = TransactionType.Ukuaz;
                if (konto.IsTransactionAvailable(TransactionType.Kontoauszug))
                    accountStatementType = TransactionType.Kontoauszug;
                else if (konto.IsTransactionAvailable(TransactionType.KeineSperranzeigenKontoauszug))
                    accountStatementType = TransactionType.KeineSperranzeigenUkuaz;
                
                // All three candidate types map to KontoauszugAbholen, so the cast yields null
                // only when the factory returned null after a licence exception. The flag marks
                // the order as automatically triggered.
                var auftrag = AuftragFactory(accountStatementType, konto) as KontoauszugAbholen;
                if (auftrag != null)
                {
                    auftrag.AutoAccountStatement = true;
                }
                return auftrag;
            }
            return null;
        }
        
        /// <summary>
        /// Erzeugt eine KontoauszugsEinzelnAbholen-Anfrage
        /// </summary>
        public AuftragBase CreateAccountStatementItem(IAcctStatementListItem accountStatementItem, Konto account)
        {
            // Bypasses AuftragFactory, so there is no support check, no basket normalisation and
            // no handling of licence exceptions.
            return new KontoauszugEinzelnAbholen(account, accountStatementItem);
        }
    }
}
