using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SharpCrossSection.Data
{
    public interface IData
    {
        /// <summary>
        /// generic Table name
        /// </summary>
        string TableName { get; set; }
        /// <summary>
        /// hole id
        /// </summary>
        string HoleID { get; set; }
        /// <summary>
        /// easting
        /// </summary>
        string Easting { get; set; }
        /// <summary>
        /// northing
        /// </summary>
        string Northing { get; set; }
        /// <summary>
        /// elevation
        /// </summary>
        string Elevation { get; set; }
        /// <summary>
        /// lastEasting
        /// </summary>
        string LastEasting { get; set; }
        /// <summary>
        /// lastNorthing
        /// </summary>
        string LastNorthing { get; set; }
        /// <summary>
        /// lastElevation
        /// </summary>
        string LastElevation { get; set; }

        /// <summary>
        /// Reads the named sheet of the workbook into DataSource and returns it.
        /// </summary>
        [Description("Get Data from Excel File")]
        DataTable Provider(string excelFileName, string sheetName);

        /// <summary>
        /// Despite the description, this overload copies the grid's columns and rows, with no file
        /// involved.
        /// </summary>
        [Description("Get Data from Excel File")]
        DataTable Provider(DataGridView viewer);

        /// <summary>
        /// Data from file
        /// </summary>
        DataTable DataSource { set; get; }

    }
}
