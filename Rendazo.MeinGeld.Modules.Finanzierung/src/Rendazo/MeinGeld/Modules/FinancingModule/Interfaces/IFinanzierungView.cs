namespace Rendazo.MeinGeld.Modules.FinancingModule.Interfaces
{
    /// <summary>
    /// Die Ansicht des Finanzierungsmoduls, wie FinancingModuleApplication sie im Container anmeldet.
    /// </summary>
    public interface IFinanzierungView
    {
    }
}
