namespace Rendazo.Utils.Classes.StreamWriterReader
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Schreibt Werte binär in einen Datenstrom; <see cref="BStreamReader"/> liest sie in derselben
    /// Reihenfolge zurück. Der Name jedes Werts dient nur der Lesbarkeit der Aufrufer und wird nicht
    /// geschrieben.
    /// </summary>
    public class BStreamWriter : IDisposable
    {
        #region Felder

        private readonly BinaryWriter _writer;

        #endregion Felder

        #region Konstruktor

        /// <summary>
        /// Schreibt in <paramref name="stream"/> und schließt ihn mit dem Writer.
        /// </summary>
        public BStreamWriter(Stream stream)
            : this(stream, false)
        {
        }

        /// <summary>
        /// Schreibt in <paramref name="stream"/>.
        /// </summary>
        /// <param name="stream">Der Datenstrom.</param>
        /// <param name="leaveOpen">true: der Datenstrom bleibt nach <see cref="Dispose"/> offen.</param>
        public BStreamWriter(Stream stream, bool leaveOpen)
        {
            if (stream == null)
            {
                throw new ValueNullException("stream");
            }
            _writer = new BinaryWriter(stream, Encoding.UTF8, leaveOpen);
        }

        #endregion Konstruktor

        #region Methoden

        public void Write(int value, string name = null)
        {
            _writer.Write(value);
        }

        public void Write(long value, string name = null)
        {
            _writer.Write(value);
        }

        public void Write(bool value, string name = null)
        {
            _writer.Write(value);
        }

        public void Write(decimal value, string name = null)
        {
            _writer.Write(value);
        }

        public void Write(double value, string name = null)
        {
            _writer.Write(value);
        }

        public void Write(DateTime value, string name = null)
        {
            _writer.Write(value.ToBinary());
        }

        public void Write(Guid value, string name = null)
        {
            _writer.Write(value.ToByteArray());
        }

        /// <summary>
        /// Schreibt einen Text; null bleibt null.
        /// </summary>
        public void Write(string value, string name = null)
        {
            _writer.Write(value != null);
            if (value != null)
            {
                _writer.Write(value);
            }
        }

        /// <summary>
        /// Schreibt die Bytes ohne Länge (die schreibt der Aufrufer vorher); null schreibt nichts.
        /// </summary>
        public void WriteBytes(byte[] value, string name = null)
        {
            if (value != null)
            {
                _writer.Write(value);
            }
        }

        /// <summary>
        /// Schreibt alles Gepufferte in den Datenstrom.
        /// </summary>
        public void Flush()
        {
            _writer.Flush();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _writer.Flush();
            _writer.Dispose();
        }

        #endregion Methoden
    }
}
