/*
 * Registers the financing area with the shell as a Prism module. The container supplies the
 * application model and a ready FinancingModuleApplication, and Initialize adds that application
 * to the application model as a main module application.
 */
using Rendazo.ApplicationModel;
using Rendazo.ApplicationModel.ModelVisualization;
using Rendazo.MeinGeld.Modules.FinancingModule;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Modules.Finanzierung
{
    public class FinancingModule : IModule
    {
        private readonly IApplicationModel _applicationModel;
        private readonly IModelVisualizationRegistry _modelVisualizationRegistry;
        private readonly IUnityContainer _container;
        private readonly FinancingModuleApplication _financingModuleApplication;

        public FinancingModule(IApplicationModel applicationModel, 
                               IModelVisualizationRegistry modelVisualizationRegistry,
                               FinancingModuleApplication financingModuleApplication,
                               IUnityContainer container)
        {
            _applicationModel = applicationModel;
            _modelVisualizationRegistry = modelVisualizationRegistry;
            _financingModuleApplication = financingModuleApplication;
            _container = container;

        }

        /// <summary>
        /// Prism calls this after construction. The injected application has already run its
        /// constructor by then, so its container registrations exist before it is handed over.
        /// </summary>
        public void Initialize()
        {
            _applicationModel.AddMainModuleApplication(_financingModuleApplication);
        }
    }
}
