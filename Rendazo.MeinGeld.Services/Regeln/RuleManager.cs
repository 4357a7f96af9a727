using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;

namespace Rendazo.MeinGeld.Services.Regeln
{
    /// <summary>
    /// Prüft neue Buchungen auf Umbuchungssplits: ein Splitteil mit Gegenkonto, dem die Gegenbuchung
    /// fehlt, bekommt sie im Gegenkonto, wenn dort eine interne Umbuchung erlaubt ist.
    /// </summary>
    public class RuleManager : IRuleManager, IUmbuchungChecker
    {
        #region IUmbuchungChecker

        /// <summary>
        /// Führt die Prüfung der Splitbuchungen durch.
        /// </summary>
        /// <param name="helperObjects">Nach Position: die Buchungen (IEnumerable&lt;Buchung&gt;), die
        /// Arbeitseinheit (IUnitOfWork) und ob der Aufruf aus der Umsatzabfrage kommt (bool).</param>
        /// <returns>true, wenn Gegenbuchungen erzeugt wurden.</returns>
        public bool Execute(ArrayList helperObjects)
        {
            if (helperObjects == null || helperObjects.Count == 0 || !(helperObjects[0] is IEnumerable<Buchung> buchungen))
            {
                return false;
            }

            var unitOfWork = helperObjects.Count > 1 ? helperObjects[1] as IUnitOfWork : null;
            var fromUmsatzabfrage = helperObjects.Count > 2 && helperObjects[2] is bool flag && flag;

            var geaendert = false;
            foreach (var buchung in buchungen.Where(b => b != null).ToList())
            {
                foreach (var split in buchung.SplittBuchungSet.ToList())
                {
                    var gegenKonto = split.GegenKonto;
                    if (gegenKonto == null || split.GegenBuchung != null || !IsUmbuchungInternAllowed(split.Konto ?? buchung.Konto, gegenKonto))
                    {
                        continue;
                    }

                    // Aus der Umsatzabfrage liefert die Bank des Onlinekontos dessen Buchung selbst.
                    if (fromUmsatzabfrage && !gegenKonto.IsOfflineKonto)
                    {
                        continue;
                    }

                    var gegenbuchung = split.CreateGegenbuchung(gegenKonto, fromUmsatzabfrage);
                    if (gegenbuchung == null)
                    {
                        continue;
                    }

                    (unitOfWork ?? split.UnitOfWork)?.GetRepository<Buchung>().Add(gegenbuchung);
                    gegenKonto.CalculateAccountBalance(false);
                    geaendert = true;
                }
            }

            return geaendert;
        }

        /// <summary>
        /// Eine interne Umbuchung geht in ein anderes, aktives Konto, das offline geführt oder mit der
        /// Bank abgeglichen wird.
        /// </summary>
        public bool IsUmbuchungInternAllowed(Konto konto, Konto gegenKonto)
        {
            if (konto == null || gegenKonto == null || ReferenceEquals(konto, gegenKonto)
                || (!konto.IsNew && konto.KontoID == gegenKonto.KontoID))
            {
                return false;
            }

            return gegenKonto.KontoAktiv == true
                   && (gegenKonto.IsOfflineKonto || gegenKonto.AbgleichGenauigkeitEnum != AbgleichGenauigkeitStufe.keinAbgleich);
        }

        #endregion IUmbuchungChecker
    }
}
