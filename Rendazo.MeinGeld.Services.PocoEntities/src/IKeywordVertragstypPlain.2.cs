namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Link record between a keyword and a contract type. Both keys are nullable.
    /// </summary>
    public interface IKeywordVertragstypPlain
    {
        int KeywordVertragstypID { get; set; }
        int? KeywordID { get; set; }
        int? VertragstypID { get; set; }
        int? SysFlags { get; set; }
        byte[] SSMA_TimeStamp { get; set; }


    }
}
