namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Eine anstehende Zahlung eines Kredits (IHypo.FindNextBuchung).
    /// </summary>
    public class TBuchungSmall
    {
        /// <summary>Datum der Zahlung.</summary>
        public DateTime Datum { get; set; }

        /// <summary>Betrag (Bewegung auf dem Kreditkonto).</summary>
        public double Betrag { get; set; }

        /// <summary>Zinsanteil.</summary>
        public double Zins { get; set; }

        /// <summary>Tilgungsanteil.</summary>
        public double Tilgung { get; set; }

        /// <summary>Text.</summary>
        public string Text { get; set; }
    }

    /// <summary>
    /// Die anstehenden Zahlungen eines Kredits, nach Datum.
    /// </summary>
    public class TBuchungSmallList : List<TBuchungSmall>
    {
    }
}
