using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Commands des Favoritenbaums, an denen sich die offenen Dialoge anmelden.
    /// </summary>
    public static class FavoritenCommands
    {
        /// <summary>Sortiert die Untereinträge des gewählten Eintrags.</summary>
        public static CompositeCommand SortChildrenCommand { get; } = new CompositeCommand();
    }
}
