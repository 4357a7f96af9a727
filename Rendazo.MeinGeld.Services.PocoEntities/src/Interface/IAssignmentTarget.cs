using System.Collections.Generic;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    /// <summary>
    /// Object that carries assignment values. It also provides a search helper through
    /// ISearchHelper.
    /// </summary>
    public interface IAssignmentTarget : ISearchHelper
    {
        IEnumerable<IAssignmentValueProvider> AssignmentValueCollection { get; }

        /// <summary>
        /// Kept apart from AssignmentValueCollection; both are emptied together by
        /// ClearAssignmentValueCollections.
        /// </summary>
        IEnumerable<IAssignmentValueProvider> SelfReferenceAssignmentValueCollection { get; }

        void ClearAssignmentValueCollections();

        /// <summary>
        /// Creates a provider but does not add it; the result must still be passed to
        /// AddAssignmentValueProvider.
        /// </summary>
        IAssignmentValueProvider CreateAssignmentValueProvider();

        /// <summary>
        /// fügt eine mit 
        /// <see cref="CreateAssignmentValueProvider" />
        /// erstellte <see cref="IAssignmentValueProvider" />-Instanz der Collection
        /// AssignmentValueCollection hinzu
        /// bzw.
        /// <see cref="SelfReferenceAssignmentValueCollection" />
        /// </summary>
        /// <param name="add"></param>
        void AddAssignmentValueProvider(IAssignmentValueProvider add);
    }
}
