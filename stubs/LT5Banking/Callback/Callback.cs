// Stand-in for the LT5 banking kernel (LETS-Trade 5), namespace LT5Banking.Callback: the callback interface
// through which the kernel asks the program for PIN, TAN, chip card, key file and proxy credentials.
// Only the members the program calls or implements.
using LT5Banking.Interface;

namespace LT5Banking.Callback
{
    /// <summary>
    /// Rückruf-Schnittstelle des Kerns; das Programm registriert seine Implementierung mit RegisterCallback.
    /// </summary>
    public interface ILTCallback
    {
        bool QueryPin(IQueryPinArgs e);
        bool QueryChipcard(IQueryChipcardArgs args);
        bool QueryKeyFile(IQueryKeyFileArgs args);
        bool LoadTechDb(out string techDb);
        bool QueryTan(IQueryTanArgs args);
        bool QueryNewPin(IQueryPinArgs args);
        bool QueryAnswer(IQueryAnswerArgs args);
        bool NewTanList(IQueryNewTanListArgs args);
        bool ProxyAuthentification(IProxyAuthentification args);
        bool ChipcardContactSetup(IChipcardContactSetupArgs args);
    }

    /// <summary>PIN-Abfrage: für welches Konto und welchen Kontakt; die Antwort ist die PIN oder der Abbruch.</summary>
    public interface IQueryPinArgs
    {
        IAccount Account { get; }
        IContact Contact { get; }
        string Pin { get; set; }
        bool Aborted { get; set; }
    }

    /// <summary>TAN-Abfrage eines Auftrags (Challenge und Antwort).</summary>
    public interface IQueryTanArgs : System.IDisposable
    {
        IAccount Account { get; set; }
        IContact Contact { get; set; }
        string ChallengeText { get; set; }
        string TanListNumber { get; set; }
        string PhotoTanMimeType { get; set; }
        string TwoStepName { get; set; }
        string TwoStepId { get; set; }
        string StartCode { get; set; }
        int? OpticalTanVersion { get; set; }
        string Bde1 { get; set; }
        string Bde2 { get; set; }
        string Bde3 { get; set; }
        string AdditionalInfo { get; set; }
        object AdditionalData { get; set; }
        byte[] PhotoTanData { get; set; }
        string OptTanCode { get; set; }
        bool Aborted { get; set; }
        string Tan { get; set; }
        string WarningText { get; set; }
        int VersionOpticalTan { get; set; }
    }

    /// <summary>Aufforderung, die Chipkarte eines Kontos einzulegen.</summary>
    public interface IQueryChipcardArgs
    {
        string AccountName { get; }
        bool Cancelled { get; set; }
    }

    /// <summary>Abfrage der Schlüsseldatei eines Kontos.</summary>
    public interface IQueryKeyFileArgs
    {
        IAccount Account { get; }
        string Path { get; set; }
    }

    /// <summary>Rückfrage des Kerns an den Anwender.</summary>
    public interface IQueryAnswerArgs
    {
    }

    /// <summary>Hinweis auf eine neue TAN-Liste.</summary>
    public interface IQueryNewTanListArgs
    {
    }

    /// <summary>Anmeldedaten für einen Proxy.</summary>
    public interface IProxyAuthentification
    {
        string Username { get; set; }
        string Password { get; set; }
    }

    /// <summary>Einrichtung eines Chipkarten-Kontakts.</summary>
    public interface IChipcardContactSetupArgs
    {
    }

    /// <summary>Der Kern fragt den Namen der technischen Datenbank ab.</summary>
    public delegate bool LoadTechDBHandler(out string techDb);

    /// <summary>Der Kern fragt Proxy-Anmeldedaten ab.</summary>
    public delegate bool ProxyAuthentificationHandler(IProxyAuthentification args);
}
