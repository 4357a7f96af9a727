/*
 * A window that vetoes drags the StartFileDropEventArgs check rejects and turns accepted drops
 * into FileDrop events, falling back to the default drop handling otherwise.
 */
using System;
using System.Windows;
using Rendazo.MeinGeld.Services.Events;

namespace Rendazo.MeinGeld.Services.Dialogs.WizardComponents
{
    public class FileDropWindow : Window
    {
        /// <summary>
        /// Enter and over both run the check, so a rejected drag keeps the None effect for its
        /// whole path; when a drag is allowed the effects are left untouched.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            StartFileDropEventArgs myEvent = StartFileDropEventArgs.CreateFromDragEventArg(e);

            if (myEvent.DropAllowed == false)
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            StartFileDropEventArgs myEvent = StartFileDropEventArgs.CreateFromDragEventArg(e);

            if (myEvent.DropAllowed == false)
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The base handling runs when no FileDropEventArgs can be built, and also when building it
        /// or any FileDrop handler throws, because the invoke sits inside the try.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            try
            {
                FileDropEventArgs args = FileDropEventArgs.FromDragEventArgs(e);

                if (args != null)
                {
                    // Copying the delegate to a local keeps the null check and the invoke on the
                    // same handler list.
                    var fileDrop = FileDrop;
                    fileDrop?.Invoke(this, args);
                }
                else
                {
                    base.OnDrop(e);
                }
            }
            catch
            {
                base.OnDrop(e);
            }
        }

        public event EventHandler<FileDropEventArgs> FileDrop;
    }
}
