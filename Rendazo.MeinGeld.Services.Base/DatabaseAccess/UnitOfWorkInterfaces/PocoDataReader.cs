/*
 * Copies one column of the reader's current row into a caller's field, passed by reference, and
 * picks the reader getter from the field's type. SetValue deals with a negative position and with
 * DBNull, unwraps Nullable<T>, and then hands the work to ReadValue. ReadValue handles enums, the
 * primitive type codes, Guid and byte arrays, and falls back to the provider's own value for any
 * other type.
 */
using System;
using System.Data.Common;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Liest die Spalten der aktuellen Zeile eines <see cref="DbDataReader"/> in die Felder einer
    /// Entität; DBNull wird zum Standardwert (null) des Feldes.
    /// </summary>
    public class PocoDataReader
    {
        #region Fields

        private readonly DbDataReader _reader;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Liest aus der aktuellen Zeile des Readers.
        /// </summary>
        public PocoDataReader(DbDataReader reader)
        {
            _reader = reader ?? throw new ArgumentNullException("reader");
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Setzt das Feld auf den Wert der Spalte.
        /// </summary>
        /// <typeparam name="T">Typ des Feldes</typeparam>
        /// <param name="field">Das Feld</param>
        /// <param name="ordinal">Position der Spalte; negativ: das Feld bleibt unverändert.</param>
        public void SetValue<T>(ref T field, int ordinal)
        {
            // A negative position leaves the field as it was, so a caller can skip a column by
            // passing, for example, -1.
            if (ordinal < 0)
            {
                return;
            }
            if (_reader.IsDBNull(ordinal))
            {
                // For reference and nullable fields this is null; a plain int or bool field gets 0
                // or false instead.
                field = default(T);
                return;
            }
            // For T = int? the underlying type int selects GetInt32, and the boxed int then
            // unboxes into int?; the boxed value's type must match T or its underlying type for
            // this cast to succeed.
            field = (T)ReadValue(Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), ordinal);
        }

        private object ReadValue(Type type, int ordinal)
        {
            // An enum is read as a 64-bit integer whatever its underlying type is, and
            // Enum.ToObject turns that number into the enum value, e.g. 2 becomes the member whose
            // value is 2.
            if (type.IsEnum)
            {
                return Enum.ToObject(type, _reader.GetInt64(ordinal));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                    return _reader.GetBoolean(ordinal);
                case TypeCode.Byte:
                    return _reader.GetByte(ordinal);
                case TypeCode.SByte:
                    // SByte and the unsigned types are read as Int64 and narrowed by a cast,
                    // because DbDataReader has no getters for them.
                    return (sbyte)_reader.GetInt64(ordinal);
                case TypeCode.Int16:
                    return _reader.GetInt16(ordinal);
                case TypeCode.UInt16:
                    return (ushort)_reader.GetInt64(ordinal);
                case TypeCode.Int32:
                    return _reader.GetInt32(ordinal);
                case TypeCode.UInt32:
                    return (uint)_reader.GetInt64(ordinal);
                case TypeCode.Int64:
                    return _reader.GetInt64(ordinal);
                case TypeCode.UInt64:
                    return (ulong)_reader.GetInt64(ordinal);
                case TypeCode.Single:
                    return _reader.GetFloat(ordinal);
                case TypeCode.Double:
                    return _reader.GetDouble(ordinal);
                case TypeCode.Decimal:
                    return _reader.GetDecimal(ordinal);
                case TypeCode.DateTime:
                    return _reader.GetDateTime(ordinal);
                case TypeCode.Char:
                    return _reader.GetChar(ordinal);
                case TypeCode.String:
                    return _reader.GetString(ordinal);
            }
            // Guid and byte[] have TypeCode.Object, so the switch does not match them and they are
            // checked here.
            if (type == typeof(Guid))
            {
                return _reader.GetGuid(ordinal);
            }
            if (type == typeof(byte[]))
            {
                return _reader.GetFieldValue<byte[]>(ordinal);
            }
            // For every other type the provider's value is returned unchanged, and the cast in
            // SetValue decides whether it fits T.
            return _reader.GetValue(ordinal);
        }

        #endregion Methods
    }
}
