/*
 * Defines the column layout of the split grid as a settings object stored under the "Splitdialog"
 * key. InitColumns rebuilds the Columns list from scratch and keeps a typed property for each
 * column, so callers can reach a column directly instead of searching the list. The
 * Auswertungsdatum column exists only while the program setting AuswertungsdatumVerwenden is on.
 * The constructor can drop that column again when the caller passes false, so one settings class
 * serves dialogs with and without that date.
 */
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Configurations;

namespace Rendazo.MeinGeld.Services.Dialogs.SplitDialog
{
   public class SplitSettings : SettingsBaseV2
   {
      public SplitSettings(bool includeAuswertungsdatum)
         : base("Splitdialog")
      {
         // The null check is needed because InitColumns creates Auswertungsdatum only when
         // AuswertungsdatumVerwenden is set. The column is hidden and also removed from Columns,
         // so it neither shows nor takes part in the layout.
         if (!includeAuswertungsdatum && Auswertungsdatum != null)
         {
            Auswertungsdatum.IsVisible = false;
            Columns.Remove(Auswertungsdatum);
         }
      }

      protected override void InitColumns()
      {
         // Clearing first keeps the list free of duplicates when InitColumns runs more than once.
         Columns.Clear();
         // ColumnId is always one above the position argument (Kategorie: position 0, id 1;
         // Fixkosten: position 11, id 12), and sorting is off for every column.
         Kategorie = new GridSettingItemV2("Kategorie", true, 0) { ColumnId = 1, CanSort = false };
         Columns.Add(Kategorie);
         Beschreibung = new GridSettingItemV2("Beschreibung", true, 1) { DisplayHeader = "Verwendungszweck", ColumnId = 2, CanSort = false };
         Columns.Add(Beschreibung);
         MwSt = new GridSettingItemV2("MwSt", false, 2) { ColumnId = 3, CanSort = false };
         Columns.Add(MwSt);
         Betrag = new GridSettingItemV2("Betrag", true, 3) { ColumnId = 4, CanSort = false };
         Columns.Add(Betrag);
         Steuer = new GridSettingItemV2("Steuer", false, 4) { ColumnId = 5, CanSort = false };
         Columns.Add(Steuer);
         Frei1 = new GridSettingItemV2("Frei1", false, 5) { ColumnId = 6, CanSort = false };
         Columns.Add(Frei1);
         Frei2 = new GridSettingItemV2("Frei2", false, 6) { ColumnId = 7, CanSort = false };
         Columns.Add(Frei2);
         Frei3 = new GridSettingItemV2("Frei3", false, 7) { ColumnId = 8, CanSort = false };
         Columns.Add(Frei3);
         Umbuchung = new GridSettingItemV2("Umbuchung", true, 8) { ColumnId = 9, CanSort = false };
         Columns.Add(Umbuchung);
         Notiz = new GridSettingItemV2("Notiz", false, 9) { ColumnId = 10, CanSort = false };
         Columns.Add(Notiz);
         // With the setting off there is no column at position 10 and id 11. Fixkosten still gets
         // 11 and 12, so positions and ids keep a gap rather than shifting down.
         if (Configurations.Einstellungen.ProgrammEinstellungen.AuswertungsdatumVerwenden)
         {
            Auswertungsdatum = new GridSettingItemV2("Auswertungsdatum", false, 10) { ColumnId = 11, CanSort = false };
            Columns.Add(Auswertungsdatum);
         }

         Fixkosten = new GridSettingItemV2("Fixkosten", false, 11) { ColumnId = 12, CanSort = false };
         Columns.Add(Fixkosten);
      }

      public GridSettingItemV2 Kategorie { get; set; }

      public GridSettingItemV2 Beschreibung { get; set; }

      public GridSettingItemV2 MwSt { get; set; }

      public GridSettingItemV2 Betrag { get; set; }

      public GridSettingItemV2 Steuer { get; set; }

      public GridSettingItemV2 Frei1 { get; set; }

      public GridSettingItemV2 Frei2 { get; set; }

      public GridSettingItemV2 Frei3 { get; set; }

      public GridSettingItemV2 Umbuchung { get; set; }

      public GridSettingItemV2 Notiz { get; set; }

      /// <summary>
      /// Stays null unless AuswertungsdatumVerwenden was on when InitColumns ran. Code reading it
      /// must check for null, as the constructor does.
      /// </summary>
      public GridSettingItemV2 Auswertungsdatum { get; set; }

      public GridSettingItemV2 Fixkosten { get; set; }
   }
}
