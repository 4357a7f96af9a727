namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Link record between a keyword and a document type. Both keys are nullable.
    /// </summary>
    public interface IKeywordDokumentArtPlain
    {
        int KeywordDokumentArtID { get; set; }
        int? KeywordID { get; set; }
        int? DokumentArtID { get; set; }
        int? SysFlags { get; set; }
        byte[] SSMA_TimeStamp { get; set; }


    }
}
