/*
 * Answers currency and exchange-rate questions by querying the repositories of a unit of work. The
 * unit of work is obtained from a factory on every access, so no data is held between calls.
 * GetKursByDate returns the newest stored rate on or before a day. GetKursValueByDate turns that
 * into a number: the home currency counts as 1, and otherwise it falls back from the stored rate
 * to the currency's own rate and then to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Interfaces;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Waehrungen
{
    /// <summary>
    /// Die Währungen und Kurse der Arbeitseinheit des Programms.
    /// </summary>
    public partial class WaehrungsCache : IWaehrungsCache, ISimpleWaehrungsCache
    {
        #region Fields

        /// <summary>
        /// Invoked on every property access. With the parameterless constructor, a
        /// DefaultUnitOfWork that is replaced later is therefore picked up by the next read.
        /// </summary>
        private readonly Func<IUnitOfWork> _unitOfWork;

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor: liest aus der Standard-Arbeitseinheit des Programms.
        /// </summary>
        public WaehrungsCache()
            : this(() => DataProviderContainer.DefaultUnitOfWork)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="unitOfWork">liefert die Arbeitseinheit, aus der gelesen wird</param>
        public WaehrungsCache(Func<IUnitOfWork> unitOfWork)
        {
            // Not checked for null. A null factory fails only on the first read.
            _unitOfWork = unitOfWork;
        }

        #endregion

        #region IWaehrungsCache

        /// <inheritdoc />
        public Waehrung Hauswaehrung => Waehrungen.FirstOrDefault(w => w.HausWaehrung == true);

        /// <inheritdoc />
        public IEnumerable<Waehrung> Waehrungen => _unitOfWork().GetRepository<Waehrung>().GetAll();

        /// <inheritdoc />
        public IEnumerable<Waehrung> WaehrungenMitKursenInklHauswaehrung
        {
            get
            {
                // Collects the IDs of currencies that have any rate entry, including entries
                // without a rate value.
                var mitKursen = new HashSet<int>(Kurse.Where(k => k.WaehrungID.HasValue).Select(k => k.WaehrungID.Value));
                // The home currency is always included, even when it has no rate entries.
                return Waehrungen.Where(w => w.HausWaehrung == true || mitKursen.Contains(w.WaehrungID)).ToList();
            }
        }

        /// <inheritdoc />
        public WaehrungKur GetKursByDate(Waehrung waehrung, DateTime datum)
        {
            if (waehrung == null)
            {
                return null;
            }
            // Entries without a rate value are ignored. With stored rates on day 1 and day 10,
            // asking for day 15 returns day 10, asking for day 5 returns day 1, and asking for a
            // day before day 1 returns null.
            return Kurse.Where(k => k.WaehrungID == waehrung.WaehrungID && k.Datum.HasValue && k.Datum.Value.Date <= datum.Date && k.Kurs.HasValue)
                        .OrderByDescending(k => k.Datum)
                        .FirstOrDefault();
        }

        /// <inheritdoc />
        public decimal GetKursValueByDate(Waehrung waehrung, DateTime datum)
        {
            if (waehrung == null)
            {
                return decimal.Zero;
            }
            // The home currency converts to itself 1:1, so its stored rates are never read.
            if (waehrung.HausWaehrung == true)
            {
                return decimal.One;
            }
            // Falls back from the stored rate for the day to the currency's own Kurs field, and
            // then to zero when neither exists.
            return GetKursByDate(waehrung, datum)?.Kurs ?? waehrung.Kurs ?? decimal.Zero;
        }

        #endregion

        #region ISimpleWaehrungsCache

        /// <inheritdoc />
        public string HauswaehrungSymbol => Hauswaehrung?.Symbol;

        /// <inheritdoc />
        public string HauswaehrungKuerzel => Hauswaehrung?.Kuerzel;

        #endregion

        #region Private

        private IEnumerable<WaehrungKur> Kurse => _unitOfWork().GetRepository<WaehrungKur>().GetAll();

        #endregion
    }
}
