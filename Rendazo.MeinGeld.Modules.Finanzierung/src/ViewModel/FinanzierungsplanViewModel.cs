/*
 * Builds the payment plan of a whole financing plan for the chosen interval and, in detail mode,
 * also the grid columns that display it. SetCollection rebuilds the plan with FPlanBuildPlan. It
 * then either maps each plan entry to one row with payment, fees, payout, remaining capital,
 * interest and repayment, or it creates one column per credit and fills each row's
 * DynamicCollection with the per-credit rates for that date. The view binds to ColumnCollection,
 * so columns and rows are rebuilt together. After construction, changes to SelectedIntervall or
 * Details trigger a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes.Extensions;

namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
    public class FinanzierungsplanViewModel : FinanzierungsplanBaseViewModel
    {
        /// <summary>
        /// Set at the end of the constructor. Until then, OnPropertyChanged neither rebuilds nor
        /// forwards notifications, including those raised while the base constructor runs.
        /// </summary>
        private readonly bool _init;

        public FinanzierungsplanViewModel(IFPlan finanzplan, DialogHelper dialogHelper) : base(finanzplan, dialogHelper)
        {
            IsAnsichtEnable = true;
            IsIntervallEnable = true;
            IsZinstage = true;
            IsFPlan = true;
            AuswertungsText = "Finanzierungsplan: - " + finanzplan.FPlanBez;

            // Created here, after the base constructor's SetCollection call; the detail branch of
            // SetCollection writes into it.
            ColumnCollection = new ObservableCollection<DataGridColumn>();
            _init = true;
        }

        public ObservableCollection<DataGridColumn> ColumnCollection { get; set; }

        protected override void SetCollection()
        {
            Collection.Clear();
            // JanuarFlag is set on every rebuild before FPlanBuildPlan, which receives the
            // interval value from GetMonth.
            Finanzplan.JanuarFlag = true;
            Finanzplan.FPlanBuildPlan(GetMonth());

            // On an empty plan the rows stay cleared and the existing columns are kept.
            if (Finanzplan.FinanzPlanLst.Count == 0) return;
            if (Details)
            {
                if (ColumnCollection.Count > 0)
                {
                    ColumnCollection.Clear();
                }

                var item = (TFPZahlung)Finanzplan.FinanzPlanLst[0];

                // The detail list of the first plan entry decides how many credit columns exist
                // and what their headers are; the second argument is the negated GetMonth value.
                TFPZahlungDetailList list = Finanzplan.FPlanDetail(item.rFPZahlung.lStart360, -GetMonth());

                // Shared cell style: right-aligned, and a cell whose displayed text is exactly
                // 0,00 is collapsed, so zero amounts appear blank only when the culture formats
                // them that way.
                var style = new Style(typeof (TextBlock));
                style.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Right));

                var trigger = new Trigger() {Property = TextBlock.TextProperty, Value = "0,00"};
                trigger.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Collapsed));

                style.Triggers.Add(trigger);

                ColumnCollection.Add(new DataGridTextColumn()
                {
                    Header = "Datum",
                    Width = new DataGridLength(1.0,DataGridLengthUnitType.Star),
                    Binding = new Binding("Datum") { StringFormat = "dd.MM.yyy" },
                    ElementStyle = style
                });

                var tempColumnCollection = new List<DataGridTextColumn>();
                for (int i = 0; i < list.Count; i++)
                {
                    var i1 = (TFPZahlungDetail)list[i];
                    // Each credit column binds to DynamicCollection by its position i in the first
                    // detail list.
                    tempColumnCollection.Add(new DataGridTextColumn()
                    {
                        Header = i1.rFPZahlungDetail.KreditName,
                        Width = new DataGridLength(1.0, DataGridLengthUnitType.Star),
                        Binding = new Binding($"DynamicCollection[{i}]") { StringFormat = "#,#0.00" },
                        ElementStyle = style
                    });
                }

                // Sorting by header changes only the display order. Each column keeps its index
                // binding, so it still shows its own credit's rate.
                var orderedColumnCollection = tempColumnCollection.OrderBy(c => c.Header);

                foreach (DataGridTextColumn dataGridColumn in orderedColumnCollection)
                {
                    ColumnCollection.Add(dataGridColumn);
                }

                ColumnCollection.Add(new DataGridTextColumn()
                {
                    Header = "Belastung ges.",
                    Width = new DataGridLength(1.0,DataGridLengthUnitType.Star),
                    Binding = new Binding("Belastung") { StringFormat = "#,#0.00" },
                    ElementStyle = style
                });

                ColumnCollection.Add(new DataGridTextColumn()
                {
                    Header = "Kapitalrest",
                    Width = new DataGridLength(1.0, DataGridLengthUnitType.Star),
                    Binding = new Binding("Kapitalrest") { StringFormat = "#,#0.00" },
                    ElementStyle = style
                });

                // Each row appends its rates in its own detail-list order, so the column bindings
                // assume that every date lists the credits in the same order as the first entry.
                foreach (TFPZahlung zahlung in Finanzplan.FinanzPlanLst)
                {
                    var tilgungItem = new TilgungsplanItem();
                    list = Finanzplan.FPlanDetail(zahlung.rFPZahlung.lStart360, -GetMonth());
                    foreach (TFPZahlungDetail o in list)
                    {
                        tilgungItem.DynamicCollection.Add(o.rFPZahlungDetail.rRate);
                    }

                    TFPZahlungDetail o1 = (TFPZahlungDetail)list[0];
                    for (int i = 0; i < list.Count; i++)
                    {
                        o1 = (TFPZahlungDetail) list[i];
                        if (!o1.rFPZahlungDetail.rRate.EqualsWithDelta(0))
                        {
                            tilgungItem.Belastung = o1.rFPZahlungDetail.rRate;
                        }
                    }

                    // After the loop, o1 is the last detail entry, and the row date is taken from
                    // it.
                    tilgungItem.Datum = FinanzUtils.IntDateToDateTime(o1.rFPZahlungDetail.lStart360);
                    tilgungItem.Belastung = zahlung.rFPZahlung.rRate;
                    tilgungItem.Kapitalrest = -zahlung.rFPZahlung.rKapitalRest;
                    // The print (Drucken) shows the plan's columns in detail mode too.
                    tilgungItem.Zahlung = zahlung.rFPZahlung.rRate;
                    // Fees are shown as a magnitude; payout, remaining capital, interest and
                    // repayment are negated for display.
                    tilgungItem.Disagio = Math.Abs(zahlung.rFPZahlung.rGeb);
                    tilgungItem.Auszahlung = -zahlung.rFPZahlung.rAuszahlung;
                    tilgungItem.Zins = -zahlung.rFPZahlung.rZins;
                    tilgungItem.Tilgung = -zahlung.rFPZahlung.rTilg;
                    Collection.Add(tilgungItem);
                }
            }
            else
            {
                if (Finanzplan.FinanzPlanLst.Count == 0) return;
                foreach (TFPZahlung zahlung in Finanzplan.FinanzPlanLst)
                {
                    var item = new TilgungsplanItem();
                    item.Datum = FinanzUtils.IntDateToDateTime(zahlung.rFPZahlung.lStart360);
                    item.Zahlung = zahlung.rFPZahlung.rRate;
                    item.Disagio = Math.Abs(zahlung.rFPZahlung.rGeb);
                    item.Auszahlung = -zahlung.rFPZahlung.rAuszahlung;
                    item.Kapitalrest = -zahlung.rFPZahlung.rKapitalRest;
                    item.Zins = -zahlung.rFPZahlung.rZins;
                    item.Tilgung = -zahlung.rFPZahlung.rTilg;
                    Collection.Add(item);
                }
            }
        }

        public override void OnPropertyChanged(string name)
        {
            if (!_init) return;
            // A new interval or a toggle of Details rebuilds the plan, rows and columns before the
            // change is forwarded.
            if (name == "SelectedIntervall" || name == "Details") SetCollection();
            base.OnPropertyChanged(name);
        }
    }
}
