/*
 * Holds the figures for one Wertpapier position, all set by callers: the price as text and as a
 * nullable decimal, the quantities and values as decimals, and a Tendenz code. Nothing here
 * computes these values or checks them against each other. The only logic is two getters that map
 * Tendenz to an image key and to a WPF pack URI.
 */
using System;
using System.Diagnostics;

namespace Rendazo.MeinGeld.Services.PocoEntities.HelperClasses
{
    /// <summary>
    /// The debugger shows the quantity, prices, values and dividend figures instead of the type
    /// name.
    /// </summary>
    [DebuggerDisplay("WertpapierDepotPosition: Stueckzahl {Stueckzahl}, MittlKaufkurs {MittlKaufkurs}, Kaufwert {Kaufwert}, AktKurswert {AktKurswert}, ZinsenDividende {ZinsenDividende}")]
    public class WertpapierDepotPosition
    {
        public WertpapierDepotPosition()
        {
        }

        public WertpapierDepotPosition(Wertpapier wertpapier)
        {
            Wertpapier = wertpapier;
        }

        public Wertpapier Wertpapier { get; set; }

        public string AktuellerKurs { get; set; }
        public decimal? AktuellerKursAsDecimal { get; set; }
        public DateTime LetztesKursDatum { get; set; }

        public decimal Stueckzahl { get; set; }

        public decimal Kaufwert { get; set; }

        public decimal AktKurswert { get; set; }

        public decimal Gewinn { get; set; }

        public decimal MittlKaufkurs { get; set; }

        public decimal ZinsenDividende { get; set; }

        public decimal GewinnProzent { get; set; }

        public int Tendenz { get; set; }

        public string TemdenzImageKey
        {
            get
            {
                // Only 0, 1 and 2 have images; any other Tendenz value gives an empty string
                // rather than an exception.
                switch (Tendenz)
                {
                    case 0:    //gleich
                        return "IMG_GLEICH_16";
                    case 1:    //nach unten
                        return "IMG_KLEINER_16";
                    case 2:    //nach oben
                        return "IMG_GROESSER_16";
                }
                return string.Empty;
            }
        }

        public string TemdenzImageRessource
        {
            get
            {
                // Pack URI that addresses an image compiled into a separate resource assembly. The
                // file name is appended per Tendenz, and unknown codes give an empty string.
                const string prefix = "pack://application:,,,/Rendazo.Shared.UI.Resources;component/Images/";
                switch (Tendenz)
                {
                    case 0: //gleich
                        return prefix + "gleich.png";
                    case 1: //nach unten
                        return prefix + "kleiner.png";
                    case 2: //nach oben
                        return prefix + "groesser.png";
                }
                return string.Empty;
            }
        }

        public DateTime? KursFaktorDatum { get; set; }
    }
}
