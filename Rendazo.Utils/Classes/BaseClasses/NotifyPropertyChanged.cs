namespace Rendazo.Utils.Classes.BaseClasses
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Basisklasse für Objekte, die Änderungen ihrer Eigenschaften melden.
    /// </summary>
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Meldet die Änderung einer Eigenschaft; ohne Namen die des Aufrufers. Ist <paramref name="property"/>
        /// ausdrücklich null, wird <paramref name="fieldName"/> gemeldet.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string property = null, string fieldName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property ?? fieldName));
        }

        /// <summary>
        /// Setzt das Feld und meldet die Änderung, wenn sich der Wert ändert.
        /// </summary>
        /// <returns>true, wenn sich der Wert geändert hat.</returns>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
