namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class CarMaVertragBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of CarMaVertrag once per type.
        /// </summary>
        static CarMaVertragBase()
        {
            AddNavProp("VDAutoTyp");
            AddNavProp("Adresse");
        }
    }
    #endregion
}
