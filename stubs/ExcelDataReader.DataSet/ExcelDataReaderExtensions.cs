// Small stand-in for the ExcelDataReader.DataSet package, written for SharpCrossSection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace ExcelDataReader
{
    /// <summary>
    /// Reads a whole workbook into a <see cref="DataSet"/>, one table per sheet.
    /// </summary>
    public static class ExcelDataReaderExtensions
    {
        /// <summary>
        /// Reads every sheet with default options: no header row, typed columns.
        /// </summary>
        public static DataSet AsDataSet(this IExcelDataReader reader)
        {
            return AsDataSet(reader, null);
        }

        /// <summary>
        /// Reads the sheets that pass the configuration's filter, in workbook order,
        /// into tables named after their sheets.
        /// </summary>
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration)
        {
            if (reader == null)
                throw new ArgumentNullException(nameof(reader));
            if (configuration == null)
                configuration = new ExcelDataSetConfiguration();

            var dataSet = new DataSet();
            reader.Reset();
            int sheetIndex = 0;
            do
            {
                if (configuration.FilterSheet == null || configuration.FilterSheet(reader, sheetIndex))
                {
                    ExcelDataTableConfiguration tableConfiguration = configuration.ConfigureDataTable?.Invoke(reader)
                        ?? new ExcelDataTableConfiguration();
                    dataSet.Tables.Add(ReadTable(reader, tableConfiguration, configuration.UseColumnDataType));
                }
                sheetIndex++;
            }
            while (reader.NextResult());

            dataSet.AcceptChanges();
            return dataSet;
        }

        private sealed class ColumnInfo
        {
            public int SourceIndex;
            public string Name;
            public Type ValueType;
            public bool Mixed;
        }

        private static DataTable ReadTable(IExcelDataReader reader, ExcelDataTableConfiguration configuration, bool useColumnDataType)
        {
            string prefix = configuration.EmptyColumnNamePrefix ?? string.Empty;
            var columns = new List<ColumnInfo>();
            var rows = new List<object[]>();
            // Number of source columns already looked at (kept or dropped).
            int seenColumns = 0;
            bool headerPending = configuration.UseHeaderRow;

            while (reader.Read())
            {
                if (configuration.FilterRow != null && !configuration.FilterRow(reader))
                    continue;

                // Rows may be wider than the ones before them; new columns get their names here.
                for (; seenColumns < reader.FieldCount; seenColumns++)
                {
                    if (configuration.FilterColumn != null && !configuration.FilterColumn(reader, seenColumns))
                        continue;

                    string name = null;
                    if (headerPending)
                        name = ToName(reader.GetValue(seenColumns));
                    if (string.IsNullOrWhiteSpace(name))
                        name = prefix + seenColumns.ToString(CultureInfo.InvariantCulture);
                    columns.Add(new ColumnInfo { SourceIndex = seenColumns, Name = name });
                }

                if (headerPending)
                {
                    headerPending = false;
                    continue;
                }

                var row = new object[columns.Count];
                for (int c = 0; c < columns.Count; c++)
                {
                    ColumnInfo column = columns[c];
                    object value = column.SourceIndex < reader.FieldCount ? reader.GetValue(column.SourceIndex) : null;
                    if (value == DBNull.Value)
                        value = null;
                    row[c] = value;
                    if (value == null)
                        continue;
                    if (column.ValueType == null)
                        column.ValueType = value.GetType();
                    else if (column.ValueType != value.GetType())
                        column.Mixed = true;
                }
                // A row that passes the filter is kept here even when all of its cells are empty,
                // so empty rows at the end of a sheet become empty table rows;
                // ExcelDataReader.DataSet instead drops trailing empty rows.
                rows.Add(row);
            }

            var table = new DataTable(reader.Name);
            foreach (ColumnInfo column in columns)
            {
                Type type = useColumnDataType && column.ValueType != null && !column.Mixed
                    ? column.ValueType
                    : typeof(object);
                table.Columns.Add(UniqueName(table, column.Name), type);
            }

            table.BeginLoadData();
            foreach (object[] values in rows)
            {
                DataRow dataRow = table.NewRow();
                for (int c = 0; c < values.Length; c++)
                    dataRow[c] = values[c] ?? DBNull.Value;
                table.Rows.Add(dataRow);
            }
            table.EndLoadData();
            return table;
        }

        private static string ToName(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string UniqueName(DataTable table, string name)
        {
            if (!table.Columns.Contains(name))
                return name;
            int suffix = 1;
            while (table.Columns.Contains(name + "_" + suffix.ToString(CultureInfo.InvariantCulture)))
                suffix++;
            return name + "_" + suffix.ToString(CultureInfo.InvariantCulture);
        }
    }
}
