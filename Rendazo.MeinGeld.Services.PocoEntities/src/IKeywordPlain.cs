/*
 * Declares get/set properties for a record keyed by KeywordID, with two strings that each have
 * paired Set...Safe overloads. Bereich is the only non-key int that cannot be null.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IKeywordPlain
    {
        int KeywordID { get; set; }
        int? Datentyp { get; set; }
        string Name { get; set; }
        bool SetNameSafe(string newContent);
        bool SetNameSafe(string newContent, bool exceptOnCut);
        int? SysFlags { get; set; }
        byte[] SSMA_TimeStamp { get; set; }
        int? SysID { get; set; }
        string Liste { get; set; }
        bool SetListeSafe(string newContent);
        bool SetListeSafe(string newContent, bool exceptOnCut);
        int Bereich { get; set; }


    }
}
