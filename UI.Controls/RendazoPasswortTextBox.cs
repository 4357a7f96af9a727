using System.Windows;
using System.Windows.Controls;

namespace Rendazo.UI.Controls
{
    /// <summary>
    /// Eingabefeld für Passwörter; anders als die WPF-PasswordBox kann <see cref="Password"/> gebunden werden.
    /// </summary>
    public class RendazoPasswortTextBox : ContentControl
    {
        #region Fields

        private readonly PasswordBox _passwordBox = new PasswordBox();
        /// <summary>
        /// Set while one side copies to the other, so the resulting change event does not copy back
        /// again.
        /// </summary>
        private bool _updating;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Binds two-way by default, so typing reaches the source without Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register(
            nameof(Password), typeof(string), typeof(RendazoPasswortTextBox),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPasswordChanged));

        #endregion

        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        public RendazoPasswortTextBox()
        {
            // Not focusable itself; GotFocus hands focus on to the inner box.
            Focusable = false;
            Content = _passwordBox;
            _passwordBox.PasswordChanged += (s, e) =>
            {
                if (!_updating)
                {
                    _updating = true;
                    Password = _passwordBox.Password;
                    _updating = false;
                }
            };
            GotFocus += (s, e) => _passwordBox.Focus();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Eingegebenes Passwort
        /// </summary>
        public string Password
        {
            get => (string)GetValue(PasswordProperty);
            set => SetValue(PasswordProperty, value);
        }

        /// <summary>
        /// Das Eingabefeld (zum Setzen des Fokus)
        /// </summary>
        public PasswordBox PasswordBox => _passwordBox;

        #endregion

        #region Private Methoden

        private static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (RendazoPasswortTextBox)d;
            if (!box._updating)
            {
                box._updating = true;
                // Null from the binding shows as an empty box.
                box._passwordBox.Password = (string)e.NewValue ?? string.Empty;
                box._updating = false;
            }
        }

        #endregion
    }
}
