using SharpCrossSection.Helpers;
using SharpCrossSection.Options;
using SharpCrossSection.Services;
using System;
using System.Data;
using System.Windows.Forms;

namespace SharpCrossSection.Data
{
    /// <summary>
    /// Providing Data and Table
    /// </summary>
    public class Data : IData
    {
        /// <summary>
        /// Each Provider call replaces this table with the one it reads.
        /// </summary>
        DataTable dt = new DataTable();

        /// <summary>
        /// generic value
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// hole id
        /// </summary>
        public string HoleID { get; set; }
        /// <summary>
        /// easting
        /// </summary>
        public string Easting { get; set; }
        /// <summary>
        /// northing
        /// </summary>
        public string Northing { get; set; }
        /// <summary>
        /// elevation
        /// </summary>
        public string Elevation { get; set; }
        /// <summary>
        /// lastEasting
        /// </summary>
        public string LastEasting { get; set; }
        /// <summary>
        /// lastNorthing
        /// </summary>
        public string LastNorthing { get; set; }
        /// <summary>
        /// lastElevation
        /// </summary>
        public string LastElevation { get; set; }
        /// <summary>
        /// Data from file
        /// </summary>
        public DataTable DataSource { get { return dt; } set { dt = value; } }

        public DataTable Provider(string excelFileName, string sheetName)
        {
            // Reads the sheet through the Excel service; an unknown sheet name gives null.
            this.dt = CompositionRoot.Resolve<IExcelService>().Table(excelFileName, sheetName);
            return this.dt;
        }

        public DataTable Provider(DataGridView viewer)
        {
            this.dt = new DataTable();
            foreach (DataGridViewColumn col in viewer.Columns)
            {
                // Columns are named by header text, so two grid columns with the same header throw
                // DuplicateNameException.
                this.dt.Columns.Add(col.HeaderText, col.ValueType);
            }

            foreach (DataGridViewRow row in viewer.Rows)
            {
                // Appends a blank row, then fills it by column index. The grid's empty new-row
                // placeholder, shown while AllowUserToAddRows is on, is not data and is skipped.
                if (row.IsNewRow) continue;
                this.dt.Rows.Add();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    this.dt.Rows[this.dt.Rows.Count - 1][cell.ColumnIndex] = cell.Value;
                }
            }

            return this.dt;
        }
    }
}
