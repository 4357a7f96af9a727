namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Die Kategoriebäume; der Wert ist die BaumID der Tabelle Baum.
    /// </summary>
    public enum CategoryTrees
    {
        Undefined = 0,
        Tree1 = 1,
        Tree2 = 2,
        Tree3 = 3,
        Tree4 = 4,
        Tree5 = 5,
    }
}
