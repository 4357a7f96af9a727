/*
 * Plain data holder with the same scalar columns as the entity. Its static Copy transfers those
 * columns between any two implementations of the plain interface, including the tracked entity.
 */
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  public class BudgetZuordnungPlain : IBudgetZuordnungPlain
  {

    #region BudgetZuordnungID

    public virtual int BudgetZuordnungID { get; set; }
    #endregion

    #region BudgetID

    public virtual int? BudgetID { get; set; }
    #endregion

    #region KategorieID

    public virtual int? KategorieID { get; set; }
    #endregion

    #region MitUnterkategorien

    public virtual bool? MitUnterkategorien { get; set; }
    #endregion

    #region SSMA_TimeStamp

    public virtual byte[] SSMA_TimeStamp { get; set; }
    #endregion


    /// <summary>
    /// Setzt alle, auch die Felder, die im PlainInterface stehen.
    /// </summary>
    public static void Copy(IBudgetZuordnungPlain source, IBudgetZuordnungPlain destination)
    {
      // Forwards with exceptOnCut set to false.
      Copy(source, destination, false);
    }
    /// <summary>
    /// Kopiert die skalaren Attribute von source nach destination.
    /// </summary>
    public static void Copy(IBudgetZuordnungPlain source, IBudgetZuordnungPlain destination, bool exceptOnCut)
    {
      if (source == null) throw new System.ArgumentNullException("source");
      if (destination == null) throw new System.ArgumentNullException("destination");
      // Writes go through the destination's properties, so a BudgetZuordnung destination runs its
      // setters, with edit tracking, notifications and parent clearing on ID changes; the
      // timestamp array reference is shared.
      destination.BudgetZuordnungID = source.BudgetZuordnungID;
      destination.BudgetID = source.BudgetID;
      destination.KategorieID = source.KategorieID;
      destination.MitUnterkategorien = source.MitUnterkategorien;
      destination.SSMA_TimeStamp = source.SSMA_TimeStamp;

      // A tracked-entity destination then has its parents' child sets reset, since its foreign
      // keys may now point to other parents.
      if (destination as IPocoBase != null)
      {
        ((IPocoBase) destination).ResetDependendSets();
      }
    }
  }
}
