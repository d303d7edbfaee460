// Small stand-in for the ExcelDataReader.DataSet package, written for SharpCrossSection.
using System;

namespace ExcelDataReader
{
    /// <summary>
    /// Options for <see cref="ExcelDataReaderExtensions.AsDataSet(IExcelDataReader, ExcelDataSetConfiguration)"/>.
    /// </summary>
    public class ExcelDataSetConfiguration
    {
        /// <summary>
        /// When true, a column whose non-null cells all share one type gets that type;
        /// otherwise every column is typed object.
        /// </summary>
        public bool UseColumnDataType { get; set; } = true;

        /// <summary>
        /// Called with the reader on each sheet and the sheet's index; false skips the sheet.
        /// </summary>
        public Func<IExcelDataReader, int, bool> FilterSheet { get; set; }

        /// <summary>
        /// Called with the reader on each sheet to get that sheet's table options.
        /// </summary>
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }
}
