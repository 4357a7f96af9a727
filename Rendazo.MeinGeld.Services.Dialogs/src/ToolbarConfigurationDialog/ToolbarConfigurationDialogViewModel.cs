/*
 * Shows a modal dialog that edits toolbar item visibility on a working copy. The constructor
 * copies each child item's IsVisible into TempVisibility, and the dialog edits TempVisibility.
 * Within this class only Ok_Execute writes those values back before closing. Items without a
 * ParentItem are never touched, and both passes recurse through Children, skipping entries that
 * are not ToolbarItem.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.LetsTrade.Constanten.Enums;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.Dialogs.ToolbarConfigurationDialog
{
    public class ToolbarConfigurationDialogViewModel : DialogBaseViewModel
    {
        public static void ShowDialog(IEnumerable<ToolbarItem> toolbarItems)
        {
            var popupService = DataProviderContainer.Resolve<IUnityContainer>().Resolve<IPopupService>("ToolbarConfigurationDialog");
            if(popupService is null)
            {
                return;
            }
            var popupArgs = new PopupArgs("Toolbar konfigurieren") { CanResize = false, WindowSize = new Size(350, 400) };
            using(var vm = new ToolbarConfigurationDialogViewModel(toolbarItems))
            {
                // The dialog result is ignored here; changes reach the items only through
                // Ok_Execute.
                popupService.ShowViewModelInDialog(vm, popupArgs);
            }
        }

        public IEnumerable<ToolbarItem> ToolbarItems { get; set; }

        private ToolbarConfigurationDialogViewModel(IEnumerable<ToolbarItem> toolbarItems)
        {
            SetTempVisibility(toolbarItems);
            ToolbarItems = toolbarItems;
        }

        public override void Ok_Execute(Window obj)
        {
            // Example: a child item that has IsVisible true and is unticked by the user has
            // TempVisibility false, so it is set to false here. Items whose two values already
            // match are left alone.
            SetTempVisibilityBack(ToolbarItems);
            base.Ok_Execute(obj);
        }

        private void SetTempVisibility(IEnumerable<CustomizableBaseItem> toolbarItems)
        {
            foreach (var item in toolbarItems.OfType<ToolbarItem>())
            {
                if (item.Children != null)
                    SetTempVisibility(item.Children);

                if (item.ParentItem is not null)
                    item.TempVisibility = item.IsVisible;
            }
        }

        private void SetTempVisibilityBack(IEnumerable<CustomizableBaseItem> toolbarItems)
        {
            foreach (var item in toolbarItems.OfType<ToolbarItem>())
            {
                if (item.Children != null)
                    SetTempVisibilityBack(item.Children);

                if (item.IsVisible != item.TempVisibility && item.ParentItem is not null)
                    item.IsVisible = item.TempVisibility;
            }
        }
    }
}
