/*
 * Turns a measurement into a DataTable: after refreshing the source when it supports that, it adds
 * ID and localized DateTime columns, one column per channel, then one row per measurement row.
 * Channel names are made unique against a list seeded with the two fixed column names. The
 * dispatcher is pumped after the columns and after the rows so the UI can process pending work
 * during the load.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows;

using SydaTia;
using log4net;

namespace TeldaNor
{
    public class MeasurementTable : DataTable
    {
        #region constructors

        public MeasurementTable(IMeasurement measurement)
            : base()
        {
            Logger = LogManager.GetLogger(GetType().FullName);
            GenerateDataTable(measurement);
        }

        #endregion constructors

        #region Other

        protected ILog Logger;

        /// <summary>
        /// Returns the name unchanged and records it when it is non-empty and unseen; otherwise it
        /// appends the first free (n) counting from 2. With T and T(2) taken, T becomes T(3); an
        /// empty or null name becomes (2), then (3).
        /// </summary>
        private static string MakeUniqueColumnName(string column, System.Collections.Generic.IList<string> list)
        {
            if (!String.IsNullOrEmpty(column) && !list.Contains(column))
            {
                list.Add(column);
                return column;
            }

            int columnCount = 2;
            while (list.Contains(column + "(" + columnCount + ")"))
            {
                columnCount++;
            }

            string tmp = column + "(" + columnCount + ")";
            list.Add(tmp);

            return tmp;
        }


        private void GenerateDataTable(IMeasurement measurement)
        {
            IRefreshable refreshable = measurement as IRefreshable;
            if(refreshable != null)
            {
                 refreshable.Refresh();
            }
            // columns: ID, Datum, Uhrzeit
            DataColumn idColumn = new DataColumn("ID", System.Type.GetType("System.Int32"));
            Columns.Add(idColumn);
            DataColumn dateColumn = new DataColumn(Localize.GetText("DateTime"), System.Type.GetType("System.DateTime"));
            dateColumn.DateTimeMode = DataSetDateTime.Local;

            Columns.Add(dateColumn);

            // Seeding with ID and the DateTime label gives a channel with either name a suffix, so
            // a channel named ID becomes ID(2).
            System.Collections.Generic.List<string> columnNameList = new System.Collections.Generic.List<string> { "ID", Localize.GetText("DateTime")};
            int numberOfChannels = measurement.NumberOfChannels;
            // columns: Channel measurand. Names
            for (int i = 0; i < numberOfChannels; i++)
            {
                IChannel channel = measurement.GetChannel(i);

                // avoid duplicate column names!!
                var name = MakeUniqueColumnName(channel.Name, columnNameList); 

                try
                {

                    DataColumn column = new DataColumn();
                    column.Caption = name + " [" + channel.Unit.ToString() + "]";
                    column.DataType = channel.Type;
                    // Column names follow unit$name$precision; the list check is case-sensitive
                    // while DataTable compares column names without regard to case, so names
                    // differing only in case can still reach the catch below.
                    column.ColumnName = channel.Unit.ToString() + "$" + name + "$" + channel.Precision;
                    Columns.Add(column);
                }
                catch (DuplicateNameException e)
                {
                    Logger.Error("two columns have the same name: " + name);
                    Logger.Error(Format.Exception(e));
                }
            }

            EventHelper.DoEvents(System.Windows.Application.Current);

            // rows: fill rows
            int numberOfRows = measurement.NumberOfRows;
            MinimumCapacity = numberOfRows; // avoid re-allocation!!
            Trace.WriteLine("Start reading Protocol...");

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            for (int row = 0; row < numberOfRows; row++)
            {
                // Index 0 takes a one-based row number, index 1 the time of the row's last channel
                // measurand, and channel values follow from index 2 in the order the columns were
                // built.
                object[] rowValues = new object[numberOfChannels + 2];
                IMeasurand m = null;
                for (int channel = 0; channel < numberOfChannels; channel++)
                {
                    m = measurement.GetMeasurand(row, channel);
                    rowValues[channel + 2] = m.Value;
                }
                // With zero channels m stays null, so no rows are added even when NumberOfRows is
                // positive.
                if (m != null)
                {
                    rowValues[0] = row + 1;
                    rowValues[1] = m.Time;


                    Rows.Add(rowValues);
                }
            }

            stopWatch.Stop();
            Trace.WriteLine("Finished reading Protocol... Time: " + stopWatch.ElapsedMilliseconds);
            EventHelper.DoEvents(System.Windows.Application.Current);
        }

        #endregion Other
    }
    public static class EventHelper
    {
        private delegate void VoidHandler();
        public static void DoEvents(this Application application)
        {
            // Invoking an empty delegate synchronously at Background priority makes the calling
            // thread's dispatcher first process queued work of higher priority, such as rendering
            // and input.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(
                    System.Windows.Threading.DispatcherPriority.Background,
                    new VoidHandler(delegate { return; }));
        }
    }
}
