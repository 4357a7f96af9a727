/*
 * For each view model, resolves its registered view type through the container and sets the view
 * model as the view's DataContext. It then adds the view to the named region and records the
 * region name together with the view. ActivateAll and RemoveAll work through that record, so they
 * reach only views this instance added. RemoveAll empties the record, so later Add calls start a
 * new one.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using Rendazo.ApplicationModel.ModelVisualization;

namespace Rendazo.ApplicationModel.ViewToRegionBinding
{
    /// <summary>
    /// Puts view models into the regions of the <see cref="IRegionManager"/>, as the views the
    /// <see cref="IModelVisualizationRegistry"/> maps to them.
    /// </summary>
    public class ViewToRegionBinder : IViewToRegionBinder
    {
        #region Felder

        private readonly IRegionManager _regionManager;
        private readonly IModelVisualizationRegistry _modelVisualizationRegistry;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Pairs of region name and view, in Add order; each Add creates a new view, so adding one
        /// view model twice gives two entries.
        /// </summary>
        private readonly List<KeyValuePair<string, object>> _boundViews = new List<KeyValuePair<string, object>>();

        #endregion

        #region Konstruktor

        public ViewToRegionBinder(IRegionManager regionManager, IModelVisualizationRegistry modelVisualizationRegistry, IUnityContainer container)
        {
            _regionManager = regionManager;
            _modelVisualizationRegistry = modelVisualizationRegistry;
            _container = container;
        }

        #endregion

        #region Public Methoden

        /// <inheritdoc />
        public void Add(string regionName, object viewModel, bool activate)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }

            // An unknown region name or an unregistered view-model type fails here, before any
            // view is added or recorded.
            var region = _regionManager.Regions[regionName];
            var view = CreateView(_modelVisualizationRegistry.GetViewType(viewModel.GetType()), viewModel);

            region.Add(view);
            // A view is recorded only after region.Add has succeeded.
            _boundViews.Add(new KeyValuePair<string, object>(regionName, view));

            if (activate)
            {
                // With activate false, the view stays in the region unactivated until ActivateAll
                // or the region itself activates it.
                region.Activate(view);
            }
        }

        /// <inheritdoc />
        public void ActivateAll()
        {
            foreach (var boundView in _boundViews)
            {
                // Each region is looked up by name at call time, so it must still exist in the
                // region manager.
                _regionManager.Regions[boundView.Key].Activate(boundView.Value);
            }
        }

        /// <inheritdoc />
        public void RemoveAll()
        {
            foreach (var boundView in _boundViews)
            {
                _regionManager.Regions[boundView.Key].Remove(boundView.Value);
            }

            _boundViews.Clear();
        }

        #endregion

        #region Private Methoden

        private object CreateView(Type viewType, object viewModel)
        {
            // Resolving through the container injects the view's constructor dependencies; the
            // cast fails for a view type that is not a FrameworkElement.
            var view = (FrameworkElement)_container.Resolve(viewType);
            view.DataContext = viewModel;
            return view;
        }

        #endregion
    }
}
