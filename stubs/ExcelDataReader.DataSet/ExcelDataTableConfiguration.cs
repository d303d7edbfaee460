// Small stand-in for the ExcelDataReader.DataSet package, written for SharpCrossSection.
using System;

namespace ExcelDataReader
{
    /// <summary>
    /// Options for turning one sheet into a <see cref="System.Data.DataTable"/>.
    /// </summary>
    public class ExcelDataTableConfiguration
    {
        /// <summary>
        /// Prefix of generated column names; the column index is appended to it.
        /// </summary>
        public string EmptyColumnNamePrefix { get; set; } = "Column";

        /// <summary>
        /// When true, the first row (that passes <see cref="FilterRow"/>) gives the column names.
        /// </summary>
        public bool UseHeaderRow { get; set; } = false;

        /// <summary>
        /// Called with the reader on each row; false skips the row.
        /// </summary>
        public Func<IExcelDataReader, bool> FilterRow { get; set; }

        /// <summary>
        /// Called with the reader and a column index; false leaves the column out.
        /// </summary>
        public Func<IExcelDataReader, int, bool> FilterColumn { get; set; }
    }
}
