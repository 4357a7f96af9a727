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



      #endregion

      #endregion
   }
}
