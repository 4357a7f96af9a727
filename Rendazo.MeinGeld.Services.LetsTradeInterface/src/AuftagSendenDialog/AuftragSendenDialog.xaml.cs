/*
 * Code-behind for a dialog window that waits until the application's main window has rendered,
 * then starts the view model's queries with that window. Until the main window closes, it
 * reactivates that window whenever it gains keyboard focus. The other handlers keep a Caps Lock
 * flag for the password box, focus elements that become visible, and keep the list box's selected
 * item centred in view.
 */
using Rendazo.ApplicationModel;
using Rendazo.ApplicationModel.Controls;
using Rendazo.MeinGeld.Services.Dialogs;
using Rendazo.MeinGeld.Services.PocoEntities.BusinessLogic.LetsTrade;
using Rendazo.MeinGeld.Services.PocoEntities.BusinessLogic.LetsTrade.AuftraegeVerwalten;
using Rendazo.MeinGeld.Services.PocoEntities.LetsTrade;
using Rendazo.MeinGeld.Services.PocoEntities.Repositories;
using Rendazo.Utils.Classes;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using Convert = System.Convert;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog
{
   public partial class AuftragSendenDialog : WindowExtHost
   {
      public AuftragSendenDialog()
      {
         InitializeComponent();

         // The window is looked up here, but the work waits for its ContentRendered event, so the
         // queries start only after it has drawn.
         var mainWindow = GetMainWindow();
         if( mainWindow != null )
         {
            mainWindow.ContentRendered += OnContentRendered;
         }
      }

      private async void OnContentRendered( object sender, EventArgs e )
      {
         if( !( this.DataContext is AuftragSendenDialogViewModel viewModel ) )
            return;

         var mainWindow = sender as Window;
         if( mainWindow != null )
         {
            // Unsubscribing makes the start run once, even if the window renders again.
            mainWindow.ContentRendered -= OnContentRendered;
            // These two handlers stay attached until the main window's Closed event removes them.
            mainWindow.GotKeyboardFocus += OnMainWindow_GotKeyboardFocus;
            mainWindow.Closed += OnMainWindow_Closed;
         }

         // ConfigureAwait(false) lets the continuation leave the UI thread; no code follows the
         // await, so nothing here needs that thread afterwards.
         await viewModel.StarteAbfragen( mainWindow )
                        .ConfigureAwait( false );
      }

      private void OnMainWindow_Closed( object sender, EventArgs e )
      {
         var mainWindow = sender as Window;
         if( mainWindow != null )
         {
            mainWindow.GotKeyboardFocus -= OnMainWindow_GotKeyboardFocus;
            mainWindow.Closed -= OnMainWindow_Closed;
         }
      }

      private void OnMainWindow_GotKeyboardFocus( object sender, KeyboardFocusChangedEventArgs e )
      {
         var focusedWindow = sender as Window;
         if( focusedWindow != null )
         {
            // Activate is called on every keyboard focus event the main window receives.
            focusedWindow.Activate();
         }
      }

      private void SetFocusIfVisible( object sender, DependencyPropertyChangedEventArgs e )
      {
         if( !( sender is UIElement uiElement ) )
            return;

         // Hidden or collapsed elements are skipped because they cannot take focus.
         if( uiElement.Visibility == Visibility.Visible )
         {
            FocusHelper.Focus( uiElement );
         }
      }

      private static Window GetMainWindow()
      {
         // Scanning from the end returns the WindowExt with the highest index; with none found,
         // null is returned and the constructor hooks nothing.
         for( var i = Application.Current.Windows.Count - 1; i >= 0; i-- )
         {
            var window = Application.Current.Windows[i];
            if( window is WindowExt )
               return window;
         }

         return null;
      }

      private void pwBox_KeyDown( object sender, KeyEventArgs e )
      {
         if( !( DataContext is AuftragSendenDialogViewModel viewModel ) )
            return;

         // The flag flips on each Caps Lock press instead of reading the keyboard state, so it
         // follows only presses seen while this box has focus.
         if( e.Key == Key.Capital )
            viewModel.IsCapLockActiv = !viewModel.IsCapLockActiv;
      }

      private void ListBox_SelectionChanged( object sender, SelectionChangedEventArgs e )
      {
         try
         {
            // Only the first newly selected item is centred, and any exception from scrolling is
            // swallowed.
            if( e.AddedItems.Count > 0 )
               _listBox.ScrollToCenterOfView( e.AddedItems[0] );
         }
         catch( Exception )
         {
         }
      }

      private void UIElement_OnIsVisibleChanged( object sender, DependencyPropertyChangedEventArgs e )
      {
         try
         {
            if( sender is FrameworkElement sf && sf.IsVisible )
            {
               // Deferring to ApplicationIdle lets layout finish after the element becomes
               // visible, so the selected item has a position to scroll to.
               Dispatcher.BeginInvoke( DispatcherPriority.ApplicationIdle,
                                       new Action( () => { _listBox.ScrollToCenterOfView( _listBox.SelectedItem ); } ) );
            }
         }
         catch( Exception )
         {
         }
      }
   }
}
