using System.Collections.Generic;
using Rendazo.ApplicationModel;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.Commands
{
    /// <summary>
    /// Parameter of <see cref="MainCommands.RegisterAnsichtMenuCommand"/>: the module's view-menu items.
    /// </summary>
    public class RegisterAnsichtMenuCommandParameter
    {
        public RegisterAnsichtMenuCommandParameter(ActiveAwareModuleApplicationController owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// The module whose items these are.
        /// </summary>
        public ActiveAwareModuleApplicationController Owner { get; }

        /// <summary>
        /// The items of the view menu.
        /// </summary>
        public IList<RendazoMenuItem> RendazoMenuItems { get; set; }
    }
}
