/*
 * Plain data holder pairing a year with an amount.
 */
namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
    public class Foerderzahlung
    {
        public int Jahr { get; set; }
        public double Betrag { get; set; }
    }
}
