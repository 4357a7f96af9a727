/*
 * Reconciles bank bookings with the expected (planned) bookings of an account and folds each
 * matched bank booking into its expected counterpart. StarteBuchungsabgleich and
 * StarteBuchungsabgleichOhneKontoId gather the candidates. Abgleich scores every expected/bank
 * pair through BewerteBuchung and greedily picks a one-to-one set of best pairs. MergeBooking
 * copies the bank data onto the expected booking through ErwarteteZuweisen, then deletes the bank
 * booking from the unit of work. ErwarteteZuweisen also moves split children and documents and
 * lets HandleGegenbuchung reconcile the counter-bookings of both sides; within this class only
 * StarteBuchungsabgleichOhneKontoId calls Save.
 */
#region References

#region Using Directives
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.BuchungsHelper;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.LetsTradeInterface.Helper;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;
#endregion

#endregion

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Algorithmus kann so nicht weiter aufgeteilt werden.")]
  public class BuchungsabgleichService
  {
    #region Properties
    /// <summary>
    /// Unit of work from the constructor; every delete performed by a merge goes to its Buchung
    /// repository, and pending changes stay there until Save is called.
    /// </summary>
    private IUnitOfWork UnitOfWork { get; set; }
    #endregion

    public BuchungsabgleichService(IUnitOfWork unitOfWork)
    {
      this.UnitOfWork = unitOfWork;
    }

    #region Methods

    /// <summary>
    /// Greedy one-to-one matching: every expected booking is scored against every bank booking, and
    /// pairs for which BewerteBuchung returns null are dropped. If any step throws, the exception
    /// is logged and null is returned; StarteBuchungsabgleich checks for that.
    /// </summary>
    private static IEnumerable<Abgleichbewertung> Abgleich(IEnumerable<Buchung> erwarteteBuchungen, IEnumerable<Buchung> buchungen, AbgleichGenauigkeitStufe abgleichgenauigkeit)
    {
      try
      {
        List<Abgleichbewertung> bewertungsListe = new List<Abgleichbewertung>();

        // The candidate list holds up to (expected count × bank count) scores; for example, 3
        // expected and 4 bank bookings give at most 12.
        foreach (Buchung erwarteteBuchung in erwarteteBuchungen)
        {
          foreach (Buchung buchung in buchungen)
          {
            Abgleichbewertung bewertung = BewerteBuchung(erwarteteBuchung, buchung, abgleichgenauigkeit);
            if (bewertung != null)
            {
              bewertungsListe.Add(bewertung);
            }
          }
        }

        List<Abgleichbewertung> abgeglicheneListe = new List<Abgleichbewertung>();

        // Each round takes the highest-scoring remaining pair and removes every pair that reuses
        // its expected or its bank booking, so no booking appears in two results. Example:
        // (E1,B1)=390, (E1,B2)=350, (E2,B1)=360, (E2,B2)=300 yields (E1,B1) first, which leaves
        // only (E2,B2) for the next round.
        while (bewertungsListe.Count > 0)
        {
          // OrderByDescending is a stable sort, so among equal scores the pair added first wins:
          // the earlier expected booking, then the earlier bank booking in enumeration order.
          Abgleichbewertung match = bewertungsListe.OrderByDescending(b => b.Punkte).First();

          abgeglicheneListe.Add(match);
          bewertungsListe.RemoveAll(b => b.ErwarteteBuchung == match.ErwarteteBuchung);
          bewertungsListe.RemoveAll(b => b.Buchung == match.Buchung);
        }

        return abgeglicheneListe;
      }
      catch (Exception exc)
      {
        DefaultLogging.Log(RendazoLoggingCategory.Exception, string.Format(CultureInfo.InvariantCulture, "{0} in {1} --> Exception", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
        DefaultLogging.Log(exc);
        return null;
      }
    }

    /// <summary>
    /// Scores one expected/bank pair in four parts (amount, date, bank connection or recipient,
    /// purpose) and returns null as soon as one part falls below its threshold or an exception is
    /// caught. The integer value of genauigkeit raises every threshold, so a higher value means
    /// stricter matching; the thresholds quoted below are for level value 0. A non-null result
    /// carries the summed points that Abgleich ranks by.
    /// </summary>
    public static Abgleichbewertung BewerteBuchung(Buchung erwartete, Buchung buchung, AbgleichGenauigkeitStufe genauigkeit)
    {
      try
      {
        // Prüfe auf Gültigkeit
        if (buchung == null || erwartete == null)
        {
          return null;
        }
        // Only a booked (Gebucht) or UmbuchungA bank booking can match, and only against a booking
        // of type Erwartet.
        if ((buchung.Buchungstyp != (int)BuchungsTyp.Gebucht && buchung.Buchungstyp != (int)BuchungsTyp.UmbuchungA) || erwartete.Buchungstyp != (int)BuchungsTyp.Erwartet)
        {
          return null;
        }

        // Berechne Gewichtung über Betrag
        int Punkte = 0;
        // Automatically expected bookings need the amount to match within 0.001 for 100 points;
        // otherwise they get 0 and the threshold rejects them. Manually expected ones score the
        // relative deviation: expected 200.00 and actual 190.00 give 10/200 = 0.05 and 100 − 5 =
        // 95 points.
        if (!erwartete.ManuellErwartet)
        {
          if (Math.Abs(erwartete.Betrag - buchung.Betrag) < 0.001m)
          {
            Punkte = 100;
          }
        }
        else
        {
          // A manually expected amount of (nearly) zero leaves Punkte at 0, so the threshold below
          // rejects the pair; a deviation over 100% gives negative points and is rejected the same
          // way.
          if (Math.Abs(erwartete.Betrag) > 0.001m)
          {
            Double deltaProzent = Convert.ToDouble(Math.Abs(buchung.Betrag - erwartete.Betrag)) / Convert.ToDouble(Math.Abs(erwartete.Betrag));
            Punkte = Convert.ToInt32(Math.Round(100 - deltaProzent * 100));
          }
        }

        // The amount threshold is 70 plus 10 per level value: a manual expectation may deviate by
        // at most 30% at level value 0 and 20% at level value 1.
        if (Punkte < (70 + (10 * (int)genauigkeit)))
        {
          return null;
        }
        // Berechne Gewichtung des Buchungsdatum
        int buchungsdatumPunkte = buchung.Buchungsdatum.Date.GetDateDifferenceInWorkDays(erwartete.Buchungsdatum.Date);

        if (buchungsdatumPunkte < 0 && !erwartete.ManuellErwartet)
        {
          // Erwartete darf bei nicht manuell Erwarteten nicht erst nach der realen Buchung stattfinden.
          return null;
        }

        // Each work day of distance costs 10 points, and the threshold is 60 at level value 0 (50
        // + 10 × (level + 1)). So 4 work days pass with 60 points and 5 are rejected with 50; each
        // higher level value allows one day less.
        buchungsdatumPunkte = 100 - (Math.Abs(buchungsdatumPunkte) * 10);
        if (buchungsdatumPunkte < (50 + (10 * ((int)genauigkeit + 1))))
        {
          return null;
        }

        Punkte += buchungsdatumPunkte;

        // Berechne Gewichtung für Bankdaten
        var bankverbindungUtils = new BankverbindungUtils();
        // buchungsdatumPunkte is reused from here on as the score of the current part; equal
        // account number and bank code give 100 points.
        if (bankverbindungUtils.IsEqualBankverbindung(buchung.EmpfKontonummer, buchung.EmpfBLZ, erwartete.EmpfKontonummer, erwartete.EmpfBLZ))
        {
          buchungsdatumPunkte = 100;
        }
        else
        {
          buchungsdatumPunkte = 0;
        }
        // Without matching bank data, an automatic expectation is rejected outright if the bank
        // booking has a bank connection. Otherwise, when both sides carry an address, equal
        // addresses give 100 points. Different addresses reject the pair if both sides have bank
        // connections; if not, the recipient names decide.
        if (buchungsdatumPunkte == 0)
        {
          if (!erwartete.ManuellErwartet && buchung.HatBankverbindung)
          {
            return null;
          }
          if (buchung.AdresseID != null && erwartete.AdresseID != null)
          {
            if (buchung.AdresseID == erwartete.AdresseID)
            {
              buchungsdatumPunkte = 100;
            }
            if (buchungsdatumPunkte == 0)
            {
              if (erwartete.HatBankverbindung && buchung.HatBankverbindung)
              {
                return null;
              }

              // Recipient similarity in [0,1] times 90, with the greeting words of
              // IgnoreReceipientTokens removed and a 25% weight on token order, so even identical
              // names score 90, not 100. A null Empfaenger on either side throws inside
              // StringTokenCompare, and the outer catch turns that into a null result.
              buchungsdatumPunkte = Convert.ToInt32(
                  Math.Round((StringTokenCompare(buchung.Empfaenger, erwartete.Empfaenger, true, 0.25, IgnoreReceipientTokens) * 90)));
              // The threshold is 41 at level value 0 (40 + 10 × level + 1), which needs a
              // similarity of roughly 0.46 or more.
              if (buchungsdatumPunkte < (40 + (10 * (int)genauigkeit) + 1))
                return null;
            }
          }
          else
          {
            // With an address missing on either side, this part adds 0 points unless both sides
            // have bank connections, in which case the pair is rejected.
            if (erwartete.HatBankverbindung && buchung.HatBankverbindung)
            {
              return null;
            }
          }
        }
        Punkte += buchungsdatumPunkte;

        string sVzwBuchung = string.Empty;
        string sVzwErwartet = string.Empty;

        // Wenn ein exakter Verwendungszweck gesetzt ist, dann soll das gelten, das muss direkt gefunden werden!! 
        List<string> kollektionBuchung = GetSplitedPurpose(buchung.Verwendungszweck);
        List<string> kollektionErwartete = GetSplitedPurpose(erwartete.Verwendungszweck);

        buchungsdatumPunkte = 0;
        if (!erwartete.ManuellErwartet)
        {
          // For automatic expectations, each expected line is searched among the bank lines. When
          // it is found at index i, the first i bank lines are removed, so later expected lines
          // are only looked for from that match onward, which enforces their order; the matched
          // line itself stays.
          if (kollektionErwartete.Count > 0)
          {
            // The total line count is taken before any bank lines are removed.
            Double buchungslaenger = kollektionErwartete.Count + kollektionBuchung.Count;
            foreach (string sErwartet in kollektionErwartete)
            {
              int i = kollektionBuchung.IndexOf(sErwartet);
              if (i >= 0)
              {
                buchungsdatumPunkte += 1;
                for (int j = 0; j < i; j++)
                {
                  kollektionBuchung.RemoveAt(0);
                }
              }
            }
            // Jetzt ausrechnen, bessere Varianten bevorzugen.
            if (((Double)buchungsdatumPunkte / kollektionErwartete.Count) > 0.75)
            {
              buchungsdatumPunkte = Convert.ToInt32(Math.Round((buchungsdatumPunkte * 200) / buchungslaenger));
            }
            else
            {
              // One point keeps the pair alive for the final threshold but adds almost nothing.
              buchungsdatumPunkte = 1;
            }
          }
          // An empty expected purpose leaves 0 here, so automatic expectations without a purpose
          // never match.
          if (buchungsdatumPunkte == 0)
          {
            return null;
          }
        }
        else
        {
          // For manual expectations the lines are joined with spaces and compared by tokens, with
          // 20% weight on order, for up to 100 points; this part has no threshold of its own.
          sVzwBuchung = kollektionBuchung.Aggregate(sVzwBuchung, (current, s) => current + (s) + " ");
          sVzwErwartet = kollektionErwartete.Aggregate(sVzwErwartet, (current, s) => current + (s) + " ");
          buchungsdatumPunkte = Convert.ToInt32(Math.Round(StringTokenCompare(sVzwBuchung, sVzwErwartet, true, 0.20) * 100));
        }
        Punkte += buchungsdatumPunkte;
        Abgleichbewertung at = null;
        // The total must exceed 200 plus 50 per level value. Example at level value 0: a manual
        // expectation with amount 95, a date 2 work days off (80), no bank or address points and
        // purpose 20 sums to 195 and is rejected.
        if (Punkte > 200 + (int)genauigkeit * 50)
        {
          at = new Abgleichbewertung { Buchung = buchung, ErwarteteBuchung = erwartete, Punkte = Punkte };
        }
        return at;
      }
      catch (Exception exc)
      {
        DefaultLogging.Log(RendazoLoggingCategory.Exception, string.Format(CultureInfo.InvariantCulture, "{0} in {1} --> Exception", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
        DefaultLogging.Log(exc);
        return null;
      }
    }

    /// <summary>
    /// Merges with counter-bookings handled and both preference flags read from
    /// ProgrammEinstellungen at call time.
    /// </summary>
    public void MergeBooking(Buchung buchung, Buchung erwartete, bool setLegitimateToTrue)
    {
      this.MergeBooking(buchung, erwartete, setLegitimateToTrue, true, ProgrammEinstellungen.OnlineCenterVerwendungszweckBevorzugen, ProgrammEinstellungen.OnlineCenterEmpfaengerBevorzugen);
    }

    /// <summary>
    /// Like the overload above, but the caller decides whether counter-bookings are reconciled.
    /// </summary>
    public void MergeBooking(Buchung buchung, Buchung erwartete, bool setLegitimateToTrue, bool checkUmbuchung)
    {
      this.MergeBooking(buchung, erwartete, setLegitimateToTrue, checkUmbuchung, ProgrammEinstellungen.OnlineCenterVerwendungszweckBevorzugen, ProgrammEinstellungen.OnlineCenterEmpfaengerBevorzugen);
    }

    /// <summary>
    /// Copies the bank booking into the expected one and, only if ErwarteteZuweisen returns true,
    /// deletes the bank booking from the Buchung repository; the expected booking survives as the
    /// merged record. Nothing is saved here.
    /// </summary>
    public void MergeBooking(Buchung buchung, Buchung erwartete, bool setLegitimateToTrue, bool checkUmbuchung, bool onlineCenterVerwendungszweckBevorzugen, bool onlineCenterEmpfaengerBevorzugen)
    {
      if (this.ErwarteteZuweisen(buchung, erwartete, setLegitimateToTrue, checkUmbuchung, onlineCenterVerwendungszweckBevorzugen, onlineCenterEmpfaengerBevorzugen))
      {
        this.UnitOfWork.GetRepository<Buchung>().Delete(buchung);
      }
    }

    /// <summary>
    /// Overwrites the expected booking with the bank's dates, amount, Stand, Kurs, hash and type,
    /// fills fields that are empty on the expected side, and reconciles splits, counter-bookings,
    /// recipient, purpose and documents before running the split checks. Returns true on success.
    /// Any exception is logged and rethrown, so callers see the failure; changes made before the
    /// throw stay on the entities.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Algorithmus kann so nicht weiter aufgeteilt werden.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Algorithmus kann so nicht weiter aufgeteilt werden.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Algorithmus kann so nicht weiter aufgeteilt werden.")]
    private bool ErwarteteZuweisen(Buchung buchung, Buchung erwartete, bool setLegitimateToTrue, bool checkUmbuchung, bool onlineCenterVerwendungszweckBevorzugen, bool onlineCenterEmpfaengerBevorzugen)
    {
      // Null input, a pair of the wrong types, or bookings of different accounts return false
      // without changing anything, and MergeBooking then deletes nothing.
      if (erwartete == null || buchung == null)
      {
        DefaultLogging.LogExceptionMessage("Buchungsabgleichservice.erwartetetZuweisen....Nichts zuweisen, da Buchung oder erawartete == null");
        return false;
      }
      if ((buchung.BuchungstypEnum != BuchungsTyp.Gebucht && buchung.BuchungstypEnum != BuchungsTyp.UmbuchungA) || erwartete.BuchungstypEnum != BuchungsTyp.Erwartet
          || buchung.KontoID != erwartete.KontoID)
      {
        StringBuilder fehlermeldung = new StringBuilder();

        fehlermeldung.AppendLine("Buchung  --> Buchungstyp = " + buchung.Buchungstyp);
        fehlermeldung.AppendLine("Erwartet --> Buchungstyp = " + erwartete.Buchungstyp);
        fehlermeldung.AppendLine("Buchung  --> KontoId = " + buchung.KontoID);
        fehlermeldung.AppendLine("Erwartet --> KontoId = " + erwartete.KontoID);

        DefaultLogging.LogExceptionMessage(fehlermeldung.ToString());
        return false;
      }
      // Take over all data from Buchung to erwartete
      StringBuilder sbLog = new StringBuilder(setLegitimateToTrue ? "Automatischer Abgleich" : "Manueller Abgleich");
      StringBuilder sbNewLog = new StringBuilder(setLegitimateToTrue ? "Automatischer Abgleich" : "Manueller Abgleich");
      try
      {
        sbLog.Append("Erwartete Buchung:");
        sbNewLog.Append("Bank Buchung:");

        erwartete.Valuta = buchung.Valuta;

        sbLog.AppendFormat("Valuta: {0} | ", erwartete.Valuta);
        sbNewLog.AppendFormat("Valuta: {0} | ", buchung.Valuta);
        erwartete.Buchungsdatum = buchung.Buchungsdatum;
        sbLog.AppendFormat("Buchungsdatum: {0} | ", erwartete.Buchungsdatum);
        sbNewLog.AppendFormat("Buchungsdatum: {0} | ", buchung.Buchungsdatum);
        erwartete.Betrag = buchung.Betrag;
        sbLog.AppendFormat("Betrag: {0} | ", erwartete.Betrag);
        sbNewLog.AppendFormat("Betrag: {0} | ", buchung.Betrag);
        erwartete.Stand = buchung.Stand;
        erwartete.SetHauswaehrungsBetraege();

        erwartete.Kurs = buchung.Kurs;

        erwartete.Hash = buchung.Hash;

        sbLog.AppendFormat("Hash: {0} | ", erwartete.Hash);
        sbNewLog.AppendFormat("Hash: {0} | ", buchung.Hash);

        erwartete.LTGrenztag = buchung.LTGrenztag;

        sbLog.AppendFormat("LTGrenztag: {0} | ", erwartete.LTGrenztag);
        sbNewLog.AppendFormat("LTGrenztag: {0} | ", buchung.LTGrenztag);
        // The expected booking takes the bank's type here, so it no longer counts as Erwartet; a
        // second merge into the same booking is refused by the type check above.
        erwartete.BuchungstypEnum = buchung.BuchungstypEnum;

        sbLog.AppendFormat("BuchungstypEnum: {0} | ", erwartete.BuchungstypEnum);
        sbNewLog.AppendFormat("BuchungstypEnum: {0} | ", buchung.BuchungstypEnum);

        // Splitts?
        if (erwartete.SplittBuchungSet != null && erwartete.SplittBuchungSet.Any() && !(buchung.SplittBuchungSet == null || !buchung.SplittBuchungSet.Any()))
        {
          foreach (Buchung splitBuchung in buchung.SplittBuchungSet.ToList())
          {
            this.UnitOfWork.GetRepository<Buchung>().Delete(splitBuchung);
          }
        }
        // When the expected booking has an empty split collection and the bank booking has splits,
        // the bank's children are moved over and pointed at the expected booking; ToList iterates
        // a snapshot of the bank's set.
        if (erwartete.SplittBuchungSet != null && !erwartete.SplittBuchungSet.Any() && !(buchung.SplittBuchungSet == null || !buchung.SplittBuchungSet.Any()))
        {
          foreach (Buchung splitBuchung in buchung.SplittBuchungSet.ToList())
          {
            splitBuchung.SplittID = erwartete.BuchungID;
            erwartete.SplittBuchungSet.Add(splitBuchung);
          }
        }
        // Die erwartete Buchung dazu muss den Splittbuchungstyp erhalten
        if (erwartete.SplittBuchungSet != null && erwartete.SplittBuchungSet.Any())
        {
          foreach (Buchung splittBuchung in erwartete.SplittBuchungSet)
          {
            splittBuchung.BuchungstypEnum = buchung.BuchungstypEnum;
            splittBuchung.Valuta = buchung.Valuta;
            splittBuchung.Buchungsdatum = buchung.Buchungsdatum;
          }
        }
        // A bank booking that is itself a split child passes that membership on: the expected
        // booking takes its SplittID and is added to the split set of its SplittHauptBuchung.
        if (buchung.SplittID != null && erwartete.SplittID == null)
        {
          erwartete.SplittID = buchung.SplittID;
          erwartete.SplittHauptBuchung.SplittBuchungSet.Add(erwartete);
        }

        erwartete.Gelesen = buchung.Gelesen;
        erwartete.InterneUmsatzabfrageNr = buchung.InterneUmsatzabfrageNr;

        // Kennzeichnung and categories come from the bank only when the expected booking has none;
        // a category sum of 0 counts as none.
        if (erwartete.KennzeichnungID == null || erwartete.KennzeichnungID == 0)
        {
          erwartete.Kennzeichnung = buchung.Kennzeichnung;
        }

        if ((erwartete.KategorieID1 + erwartete.KategorieID2 + erwartete.KategorieID3 + erwartete.KategorieID4 + erwartete.KategorieID5) == 0)
        {
          erwartete.KategorieID1 = buchung.KategorieID1;
          erwartete.KategorieID2 = buchung.KategorieID2;
          erwartete.KategorieID3 = buchung.KategorieID3;
          erwartete.KategorieID4 = buchung.KategorieID4;
          erwartete.KategorieID5 = buchung.KategorieID5;
        }
        // Gegenbuchung und Gegenbuchungserwartet zusammenführen
        if (checkUmbuchung)
        {
          this.HandleGegenbuchung(buchung, erwartete, setLegitimateToTrue, onlineCenterVerwendungszweckBevorzugen, onlineCenterEmpfaengerBevorzugen);
        }
        // Empfänger der Bank übernehmen, außer der eigene Empfänger wird bevorzugt und ist gesetzt
        string sEmpfBuchung = (buchung.Empfaenger != null) ? buchung.Empfaenger.Trim() : null;
        string sEmpfErwartet = (erwartete.Empfaenger != null) ? erwartete.Empfaenger.Trim() : null;
        if (!string.IsNullOrEmpty(sEmpfBuchung))
        {
          if (!onlineCenterEmpfaengerBevorzugen || string.IsNullOrEmpty(sEmpfErwartet))
          {
            erwartete.AdresseID = buchung.AdresseID;
            erwartete.Empfaenger = sEmpfBuchung;
          }
        }
        // Also in every positive case we want to overwrite the connection data deliverd by the bank
        if (!string.IsNullOrEmpty(buchung.EmpfBLZ + buchung.EmpfKontonummer))
        {
          erwartete.EmpfBLZ = buchung.EmpfBLZ;
          erwartete.EmpfKontonummer = buchung.EmpfKontonummer;
        }

        sbLog.AppendFormat("AdresseID: {0} | ", erwartete.AdresseID);
        sbNewLog.AppendFormat("AdresseID: {0} | ", buchung.AdresseID);

        sbLog.AppendFormat("Empfaenger: {0} | ", erwartete.Empfaenger);
        sbNewLog.AppendFormat("Empfaenger: {0} | ", buchung.Empfaenger);
        sbLog.AppendFormat("EmpfaengerBLZ: {0} | ", erwartete.EmpfBLZ);
        sbNewLog.AppendFormat("EmpfaengerBLZ: {0} | ", buchung.EmpfBLZ);
        sbLog.AppendFormat("EmpfaengerKontonummer: {0} | ", erwartete.EmpfKontonummer);
        sbNewLog.AppendFormat("EmpfaengerKontonummer: {0} | ", buchung.EmpfKontonummer);

        // MWSTSatz and Notiz are filled only when empty on the expected side; Art is always taken
        // from the bank.
        if (erwartete.MWSTSatz == 0 && buchung.MWSTSatz > 0)
        {
          erwartete.MWSTSatz = buchung.MWSTSatz;
        }
        if (string.IsNullOrEmpty(erwartete.Notiz))
        {
          erwartete.Notiz = buchung.Notiz;
        }
        erwartete.Art = buchung.Art;

        sbLog.AppendFormat("Art: {0} | ", erwartete.Art);
        sbNewLog.AppendFormat("Art: {0} | ", buchung.Art);

        // The value "Unbekannt" from the bank is treated like no value.
        if (!string.IsNullOrEmpty(buchung.Vorgang) && buchung.Vorgang != "Unbekannt")
        {
          erwartete.Vorgang = buchung.Vorgang;

          sbLog.AppendFormat("Vorgang: {0} | ", erwartete.Vorgang);
          sbNewLog.AppendFormat("Vorgang: {0} | ", buchung.Vorgang);
        }
        // The SEPA references, the IDs, the text key, BuchNummer and KontoauszugNr follow one
        // rule: a non-empty bank value overwrites, an empty one keeps the expected value.
        // TSErgaenzung moves together with TextSchluessel, even when it is empty.
        if (!string.IsNullOrEmpty(buchung.EndToEndID))
        {
          erwartete.EndToEndID = buchung.EndToEndID;
        }

        if (!string.IsNullOrEmpty(buchung.CustomerReference))
        {
          erwartete.CustomerReference = buchung.CustomerReference;
        }

        if (!string.IsNullOrEmpty(buchung.MandateReference))
        {
          erwartete.MandateReference = buchung.MandateReference;
        }

        if (!string.IsNullOrEmpty(buchung.CreditorID))
        {
          erwartete.CreditorID = buchung.CreditorID;
        }

        if (!string.IsNullOrEmpty(buchung.OriginatorID))
        {
          erwartete.OriginatorID = buchung.OriginatorID;
        }

        if (!string.IsNullOrEmpty(buchung.DeviatingClient))
        {
          erwartete.DeviatingClient = buchung.DeviatingClient;
        }

        if (!string.IsNullOrEmpty(buchung.DifferentOriginator))
        {
          erwartete.DifferentOriginator = buchung.DifferentOriginator;
        }

        if (!string.IsNullOrEmpty(buchung.TextSchluessel))
        {
          erwartete.TextSchluessel = buchung.TextSchluessel;
          erwartete.TSErgaenzung = buchung.TSErgaenzung;
        }

        if (!string.IsNullOrEmpty(buchung.BuchNummer))
        {
          erwartete.BuchNummer = buchung.BuchNummer;
        }

        if (!string.IsNullOrEmpty(buchung.KontoauszugNr))
        {
          erwartete.KontoauszugNr = buchung.KontoauszugNr;
        }

        sbLog.AppendFormat("Verwendungszweck: {0} | ", erwartete.Verwendungszweck);
        sbNewLog.AppendFormat("Verwendungszweck: {0} | ", buchung.Verwendungszweck);

        // Ist der erwartete Verwendungszweck vollständig im Bank-Verwendungszweck enthalten, wird dieser übernommen
        bool verwendungszweckUebernommen = false;
        // If the expected purpose, ignoring line breaks, spaces and case, is contained in the bank
        // purpose, the bank text replaces it entirely. Example: expected "Rent May" and bank "RENT
        // MAY" plus a second line "Flat 3" lead to the bank text being taken. The check is skipped
        // when the expected purpose is preferred.
        if (!string.IsNullOrEmpty(erwartete.Verwendungszweck) && !string.IsNullOrEmpty(buchung.Verwendungszweck) && !onlineCenterVerwendungszweckBevorzugen)
        {
          string vzwErwartet = erwartete.Verwendungszweck.Replace(Environment.NewLine, string.Empty).Replace(" ", string.Empty).ToLower(CultureInfo.CurrentCulture);
          if (buchung.Verwendungszweck.Replace(Environment.NewLine, string.Empty).Replace(" ", string.Empty).ToLower(CultureInfo.CurrentCulture).Contains(vzwErwartet))
          {
            erwartete.Verwendungszweck = buchung.Verwendungszweck;
            verwendungszweckUebernommen = true;
          }
        }
        // Otherwise both texts are merged line by line, with the preferred side as master so that
        // its lines come first.
        if (!verwendungszweckUebernommen)
        {
          if (onlineCenterVerwendungszweckBevorzugen)
          {
            erwartete.Verwendungszweck = MergeVzw(erwartete.Verwendungszweck, buchung.Verwendungszweck, erwartete.IsSepa);
          }
          else
          {
            erwartete.Verwendungszweck = MergeVzw(buchung.Verwendungszweck, erwartete.Verwendungszweck, buchung.IsSepa);
          }
        }
        if (setLegitimateToTrue)
        {
          erwartete.Legitimiert = true;
        }

        // Documents linked to the bank booking are re-pointed to the expected one before the bank
        // booking is deleted; the loop runs over a snapshot of the set.
        foreach (DokumentZuordnung dokumentZuordnung in buchung.DokumentZuordnungSet.ToList())
        {
          dokumentZuordnung.Buchung = erwartete;
        }

        // dopplungen ausmerzen
        erwartete.EliminateDuplicateDokumentZuordnungen();

        // AnzahlDokumente mirrors the collection count after duplicates are removed.
        erwartete.AnzahlDokumente = erwartete.DokumentZuordnungSet.Any() ? erwartete.DokumentZuordnungSet.Count : 0;
        erwartete.changed = true;

        // The split validator is built from the expected booking's own unit of work, not from the
        // service's.
        SplitBookingValidator splitBookingValidator = new SplitBookingValidator(erwartete.UnitOfWork);
        splitBookingValidator.CheckSingleSplit(erwartete);
        splitBookingValidator.CheckSingleSplitKonsistenz(erwartete);

        return true;
      }
      catch (Exception exc)
      {
        DefaultLogging.Log(RendazoLoggingCategory.Exception, string.Format(CultureInfo.InvariantCulture, "{0} in {1} --> Exception", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
        DefaultLogging.Log(exc);
        throw;
      }
      finally
      {
        // Written under the Exception category on every call, including successful ones.
        string fullLog = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", sbLog, Environment.NewLine, sbNewLog);
        DefaultLogging.Log(RendazoLoggingCategory.Exception, fullLog);
      }
    }

    /// <summary>
    /// Moves the dates of the expected booking's counter-booking forward to the bank booking's
    /// dates when they are earlier. This happens only for a positive amount and only if that
    /// counter-booking is a manual expectation or sits on an offline account; dates never move
    /// backward.
    /// </summary>
    private void AdjustDateInGegenbuchung(Buchung buchung, Buchung erwartete)
    {
      if (erwartete.GegenBuchung != null)
      {
        var gegenbuchungErwartet = erwartete.GegenBuchung;
        if (gegenbuchungErwartet.Betrag > 0)
        {
          // Buchungsdatum und Valuta fuer erwartete Gegenbuchung der
          // erwarteten Hauptbuchung anpassen falls die reale
          // Gegenbuchung dieses Datum oder die Valuta besitzt
          if (gegenbuchungErwartet.ValutaDate < buchung.ValutaDate ||
              gegenbuchungErwartet.BuchungsdatumDate < buchung.BuchungsdatumDate)
          {
            // && binds tighter than ||, so this reads (Erwartet and ManuellErwartet) or offline
            // account; the counter-booking's Konto is dereferenced here.
            if (gegenbuchungErwartet.BuchungstypEnum == BuchungsTyp.Erwartet && gegenbuchungErwartet.ManuellErwartet || gegenbuchungErwartet.Konto.IsOfflineKonto)
            {
              if (gegenbuchungErwartet.ValutaDate < buchung.ValutaDate)
              {
                gegenbuchungErwartet.Valuta = buchung.Valuta;
              }
              if (gegenbuchungErwartet.BuchungsdatumDate < buchung.BuchungsdatumDate)
              {
                gegenbuchungErwartet.Buchungsdatum = buchung.Buchungsdatum;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Reconciles the counter-bookings of the bank booking and the expected booking; it only acts
    /// when both have one. The outcome depends on whether both counter-bookings sit on the same
    /// Gegenkonto and whether each is Erwartet or Gebucht; counter-bookings of any other type fall
    /// through every branch unchanged. Afterwards, an expected booking without a counter-booking
    /// link, Gegenkonto or splits inherits the bank booking's GegenkontoID and GegenBuchungID.
    /// </summary>
    private void HandleGegenbuchung(Buchung buchung, Buchung erwartete, bool setLegitimateToTrue, bool onlineCenterVerwendungszweckBevorzugen, bool onlineCenterEmpfaengerBevorzugen)
    {
      this.AdjustDateInGegenbuchung(buchung, erwartete);

      // Buchung-->GegenBuchung
      // erwartete-->GegenBuchung

      // Gleiches Konto der Gegenbuchung
      if (buchung.GegenBuchung != null)
      {
        if (erwartete.GegenBuchung != null)
        {
          if (this.SameAccountsOfGegenbuchung(erwartete, buchung))
          {
            if (this.IstGegenbuchungErwartet(buchung) && this.IstGegenbuchungReal(erwartete))
            {
              // Here the roles are swapped: the expected counter-booking of the bank booking
              // absorbs the real counter-booking of the expected booking, which is deleted; the
              // merged one becomes the counter-booking of the expected booking. checkUmbuchung is
              // false, so the recursion does not come back into HandleGegenbuchung.
              Buchung gegenbuchung = buchung.GegenBuchung;
              if (this.ErwarteteZuweisen(erwartete.GegenBuchung, gegenbuchung, setLegitimateToTrue, false, onlineCenterVerwendungszweckBevorzugen, onlineCenterEmpfaengerBevorzugen))
              {
                this.UnitOfWork.GetRepository<Buchung>().Delete(erwartete.GegenBuchung);
                // The bank booking is unlinked, so deleting it afterwards does not clear the new link.
                buchung.GegenBuchungID = null;
                erwartete.GegenBuchungID = gegenbuchung.BuchungID;
                gegenbuchung.GegenBuchungID = erwartete.BuchungID;
              }
            }
            else if (this.IstGegenbuchungReal(buchung) && this.IstGegenbuchungErwartet(erwartete))
            {
              this.MergeBooking(buchung.GegenBuchung, erwartete.GegenBuchung, setLegitimateToTrue, false);
            }
            else if (this.IstGegenbuchungErwartet(buchung) && this.IstGegenbuchungErwartet(erwartete))
            {
              // Führt das alles auf die erste Buchung zusammen, wäre zwar besser ist aber zu viel Aufwand
              Buchung gegenbuchungErwartet = erwartete.GegenBuchung;
              Buchung gegenbuchungBank = buchung.GegenBuchung;

              // Keine Kennzeichnung, bzw Soll-Kennzeichnung durch Ist ersetzen
              if (gegenbuchungErwartet.KennzeichnungID == null || gegenbuchungErwartet.KennzeichnungID == 0)
              {
                gegenbuchungErwartet.KennzeichnungID = gegenbuchungBank.KennzeichnungID;
              }

              // Wenn Soll keine Kategorie enthält oder ungesetzt ist, dann Kategorien von Ist nehmen
              if ((gegenbuchungErwartet.KategorieID1 + gegenbuchungErwartet.KategorieID2 + gegenbuchungErwartet.KategorieID3 + gegenbuchungErwartet.KategorieID4 + gegenbuchungErwartet.KategorieID5) == 0)
              {
                gegenbuchungErwartet.KategorieID1 = gegenbuchungBank.KategorieID1;
                gegenbuchungErwartet.KategorieID2 = gegenbuchungBank.KategorieID2;
                gegenbuchungErwartet.KategorieID3 = gegenbuchungBank.KategorieID3;
                gegenbuchungErwartet.KategorieID4 = gegenbuchungBank.KategorieID4;
                gegenbuchungErwartet.KategorieID5 = gegenbuchungBank.KategorieID5;
              }
              // Wenn Soll keine Mehrwertsteuer enthält dann von Ist nehmen
              if (gegenbuchungErwartet.MWSTSatz == 0 && gegenbuchungBank.MWSTSatz > 0)
              {
                gegenbuchungErwartet.MWSTSatz = gegenbuchungBank.MWSTSatz;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.Notiz))
              {
                gegenbuchungErwartet.Notiz = gegenbuchungBank.Notiz;
              }

              if (string.IsNullOrEmpty(gegenbuchungErwartet.EndToEndID))
              {
                gegenbuchungErwartet.EndToEndID = gegenbuchungBank.EndToEndID;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.CustomerReference))
              {
                gegenbuchungErwartet.CustomerReference = gegenbuchungBank.CustomerReference;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.MandateReference))
              {
                gegenbuchungErwartet.MandateReference = gegenbuchungBank.MandateReference;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.CreditorID))
              {
                gegenbuchungErwartet.CreditorID = gegenbuchungBank.CreditorID;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.OriginatorID))
              {
                gegenbuchungErwartet.OriginatorID = gegenbuchungBank.OriginatorID;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.DeviatingClient))
              {
                gegenbuchungErwartet.DeviatingClient = gegenbuchungBank.DeviatingClient;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.DifferentOriginator))
              {
                gegenbuchungErwartet.DifferentOriginator = gegenbuchungBank.DifferentOriginator;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.TextSchluessel))
              {
                gegenbuchungErwartet.TextSchluessel = gegenbuchungBank.TextSchluessel;
                gegenbuchungErwartet.TSErgaenzung = gegenbuchungBank.TSErgaenzung;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.BuchNummer))
              {
                gegenbuchungErwartet.BuchNummer = gegenbuchungBank.BuchNummer;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.KontoauszugNr))
              {
                gegenbuchungErwartet.KontoauszugNr = gegenbuchungBank.KontoauszugNr;
              }
              if (string.IsNullOrEmpty(gegenbuchungErwartet.Verwendungszweck))
              {
                gegenbuchungErwartet.Verwendungszweck = gegenbuchungBank.Verwendungszweck;
              }

              // Bugfix #1220
              foreach (DokumentZuordnung dokumentZuordnung in gegenbuchungBank.DokumentZuordnungSet.ToList())
              {
                dokumentZuordnung.Buchung = gegenbuchungErwartet;
              }

              // dopplungen ausmerzen
              gegenbuchungErwartet.EliminateDuplicateDokumentZuordnungen();

              gegenbuchungErwartet.AnzahlDokumente = gegenbuchungErwartet.DokumentZuordnungSet.Any() ? gegenbuchungErwartet.DokumentZuordnungSet.Count : 0;
              erwartete.changed = true;

              gegenbuchungBank.GegenBuchungID = null;
              this.UnitOfWork.GetRepository<Buchung>().Delete(gegenbuchungBank);
            }
            else if (IstGegenbuchungReal(buchung) && IstGegenbuchungReal(erwartete))
            {
              buchung.GegenBuchung.GegenBuchungID = null;
            }
          }
          else
          {
            // Buchung sexen wenn die andere Buchung schon eine Gegenbuchung besitzt, egal ob diese vll zum anderen Konto gehört,
            // denn dann gibt es schon 2 Buchungen, deren Buchungen auch vom Buchhaltertyp übereinstimmen und zusammengefasst werden müssen.
            // sollen sie nicht zusammengefasst werden, muss erst die gegenbuchung gelöst werden durch den Nutzer.
            if (IstGegenbuchungErwartet(buchung) && IstGegenbuchungReal(erwartete)
                || IstGegenbuchungReal(buchung) && IstGegenbuchungReal(erwartete)
                || IstGegenbuchungErwartet(buchung) && IstGegenbuchungErwartet(erwartete)
                || IstGegenbuchungReal(buchung) && IstGegenbuchungErwartet(erwartete))
            {
              // Any of the four Erwartet/Gebucht combinations clears the bank counter-booking's
              // GegenBuchungID; the expected side's counter-booking stays linked.
              buchung.GegenBuchung.GegenBuchungID = null;

            }
          }
        }
      }

      if (erwartete.GegenBuchungID == null)
      {
        if (erwartete.GegenkontoID == null && erwartete.SplitCount == 0)
        {
          erwartete.GegenkontoID = buchung.GegenkontoID;
          erwartete.GegenBuchungID = buchung.GegenBuchungID;
        }
      }
    }

    /// <summary>
    /// Requires b.GegenBuchung to be non-null; HandleGegenbuchung checks that before calling.
    /// UmbuchungA counts as neither expected nor real.
    /// </summary>
    private bool IstGegenbuchungErwartet(Buchung b)
    {
      return b.GegenBuchung.BuchungstypEnum == BuchungsTyp.Erwartet;
    }

    private bool IstGegenbuchungReal(Buchung b)
    {
      return b.GegenBuchung.BuchungstypEnum == BuchungsTyp.Gebucht;
    }
    /// <summary>
    /// Two bookings count as having the same counter-account when their GegenkontoID values are
    /// equal.
    /// </summary>
    private bool SameAccountsOfGegenbuchung(Buchung erwartet, Buchung real)
    {
      return erwartet.GegenkontoID == real.GegenkontoID;
    }

    /// <summary>
    /// Merges two purpose texts line by line: first all master lines, trimmed, then each slave line
    /// whose normalized form (special characters removed, upper case) is not among the master
    /// lines. Each master line absorbs at most one equal slave line, so a line repeated in the
    /// slave text is kept from its second occurrence on. Example: master "Invoice 12" and "Customer
    /// A", slave "Invoice 12" and "Ref X" give those three distinct lines joined by
    /// Environment.NewLine.
    /// </summary>
    internal string MergeVzw(string masterVwz, string slaveVwz, bool isMasterSepa)
    {
      string result = string.Empty;

      SpecialCharacterRemover remover = new SpecialCharacterRemover();
      string tmpLine;

      List<string> masterLines = new List<string>();
      List<string> resultLines = new List<string>();

      string[] vwzLinesMaster = new string[] { };
      if (masterVwz != null)
      {
        // Splits on each character of Environment.NewLine and drops empty entries, so blank lines
        // disappear; a null text gives no lines, and two null texts give an empty string.
        vwzLinesMaster = masterVwz.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
      }
      string[] vwzLinesSlave = new string[] { };
      if (slaveVwz != null)
      {
        vwzLinesSlave = slaveVwz.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
      }
      for (int i = 0; i < vwzLinesMaster.Count(); i++)
      {
        resultLines.Add(vwzLinesMaster[i].Trim());
        masterLines.Add(remover.EntferneSonderzeichen(vwzLinesMaster[i]).ToUpper(CultureInfo.CurrentCulture));
      }
      for (int i = 0; i < vwzLinesSlave.Count(); i++)
      {
        tmpLine = remover.EntferneSonderzeichen(vwzLinesSlave[i]).ToUpper(CultureInfo.CurrentCulture);
        if (masterLines.Contains(tmpLine))
        {
          masterLines.Remove(tmpLine);
        }
        else
        {
          // Slave lines are added untrimmed, unlike master lines.
          resultLines.Add(vwzLinesSlave[i]);
        }
      }
      StringBuilder sb = new StringBuilder();
      foreach (string line in resultLines)
      {
        if (!string.IsNullOrEmpty(line))
        {
          sb.Append(string.Format(CultureInfo.CurrentCulture, "{0}{1}", line, Environment.NewLine));
        }
      }
      result += sb.ToString();
      if (!string.IsNullOrEmpty(result))
      {
        // The trailing line break and the outer whitespace are removed.
        result = result.TrimEnd(Environment.NewLine.ToCharArray());
        result = result.Trim();
      }
      return result;
    }


    /// <summary>
    /// Same comparison without ignore tokens.
    /// </summary>
    private static double StringTokenCompare(string string1, string string2, bool ignorecase, double gewichtungReihenfolge)
    {
      return StringTokenCompare(string1, string2, ignorecase, gewichtungReihenfolge, null);
    }

    /// <summary>
    /// Returns a similarity in [0,1] between two texts split into tokens at spaces and at . : , ;
    /// characters. The base score is matches / (all tokens − matches), which reaches 1 only when
    /// both token lists match completely; gewichtungReihenfolge blends in how well the matched
    /// tokens keep their order. Two texts without tokens score 1, and a null text throws and is
    /// rethrown after logging.
    /// </summary>
    private static double StringTokenCompare(string string1, string string2, bool ignorecase, double gewichtungReihenfolge, string[] ignoreTokens)
    {
      try
      {
        if (ignorecase)
        {
          string1 = string1.ToUpper(CultureInfo.CurrentCulture);
          string2 = string2.ToUpper(CultureInfo.CurrentCulture);
        }
        double result;
        List<string> string1Split =
            string1.Split(new[] { ' ', '.', ':', ',', ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        List<string> string2Split =
            string2.Split(new[] { ' ', '.', ':', ',', ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();

        // Delete useless Tokens
        if (ignoreTokens != null)
        {
          string token;
          for (int i = 0; i < ignoreTokens.Length; i++)
          {
            if (ignorecase)
            {
              token = ignoreTokens[i].ToUpper(CultureInfo.CurrentCulture);
            }
            else
            {
              token = ignoreTokens[i];
            }
            // List.Remove drops only the first occurrence of each ignore token, so a repeated word
            // stays in the list once more.
            string1Split.Remove(token);
            string2Split.Remove(token);
          }
        }

        List<int> occurences = new List<int>();
        int length = string1Split.Count + string2Split.Count;
        int count = 0;
        if (length > 0)
        {
          int index;
          for (int i = 0; i < string1Split.Count; i++)
          {
            index = string2Split.IndexOf(string1Split[i]);
            occurences.Add(index);
            if (index >= 0)
            {
              // A matched token in string2 is replaced by ".", which can never equal a token
              // because "." is a separator, so each token of string2 matches at most once.
              string2Split[index] = ".";
              count += 1;
            }
          }
          // Example: "HANS MUELLER" against "MUELLER HANS GMBH" gives length 5 and count 2, so
          // wertPunkte = 2 / 3 ≈ 0.667.
          var wertPunkte = (double)(count) / (length - count);
          double gewichtungReihenfolgeWert = 0;
          if (gewichtungReihenfolge > 0)
          {
            if (count > 0)
            {
              // Among the matched tokens of string1 in sequence, counts how often the matched
              // position in string2 rises over the previous one, divided by count − 1 steps; a
              // single match counts as fully ordered. In the example the positions go 1 then 0, so
              // 0 of 1 steps rise and the order value is 0.
              length = count - 1;
              if (length > 0)
              {
                index = -1;
                count = 0;
                for (int i = 0; i < string1Split.Count; i++)
                {
                  if (occurences[i] >= 0)
                  {
                    if (index >= 0)
                    {
                      if (occurences[i] > occurences[index])
                      {
                        count += 1;
                      }
                    }
                    index = i;
                  }
                }
                gewichtungReihenfolgeWert = (double)count / length;
              }
              else
              {
                gewichtungReihenfolgeWert = 1;
              }
              // Scaling by wertPunkte keeps the order value from exceeding the base score.
              gewichtungReihenfolgeWert = gewichtungReihenfolgeWert * wertPunkte;
            }
          }

          // Example continued with weight 0.25: 0.667 × 0.75 + 0 × 0.25 = 0.5, which
          // BewerteBuchung turns into round(45) recipient points.
          result = wertPunkte * (1 - gewichtungReihenfolge) + gewichtungReihenfolgeWert * gewichtungReihenfolge;
        }
        else
        {
          result = 1;
        }

        return result;
      }
      catch (Exception exc)
      {
        DefaultLogging.Log(RendazoLoggingCategory.Exception, string.Format(CultureInfo.InvariantCulture, "{0} in {1} --> Exception", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
        DefaultLogging.Log(exc);
        throw;
      }
    }

    /// <summary>
    /// Splits a purpose at the exact Environment.NewLine sequence; null or empty text gives an
    /// empty list, lines are not trimmed, and empty lines between breaks are kept.
    /// </summary>
    internal static List<string> GetSplitedPurpose(string purpose)
    {
      try
      {
        if (string.IsNullOrEmpty(purpose))
        {
          return new List<string>();
        }
        else
        {
          return Regex.Split(purpose, Environment.NewLine).ToList();
        }
      }
      catch (Exception exc)
      {
        DefaultLogging.Log(exc);
        return new List<string>();
      }
    }

    /// <summary>
    /// Greeting words dropped from recipient names before the comparison in BewerteBuchung; they
    /// are upper-cased there to match the upper-cased names.
    /// </summary>
    private static readonly string[] IgnoreReceipientTokens = new string[] { "sagt", "danke", "dank", "vielen", "bedankt", "sich", "dankt", "mein", "danken", "herzlich", "herzlichen", "meine" };
    #endregion

    /// <summary>
    /// Uses all bookings of the account as the pool for expected candidates.
    /// </summary>
    public List<Buchung> StarteBuchungsabgleich(Konto konto, IEnumerable<Buchung> newTransactions)
    {
      return this.StarteBuchungsabgleich(konto, newTransactions, null);
    }

    /// <summary>
    /// Matches new bank transactions against the expected bookings of one account and merges each
    /// matched pair, returning the expected bookings that absorbed a bank booking. Every merge runs
    /// with setLegitimateToTrue false, and nothing is saved. An exception is logged and yields an
    /// empty list, even if some merges already took place.
    /// </summary>
    public List<Buchung> StarteBuchungsabgleich(Konto konto, IEnumerable<Buchung> newTransactions, IEnumerable<Buchung> erwartete)
    {
      try
      {
        List<Buchung> result = new List<Buchung>();

        DefaultLogging.Log(RendazoLoggingCategory.Exception, string.Format(CultureInfo.InvariantCulture, "{0} in {1} betreten", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

        if (konto == null)
        {
          DefaultLogging.Log(RendazoLoggingCategory.Exception, string.Format(CultureInfo.InvariantCulture, "{0} in {1} verlassen, weil konto == null", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
          return result;
        }

        // Candidates are the given list or, if it is null, all bookings of the account, restricted
        // to Erwartet bookings that are not split children.
        IEnumerable<Buchung> tmpErwBuchungen = erwartete ?? konto.BuchungKontoIDSet;
        var erwarteteBuchungen = tmpErwBuchungen.Where(c => c.Buchungstyp == (int)BuchungsTyp.Erwartet && c.SplittHauptBuchung == null);
        if (!erwarteteBuchungen.Any())
        {
          DefaultLogging.Log(RendazoLoggingCategory.Exception, string.Format(CultureInfo.InvariantCulture, "{0} in {1} verlassen, weil erwarteteBuchungen.Count() == 0", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
          return result;
        }

        // A null result from Abgleich means it caught an exception; the run then ends with an
        // empty result.
        IEnumerable<Abgleichbewertung> abgebleichenListe = Abgleich(erwarteteBuchungen, newTransactions, konto.AbgleichGenauigkeitEnum);
        if (abgebleichenListe == null)
        {
          DefaultLogging.Log(RendazoLoggingCategory.Exception, string.Format(CultureInfo.InvariantCulture, "{0} in {1} verlassen, weil abgeglicheneListe == null", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
          return result;
        }

        foreach (Abgleichbewertung bewertung in abgebleichenListe)
        {
          // The expected booking is added to the result before its merge runs.
          result.Add(bewertung.ErwarteteBuchung);
          this.MergeBooking(bewertung.Buchung, bewertung.ErwarteteBuchung, false);
        }

        return result;
      }
      catch (Exception exc)
      {
        DefaultLogging.Log(RendazoLoggingCategory.Exception, string.Format(CultureInfo.InvariantCulture, "{0} in {1} --> Exception", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
        DefaultLogging.Log(exc);
        return new List<Buchung>();
      }
    }

    /// <summary>
    /// Matches bookings given by id against the expected bookings of their accounts, merges the
    /// pairs and saves the unit of work after each account that had transactions. Null or empty
    /// input does nothing. Exceptions are logged and swallowed, so callers get no sign of failure,
    /// and accounts saved before the error stay saved.
    /// </summary>
    public void StarteBuchungsabgleichOhneKontoId(List<int> newTransactionIds)
    {
      try
      {
        if (newTransactionIds == null || !newTransactionIds.Any())
        {
          return;
        }

        IEntityRepository<Buchung> buchungen = this.UnitOfWork.GetRepository<Buchung>();
        IEntityRepository<Konto> konten = this.UnitOfWork.GetRepository<Konto>();

        var newTransactions = buchungen.GetAll().Where(c => newTransactionIds.Contains(c.BuchungID));
        // KontoIdComparer reduces the loaded bookings to one entry per account id, whose KontoID
        // drives the loop.
        IEnumerable<int?> newTransactionkontoIds = newTransactions.Distinct(new KontoIdComparer()).Select(b => b.KontoID);
        foreach (int kontoId in newTransactionkontoIds)
        {
          Konto konto = konten.GetAll().FirstOrDefault(x => x.KontoID == kontoId);
          // An unknown account id ends the whole run with a return, so later accounts are not
          // matched; earlier accounts are already saved.
          if (konto == null)
          {
            return;
          }

          // Split children are excluded, as in StarteBuchungsabgleich.
          var tmpErwBuchungen = buchungen.GetAll().Where(c => c.KontoID == konto.KontoID && c.Buchungstyp == (int)BuchungsTyp.Erwartet && c.SplittID == null);
          if (!tmpErwBuchungen.Any())
          {
            // Skips this account; accounts after this one are still processed.
            continue;
          }
          // Only the new transactions of this account are scored against its expected bookings.
          var newTransactionen = newTransactions.Where(c => c.KontoID == kontoId);
          if (newTransactionen.Any())
          {
            IEnumerable<Abgleichbewertung> abgeglicheneListe = Abgleich(tmpErwBuchungen, newTransactionen, konto.AbgleichGenauigkeitEnum);
            foreach (Abgleichbewertung bewertung in abgeglicheneListe)
            {
              this.MergeBooking(bewertung.Buchung, bewertung.ErwarteteBuchung, false);
            }

            // Save runs once per account after all its merges, so that account's deletes and
            // updates are written together.
            this.UnitOfWork.Save();
          }
        }
      }
      catch (Exception exc)
      {
        DefaultLogging.Log(exc);
      }
    }
  }
}
