using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Lädt alle Haupt- und Detailentitäten einer Beziehung auf einmal und setzt beide Seiten
    /// (Navigationseigenschaft der Details, Navigationsmenge der Hauptentitäten), ohne weitere
    /// Abfragen je Entität.
    /// </summary>
    /// <typeparam name="TMaster">Hauptentität</typeparam>
    /// <typeparam name="TDetail">Detailentität</typeparam>
    /// <typeparam name="TKey">Typ des Fremdschlüssels der Details</typeparam>
    public class PreloadDataAndNavProps<TMaster, TDetail, TKey>
        where TMaster : class, IPocoBase
        where TDetail : class, IPocoBase
    {
        #region Properties

        /// <summary>Die Arbeitseinheit, aus der geladen wird.</summary>
        public IUnitOfWork UnitOfWork { get; set; }

        /// <summary>Name der Hauptentität (für Diagnose).</summary>
        public string NameMaster { get; set; }

        /// <summary>Name der Detailentität (für Diagnose).</summary>
        public string NameDetail { get; set; }

        /// <summary>Name der Navigationsmenge (für Diagnose).</summary>
        public string NameOfSet { get; set; }

        /// <summary>Der Fremdschlüssel eines Details.</summary>
        public Func<TDetail, TKey> DetailMasterKey { get; set; }

        /// <summary>True, wenn der Fremdschlüssel des Details gesetzt ist.</summary>
        public Func<TDetail, bool> DetailMasterKeyNotNull { get; set; }

        /// <summary>True, wenn das Detail zur Hauptentität gehört.</summary>
        public Func<TMaster, TDetail, bool> EqualFunc { get; set; }

        /// <summary>True, wenn der Schlüssel der Hauptentität größer als der Fremdschlüssel des Details ist.</summary>
        public Func<TMaster, TDetail, bool> GreaterFunc { get; set; }

        /// <summary>Setzt die Navigationseigenschaft des Details.</summary>
        public Action<TMaster, TDetail> SetNavPropFunc { get; set; }

        /// <summary>Setzt die Navigationsmenge der Hauptentität.</summary>
        public Action<TMaster, List<TDetail>> SetNavPropSetFunc { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gibt die Bedingung unverändert zurück (Schreibhilfe für EqualFunc und GreaterFunc).
        /// </summary>
        public static Func<TMaster, TDetail, bool> MasterKeyGreaterDetailMasterKey(Func<TMaster, TDetail, bool> func)
        {
            return func;
        }

        /// <summary>
        /// Gibt die Zuweisung unverändert zurück (Schreibhilfe für SetNavPropFunc).
        /// </summary>
        public static Action<TMaster, TDetail> SetNavProp(Action<TMaster, TDetail> action)
        {
            return action;
        }

        /// <summary>
        /// Gibt die Zuweisung unverändert zurück (Schreibhilfe für SetNavPropSetFunc).
        /// </summary>
        public static Action<TMaster, List<TDetail>> SetNavPropSet(Action<TMaster, List<TDetail>> action)
        {
            return action;
        }

        /// <summary>
        /// Ordnet alle Details ihren Hauptentitäten zu (Mischen der beiden nach Schlüssel sortierten
        /// Listen) und setzt beide Seiten.
        /// </summary>
        /// <returns>Anzahl der zugeordneten Details.</returns>
        public int PreloadNavigationProperties()
        {
            var masters = UnitOfWork.GetRepository<TMaster>().GetAll().OrderBy(m => m.GetId()).ToList();
            var details = UnitOfWork.GetRepository<TDetail>().GetAll()
                .Where(d => DetailMasterKeyNotNull == null || DetailMasterKeyNotNull(d))
                .OrderBy(d => DetailMasterKey(d), Comparer<TKey>.Default)
                .ToList();

            var count = 0;
            var index = 0;
            foreach (var master in masters)
            {
                // Details, deren Hauptentität es nicht gibt, werden übersprungen.
                while (index < details.Count && GreaterFunc(master, details[index]))
                {
                    index++;
                }
                var list = new List<TDetail>();
                while (index < details.Count && EqualFunc(master, details[index]))
                {
                    var detail = details[index];
                    SetNavPropFunc?.Invoke(master, detail);
                    list.Add(detail);
                    index++;
                }
                SetNavPropSetFunc?.Invoke(master, list);
                count += list.Count;
            }
            return count;
        }

        #endregion Methods
    }
}
