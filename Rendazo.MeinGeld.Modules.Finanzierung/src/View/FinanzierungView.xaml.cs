namespace Rendazo.MeinGeld.Modules.Finanzierung.View
{
   using DevExpress.Xpf.Docking;
   using DevExpress.Xpf.Docking.Base;
   using System.Windows.Controls;
   using Rendazo.MeinGeld.Modules.FinancingModule.Interfaces;
   using System.Windows;
   using Rendazo.Utils.Classes;
   using Microsoft.Practices.Unity;
   using System.Windows.Input;
   using Rendazo.MeinGeld.Services.Base.ReportHelper;
   using System;
   using System.Windows.Media.Effects;
   using System.Collections.Specialized;
   using System.Linq;
   using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;

   /// <summary>
   /// View für die Finanzierung
   /// </summary>
   public partial class FinanzierungView : UserControl, IFinanzierungView
   {
      #region Init

      /// <summary>
      /// Konstruktor
      /// </summary>
      public FinanzierungView()
      {
         InitializeComponent();
      }

      #endregion

      #region EventHandler

      #region GUI

      /// <summary>
      /// Kein ContextMenu fuer das DockingLayoutManager.
      /// </summary>
      private void DockingDockLayoutManager_OnShowingMenu(object sender, ShowingMenuEventArgs e)
      => e.Show = false;

      /// <summary>
      /// The caption border only exists once the docking template has been applied, so the cursor
      /// is set on Loaded rather than in the constructor.
      /// </summary>
      private void DockingDockLayoutManager_OnLoaded(object sender, RoutedEventArgs e)
      => this.UpdateCursor(DockingDockLayoutManager);

      private void UpdateCursor(DependencyObject obj)
      {
         Border border = obj.FindFirstVisualChild<Border>("PART_CaptionBackground");
         // If no caption border is found, nothing changes and the default caption cursor stays.
         if (border != null)
         {
            border.Cursor = Cursors.Arrow;
         }
      }

      /// <summary>
      /// Die Toolbar meldet ihr Laden an das ViewModel (Drucken-Befehl neu prüfen).
      /// </summary>
      private void ToolBar_OnLoaded(object sender, RoutedEventArgs e)
      {
         (DataContext as FinanzierungViewModel)?.OnToolbarLoaded(sender, e);
      }

      /// <summary>
      /// Der Finanzierungsplan baut in der Detailansicht seine Spalten (eine je Kredit) selbst auf;
      /// die Tabelle übernimmt sie, solange das ViewModel welche liefert, sonst gelten ihre eigenen Spalten.
      /// </summary>
      private void FinanzierungsplanGrid_OnLoaded(object sender, RoutedEventArgs e)
      {
         var grid = (DataGrid)sender;
         if (grid.Tag != null || !(grid.DataContext is FinanzierungsplanViewModel viewModel))
         {
            return;
         }

         var standardColumns = grid.Columns.ToList();
         grid.Tag = standardColumns;
         NotifyCollectionChangedEventHandler update = (s, args) =>
         {
            grid.Columns.Clear();
            foreach (var column in viewModel.ColumnCollection.Count > 0 ? viewModel.ColumnCollection.ToList() : standardColumns)
            {
               grid.Columns.Add(column);
            }
         };
         viewModel.ColumnCollection.CollectionChanged += update;
         update(viewModel.ColumnCollection, null);
      }

      #endregion

      #endregion
   }
}
