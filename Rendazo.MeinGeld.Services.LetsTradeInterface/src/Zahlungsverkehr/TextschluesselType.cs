/*
 * Describes a SEPA text key as a code, a description and a ready-made display text, and supplies
 * the fixed list to choose from.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Zahlungsverkehr
{
    public class TextschluesselType
    {
        #region Properties
        public String Key
        {
            get; set;
        }

        public String Value
        {
            get;
            set;
        }

        public String DisplayTest
        {
            get;
            set;
        }
        #endregion

        #region Constructors
        public TextschluesselType()
        {
        }
        
        public TextschluesselType(String key, String value, String stringFormat)
        {
            Key = key;
            Value = value;
            // For example, "SALA" with "{0} ({1})" gives "SALA (Lohn-/Gehaltszahlung)", and an
            // empty format gives an empty text.
            DisplayTest = String.Format(CultureInfo.CurrentCulture, stringFormat, Key, Value);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds a new list on each call. The first entry is empty in all three fields, which
        /// gives a blank choice ahead of the four codes.
        /// </summary>
        public static List<TextschluesselType> CreateSepaTextschluessel()
        {
            return new List<TextschluesselType>
            {
                new TextschluesselType(String.Empty, String.Empty, String.Empty),
                new TextschluesselType("SALA", "Lohn-/Gehaltszahlung", "{0} ({1})"),
                new TextschluesselType("BONU", "Gehaltsbestandteile, insbesondere Bonusleistungen", "{0} ({1})"),
                new TextschluesselType("CBFF", "Vermögenswirksame Leistungen", "{0} ({1})"),
                new TextschluesselType("CHAR", "Spendenüberweisung", "{0} ({1})"),
            };
        }
        #endregion
    }
}
