namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Zinsen bis zum Tilgungsbeginn: dem Tilgungskonto zugeschlagen (HypoDarlehen.ZinsKumulu) oder gesondert gezahlt.
    /// </summary>
    public enum ZinszahlungBisTilgungsbeginn
    {
        [Description("auf Tilgungskonto")]
        AufTilgungsKonto = 0,
        [Description("auf gesondertem Konto")]
        AufGesondertemKonto = 1,
    }
}
