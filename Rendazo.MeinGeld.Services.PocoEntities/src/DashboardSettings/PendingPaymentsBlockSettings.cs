/*
 * Dashboard settings for a pending-payments block at stream version 2: a filter option, account
 * and account-group id strings, a Version number, an empty-period id and an embedded byte array of
 * account settings. The writer always emits the version 2 layout. The reader takes the first five
 * fields in every case and takes the byte array only from version 2 streams, so version 1 data
 * leaves AccountSettings null.
 */
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.StreamWriterReader;

namespace Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings
{
    public class PendingPaymentsBlockSettings : DashboardSettingsBase
    {
        protected override int StreamVersion
        {
            get
            {
                return 2;
            }
        }

        public int FilterOption { get; set; }

        public string KontoIds { get; set; }

        public string KontengruppenIds { get; set; }

        /// <summary>
        /// Stored and restored as an ordinary field. It is separate from the stream version that
        /// DashboardSettingsBase writes and keeps in CurrentVersion.
        /// </summary>
        public int Version { get; set; }

        public int EmptyPeriodId { get; set; }

        public byte[] AccountSettings { get; set; }

        public PendingPaymentsBlockSettings()
        {
            FilterOption = -1;
            Version = 0;
            KontoIds = null;
            KontengruppenIds = null;
            EmptyPeriodId = -1;
            AccountSettings = null;
        }

        protected override void SerializeChild(BStreamWriter writer)
        {
            if (writer == null)
            {
                throw new ValueNullException("writer");
            }

            writer.Write(FilterOption, "FilterOption");
            writer.Write(KontoIds, "KontoIds");
            writer.Write(KontengruppenIds, "KontengruppenIds");
            writer.Write(Version, "Version");
            writer.Write(EmptyPeriodId, "EmptyPeriodId");
            // The length is written first, with 0 for a null array, so DeserializeChild knows how
            // many bytes follow.
            writer.Write(AccountSettings?.Length ?? 0, "AccountSettingsLength");
            writer.WriteBytes(AccountSettings, "AccountSettings");

            base.SerializeChild(writer);
        }

        protected override void DeserializeChild(BStreamReader reader, int parentVersionToCheck)
        {
            if (reader == null)
            {
                throw new ValueNullException("reader");
            }

            FilterOption = reader.ReadInt32("FilterOption");
            KontoIds = reader.ReadString("KontoIds");
            KontengruppenIds = reader.ReadString("KontengruppenIds");
            Version = reader.ReadInt32("Version");
            EmptyPeriodId = reader.ReadInt32("EmptyPeriodId");

            if (CurrentVersion > 1)
            {
                int length = reader.ReadInt32("AccountSettingsLength");
                AccountSettings = reader.ReadBytes(length, "AccountSettings");
            }

            base.DeserializeChild(reader, parentVersionToCheck);
        }
    }
}
