namespace Rendazo.Utils.Classes.StreamWriterReader
{
    /// <summary>
    /// Ein Objekt, das sich mit <see cref="BStreamWriter"/> schreiben und mit <see cref="BStreamReader"/>
    /// lesen lässt.
    /// </summary>
    public interface IStreamWriterReaderSerializable
    {
        /// <summary>Schreibt das Objekt.</summary>
        void Serialize(BStreamWriter writer);

        /// <summary>Liest das Objekt; <paramref name="parentVersionToCheck"/> -1, wenn es für sich allein steht.</summary>
        void Deserialize(BStreamReader reader, int parentVersionToCheck);
    }
}
