using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces
{
    /// <summary>
    /// Die Menge der Entitäten eines Typs in einer Arbeitseinheit (<see cref="IUnitOfWork"/>): die
    /// geladenen und die hinzugefügten, ohne die gelöschten.
    /// </summary>
    /// <typeparam name="T">Typ der Entität</typeparam>
    public interface IEntityRepository<T> : IEnumerable<T>
        where T : class, IPocoBase
    {
        /// <summary>
        /// Meldet Änderungen der Menge (Hinzufügen, Laden, Speichern).
        /// </summary>
        event EventHandler<ObjectSetChangedEventArgs> ObjectSetChanged;

        /// <summary>
        /// Die Entitäten, die die Bedingung erfüllen. Die Bedingung wird im Speicher ausgewertet, sie
        /// darf also Navigationseigenschaften und ungespeicherte Zustände vergleichen.
        /// </summary>
        IQueryable<T> Where(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// Die Entität mit dem Schlüssel oder null.
        /// </summary>
        T GetById(int id);

        /// <summary>
        /// Alle Entitäten der Menge.
        /// </summary>
        IEnumerable<T> GetAll();

        /// <summary>
        /// Nimmt eine neue Entität in die Menge auf; Save() fügt sie in die Datenbank ein.
        /// </summary>
        void Add(T entity);

        /// <summary>
        /// Löscht die Entität (DoBeforeDelete, Lösen der Verknüpfungen); Save() löscht die Zeile.
        /// </summary>
        void Delete(T entity);

        /// <summary>
        /// Erzeugt eine neue Entität dieser Arbeitseinheit (noch nicht hinzugefügt).
        /// </summary>
        T CreateObject();
    }
}
