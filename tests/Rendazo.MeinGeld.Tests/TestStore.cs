using System;
using System.IO;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Shell;
using Xunit;

namespace Rendazo.MeinGeld.Tests
{
    /// <summary>
    /// A temporary database file, opened the way the start opens it (<see cref="Bootstrapper.RegisterServices"/>):
    /// the container holds the program's services and <see cref="UnitOfWork"/> is the unit of work the start
    /// registers as <see cref="DataProviderContainer.DefaultUnitOfWork"/>. Tests whose code reads the static
    /// <see cref="DataProviderContainer"/> join the collection <see cref="Collection"/>, so no other such test
    /// changes it meanwhile. Dispose deletes the file.
    /// </summary>
    public sealed class TestStore : IDisposable
    {
        /// <summary>
        /// Name of the collection of tests that use <see cref="DataProviderContainer"/>.
        /// </summary>
        public const string Collection = "DataProviderContainer";

        /// <summary>
        /// Opens a new, empty database file.
        /// </summary>
        public TestStore()
        {
            DatenbankPfad = Path.Combine(Path.GetTempPath(), "MeinGeldTest_" + Guid.NewGuid().ToString("N") + ".db");
            Container = new UnityContainer();
            Bootstrapper.RegisterServices(Container, DatenbankPfad);
            UnitOfWork = Container.Resolve<IUnitOfWork>();
            DataProviderContainer.Container = Container;
            DataProviderContainer.DefaultUnitOfWork = UnitOfWork;
            DataProviderContainer.UnitOfWorkProvider = Container.Resolve<IUnitOfWorkProvider>();
        }

        /// <summary>
        /// The database file.
        /// </summary>
        public string DatenbankPfad { get; private set; }

        /// <summary>
        /// The container the start fills.
        /// </summary>
        public IUnityContainer Container { get; private set; }

        /// <summary>
        /// The program's unit of work on the file.
        /// </summary>
        public IUnitOfWork UnitOfWork { get; private set; }

        /// <summary>
        /// Another unit of work on the same file: it sees only what was saved.
        /// </summary>
        public IUnitOfWork NeueArbeitseinheit()
        {
            return Container.Resolve<IUnitOfWorkProvider>().GetUnitOfWork(nameof(TestStore), NotificationMethod.ForceDetail);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            if (DataProviderContainer.DefaultUnitOfWork == UnitOfWork)
            {
                DataProviderContainer.DefaultUnitOfWork = null;
            }
            File.Delete(DatenbankPfad);
        }
    }

    /// <summary>
    /// The tests that use <see cref="DataProviderContainer"/> run one after the other.
    /// </summary>
    [CollectionDefinition(TestStore.Collection, DisableParallelization = true)]
    public class DataProviderContainerCollection
    {
    }
}
