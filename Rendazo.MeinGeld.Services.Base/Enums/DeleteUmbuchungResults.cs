namespace Rendazo.MeinGeld.Services.Base.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Antwort auf die Frage, was mit der Gegenbuchung einer Umbuchung geschehen soll.
    /// </summary>
    public enum DeleteUmbuchungResults
    {
        Cancel = 0,
        Delete = 2,
        Update = 3,
        UpdateAndUndo = 4,
        ResetUmbuchung = 5,
        KeepGegenbuchung = 6,
    }
}
