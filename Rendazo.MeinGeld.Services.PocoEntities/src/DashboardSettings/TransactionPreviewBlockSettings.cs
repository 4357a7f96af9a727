/*
 * Dashboard settings for a transaction preview block at stream version 1: three display flags and
 * an account id, written and read in the same fixed order through DashboardSettingsBase.
 */
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.StreamWriterReader;

namespace Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings
{
    public class TransactionPreviewBlockSettings :  DashboardSettingsBase 
    {
        protected override int StreamVersion
        {
            get
            {
                return 1;
            }
        }

        public bool HighlightIllegal { get; set; }
        public bool HighlightUnread { get; set; }
        public bool SortDownward { get; set; }
        /// <summary>
        /// Not set in the constructor, so it is 0 until assigned or read from a stream.
        /// </summary>
        public int KontoId { get;  set; }

        public TransactionPreviewBlockSettings()
        {
            HighlightIllegal = false;
            HighlightUnread = false;
            // These defaults hold only until DeserializeSettings loads stored data, which replaces
            // all four fields.
            SortDownward = true;
        }

        protected override void SerializeChild(BStreamWriter writer)
        {
            if (writer == null)
            {
                throw new ValueNullException("writer");
            }

            writer.Write(HighlightIllegal, "HighlightIllegal");
            writer.Write(HighlightUnread, "HighlightUnread");
            writer.Write(SortDownward, "SortDownward");
            writer.Write(KontoId, "KontoId");

            base.SerializeChild(writer);
        }

        protected override void DeserializeChild(BStreamReader reader, int parentVersionToCheck)
        {
            if (reader == null)
            {
                throw new ValueNullException("reader");
            }

            // The order matches SerializeChild exactly. With only one layout, a new field would
            // need a higher StreamVersion and a CurrentVersion check here.
            HighlightIllegal = reader.ReadBoolean("HighlightIllegal");
            HighlightUnread = reader.ReadBoolean("HighlightUnread");
            SortDownward = reader.ReadBoolean("SortDownward");
            KontoId = reader.ReadInt32("KontoId");

            base.DeserializeChild(reader, parentVersionToCheck);
        }
    }
}
