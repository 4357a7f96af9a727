/*
 * Dashboard settings for a report block at stream version 3: a report GUID string, an empty-period
 * id and a period filter property name. Reading follows the stored version: it drops a field that
 * only version 1 had, and it reads the filter property only from version 3 on.
 */
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.StreamWriterReader;

namespace Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings
{
    public class ReportBlockSettings : DashboardSettingsBase
    {
        protected override int StreamVersion
        {
            get
            {
                return 3;
            }
        }

        public string ReportGuid { get; set; }

        public int EmptyPeriodId { get; set; }

        public string PeriodFilterProperty { get; set; }

        public ReportBlockSettings()
        {
            EmptyPeriodId = -1;
        }

        protected override void SerializeChild(BStreamWriter writer)
        {
            if (writer == null)
            {
                throw new ValueNullException("writer");
            }

            writer.Write(ReportGuid, "ReportGuid");
            writer.Write(EmptyPeriodId, "EmptyPeriodId");
            writer.Write(PeriodFilterProperty, "PeriodFilterProperty");

            base.SerializeChild(writer);
        }

        protected override void DeserializeChild(BStreamReader reader, int parentVersionToCheck)
        {
            if (reader == null)
            {
                throw new ValueNullException("reader");
            }

            if (CurrentVersion == 1)
            {
                ReportGuid = reader.ReadString("ReportGuid");
                // Version 1 kept an int between ReportGuid and EmptyPeriodId. It is read and
                // discarded so that EmptyPeriodId comes from the right position.
                reader.ReadInt32("Height");
                EmptyPeriodId = reader.ReadInt32("EmptyPeriodId");
            }

            if (CurrentVersion > 1)
            {
                ReportGuid = reader.ReadString("ReportGuid");
                EmptyPeriodId = reader.ReadInt32("EmptyPeriodId");
            }

            // Older streams leave PeriodFilterProperty null, because the constructor only sets
            // EmptyPeriodId.
            if (CurrentVersion > 2)
            {
                PeriodFilterProperty = reader.ReadString("PeriodFilterProperty");
            }

            base.DeserializeChild(reader, parentVersionToCheck);
        }
    }
}
