using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Dialogs.TextEingabeDialog;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.Dialogs.KategorieAuswahlFilterDialog
{
    /// <summary>
    /// Legt eine neue Kategorie an: fragt nach dem Namen und legt sie unter der übergeordneten Kategorie
    /// bzw. im Baum an (in der Arbeitseinheit des Programms, gespeichert mit ihr).
    /// </summary>
    public class CategoryCreator : ICategoryCreator
    {
        /// <inheritdoc />
        public Kategorie Create(object parentKategorieOrBaumId)
        {
            string name = TextEingabeDialogViewModel.InputText("Neue Kategorie");
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            var unitOfWork = DataProviderContainer.DefaultUnitOfWork;
            var kategorie = unitOfWork.CreateObject<Kategorie>();
            kategorie.Kategoriename = name.Trim();
            if (parentKategorieOrBaumId is Kategorie parent)
            {
                kategorie.BaumID = parent.BaumID;
                kategorie.ParentKategorie = parent;
            }
            else if (parentKategorieOrBaumId is int baumId)
            {
                kategorie.BaumID = baumId;
            }
            unitOfWork.GetRepository<Kategorie>().Add(kategorie);
            return kategorie;
        }
    }
}
