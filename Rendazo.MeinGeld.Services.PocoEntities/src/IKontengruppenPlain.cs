/*
 * Declares get/set properties for a record keyed by KontengruppenID, with four strings that each
 * have paired Set...Safe overloads, and a nullable Module int.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IKontengruppenPlain
    {
        int KontengruppenID { get; set; }
        string Bezeichnung { get; set; }
        bool SetBezeichnungSafe(string newContent);
        bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
        string Kontotyp { get; set; }
        bool SetKontotypSafe(string newContent);
        bool SetKontotypSafe(string newContent, bool exceptOnCut);
        /// <summary>
        /// KontoID is typed string and has its own Set...Safe overloads, so it cannot be assigned
        /// from an int without conversion.
        /// </summary>
        string KontoID { get; set; }
        bool SetKontoIDSafe(string newContent);
        bool SetKontoIDSafe(string newContent, bool exceptOnCut);
        int? Module { get; set; }
        byte[] SSMA_TimeStamp { get; set; }
        string Settings { get; set; }
        bool SetSettingsSafe(string newContent);
        bool SetSettingsSafe(string newContent, bool exceptOnCut);


    }
}
