using System;
using System.Windows.Threading;

namespace Rendazo.Utils.Classes.Extensions
{
    /// <summary>
    /// Erweiterungen des <see cref="Dispatcher"/>.
    /// </summary>
    public static class DispachterExtensions
    {
        /// <summary>
        /// Lässt den Dispatcher <paramref name="milliseconds"/> ms lang weiterarbeiten (z. B. damit eine Fortschrittsanzeige neu gezeichnet wird)
        /// </summary>
        public static void Wait(this Dispatcher dispatcher, int milliseconds)
        {
            var frame = new DispatcherFrame();
            var timer = new DispatcherTimer(TimeSpan.FromMilliseconds(milliseconds), DispatcherPriority.Background, (s, e) => frame.Continue = false, dispatcher);
            timer.Start();
            Dispatcher.PushFrame(frame);
            timer.Stop();
        }
    }
}
