/*
 * Lists a workbook's sheet names and reads one named sheet into a DataTable.
 */
using System.Collections.Generic;
using System.Data;

namespace SharpCrossSection.Services
{
    public interface IExcelService
    {
        IEnumerable<string> Sheets(string fileName);
        DataTable Table(string fileName, string tableName);
    }
}
