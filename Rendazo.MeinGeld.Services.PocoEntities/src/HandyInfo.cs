namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Der Typ des Anbieters (nur für Mobilfunk) und seine aufladbaren Beträge
    /// </summary>
    public class HandyInfo
    {
        public string Netzbetreiber { get; }

        public int NetzbetreiberId { get; }

        public List<decimal> Betraege { get; }

        public HandyInfo(string ladebetraege,string kartenbezeichnung, int providerId, string providerName)
        {
            // A null provider name or card label is concatenated as an empty string, so only one
            // of them given still yields a name such as "X - ".
            Netzbetreiber = providerName + " - " + kartenbezeichnung;
            NetzbetreiberId = providerId;
            Betraege=new List<decimal>();
            if (ladebetraege != null)
            {
                foreach (string betrag in ladebetraege.Split(new [] { ';' }))
                {
                    decimal wert; 
                    // Parts that fail to parse are skipped without error, including empty ones, so
                    // "15;abc;;30" gives [15, 30]; parsing uses the current culture.
                    if (decimal.TryParse(betrag, out wert))
                    {
                        Betraege.Add(wert);
                    }
                }
            }
        }

    }
    
}
