/*
 * Reads workbooks through ExcelDataReader. Sheets lists a workbook's sheet names, and Table loads
 * one sheet as a DataTable whose column names come from its first row. Each call opens the file
 * again with FileShare.ReadWrite, so a workbook that another program holds open can still be read,
 * and the stream is closed before the method returns.
 */
using ExcelDataReader;
using SharpCrossSection.Services;
using System.Collections.Generic;
using System.Data;
using System.IO;


namespace SharpCrossSection.Managers
{
    public class ExcelReaderFactoryManager : IExcelService
    {
        public IEnumerable<string> Sheets(string fileName)
        {
            List<string> sheets = new List<string>();
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var reader = ExcelReaderFactory.CreateReader(stream))
                {

                    // The plain AsDataSet call loads every sheet's cells just to read the table
                    // names, so the cost grows with the size of the workbook.
                    DataSet result = reader.AsDataSet();


                    for (int i = 0; i < result.Tables.Count; i++)
                    {
                        sheets.Add(result.Tables[i].TableName);
                    }
                }
            }
            return sheets;
        }

        public DataTable Table(string fileName, string tableName)
        {
            DataTable tableCollection;

            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var reader = ExcelReaderFactory.CreateReader(stream))
                {

                    // Header cells become column names, and blank ones get generated names with
                    // the Column prefix; every sheet, row and column passes the filters.
                    DataSet result = reader.AsDataSet(new ExcelDataSetConfiguration()
                    {
                        UseColumnDataType = true,
                        FilterSheet = (tableReader, sheetIndex) => true,
                        ConfigureDataTable = (tableReader) => new ExcelDataTableConfiguration()
                        {
                            EmptyColumnNamePrefix = "Column",
                            UseHeaderRow = true,
                            FilterRow = (rowReader) => true,
                            FilterColumn = (rowReader, columnIndex) => true
                        }
                    });

                    // The DataTableCollection string indexer returns null when no sheet has that
                    // name, so callers get null rather than an exception.
                    tableCollection = result.Tables[tableName];
                }
            }
            return tableCollection;
        }
    }
}
