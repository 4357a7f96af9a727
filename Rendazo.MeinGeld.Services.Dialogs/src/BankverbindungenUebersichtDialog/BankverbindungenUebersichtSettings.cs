/*
 * Defines the columns of the bank-connection overview grid, with settings kept per module through
 * the string passed to SettingsBaseV2. InitColumns creates ten sortable GridSettingItemV2 entries,
 * one per bank-connection column. Each entry is kept in its own property and added to Columns.
 * Every entry gets a header text, a column id and the name of the row property it binds to. Code
 * that switches columns on or off sets IsVisible on these properties, and GetColumnSettings then
 * reads the configured list.
 */
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.SharedUI.ViewModel;

namespace Rendazo.MeinGeld.Services.Dialogs.BankverbindungenUebersichtDialog
{
    public class BankverbindungenUebersichtSettings : SettingsBaseV2
    {
        #region Ctor

        public BankverbindungenUebersichtSettings(string module)
            : base(module)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// These column properties stay null until InitColumns has assigned them, so callers rely
        /// on that having run first.
        /// </summary>
        public GridSettingItemV2 Name { get; set; }

        public GridSettingItemV2 Kontoname { get; set; }

        public GridSettingItemV2 Vorlagenname { get; set; }

        public GridSettingItemV2 Kontonummer { get; set; }

        public GridSettingItemV2 Iban { get; set; }

        public GridSettingItemV2 KontonummerIban { get; set; }

        public GridSettingItemV2 Blz { get; set; }

        public GridSettingItemV2 Bic { get; set; }

        public GridSettingItemV2 BlzBic { get; set; }

        public GridSettingItemV2 Bank { get; set; }
        #endregion

        #region Overrides
        protected override void InitColumns()
        {
            // The third constructor argument runs from 0 to 9 in the same order in which the
            // entries are added to Columns.
            Name = new GridSettingItemV2("Name", true, 0) { ColumnId = BankverbindungenUebersichtColumns.Name, PropertyName = "Name", CanSort = true };
            Columns.Add(Name);

            Kontoname = new GridSettingItemV2("Kontoname", true, 1) { ColumnId = BankverbindungenUebersichtColumns.Kontoname, PropertyName = "Kontoname", CanSort = true };
            Columns.Add(Kontoname);

            Vorlagenname = new GridSettingItemV2("Vorlagenname", true, 2) { ColumnId = BankverbindungenUebersichtColumns.Vorlagenname, PropertyName = "Vorlagenname", CanSort = true };
            Columns.Add(Vorlagenname);

            Kontonummer = new GridSettingItemV2("Kontonummer", true, 3) { ColumnId = BankverbindungenUebersichtColumns.Kontonummer, PropertyName = "Kontonummer", CanSort = true };
            Columns.Add(Kontonummer);

            // The IBAN column binds to DisplayIban rather than to a property named Iban.
            Iban = new GridSettingItemV2("IBAN", true, 4) { ColumnId = BankverbindungenUebersichtColumns.Iban, PropertyName = "DisplayIban", CanSort = true };
            Columns.Add(Iban);

            // This combined column binds KtnrIban and is an alternative to showing the separate
            // Kontonummer and Iban columns.
            KontonummerIban = new GridSettingItemV2("Kontonr./IBAN", true, 5) { ColumnId = BankverbindungenUebersichtColumns.KontonummerIban, PropertyName = "KtnrIban", CanSort = true };
            Columns.Add(KontonummerIban);

            Blz = new GridSettingItemV2("BLZ", true, 6) { ColumnId = BankverbindungenUebersichtColumns.Blz, PropertyName = "Blz", CanSort = true };
            Columns.Add(Blz);

            Bic = new GridSettingItemV2("BIC", true, 7) { ColumnId = BankverbindungenUebersichtColumns.Bic, PropertyName = "BIC", CanSort = true };
            Columns.Add(Bic);

            BlzBic = new GridSettingItemV2("BLZ/BIC", true, 8) { ColumnId = BankverbindungenUebersichtColumns.BlzBic, PropertyName = "BlzBic", CanSort = true };
            Columns.Add(BlzBic);

            // The Bank column's header differs from its bound property, Bankname.
            Bank = new GridSettingItemV2("Bank", true, 9) { ColumnId = BankverbindungenUebersichtColumns.Bank, PropertyName = "Bankname", CanSort = true };
            Columns.Add(Bank);
        }
        #endregion
    }
}
