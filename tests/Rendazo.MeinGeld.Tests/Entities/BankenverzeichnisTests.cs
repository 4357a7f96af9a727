/*
 * Checks lookups in the bank directory shipped with the program, reached through the Bank property
 * of a Bankverbindung built in memory, with no store.
 */
using Rendazo.MeinGeld.Services.PocoEntities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Entities
{
    /// <summary>
    /// The bank directory shipped with the program (Bankenverzeichnis.txt, BankenSet), read through Bankverbindung.Bank.
    /// </summary>
    public class BankenverzeichnisTests
    {
        [Fact]
        public void Bank_IsFoundByBankCode()
        {
            // A bank code alone is enough, and the entry it finds also supplies the matching BIC.
            var bank = new Bankverbindung { BLZ = "10070000" }.Bank;

            Assert.Equal("Deutsche Bank", bank.Bankname);
            Assert.Equal("DEUTDEBBXXX", bank.BIC);
        }

        [Fact]
        public void Bank_IsFoundByBicAlone()
        {
            // The lookup also works the other way: a BIC with no bank code finds the entry and
            // yields its bank code.
            var bank = new Bankverbindung { BIC = "COBADEFFXXX" }.Bank;

            Assert.Equal("Commerzbank", bank.Bankname);
            Assert.Equal("37040044", bank.BLZ);
        }

        [Fact]
        public void Bank_IsNoneForAnUnknownBankCode()
        {
            // An unknown code gives null rather than an exception, so callers of Bank must check
            // for null.
            Assert.Null(new Bankverbindung { BLZ = "99999999" }.Bank);
        }
    }
}
