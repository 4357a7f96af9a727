using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.PubSubEvents;
using Rendazo.ApplicationModel.ViewToRegionBinding;

namespace Rendazo.ApplicationModel
{
    /// <summary>
    /// Base of a module's controller. On its first activation it runs its initialization methods and
    /// <see cref="OnFirstActivation"/>, on every activation <see cref="OnActivate"/>, which shows the
    /// views it bound to regions.
    /// </summary>
    public abstract class ActiveAwareModuleApplicationController : IDisposable
    {
        #region Felder

        private readonly List<Action> _initializationMethods = new List<Action>();
        private bool _isInitialized;
        private bool _wasActivated;

        #endregion

        #region Konstruktor

        protected ActiveAwareModuleApplicationController(IViewToRegionBinder viewToRegionBinder, IEventAggregator eventAggregator)
        {
            ViewToRegionBinder = viewToRegionBinder;
            EventAggregator = eventAggregator;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Name of the module, as the main window lists it.
        /// </summary>
        public virtual string Name
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// True between <see cref="Activate"/> and <see cref="Deactivate"/>.
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// Puts this controller's view models into regions.
        /// </summary>
        protected IViewToRegionBinder ViewToRegionBinder { get; }

        /// <summary>
        /// The program's event aggregator.
        /// </summary>
        protected IEventAggregator EventAggregator { get; }

        #endregion

        #region Public Methoden

        /// <summary>
        /// Makes the module the shown one: the first time runs the initialization methods and
        /// <see cref="OnFirstActivation"/>, every time <see cref="OnActivate"/>.
        /// </summary>
        public void Activate()
        {
            if (IsActive)
            {
                return;
            }

            if (!_isInitialized)
            {
                _isInitialized = true;
                foreach (var initializationMethod in _initializationMethods)
                {
                    initializationMethod();
                }
            }

            IsActive = true;

            if (!_wasActivated)
            {
                _wasActivated = true;
                OnFirstActivation();
            }

            OnActivate();
        }

        /// <summary>
        /// Another module is shown now.
        /// </summary>
        public void Deactivate()
        {
            IsActive = false;
        }

        /// <summary>
        /// Closes the module: takes its views out of their regions, so that the next activation binds
        /// them anew.
        /// </summary>
        public virtual void OnClose()
        {
            IsActive = false;
            ViewToRegionBinder.RemoveAll();
            _wasActivated = false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Protected Methoden

        /// <summary>
        /// Adds methods that run once, before the first activation.
        /// </summary>
        protected void AddInitializationMethods(params Action[] initializationMethods)
        {
            _initializationMethods.AddRange(initializationMethods);
        }

        /// <summary>
        /// Runs on the first activation, after the initialization methods.
        /// </summary>
        protected virtual void OnFirstActivation()
        {
        }

        /// <summary>
        /// Runs on every activation: shows the views this controller bound to regions.
        /// </summary>
        protected virtual void OnActivate()
        {
            ViewToRegionBinder.ActivateAll();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _initializationMethods.Clear();
            }
        }

        #endregion
    }
}
