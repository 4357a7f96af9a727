namespace Rendazo.Utils.Classes
{
    using System;

    /// <summary>
    /// Ein Wert, der nicht null sein darf, ist null.
    /// </summary>
    [Serializable]
    public class ValueNullException : ArgumentNullException
    {
        public ValueNullException()
        {
        }

        /// <param name="paramName">Name des Werts.</param>
        public ValueNullException(string paramName)
            : base(paramName)
        {
        }

        public ValueNullException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
