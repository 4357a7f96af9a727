namespace Rendazo.ApplicationModel.ViewToRegionBinding
{
    /// <summary>
    /// Puts view models into regions: the region shows the view that the
    /// <see cref="ModelVisualization.IModelVisualizationRegistry"/> maps to the view model's type.
    /// Each controller has its own binder, which remembers what it bound.
    /// </summary>
    public interface IViewToRegionBinder
    {
        /// <summary>
        /// Creates the view of <paramref name="viewModel"/> with the view model as DataContext and adds
        /// it to the region <paramref name="regionName"/>; shows it at once if <paramref name="activate"/>.
        /// </summary>
        void Add(string regionName, object viewModel, bool activate);

        /// <summary>
        /// Shows every view this binder added.
        /// </summary>
        void ActivateAll();

        /// <summary>
        /// Takes every view this binder added out of its region.
        /// </summary>
        void RemoveAll();
    }
}
