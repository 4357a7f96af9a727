using System;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Ein Text ist länger, als die Spalte erlaubt.
    /// </summary>
    [Serializable]
    public class StringPropertyToLongException : Exception
    {
        /// <summary>
        /// Name der Eigenschaft bzw. Spalte.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Erlaubte Länge.
        /// </summary>
        public int MaxLength { get; set; }

        /// <inheritdoc />
        public override string Message
        {
            get { return string.Format("Der Text für '{0}' ist länger als {1} Zeichen.", PropertyName, MaxLength); }
        }
    }
}
