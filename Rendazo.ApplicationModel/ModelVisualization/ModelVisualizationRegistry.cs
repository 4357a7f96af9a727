/*
 * Holds one view type per view-model type and answers a lookup by walking from the exact
 * view-model type up its base-class chain.
 */
using System;
using System.Collections.Generic;

namespace Rendazo.ApplicationModel.ModelVisualization
{
    /// <summary>
    /// Maps view-model types to view types.
    /// </summary>
    public class ModelVisualizationRegistry : IModelVisualizationRegistry
    {
        private readonly Dictionary<Type, Type> _viewTypes = new Dictionary<Type, Type>();

        /// <inheritdoc />
        public void Register<TViewModel, TView>()
        {
            // Registering the same view-model type again replaces the earlier view type instead of
            // throwing.
            _viewTypes[typeof(TViewModel)] = typeof(TView);
        }

        /// <inheritdoc />
        public Type GetViewType(Type viewModelType)
        {
            // Only base classes are searched, not interfaces; with a view registered for BaseVm,
            // DerivedVm misses and BaseVm hits.
            for (var type = viewModelType; type != null; type = type.BaseType)
            {
                if (_viewTypes.TryGetValue(type, out var viewType))
                {
                    return viewType;
                }
            }

            throw new InvalidOperationException($"No view is registered for the view model {viewModelType?.FullName}.");
        }
    }
}
