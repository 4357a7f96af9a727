namespace Rendazo.Utils.Classes.StreamWriterReader
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Liest die Werte, die <see cref="BStreamWriter"/> geschrieben hat, in derselben Reihenfolge.
    /// </summary>
    public class BStreamReader : IDisposable
    {
        #region Felder

        private readonly BinaryReader _reader;

        #endregion Felder

        #region Konstruktor

        /// <summary>
        /// Liest aus <paramref name="stream"/> und schließt ihn mit dem Reader.
        /// </summary>
        public BStreamReader(Stream stream)
            : this(stream, false)
        {
        }

        /// <summary>
        /// Liest aus <paramref name="stream"/>.
        /// </summary>
        /// <param name="stream">Der Datenstrom.</param>
        /// <param name="leaveOpen">true: der Datenstrom bleibt nach <see cref="Dispose"/> offen.</param>
        public BStreamReader(Stream stream, bool leaveOpen)
        {
            if (stream == null)
            {
                throw new ValueNullException("stream");
            }
            _reader = new BinaryReader(stream, Encoding.UTF8, leaveOpen);
        }

        #endregion Konstruktor

        #region Methoden

        public int ReadInt32(string name = null)
        {
            return _reader.ReadInt32();
        }

        public long ReadInt64(string name = null)
        {
            return _reader.ReadInt64();
        }

        public bool ReadBoolean(string name = null)
        {
            return _reader.ReadBoolean();
        }

        public decimal ReadDecimal(string name = null)
        {
            return _reader.ReadDecimal();
        }

        public double ReadDouble(string name = null)
        {
            return _reader.ReadDouble();
        }

        public DateTime ReadDateTime(string name = null)
        {
            return DateTime.FromBinary(_reader.ReadInt64());
        }

        public Guid ReadGuid(string name = null)
        {
            return new Guid(ReadBytes(16, name));
        }

        /// <summary>
        /// Liest einen Text; null bleibt null.
        /// </summary>
        public string ReadString(string name = null)
        {
            return _reader.ReadBoolean() ? _reader.ReadString() : null;
        }

        /// <summary>
        /// Liest <paramref name="count"/> Bytes.
        /// </summary>
        /// <exception cref="EndOfStreamException">Wenn der Datenstrom vorher endet.</exception>
        public byte[] ReadBytes(int count, string name = null)
        {
            var bytes = _reader.ReadBytes(count);
            if (bytes.Length != count)
            {
                throw new EndOfStreamException(name);
            }
            return bytes;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _reader.Dispose();
        }

        #endregion Methoden
    }
}
