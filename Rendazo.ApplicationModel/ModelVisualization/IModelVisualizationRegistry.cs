using System;

namespace Rendazo.ApplicationModel.ModelVisualization
{
    /// <summary>
    /// Which view shows a view model of which type.
    /// </summary>
    public interface IModelVisualizationRegistry
    {
        /// <summary>
        /// View models of type <typeparamref name="TViewModel"/> are shown by a <typeparamref name="TView"/>.
        /// </summary>
        void Register<TViewModel, TView>();

        /// <summary>
        /// The view type registered for <paramref name="viewModelType"/> or, failing that, for the
        /// nearest of its base types.
        /// </summary>
        Type GetViewType(Type viewModelType);
    }
}
