/*
 * Dashboard settings for an account block, written and read through the DashboardSettingsBase
 * stream format as stream version 2: a compact-view flag, a sort value and an account id string,
 * in that order. Reading branches on the version stored in the stream, so version 1 data still
 * loads.
 */
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.StreamWriterReader;

namespace Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings
{
    public class AccountBlockSettings : DashboardSettingsBase
    {
        protected override int StreamVersion
        {
            get
            {
                return 2;
            }
        }

        public bool CompactView { get; set; }

        public int Sort { get; set; }

        public string KontoIds { get; set; }

        public AccountBlockSettings()
        {
            CompactView = false;
            Sort = 4;
            KontoIds = null;
        }

        protected override void SerializeChild(BStreamWriter writer)
        {
            if (writer == null)
            {
                throw new ValueNullException("writer");
            }

            writer.Write(CompactView, "CompactView");
            writer.Write(Sort, "Sort");
            writer.Write(KontoIds, "KontoIds");

            base.SerializeChild(writer);
        }

        protected override void DeserializeChild(BStreamReader reader, int parentVersionToCheck)
        {
            if (reader == null)
            {
                throw new ValueNullException("reader");
            }

            // Version 1 streams held two more booleans between CompactView and Sort; they are read
            // and dropped only to keep the reader aligned with the fields that follow.
            if (CurrentVersion == 1)
            {
                CompactView = reader.ReadBoolean("CompactView");
                reader.ReadBoolean("ShowIban");
                reader.ReadBoolean("ShowLastUpdateDate");
                Sort = reader.ReadInt32("Sort");
                KontoIds = reader.ReadString("KontoIds");
            }

            // Version 2 and later use the same order as SerializeChild. A stored version of 0 or
            // below matches neither branch, so nothing is read and the constructor defaults (Sort
            // 4, KontoIds null) remain.
            if (CurrentVersion > 1)
            {
                CompactView = reader.ReadBoolean("CompactView");
                Sort = reader.ReadInt32("Sort");
                KontoIds = reader.ReadString("KontoIds");
            }

            base.DeserializeChild(reader, parentVersionToCheck);
        }
    }
}
