/*
 * Dashboard settings for a budget block: visible and hidden id strings plus a sort value, kept at
 * stream version 1 with a single layout. SerializeChild and DeserializeChild handle the three
 * fields in the same order, which the format needs because fields are read back one after another.
 */
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.StreamWriterReader;

namespace Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings
{
    public class BudgetBlockSettings : DashboardSettingsBase
    {
        protected override int StreamVersion
        {
            get
            {
                return 1;
            }
        }

        public string VisibleIds { get; set; }

        public string NotvisibleIds { get; set; }

        public int Sort { get; set; }

        public BudgetBlockSettings()
        {
            VisibleIds = null;
            NotvisibleIds = null;
            Sort = 0;
        }

        protected override void SerializeChild(BStreamWriter writer)
        {
            if (writer == null)
            {
                throw new ValueNullException("writer");
            }

            writer.Write(VisibleIds, "VisibleIds");
            writer.Write(NotvisibleIds, "NotvisibleIds");
            writer.Write(Sort, "Sort");

            base.SerializeChild(writer);
        }

        protected override void DeserializeChild(BStreamReader reader, int parentVersionToCheck)
        {
            if (reader == null)
            {
                throw new ValueNullException("reader");
            }

            // There is no version branch, so any stored version is read with this one layout.
            // Adding a field needs a higher StreamVersion and a CurrentVersion check here.
            VisibleIds = reader.ReadString("VisibleIds");
            NotvisibleIds = reader.ReadString("NotvisibleIds");
            Sort = reader.ReadInt32("Sort");

            base.DeserializeChild(reader, parentVersionToCheck);
        }
    }
}
