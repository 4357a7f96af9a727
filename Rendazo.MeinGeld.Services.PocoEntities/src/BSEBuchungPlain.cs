using System;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
  //auto generated code, do not edit
  public class BSEBuchungPlain : IBSEBuchungPlain
  {
    #region Properties & Fields

    virtual public int BSEBuchungID { get; set; }
    virtual public int? KontoID { get; set; }
    virtual public int? EmpfaengerID { get; set; }
    virtual public int? KategorieID { get; set; }
    virtual public string Empfaenger { get; set; }
    public bool SetEmpfaengerSafe(string newContent)
    {
      return SetEmpfaengerSafe(newContent, false);
    }
    public bool SetEmpfaengerSafe(string newContent, bool exceptOnCut)
    {
      this.Empfaenger = newContent;
      return false;
    }
    virtual public System.DateTime? Datum { get; set; }
    virtual public decimal? Betrag { get; set; }
    virtual public string Verwendung { get; set; }
    public bool SetVerwendungSafe(string newContent)
    {
      return SetVerwendungSafe(newContent, false);
    }
    public bool SetVerwendungSafe(string newContent, bool exceptOnCut)
    {
      this.Verwendung = newContent;
      return false;
    }
    virtual public string Art { get; set; }
    public bool SetArtSafe(string newContent)
    {
      return SetArtSafe(newContent, false);
    }
    public bool SetArtSafe(string newContent, bool exceptOnCut)
    {
      this.Art = newContent;
      return false;
    }
    virtual public int? ArtID { get; set; }
    virtual public decimal? MwSt { get; set; }
    virtual public int? SplittID { get; set; }
    virtual public byte[] SSMA_TimeStamp { get; set; }

    #endregion
    #region Copy

    public static void Copy(IBSEBuchungPlain source, IBSEBuchungPlain destination)
    {
      BSEBuchungPlain.Copy(source, destination, false);
    }

    public static void Copy(IBSEBuchungPlain source, IBSEBuchungPlain destination, bool exceptOnCut)
    {
      if (source == null)
        throw new ArgumentNullException(nameof(source));
      if (destination == null)
        throw new ArgumentNullException(nameof(destination));

      destination.BSEBuchungID = source.BSEBuchungID;
      destination.KontoID = source.KontoID;
      destination.EmpfaengerID = source.EmpfaengerID;
      destination.KategorieID = source.KategorieID;
      destination.SetEmpfaengerSafe(source.Empfaenger, exceptOnCut);
      destination.Datum = source.Datum;
      destination.Betrag = source.Betrag;
      destination.SetVerwendungSafe(source.Verwendung, exceptOnCut);
      destination.SetArtSafe(source.Art, exceptOnCut);
      destination.ArtID = source.ArtID;
      destination.MwSt = source.MwSt;
      destination.SplittID = source.SplittID;
      destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
      var pocoDest = destination as IPocoBase;
      
      pocoDest?.ResetDependendSets();
    }

    #endregion
  }
}
