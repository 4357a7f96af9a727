namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class CarMaKostenerfassungBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of CarMaKostenerfassung once per type.
        /// </summary>
        static CarMaKostenerfassungBase()
        {
            AddNavProp("Adresse");
            AddNavProp("Buchung");
            AddNavProp("VDAutoTyp");
        }
    }
    #endregion
}
