/*
 * Dashboard settings for a forecast block at stream version 5: account and account-group id
 * strings, two decimal thresholds, a reverse-transaction flag, an embedded byte array of account
 * settings, an empty-period id and a budget forecast mode. Writing always uses the version 5
 * layout, while reading follows the stored version. Fields added in later versions keep their
 * constructor defaults when older data is loaded. MomentId and Date are only ever filled from
 * streams older than version 3.
 */
using System;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.StreamWriterReader;

namespace Rendazo.MeinGeld.Services.PocoEntities.DashboardSettings
{
    public class ForecastBlockSettings : DashboardSettingsBase
    {
        protected override int StreamVersion
        {
            get
            {
                return 5;
            }
        }

        public string KontoIds { get; set; }

        public string KontengruppenIds { get; set; }

        public int MomentId { get; private set; }

        public decimal LosingWith45 { get; set; }

        public decimal LosingWith90 { get; set; }

        public bool WithReverseTransaction { get; set; }

        public DateTime Date { get; private set; }

        public int EmptyPeriodId { get; set; }

        public PrognoseBudgetsArt PrognoseBudgetsArt { get; set; }

        public byte[] AccountSettings { get; set; }

        public ForecastBlockSettings()
        {
            KontoIds = null;
            KontengruppenIds = null;
            MomentId = -1;
            LosingWith45 = 2;
            LosingWith90 = 10;
            WithReverseTransaction = false;
            Date = DateTime.MinValue;
            EmptyPeriodId = -1;
            PrognoseBudgetsArt = PrognoseBudgetsArt.Alle;
        }

        protected override void SerializeChild(BStreamWriter writer)
        {
            if (writer == null)
            {
                throw new ValueNullException("writer");
            }

            writer.Write(KontoIds, "KontoIds");
            writer.Write(KontengruppenIds, "KontengruppenIds");
            writer.Write(LosingWith45, "LosingWith45");
            writer.Write(LosingWith90, "LosingWith90");
            writer.Write(WithReverseTransaction, "WithReverseTransaction");
            // The array is stored as a length followed by the bytes. A null array writes length 0,
            // and DeserializeChild reads the length first to know how many bytes to take.
            writer.Write(AccountSettings?.Length ?? 0, "AccountSettingsLength");
            writer.WriteBytes(AccountSettings, "AccountSettings");
            writer.Write(EmptyPeriodId, "EmptyPeriodId");
            // The enum is stored as its int value and cast back on reading.
            writer.Write((int) PrognoseBudgetsArt, "PrognoseBudgetsArt");

            base.SerializeChild(writer);
        }

        protected override void DeserializeChild(BStreamReader reader, int parentVersionToCheck)
        {
            if (reader == null)
            {
                throw new ValueNullException("reader");
            }

            KontoIds = reader.ReadString("KontoIds");
            KontengruppenIds = reader.ReadString("KontengruppenIds");

            // Trace for a version 2 stream: the ids, MomentId, both decimals, the flag, Date and
            // the account-settings bytes are read, while EmptyPeriodId stays -1 and
            // PrognoseBudgetsArt stays Alle. A version 1 stream also leaves AccountSettings
            // unread.
            if (CurrentVersion < 3)
            {
                MomentId = reader.ReadInt32("MomentId");
            }

            LosingWith45 = reader.ReadDecimal("LosingWith45");
            LosingWith90 = reader.ReadDecimal("LosingWith90");
            WithReverseTransaction = reader.ReadBoolean("WithReverseTransaction");
            if (CurrentVersion < 3)
            {
                Date = reader.ReadDateTime("Date");
            }

            if (CurrentVersion > 1)
            {
                int length = reader.ReadInt32("AccountSettingsLength");
                AccountSettings = reader.ReadBytes(length, "AccountSettings");
            }

            if (CurrentVersion > 2)
            {
                EmptyPeriodId = reader.ReadInt32("EmptyPeriodId");

            }

            if (CurrentVersion > 4)
            {
                PrognoseBudgetsArt = (PrognoseBudgetsArt)reader.ReadInt32("PrognoseBudgetsArt");
            }

            base.DeserializeChild(reader, parentVersionToCheck);
        }

        /// <summary>
        /// Puts MomentId and Date back to their constructor values, clearing what a pre-version-3
        /// stream may have loaded.
        /// </summary>
        public void ResetOldValues()
        {
            MomentId = -1;
            Date = DateTime.MinValue;
        }
    }
}
