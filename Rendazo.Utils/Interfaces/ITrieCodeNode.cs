namespace Rendazo.Utils.Interfaces
{
    /// <summary>
    /// Knoten eines Baums, der seine Lage im Baum als Nested-Set-Code (Links-/Rechts-Wert) speichert: die
    /// Nachkommen eines Knotens liegen genau zwischen seinem linken und rechten Wert.
    /// </summary>
    public interface ITrieCodeNode
    {
        /// <summary>Id des Knotens.</summary>
        int TrieCodeID { get; }

        /// <summary>Linker Wert des Nested-Set-Codes.</summary>
        int? TrieCodeLeftID { get; set; }

        /// <summary>Id des Elternknotens; null an der Wurzel.</summary>
        int? TrieCodeParentID { get; }

        /// <summary>Rechter Wert des Nested-Set-Codes.</summary>
        int? TrieCodeRightID { get; set; }
    }

    /// <summary>
    /// Knoten, der beim Durchnummerieren des Baums benachrichtigt wird.
    /// </summary>
    public interface ITrieCodeNodeEx : ITrieCodeNode
    {
        /// <summary>Vor der Nummerierung des Knotens.</summary>
        void TrieCodeDoBefore();

        /// <summary>Für jeden direkten Kindknoten, nachdem dieser nummeriert ist.</summary>
        void TrieCodeDoInLoop(ITrieCodeNode node);

        /// <summary>Nach der Nummerierung des Knotens.</summary>
        void TrieCodeDoAfter();
    }
}
