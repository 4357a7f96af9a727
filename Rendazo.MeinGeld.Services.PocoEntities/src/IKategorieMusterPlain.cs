/*
 * Declares get/set properties for an item keyed by the non-nullable Id, with a nullable ParentId,
 * nullable ints, a nullable bool and two strings. Each string has paired Set...Safe overloads.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IKategorieMusterPlain
    {
        int Id { get; set; }
        int? ParentId { get; set; }
        int? Typ { get; set; }
        string Kategoriename { get; set; }
        bool SetKategorienameSafe(string newContent);
        bool SetKategorienameSafe(string newContent, bool exceptOnCut);
        string Kennzahl { get; set; }
        bool SetKennzahlSafe(string newContent);
        bool SetKennzahlSafe(string newContent, bool exceptOnCut);
        int? Folge { get; set; }
        int? Ident { get; set; }
        byte[] SSMA_TimeStamp { get; set; }
        bool? SteuerRelevant { get; set; }


    }
}
