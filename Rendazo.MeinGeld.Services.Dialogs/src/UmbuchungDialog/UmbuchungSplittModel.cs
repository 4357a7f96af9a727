/*
 * Helpers for undoing Umbuchung links on split bookings. GetResetetSplittBuchungen is called once
 * per pair and either deletes the linked split or clears its links, collecting the survivors in a
 * dictionary keyed by their main booking. DeleteSplittBuchungen then consumes that dictionary:
 * wherever two or more splits were reset, it adds one balancing split to the main booking and
 * deletes the reset ones. AddSplittBuchungenToList separately collects the Umbuchung splits of a
 * set of bookings. The class holds no state; everything comes in through the parameters.
 */
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog
{
        public class UmbuchungSplittModel
        {
            public void MakeSplittAusgleich(Buchung hauptBuchung, List<Buchung> splittBuchungen, IUnitOfWork unitOfWork, IWaehrungsCalculator waehrungsCalculator)
            {
                // new decimal() is 0, so an empty list gives a balancing amount of 0.
                var umbuchungsBetrag = new decimal();
                // Sums the split amounts. For example, splits of -30 and -20 give a balancing
                // amount of -50.
                foreach (var buchung in splittBuchungen)
                {
                    umbuchungsBetrag = buchung.Betrag + umbuchungsBetrag;
                }

                // The new split is created through the unit of work and copies its dates, type,
                // address, recipient, purpose, account and VAT rate from the main booking.
                var ausgleichsSplitt = unitOfWork.CreateObject<Buchung>();
                ausgleichsSplitt.Valuta = hauptBuchung.Valuta;
                ausgleichsSplitt.Buchungsdatum = hauptBuchung.Buchungsdatum;
                ausgleichsSplitt.Buchungstyp = hauptBuchung.Buchungstyp;
                ausgleichsSplitt.Adresse = hauptBuchung.Adresse;
                ausgleichsSplitt.Empfaenger = hauptBuchung.Empfaenger;
                ausgleichsSplitt.Verwendungszweck = hauptBuchung.Verwendungszweck;
                ausgleichsSplitt.Betrag = umbuchungsBetrag;
                ausgleichsSplitt.Konto = hauptBuchung.Konto;
                // Without a calculator, BetragHauswaehrung is left unset. With one, the conversion
                // uses today's date, not the Valuta, and reads hauptBuchung.Konto.Waehrung, so
                // Konto must not be null.
                if (waehrungsCalculator != null)
                {
                    ausgleichsSplitt.BetragHauswaehrung =
                        waehrungsCalculator.ConvertFremdwaehrungToHauswaehrung(ausgleichsSplitt.Betrag,
                            System.DateTime.Today, hauptBuchung.Konto.Waehrung, true);
                }
                // Only categories 1 and 2 are reset to 0 on the balancing split; no other category
                // fields are touched here.
                ausgleichsSplitt.KategorieID1 = 0;
                ausgleichsSplitt.KategorieID2 = 0;
                ausgleichsSplitt.MWSTSatz = hauptBuchung.MWSTSatz;
                // The balancing split belongs to the main booking only through this Add, so
                // SplittBuchungSet must not be null.
                hauptBuchung.SplittBuchungSet.Add(ausgleichsSplitt);
            }            

            public Dictionary<Buchung, List<Buchung>> GetResetetSplittBuchungen(
                KeyValuePair<Buchung, Buchung> keyValuePair, List<KeyValuePair<Buchung, Buchung>> gegenbuchungListe,
                IActiveEntities<Buchung> alleBuchungen, Dictionary<Buchung, List<Buchung>> reseteteSplitts)
            {
                // The Key's links are always cleared, whichever branch below runs for the Value.
                keyValuePair.Key.GegenBuchungID = null;
                keyValuePair.Key.GegenkontoID = null;
                // Compares the number of splits under the Value's main booking with the number of
                // pairs in the list whose Value has the same SplittID. For example, 2 splits with
                // 2 matching pairs gives 2 <= 2, so the Value is deleted; 3 splits with 2 matching
                // pairs gives 3 > 2, so the Value is kept and reset.
                var buchungsanzahlSplittbuchungAufRegul = keyValuePair.Value.SplittHauptBuchung.SplittBuchungSet.Count;
                var anzGegenbuchungenForSameSplittId =
                    gegenbuchungListe.Count(c => c.Value.SplittID == keyValuePair.Value.SplittID);
                if (buchungsanzahlSplittbuchungAufRegul <= anzGegenbuchungenForSameSplittId)
                {
                    alleBuchungen.Delete(keyValuePair.Value);
                }
                else
                {
                    keyValuePair.Value.GegenkontoID = null;
                    keyValuePair.Value.GegenBuchungID = null;
                    // Groups the reset splits by their main booking, so DeleteSplittBuchungen can
                    // later count them per main booking.
                    if (reseteteSplitts.TryGetValue(keyValuePair.Value.SplittHauptBuchung, out var splittBuchungen))
                    {
                        splittBuchungen.Add(keyValuePair.Value);
                    }
                    else
                    {
                        var splitBuchungListe = new List<Buchung>();
                        splitBuchungListe.Add(keyValuePair.Value);
                        reseteteSplitts.Add(keyValuePair.Value.SplittHauptBuchung, splitBuchungListe);
                    }
                }
                // Returns the same dictionary instance it was given, now changed in place.
                return reseteteSplitts;
            }
            
            /// <summary>
            /// Fügt zur Liste der zu löschenden Buchungen alle zugehörigen Umbuchungs-Splitts hinzu
            /// </summary>
            public List<Buchung> AddSplittBuchungenToList(IEnumerable<Buchung> buchungenToDelete)
            {
                // The result contains only split bookings; the bookings passed in are not added to
                // it.
                var alleSplittBuchungen = new List<Buchung>() ;
                foreach (var buchungToDelete in buchungenToDelete)
                {
                    // Bookings with a null SplittBuchungSet contribute nothing, and splits whose
                    // IsUmbuchung is false are skipped.
                    if (buchungToDelete.SplittBuchungSet != null)
                    {
                        foreach (var splittBuchung in buchungToDelete.SplittBuchungSet)
                        {
                            if (splittBuchung.IsUmbuchung)
                                alleSplittBuchungen.Add(splittBuchung);
                        }
                    }
                }

                return alleSplittBuchungen;
            }

            /// <summary>
            /// Löschen aller Splitt-Buchungen, die von zurückgesetzen Umbuchungen übriggeblieben sind.
            /// </summary>
            /// <remarks> 
            /// Für jede Hauptbuchung mit mindestens zwei zurückgesetzten Splitts wird ein Ausgleichssplitt
            /// mit der Summe der Splitt-Beträge erzeugt, danach werden die zurückgesetzten Splitts gelöscht.
            /// </remarks>
            public void DeleteSplittBuchungen(Dictionary<Buchung, List<Buchung>> reseteteSplitts, IUnitOfWork unitOfWork, IWaehrungsCalculator waehrungsCalculator,
                IActiveEntities<Buchung> buchungen)
            {
                // A main booking with only one reset split is skipped entirely: no balancing split
                // is made and that split is not deleted.
                foreach (var buchung in reseteteSplitts)
                {
                    var splitts = buchung.Value;
                    // Für den Fall, dass im Splitt schon eine andere Umbuchung vorhanden ist,
                    // muss es einen Count von mindestens 2 geben.
                    if (splitts.Count >= 2)
                    {
                        // The balancing split must be created before the deletes, because it sums
                        // the Betrag of the very splits removed next. For example, reset splits of
                        // -30 and -20 are replaced by one split of -50.
                        MakeSplittAusgleich(buchung.Key, splitts, unitOfWork, waehrungsCalculator);
                        foreach (var splitt in splitts)
                        {
                            buchungen.Delete(splitt);
                        }
                    }
                }
            }
        }
}
