namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class SepaBankseitigeEmpfaengerBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of SepaBankseitigeEmpfaenger once per type.
        /// </summary>
        static SepaBankseitigeEmpfaengerBase()
        {
            AddNavProp("Konto");
        }
    }
    #endregion
}
