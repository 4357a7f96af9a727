namespace Rendazo.MeinGeld.Services.PocoEntities.HelperClasses
{
    using System.Linq;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.Services.Base.Interfaces;

    /// <summary>
    /// Die Hauswährung aus der Währungstabelle der Standard-Datenquelle (die Währung mit HausWaehrung).
    /// </summary>
    public class SimpleWaehrungsCache : ISimpleWaehrungsCache
    {
        /// <summary>
        /// Symbol der Hauswährung; ohne Hauswährung in der Tabelle das des Euro.
        /// </summary>
        public string HauswaehrungSymbol
        {
            get { return Hauswaehrung()?.Symbol ?? "€"; }
        }

        /// <summary>
        /// Kürzel der Hauswährung; ohne Hauswährung in der Tabelle "EUR".
        /// </summary>
        public string HauswaehrungKuerzel
        {
            get { return Hauswaehrung()?.Kuerzel ?? "EUR"; }
        }

        private static Waehrung Hauswaehrung()
        {
            var unitOfWork = DataProviderContainer.DefaultUnitOfWork;
            return unitOfWork == null ? null : unitOfWork.GetRepository<Waehrung>().Where(w => w.HausWaehrung == true).FirstOrDefault();
        }
    }
}
