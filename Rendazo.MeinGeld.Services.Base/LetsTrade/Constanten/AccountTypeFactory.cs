using System;
using System.Collections.Generic;
using System.Linq;
using LT5Banking;
using LT5Banking.Interface;

namespace Rendazo.MeinGeld.LetsTrade.Constanten
{
    /// <summary>
    /// Übersetzt zwischen der Kontoart von MeinGeld (<see cref="AccountType"/>, Kontotyp-ID) und der Kontoart des Banking-Kerns.
    /// </summary>
    public static class AccountTypeFactory
    {
        #region Public Methods

        /// <summary>Kontoart des Kerns zur Kontotyp-ID.</summary>
        public static IAccountType GetLtAccountType(int kontotypId)
        {
            return LtAccountType.Get(kontotypId);
        }

        /// <summary>Kontotyp-ID zur Kontoart des Kerns; ohne Kontoart 0.</summary>
        public static int GetMgAccountType(IAccountType ltAccountType)
        {
            return ltAccountType?.ID ?? 0;
        }

        /// <summary>
        /// Die Kontoarten, als die ein Konto dieser Art angelegt werden kann: die Arten derselben Gruppe
        /// (Bankkonten, Kredit- und Vorsorgekonten, Depots), sonst nur die Art selbst.
        /// </summary>
        public static IEnumerable<AccountType> GetPossibleAccountTypes(AccountType accountType)
        {
            var gruppe = (int)accountType / 100;
            if (gruppe != 1 && gruppe != 2 && gruppe != 5)
            {
                return new[] { accountType };
            }
            return Enum.GetValues(typeof(AccountType)).Cast<AccountType>().Where(a => (int)a / 100 == gruppe).Distinct().ToList();
        }

        #endregion
    }
}
