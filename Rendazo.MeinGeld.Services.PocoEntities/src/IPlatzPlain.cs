/*
 * Declares get/set properties for a record keyed by PlatzID, with two strings, Kuerzel and Name,
 * each having paired bool-returning Set...Safe overloads.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IPlatzPlain
    {
        int PlatzID { get; set; }
        string Kuerzel { get; set; }
        bool SetKuerzelSafe(string newContent);
        bool SetKuerzelSafe(string newContent, bool exceptOnCut);
        string Name { get; set; }
        bool SetNameSafe(string newContent);
        bool SetNameSafe(string newContent, bool exceptOnCut);
        byte[] SSMA_TimeStamp { get; set; }


    }
}
