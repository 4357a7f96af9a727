/*
 * Declares the core's data vault, which stores a PIN for each account. MGGlobalAdapter implements
 * it through LtAdapter, so callers cast the shared adapter to this interface. Each account entry
 * is addressed by the same seven values: name, kontonummer, blz, waehrung, type, iban and bic.
 */
namespace Rendazo.MeinGeld.LetsTrade.Contracts
{
    /// <summary>
    /// Der Datentresor des Banking-Kerns: Konten mit ihrer PIN unter einem Kennwort.
    /// Open, SaveAs und ChangePassword liefern 0 bei Erfolg, 1 bei falschem Kennwort, 2 bei einem Dateifehler.
    /// </summary>
    public interface IMGDatentresorAdapter
    {
        bool IsOpen();
        int Open(string file, string pw);
        void Close();
        void Save();
        void Generate();
        int SaveAs(string file, string pw);
        int ChangePassword(string file, string oldPw, string newPw);
        /// <summary>
        /// A lookup must pass all seven key values exactly as they were stored.
        /// </summary>
        bool IsPinAvailable(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic);
        string GetPin(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic);
        bool IsAccountAvailable(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic);
        /// <summary>
        /// Stores the pin under the seven key values; overwrite says whether an existing entry may
        /// be replaced.
        /// </summary>
        bool AddAccount(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic, string pin, bool overwrite);
        bool ChangePin(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic, string pin);
        bool RemoveAccount(string name, string kontonummer, string blz, string waehrung, int type, string iban, string bic);
        /// <summary>
        /// Needs the full old key to find the entry and the full new key to store it under.
        /// </summary>
        bool ChangeAccount(string oldName, string oldKontonummer, string oldBlz, string oldWaehrung, int oldType, string oldIban, string oldBic,
            string newName, string newKontonummer, string newBlz, string newWaehrung, int newType, string newIban, string newBic);
    }
}
