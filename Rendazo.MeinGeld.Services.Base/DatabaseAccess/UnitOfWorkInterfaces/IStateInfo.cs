using System.Collections.Generic;
using System.Data.Entity;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Was <see cref="IUnitOfWork.Save"/> mit einer Entität getan hat.
    /// </summary>
    public interface IStateInfo
    {
        /// <summary>
        /// Eingefügt, geändert oder gelöscht.
        /// </summary>
        EntityState State { get; }

        /// <summary>
        /// Die Entität.
        /// </summary>
        IPocoBase Entity { get; }

        /// <summary>
        /// Die geänderten Felder.
        /// </summary>
        List<string> ModifiedProperties { get; }
    }
}
