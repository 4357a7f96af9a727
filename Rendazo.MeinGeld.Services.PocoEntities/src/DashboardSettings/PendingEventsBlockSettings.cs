/*
 * Dashboard settings for a pending-events block with a single filter option, written and read as
 * one int at stream version 1 through DashboardSettingsBase; deserializing replaces the default
 * with the stored value.
 */
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.StreamWriterReader;

namespace Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings
{
    public class PendingEventsBlockSettings : DashboardSettingsBase
    {
        protected override int StreamVersion
        {
            get
            {
                return 1;
            }
        }

        public int FilterOption { get; set; }

        public PendingEventsBlockSettings()
        {
            // This value applies until it is set or DeserializeSettings reads one.
            FilterOption = 3;
        }

        protected override void SerializeChild(BStreamWriter writer)
        {
            if (writer == null)
            {
                throw new ValueNullException("writer");
            }

            writer.Write(FilterOption, "FilterOption");

            base.SerializeChild(writer);
        }

        protected override void DeserializeChild(BStreamReader reader, int parentVersionToCheck)
        {
            if (reader == null)
            {
                throw new ValueNullException("reader");
            }

            FilterOption = reader.ReadInt32("FilterOption");

            base.DeserializeChild(reader, parentVersionToCheck);
        }
    }
}
