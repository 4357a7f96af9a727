namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Verrechnung der Bereitstellungszinsen (HypoDarlehen.BereitZinsAt): mit jeder Monatsrate oder nur zu Beginn.
    /// </summary>
    public enum VerrechnungBeiJeder
    {
        [Description("jeden Monat")]
        JederVermietungsMonat = 0,
        [Description("nur zu Beginn")]
        NurVermietungsBeginn = 1,
    }
}
