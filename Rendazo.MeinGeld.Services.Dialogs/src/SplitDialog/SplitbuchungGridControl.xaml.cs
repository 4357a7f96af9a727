/*
 * Handles keys in the split booking grid, in this order of checks. Delete outside edit mode, or
 * Return/Space on the Loeschen column, runs the view model's delete command on the current row.
 * Otherwise, Return/Escape outside edit mode confirm or cancel the enclosing dialog.
 * Up/Down/Return inside an editor go to an open autocomplete list. Exceptions while handling are
 * swallowed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rendazo.ApplicationModel.Controls;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.UI.Controls;
using Rendazo.UI.Controls.Extensions;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;

namespace Rendazo.MeinGeld.Services.Dialogs.SplitDialog
{
    public partial class SplitbuchungGridControl
    {
        public SplitbuchungGridControl()
        {
            InitializeComponent();
        }

        private void UIElement_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (!(sender is RendazoDataGridExt gridControl))
                {
                    return;
                }

                var textEdit = gridControl.View.ActiveEditor as TextEdit;

                // This check comes first, so Return on the Loeschen column deletes the row even
                // while editing, rather than closing the dialog.
                if ((Equals(gridControl.CurrentColumn, Loeschen) && (e.Key == Key.Return || e.Key == Key.Space))
                    || (!gridControl.View.IsEditing && e.Key == Key.Delete))
                {
                    (DataContext as SplitbuchungBaseViewModel)?.LoeschenCommand.Execute(gridControl.CurrentItem as SplitItem);
                    e.Handled = true;
                    return;
                }

                // While editing, Return and Escape fall through to the editor, so Return can still
                // pick an autocomplete entry.
                if (!gridControl.View.IsEditing)
                {
                    if (e.Key == Key.Escape || e.Key == Key.Return)
                    {
                        CloseDialog(e);
                        return;
                    }
                }

                if (textEdit == null)
                {
                    return;
                }

                // The autocomplete box sits inside the active TextEdit's visual tree, so it is
                // searched for there.
                if (!(LayoutHelper.FindElement(textEdit, x => x is RendazoAutoCompleteTextBox) is RendazoAutoCompleteTextBox autoCompleteTextBox))
                {
                    return;
                }

                if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Return)
                {
                    // With the list closed, e.Handled stays false and the grid handles the key as
                    // usual.
                    if (autoCompleteTextBox.IsListVisible)
                    {
                        autoCompleteTextBox.NavigateInList(e);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Runs OK on Return or Cancel on Escape, passing the window. It does nothing without a
        /// WindowExt parent whose data context is a DialogBaseViewModel, and it leaves e.Handled
        /// unset.
        /// </summary>
        private void CloseDialog(KeyEventArgs e)
        {
            if (this.GetParent<WindowExt>() is WindowExt windowExt)
            {
                if (windowExt.DataContext is DialogBaseViewModel dataContext)
                {
                    if (e.Key == Key.Return)
                    {
                        dataContext.OkCommand.Execute(windowExt);
                        return;
                    }

                    if (e.Key == Key.Escape)
                    {
                        dataContext.CancelCommand.Execute(windowExt);
                    }
                }
            }
        }
    }
}
