/*
 * Base for the dashboard block settings that turns an object into a byte array and back using
 * BStreamWriter and BStreamReader. Serialize writes the subclass's StreamVersion as a leading
 * integer, then lets SerializeChild add the fields. Deserialize reads that integer into
 * CurrentVersion before DeserializeChild runs, so subclasses can choose the layout of older data.
 * SerializeSettings and DeserializeSettings wrap this around a MemoryStream.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.StreamWriterReader;

namespace Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings
{
    public class DashboardSettingsBase : IStreamWriterReaderSerializable
    {
        protected virtual int StreamVersion
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Version found in the last stream read. Deserialize sets it, and it stays 0 on an object
        /// that was never deserialized.
        /// </summary>
        protected int CurrentVersion { get; set; }

        public void Serialize(BStreamWriter writer)
        {
            if (writer == null)
            {
                throw new ValueNullException("writer");
            }

            writer.Write(StreamVersion);

            SerializeChild(writer);
        }

        public void Deserialize(BStreamReader reader, int parentVersionToCheck)
        {
            if (reader == null)
            {
                throw new ValueNullException("reader");
            }

            CurrentVersion = reader.ReadInt32();

            DeserializeChild(reader, parentVersionToCheck);
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte")]
        public byte[] SerializeSettings()
        {
            MemoryStream stream = new MemoryStream();
            try
            {
                // result keeps the stream so its bytes can be copied after the writer's using
                // block ends; MemoryStream.ToArray still works on a closed stream.
                MemoryStream result = stream;
                using (BStreamWriter writer = new BStreamWriter(stream, false))
                {
                    // Once the writer exists the local is cleared, so the finally block disposes
                    // the stream only when creating the writer threw.
                    stream = null;
                    Serialize(writer);
                }

                return result.ToArray();
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "byte")]
        public void DeserializeSettings(byte[] settings)
        {
            // A null array is ignored, and every property keeps its current value.
            if (settings == null)
            {
                return;
            }
            MemoryStream stream = new MemoryStream(settings);
            try
            {
                using (BStreamReader reader = new BStreamReader(stream))
                {
                    stream = null;
                    Deserialize(reader, -1);
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        protected virtual void SerializeChild(BStreamWriter writer)
        {
        }

        protected virtual void DeserializeChild(BStreamReader reader, int parentVersionToCheck)
        {
        }
    }
}
