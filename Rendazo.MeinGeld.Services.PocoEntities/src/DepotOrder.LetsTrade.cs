using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Art und Herkunft einer Depotorder.
    /// </summary>
    public partial class DepotOrder
    {
        /// <summary>
        /// Kauf oder Verkauf (Spalte OrderTyp)
        /// </summary>
        public global::Rendazo.MeinGeld.Services.Base.Enums.OrderTyp OrderTypEnum
        {
            get => (global::Rendazo.MeinGeld.Services.Base.Enums.OrderTyp)OrderTyp.GetValueOrDefault();
            set => OrderTyp = (short)value;
        }

        /// <summary>
        /// Herkunft der Order; wird nicht gespeichert
        /// </summary>
        public OrderHistoryTyp OrderHistoryTyp { get; set; }
    }
}
