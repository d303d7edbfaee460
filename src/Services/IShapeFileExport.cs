using SharpCrossSection.Models;
using SharpCrossSection.Objects;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SharpCrossSection.Services
{
	/// <summary>
	/// The three Save overloads write a shapefile from a grid, a vtDEM list or drawing objects;
	/// ReadFromShapeFilePoint reads one back into a DataTable.
	/// </summary>
	public interface IShapeFileExport
	{
		/// <summary>
		/// Export to ShapeFile
		/// with Datagridview source
		/// </summary>
		/// <param name="FileName"></param>
		/// <param name="viewer"></param>
		/// <param name="Easting"></param>
		/// <param name="Northing"></param>
		void Save(string FileName, DataGridView viewer, string Easting, string Northing);

		/// <summary>
		/// Export to ShapeFile
		/// with Objects List DEM from CrossSection
		/// </summary>
		/// <param name="FileName"></param>
		/// <param name="_dems"></param>
		void Save(string FileName, List<vtDEM> _dems);

		/// <summary>
		/// Export to Shapefile
		/// with Objects List from CrossSection
		/// </summary>
		/// <param name="FileName"></param>
		/// <param name="objs"></param>
		void Save(string FileName, List<DrawingObject> objs);

		/// <summary>
		/// Read ShapeFile
		/// </summary>
		/// <param name="FileName"></param>
		/// <returns></returns>
		DataTable ReadFromShapeFilePoint(string FileName);
	}
}
