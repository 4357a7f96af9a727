using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Services.Commands
{
    /// <summary>
    /// Commands of the main window that the modules execute; the main window registers what answers
    /// them. Other parts add their commands in files of their own (MainCommands.&lt;Area&gt;.cs).
    /// </summary>
    public static partial class MainCommands
    {
        /// <summary>
        /// Fills the view menu ("Ansicht") with the items of a module; parameter
        /// <see cref="RegisterAnsichtMenuCommandParameter"/>.
        /// </summary>
        public static readonly CompositeCommand RegisterAnsichtMenuCommand = new CompositeCommand();
    }
}
