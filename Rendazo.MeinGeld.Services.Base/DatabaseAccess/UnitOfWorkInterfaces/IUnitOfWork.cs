using System;
using System.Collections.Generic;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Eine Arbeitseinheit über der Datenbank: hält die geladenen Entitäten und ihre Änderungen,
    /// bis <see cref="Save"/> sie schreibt oder <see cref="CancelEdit"/> sie verwirft.
    /// Dispose gibt die geladenen Entitäten und die ungespeicherten Änderungen frei.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        /// <summary>
        /// Wenn true, lädt <see cref="DetectChanges"/> beim Durchlaufen der Verknüpfungen keine
        /// noch nicht geladenen Navigationsmengen.
        /// </summary>
        bool GetLinkedEntitiesSkipsNullSets { get; set; }

        /// <summary>
        /// Die Menge der Entitäten des Typs.
        /// </summary>
        IEntityRepository<T> GetRepository<T>() where T : class, IPocoBase;

        /// <summary>
        /// Erzeugt eine neue Entität dieser Arbeitseinheit (noch nicht hinzugefügt).
        /// </summary>
        T CreateObject<T>() where T : class, IPocoBase, new();

        /// <summary>
        /// Die aktiven Entitäten des Typs.
        /// </summary>
        IActiveEntities<T> CreateActiveEntities<T>() where T : class, IPocoBase;

        /// <summary>
        /// Die hinzugefügten, noch nicht gespeicherten Entitäten des Typs.
        /// </summary>
        IEnumerable<T> GetAddedEntities<T>() where T : class, IPocoBase;

        /// <summary>
        /// True, wenn es ungespeicherte Änderungen gibt.
        /// </summary>
        bool Changed();

        /// <summary>
        /// Nimmt neue Entitäten auf, die nur über Navigationseigenschaften mit Entitäten dieser
        /// Arbeitseinheit verknüpft sind (z.B. in die Menge einer geladenen Entität gelegt).
        /// </summary>
        void DetectChanges();

        /// <summary>
        /// Schreibt alle Änderungen in die Datenbank.
        /// </summary>
        void Save();

        /// <summary>
        /// Verwirft alle ungespeicherten Änderungen.
        /// </summary>
        void CancelEdit();
    }
}
