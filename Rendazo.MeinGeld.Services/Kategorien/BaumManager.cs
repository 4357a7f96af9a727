using System;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Kategorien
{
    /// <summary>
    /// Die Kategoriebäume der Arbeitseinheit des Programms. Die Bäume 1 und 2 werden immer gezeigt,
    /// die freien Bäume 3 bis 5, sobald sie Kategorien haben.
    /// </summary>
    public partial class BaumManager : IBaumManager
    {
        private readonly Func<IUnitOfWork> _unitOfWork;

        /// <summary>
        /// Konstruktor: liest aus der Standard-Arbeitseinheit des Programms.
        /// </summary>
        public BaumManager()
            : this(() => DataProviderContainer.DefaultUnitOfWork)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BaumManager(Func<IUnitOfWork> unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <inheritdoc />
        public IBaumItem KategorieBaum => Item(CategoryTrees.Tree1);

        /// <inheritdoc />
        public IBaumItem Baum2 => Item(CategoryTrees.Tree2);

        /// <inheritdoc />
        public IBaumItem Baum3 => Item(CategoryTrees.Tree3);

        /// <inheritdoc />
        public IBaumItem Baum4 => Item(CategoryTrees.Tree4);

        /// <inheritdoc />
        public IBaumItem Baum5 => Item(CategoryTrees.Tree5);

        private IBaumItem Item(CategoryTrees tree)
        {
            var baum = _unitOfWork().GetRepository<Baum>().GetAll().FirstOrDefault(b => b.BaumID == (int)tree);
            return new BaumItem(baum, tree <= CategoryTrees.Tree2 || (baum?.KategorieSet?.Any() ?? false));
        }

        private sealed class BaumItem : IBaumItem
        {
            public BaumItem(Baum baum, bool show)
            {
                Baum = baum;
                Show = baum != null && show;
            }

            public Baum Baum { get; }

            public string Bezeichnung => Baum?.Baumbezeichnung ?? string.Empty;

            public bool Show { get; }
        }
    }
}
