/*
 * Builds a DataTable schema from a measurement: an integer ID column, a local DateTime column,
 * then a value column and a difference column per channel. Column names pack unit, channel name,
 * role and precision between dollar signs, while captions carry the readable label and unit. The
 * logger is created before the columns because name clashes are logged while they are built.
 */
using System;
using System.Data;
using log4net;
using SydaTia;

namespace TeldaNor
{
    public class AlarmTable : DataTable
    {
        #region constructors

        public AlarmTable(IMeasurement measurement)
            : base()
        {
            Logger = LogManager.GetLogger(GetType().FullName);
            GenerateDataTable(measurement);
        }

        #endregion constructors

        #region Other

        protected ILog Logger;

        private void GenerateDataTable(IMeasurement measurement)
        {
            // columns: ID, Datum, Uhrzeit
            DataColumn idColumn = new DataColumn("ID", System.Type.GetType("System.Int32"));
            Columns.Add(idColumn);
            DataColumn dateColumn = new DataColumn(Localize.GetText("DateTime"), System.Type.GetType("System.DateTime"));
            // Local mode stores and serializes this column's values as local time.
            dateColumn.DateTimeMode = DataSetDateTime.Local;
            Columns.Add(dateColumn);

            // columns: Channel measurand. Names, columns for localization
            string valueColumn = Localize.GetText("Value");
            string diffColumn = Localize.GetText("Diff");
            for (int i = 0; i < measurement.NumberOfChannels; i++)
            {
                IChannel channel = measurement.GetChannel(i);
                string keyName = channel.Name;
                try
                {
                    DataColumn value = new DataColumn();
                    // For unit text U, channel T1 and precision 2 this yields U$T1(Value)$2, and
                    // the diff column below gets U$T1(Diff)$2.
                    string[] name = { channel.Unit.ToString(), "$", keyName, "(Value)$", "" + channel.Precision };
                    value.Caption = String.Format("{0}[{1}]", keyName, channel.Unit.ToString());
                    value.DataType = channel.Type;
                    value.ColumnName = String.Concat(name);
                    Columns.Add(value);

                    DataColumn diff = new DataColumn();
                    diff.Caption = String.Format("{0}[{1}]", diffColumn, channel.Unit.ToString());
                    diff.DataType = channel.Type;
                    diff.ColumnName = channel.Unit.ToString() + "$" + keyName + "(Diff)$" + channel.Precision;
                    Columns.Add(diff);
                }
                catch (DuplicateNameException e)
                {
                    // A clash on the value column skips that channel's diff column, and a clash on
                    // the diff column keeps the value column already added; either way the loop
                    // goes on with the next channel.
                    Logger.Error("two columns have the same name: " + keyName);
                    Logger.Error(Format.Exception(e));
                }
            }
        }

        /// <summary>
        /// Channel values start at index 1 and index 0 gets the time of the row's last channel
        /// measurand; with no channels m stays null and no row is added.
        /// </summary>
        private void InsertRow(IMeasurement measurement)
        {
            for (int row = 0; row < measurement.NumberOfRows; row++)
            {
                object[] rowValues = new object[measurement.NumberOfChannels + 1];
                IMeasurand m = null;
                for (int channel = 0; channel < measurement.NumberOfChannels; channel++)
                {
                    m = measurement.GetMeasurand(row, channel);
                    rowValues[channel + 1] = m.Value;
                }
                if (m != null)
                {
                    rowValues[0] = m.Time;
                    Rows.Add(rowValues);
                }
            }
        }

        #endregion Other
    }
}
