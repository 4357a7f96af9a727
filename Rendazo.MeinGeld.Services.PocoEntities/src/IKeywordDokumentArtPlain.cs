namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial interface IKeywordDokumentArtPlain
    {
        /// <summary>
        /// [Primary Key]
        /// The number that identifies the row.
        /// </summary>
        int KeywordDokumentArtID { get; set; }
    
        /// <summary>
        /// (reference)
        /// The number that identifies the referenced Keyword.
        /// </summary>
        int? KeywordID { get; set; }
    
        /// <summary>
        /// (reference)
        /// The number that identifies the referenced DokumentArt.
        /// </summary>
        int? DokumentArtID { get; set; }
    
        /// <summary>
        /// System flags. SysFlags &amp; 1: Systemklausel nicht l?schbar SysFlags &amp; 2: automatisch zugewiesen
        /// </summary>
        int? SysFlags { get; set; }
    
        /// <summary>
        /// Row version bytes; the entity turns them into a number for concurrency checks, and
        /// setting equal content counts as no change.
        /// </summary>
        byte[] SSMA_TimeStamp { get; set; }
    }
}
