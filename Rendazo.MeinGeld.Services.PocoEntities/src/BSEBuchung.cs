/*
 * Reads and writes the cached Kategorie and Konto fields directly, skipping the repository lookup,
 * edit tracking and fixup done by the navigation properties.
 */
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  public partial class BSEBuchung
  {
    public Kategorie PreloadKategorie
    {
      get { return this._kategorie; }
      set { _kategorie = value; }
    }
    public Konto PreloadKonto
    {
      get { return this._konto; }
      set { _konto = value; }
    }
  }
}
