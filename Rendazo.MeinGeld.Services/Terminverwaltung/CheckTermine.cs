using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.Terminverwaltung
{
    /// <summary>
    /// Führt die fälligen Termine aus: bucht, was sie buchen, und setzt ihre nächste Ausführung weiter.
    /// Auf Onlinekonten entsteht eine erwartete Buchung (die Bankbuchung wird später mit ihr abgeglichen),
    /// sonst eine bestätigte. Termine mit Nachfragen werden nur gezählt (NochFaellige), bis der Benutzer
    /// sie ausführt. Automatische Kreditaufträge buchen die Zahlungen aus dem Finanzierungsplan.
    /// </summary>
    public class CheckTermine : ICheckTermine
    {
        #region Fields

        private readonly IUnityContainer _container;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Erzeugt die Terminprüfung; der Container liefert den Finanzierungsmanager für Kreditaufträge.
        /// </summary>
        public CheckTermine(IUnityContainer container)
        {
            _container = container;
        }

        #endregion Constructor

        #region ICheckTermine

        /// <summary>
        /// Wird gesetzt, wenn die letzte Prüfung Buchungen erzeugt hat, damit die Buchungsverwaltung
        /// geöffnet werden kann; wer sie öffnet, setzt es zurück.
        /// </summary>
        public bool OpenBuchungsverwaltung { get; set; }

        /// <summary>
        /// Führt alle fälligen Termine der Arbeitseinheit aus.
        /// </summary>
        /// <param name="bMitSicherung">true: anschließend speichern; sonst speichert der Aufrufer.</param>
        /// <param name="unitOfWork">Die Arbeitseinheit mit den Terminen.</param>
        public void PruefeAusstehendeTermine(bool bMitSicherung, IUnitOfWork unitOfWork)
        {
            if (unitOfWork == null)
            {
                return;
            }

            var heute = DateUtil.Today;
            var gebucht = false;
            foreach (var termin in unitOfWork.GetRepository<Termin>().GetAll().ToList())
            {
                try
                {
                    if (termin.TypeEnum == OrderType.KreditAuto)
                    {
                        // Automatische Kreditbuchungen gehören zur erweiterten Automatik.
                        if (LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.ErweiterteAutomatik))
                        {
                            gebucht |= ExecuteKredit(termin, heute);
                        }
                        continue;
                    }

                    if (!IstFaellig(termin, heute))
                    {
                        continue;
                    }

                    if (termin.Nachfragen == true)
                    {
                        // Der Benutzer bestätigt die Ausführung; bis dahin zählt der Termin nur.
                        var anzahl = AnzahlFaellige(termin, heute);
                        if (termin.NochFaellige != anzahl)
                        {
                            termin.NochFaellige = anzahl;
                        }
                        continue;
                    }

                    Execute(termin);
                    gebucht = true;
                }
                catch (Exception e)
                {
                    DefaultLogging.Log(e);
                }
            }

            if (gebucht)
            {
                OpenBuchungsverwaltung = true;
            }

            if (bMitSicherung && unitOfWork.Changed())
            {
                unitOfWork.Save();
            }
        }

        /// <summary>
        /// Bucht alle bis heute fälligen Ausführungen des Termins.
        /// </summary>
        public void Execute(Termin termin)
        {
            var heute = DateUtil.Today;
            var konten = new HashSet<Konto>();
            while (IstFaellig(termin, heute))
            {
                Ausfuehren(termin, termin.NextTermin.Value.Date, konten);
            }

            AbschlussTermin(termin, konten);
        }

        /// <summary>
        /// Bucht die nächste Ausführung des Termins sofort, mit dem heutigen Datum.
        /// </summary>
        public void ExecuteNow(Termin termin)
        {
            if (termin?.NextTermin == null || termin.TerminStatus != TerminStatus.Aktiv)
            {
                return;
            }

            var konten = new HashSet<Konto>();
            Ausfuehren(termin, DateUtil.Today, konten);
            AbschlussTermin(termin, konten);
        }

        /// <summary>
        /// Die Zahlungen eines automatischen Kreditauftrags nach heute bis <paramref name="untilDate"/>
        /// als Prognosebuchungen, ohne sie zu buchen.
        /// </summary>
        public List<IAuswertungBuchung> DoAutomatischerKreditForPrognose(Termin termin, DateTime untilDate)
        {
            var von = DateUtil.Today;
            if (termin?.LetzteAusfuehrung != null && termin.LetzteAusfuehrung.Value > von)
            {
                von = termin.LetzteAusfuehrung.Value;
            }

            var result = new List<IAuswertungBuchung>();
            foreach (var zahlung in GetKreditZahlungen(termin, von, untilDate))
            {
                var betrag = KreditBetrag(termin, zahlung);
                result.Add(new AuswertungBuchung
                {
                    Termin = termin,
                    TerminID = termin.TerminID,
                    Konto = termin.Konto,
                    KontoID = termin.KontoID,
                    Valuta = zahlung.Datum.Date,
                    Buchungsdatum = zahlung.Datum.Date,
                    Buchungstyp = (int)BuchungsTyp.Prognose,
                    PrognoseType = PrognoseBuchungType.Normal,
                    Art = (int)termin.GetBuchungsartForBuchung(),
                    Betrag = betrag,
                    BetragHauswaehrung = betrag,
                    Empfaenger = termin.Empfaenger,
                    Verwendungszweck = KreditText(termin, zahlung),
                    KategorieID1 = termin.KategorieID1 ?? 0
                });
            }

            return result;
        }

        /// <summary>
        /// Die Ausführung nach der nächsten (bzw. nach dem Startdatum).
        /// </summary>
        public DateTime CalcNextTermin(Termin termin)
        {
            var datum = termin.NextTermin ?? termin.StartDatum ?? DateUtil.Today;
            return DateUtil.BerechneNaechsteAusfuehrung(datum, termin.WocheMonat ?? false, termin.Turnus ?? 1, termin.AnfangsTag ?? 1, true);
        }

        #endregion ICheckTermine

        #region Private Methoden

        /// <summary>
        /// Ein aktiver Haupttermin (kein Splitteil, kein Sammler mit Einträgen, keine reine Prognose),
        /// dessen nächste Ausführung heute oder früher liegt und nicht nach dem Enddatum.
        /// </summary>
        private static bool IstFaellig(Termin termin, DateTime heute)
        {
            if (termin == null || termin.IsDeleted || termin.SplittID != null || termin.TerminStatus != TerminStatus.Aktiv
                || termin.LocationEnum == Buchungsstandort.Prognose || termin.NextTermin == null || termin.Konto == null)
            {
                return false;
            }

            if (termin.SammlerSetNotNull && termin.SammlerSet.Any())
            {
                return false;
            }

            var naechste = termin.NextTermin.Value.Date;
            return naechste <= heute && (termin.EndDatum == null || naechste <= termin.EndDatum.Value.Date);
        }

        /// <summary>
        /// Wie viele Ausführungen bis heute fällig sind.
        /// </summary>
        private int AnzahlFaellige(Termin termin, DateTime heute)
        {
            if ((termin.Turnus ?? 0) == 0)
            {
                return 1;
            }

            var anzahl = 0;
            var datum = termin.NextTermin.Value.Date;
            while (datum <= heute && (termin.EndDatum == null || datum <= termin.EndDatum.Value.Date))
            {
                anzahl++;
                datum = DateUtil.BerechneNaechsteAusfuehrung(datum, termin.WocheMonat ?? false, termin.Turnus ?? 1, termin.AnfangsTag ?? 1, true);
            }

            return anzahl;
        }

        /// <summary>
        /// Bucht eine Ausführung (mit Splitteilen und Gegenbuchung) und setzt den Termin weiter.
        /// </summary>
        private void Ausfuehren(Termin termin, DateTime datum, ISet<Konto> konten)
        {
            var buchung = CreateBuchung(termin, termin, datum, null);
            foreach (var splitter in termin.SplittTerminSet.ToList())
            {
                Gegenbuchung(CreateBuchung(splitter, termin, datum, buchung), splitter.GegenKonto, konten);
            }

            Gegenbuchung(buchung, termin.GegenKonto, konten);
            konten.Add(termin.Konto);

            termin.LetzteAusfuehrung = datum;
            if ((termin.Turnus ?? 0) == 0)
            {
                // Ein einmaliger Termin ist damit erledigt.
                termin.TerminStatus = TerminStatus.Erledigt;
                return;
            }

            var naechste = CalcNextTermin(termin);
            termin.NextTermin = naechste;
            if (termin.EndDatum != null && naechste.Date > termin.EndDatum.Value.Date)
            {
                termin.TerminStatus = TerminStatus.Erledigt;
            }
        }

        /// <summary>
        /// Macht die Buchung eines Termins mit Gegenkonto zur Umbuchung, mit Gegenbuchung im Gegenkonto.
        /// </summary>
        private static void Gegenbuchung(Buchung buchung, Konto gegenKonto, ISet<Konto> konten)
        {
            if (gegenKonto == null)
            {
                return;
            }

            buchung.MakeUmbuchung(gegenKonto);
            var gegenbuchung = buchung.CreateGegenbuchung(gegenKonto);
            if (gegenbuchung != null)
            {
                buchung.UnitOfWork?.GetRepository<Buchung>().Add(gegenbuchung);
                konten.Add(gegenKonto);
            }
        }

        /// <summary>
        /// Nach dem Buchen: nichts mehr nachzufragen, Kontostände neu.
        /// </summary>
        private static void AbschlussTermin(Termin termin, IEnumerable<Konto> konten)
        {
            if ((termin.NochFaellige ?? 0) != 0)
            {
                termin.NochFaellige = 0;
            }

            foreach (var konto in konten)
            {
                konto.CalculateAccountBalance(false);
            }
        }

        /// <summary>
        /// Die Buchung einer Ausführung von <paramref name="quelle"/> (Haupttermin oder Splitteil) auf dem
        /// Konto des Haupttermins; Splitteile hängen an <paramref name="hauptBuchung"/>.
        /// </summary>
        private static Buchung CreateBuchung(Termin quelle, Termin termin, DateTime datum, Buchung hauptBuchung)
        {
            var unitOfWork = termin.UnitOfWork;
            var buchung = unitOfWork != null ? unitOfWork.CreateObject<Buchung>() : new Buchung();
            var betrag = quelle.BerechneEvWertsteigerung(datum) ?? 0;
            var mwstSatz = quelle.MWSTSatz ?? 0;

            buchung.Konto = termin.Konto;
            buchung.Valuta = datum;
            buchung.Buchungsdatum = datum;
            buchung.Betrag = betrag;
            buchung.MWSTSatz = mwstSatz;
            buchung.AdresseID = termin.EmpfAdresseID;
            buchung.SetEmpfaengerSafe(termin.Empfaenger);
            buchung.EmpfBLZ = termin.EmpfBLZ;
            buchung.EmpfKontonummer = termin.EmpfKontonummer;
            buchung.SetVerwendungszweckSafe(quelle.VerwendungszweckHasParameter
                ? quelle.GetVerwendungszweckParameterWerte(datum, betrag, mwstSatz)
                : quelle.Verwendungszweck);
            buchung.Notiz = quelle.Notiz;
            buchung.TextSchluessel = termin.TextSchluessel;
            buchung.Kategorie1 = quelle.Kategorie1;
            buchung.Kategorie2 = quelle.Kategorie2;
            buchung.Kategorie3 = quelle.Kategorie3;
            buchung.Kategorie4 = quelle.Kategorie4;
            buchung.Kategorie5 = quelle.Kategorie5;
            buchung.Vertrag = quelle.Vertrag;
            buchung.Termin = termin;
            buchung.ArtEnum = termin.GetBuchungsartForBuchung();
            // Auf Onlinekonten bucht die Bank; bis ihre Buchung kommt, ist die Ausführung erwartet.
            buchung.BuchungstypEnum = termin.Konto.IsOfflineKonto ? BuchungsTyp.Bestätigt : BuchungsTyp.Erwartet;
            buchung.ManuellErwartet = false;
            buchung.Gelesen = !ProgrammEinstellungen.BuchungslisteMarkNeueBuchungen;
            buchung.SplittHauptBuchung = hauptBuchung;
            buchung.SetHauswaehrungsBetraege();

            unitOfWork?.GetRepository<Buchung>().Add(buchung);
            return buchung;
        }

        /// <summary>
        /// Bucht die Zahlungen des Finanzierungsplans seit der letzten Ausführung bis heute.
        /// </summary>
        private bool ExecuteKredit(Termin termin, DateTime heute)
        {
            if (termin.Konto == null || termin.IsDeleted)
            {
                return false;
            }

            var von = termin.LetzteAusfuehrung ?? termin.StartDatum?.Date.AddDays(-1) ?? heute.AddDays(-1);
            if (von >= heute)
            {
                return false;
            }

            var gebucht = false;
            foreach (var zahlung in GetKreditZahlungen(termin, von, heute).ToList())
            {
                var buchung = CreateBuchung(termin, termin, zahlung.Datum.Date, null);
                buchung.Betrag = KreditBetrag(termin, zahlung);
                buchung.SetVerwendungszweckSafe(KreditText(termin, zahlung));
                buchung.SetHauswaehrungsBetraege();
                gebucht = true;
            }

            termin.LetzteAusfuehrung = heute;
            if (gebucht)
            {
                termin.Konto.CalculateAccountBalance(false);
            }

            return gebucht;
        }

        /// <summary>
        /// Die Zahlungen des Plans zum Kreditkonto des Termins nach <paramref name="von"/> bis
        /// <paramref name="bis"/> (einschließlich).
        /// </summary>
        private IEnumerable<TBuchungSmall> GetKreditZahlungen(Termin termin, DateTime von, DateTime bis)
        {
            if (termin?.Konto == null || _container == null || !_container.IsRegistered<IFinanzierungManager>())
            {
                return Enumerable.Empty<TBuchungSmall>();
            }

            var manager = _container.Resolve<IFinanzierungManager>();
            var datum = von;
            if (!manager.GetBuchungenFuture(termin.Konto, 1, ref datum, out var liste) || liste == null)
            {
                return Enumerable.Empty<TBuchungSmall>();
            }

            return liste.Where(z => z.Datum.Date > von.Date && z.Datum.Date <= bis.Date);
        }

        /// <summary>
        /// Der Auftrag am Tag 2 bucht die Zinsen (Belastung des Kreditkontos), der am Tag 1 die Zahlung.
        /// </summary>
        private static decimal KreditBetrag(Termin termin, TBuchungSmall zahlung)
        {
            var betrag = termin.AnfangsTag == 2 ? -Math.Abs(zahlung.Zins) : zahlung.Betrag;
            return Math.Round((decimal)betrag, 2);
        }

        private static string KreditText(Termin termin, TBuchungSmall zahlung)
        {
            if (termin.AnfangsTag == 2)
            {
                return "Zinsen";
            }

            return string.IsNullOrEmpty(zahlung.Text) ? "Rate" : zahlung.Text;
        }

        #endregion Private Methoden
    }
}
