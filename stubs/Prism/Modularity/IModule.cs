// Prism 5 stand-in: Microsoft.Practices.Prism.Modularity.IModule (Microsoft.Practices.Prism.Composition.dll).
namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// A module of the program; the start creates it and calls <see cref="Initialize"/>.
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// Lets the module register what it offers.
        /// </summary>
        void Initialize();
    }
}
