namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Link record between a keyword and a contract type. Both keys are nullable.
    /// </summary>
    public partial interface IKeywordVertragstypPlain
    {
    }
}
