/*
 * Defines the grid layout stored under the settings key "Finanzierung": four sortable, visible
 * columns bound by property name, each tagged with an id from FinanzColumnConst.
 */
using Rendazo.MeinGeld.Services.BaseClasses;

namespace Rendazo.MeinGeld.Modules.Finanzierung
{
    public class FinancingSettings : SettingsBaseV2
    {
        public FinancingSettings()
               : base("Finanzierung")
        {
        }
        /// <summary>
        /// The ids 0 to 3 follow the order in which the columns are added. Only Baustein carries a
        /// default sort, so the grid starts sorted ascending by that column.
        /// </summary>
        protected override void InitColumns()
        {
            Columns.Add(new GridSettingItemV2("Baustein", true, 0)
            {
                CanSort = true,
                IsVisible = true,
                DefaultSortOrder = DevExpress.Data.ColumnSortOrder.Ascending,
                DefaultSortIndex = 0,
                PropertyName = "Baustein",
                ColumnId = FinanzColumnConst.Baustein
            });

            Columns.Add(new GridSettingItemV2("Bezeichnung", true, 0)
            {
                CanSort = true,
                IsVisible = true,
                PropertyName = "Bezeichnung",
                ColumnId = FinanzColumnConst.Bezeichung
            });

            Columns.Add(new GridSettingItemV2("Darlehensbetrag", true, 0)
            {
                CanSort = true,
                IsVisible = true,
                PropertyName = "Darlehensbetrag",
                ColumnId = FinanzColumnConst.Darlehensbetrag
            });

            Columns.Add(new GridSettingItemV2("Vom", true, 0)
            {
                CanSort = true,
                IsVisible = true,
                PropertyName = "Vom",
                ColumnId = FinanzColumnConst.Vom
            });
        }
    }

    /// <summary>
    /// Expression-bodied properties return fixed ids, so each read yields the same value. They must
    /// stay in step with the ColumnId assignments in InitColumns.
    /// </summary>
    public static class FinanzColumnConst
    {
        public static int Baustein => 0;
        public static int Bezeichung => 1;
        public static int Darlehensbetrag =>2;
        public static int Vom => 3;

    }
}
