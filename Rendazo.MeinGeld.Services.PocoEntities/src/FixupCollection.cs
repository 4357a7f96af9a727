using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Sorted set of entities ordered by the shared entity comparer.
    /// </summary>
    public class FixupCollection<T> : RendazoSortedList<T> 
        where T : class, IPocoBase
    {
        /// <summary>
        /// Adding an entity that compares equal to one already held throws instead of storing a
        /// duplicate.
        /// </summary>
        public FixupCollection()
            : base(Duplicates.Throw, PocoBase.Comparer){}

        /// <summary>
        /// The entity at a position in the sort order.
        /// </summary>
        public T this[int index] => this.ElementAt(index);
    }
}
