using System;
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Interfaces
{
    /// <summary>
    /// Die Währungen der Datenbank mit ihren Kursen.
    /// </summary>
    public partial interface IWaehrungsCache
    {
        /// <summary>Die Hauswährung</summary>
        Waehrung Hauswaehrung { get; }

        /// <summary>Alle Währungen</summary>
        IEnumerable<Waehrung> Waehrungen { get; }

        /// <summary>Die Währungen, für die Kurse gespeichert sind, und die Hauswährung</summary>
        IEnumerable<Waehrung> WaehrungenMitKursenInklHauswaehrung { get; }

        /// <summary>
        /// Der Kurs der Währung, der am Datum gilt (der letzte bis zu diesem Tag); null, wenn keiner gespeichert ist.
        /// </summary>
        WaehrungKur GetKursByDate(Waehrung waehrung, DateTime datum);

        /// <summary>
        /// Der Kurswert der Währung am Datum (Einheiten der Währung je Einheit der Hauswährung):
        /// 1 für die Hauswährung, ohne Kurs zum Datum der Kurs der Währung, 0, wenn keiner gespeichert ist.
        /// </summary>
        decimal GetKursValueByDate(Waehrung waehrung, DateTime datum);
    }
}
