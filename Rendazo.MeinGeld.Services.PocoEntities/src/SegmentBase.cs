namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class SegmentBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Segment once per type.
        /// </summary>
        static SegmentBase()
        {
            AddSetNavProp("Wertpapiers");
        }
    }
    #endregion
}
