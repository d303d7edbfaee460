/*
 * Writes and reads ESRI shapefiles through the ArcShapeFile library. Grid rows become a point
 * layer, DEM triangles become a polygon layer with an Elevation field, and drawn polygons become a
 * PolygonZ layer. A point shapefile can also be loaded back into a DataTable. Each writer opens
 * the file, adds field definitions, and then, for each feature, adds vertices and sets field
 * values before calling WriteShape. That call writes one record together with the vertices and
 * values gathered since the previous record. The two Save overloads that take a file name and a
 * grid or DEM list also write a WGS 1984 geographic .prj beside the .shp.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ArcShapeFile;
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;
using SharpCrossSection.Objects;
using SharpCrossSection.Services;
using DataColumn = System.Data.DataColumn;

namespace SharpCrossSection.Managers
{
    public class ShapeFileExport : IShapeFileExport
    {
        #region Constructor
        public ShapeFileExport()
        {
        } 
        #endregion

        /// <summary>
        /// Maps a .NET type name to a shapefile field type. Strings get width 50; Single and Double
        /// become Numeric with width 14 and 7 decimals. Any other type name leaves addField's type
        /// and size unchanged.
        /// </summary>
        void FindTypeFromDataTable(string FieldType, Field addField)
        {
            switch (FieldType)
            {
                case "System.Int32":
                case "System.Int16":
                    addField.Type = eFieldType.Integer;
                    break;
                case "System.String":
                    addField.Type = eFieldType.String;
                    addField.Size = 50;
                    break;
                case "System.Single":
                case "System.Double":
                    addField.Type = eFieldType.Numeric;
                    addField.Decimal = 7;
                    addField.Size = 14;
                    break;
                case "System.DateTime":
                    addField.Type = eFieldType.Date;
                    break;
            }
        }

        /// <summary>
        /// Reverse mapping used when reading: Numeric comes back as float, and Integer as int. Any
        /// type not listed, including Double and Float, falls back to string.
        /// </summary>
        System.Type FindTypeFromShapeFile(eFieldType type)
        {
            switch (type)
            {
                case eFieldType.Integer:
                    return typeof(int);
                case eFieldType.String:
                    return typeof(string);
                case eFieldType.Numeric:
                    return typeof(float);
                case eFieldType.Date:
                    return typeof(System.DateTime);
                default:
                    return typeof(string);
            }
        }

        public void Save(string FileName,System.Windows.Forms.DataGridView viewer,string Easting, string Northing)
        {
            // The extension is replaced, so "out.txt" gives "out.shp" and "out.prj" in the same
            // folder.
            var name = Path.GetFileNameWithoutExtension(FileName) ;
            var mysFile = Path.Combine(Path.GetDirectoryName(FileName), name + ".shp");
            var mysPrjFile = Path.Combine(Path.GetDirectoryName(FileName), name + ".prj");
            using (ShapeFile mshpFile = new ShapeFile())
            {
                mshpFile.Open(mysFile, eShapeType.Point);
                foreach (System.Windows.Forms.DataGridViewColumn col in viewer.Columns)
                {
                    Field myField = new Field();
                    // Each grid column becomes a field typed from the column's ValueType and named
                    // after the column.
                    FindTypeFromDataTable(col.ValueType.FullName, myField);
                    myField.Name = col.Name;
                    mshpFile.Fields.Add(myField);
                    mshpFile.WriteFieldDefs();
                }
                foreach (System.Windows.Forms.DataGridViewRow row in viewer.Rows)
                {

                    // Rows whose "id" cell is empty are not exported, so a grid without an "id"
                    // column cannot be saved this way.
                    if (string.IsNullOrEmpty(System.Convert.ToString(row.Cells["id"].Value)))
                    {
                        continue;
                    }
                    // A point is written only when both the Easting and Northing cells hold
                    // numeric text; other rows are skipped entirely, attributes included.
                    if (row.Cells[Easting].Value != null && row.Cells[Northing].Value != null && Numericfunctions.IsNumeric(System.Convert.ToString(row.Cells[Easting].Value)) && Numericfunctions.IsNumeric(System.Convert.ToString(row.Cells[Northing].Value)))
                    {                 
                        // The vertex is passed as text, for example Easting 512.3 and Northing
                        // 4010.7 give "POINT (512.3 4010.7)".
                        var vertice = string.Format("POINT ({0} {1})", row.Cells[Easting].Value, row.Cells[Northing].Value);
                        mshpFile.Vertices.Add(vertice); foreach (System.Windows.Forms.DataGridViewColumn col in viewer.Columns)
                        { 
                        object val = row.Cells[col.Name].Value;
                           // Null or empty cells are left unset for this record.
                           if(val!=null && !string.IsNullOrEmpty(val.ToString()))
                            {
                                // Fields are looked up by at most the first 10 characters of the
                                // column name, the dBase limit on field name length.
                                string colName = col.Name.Length > 10 ? col.Name.Substring(0, 10) :col.Name;
                                // For Numeric or Float fields, text containing a point or comma is
                                // parsed and rounded to 5 decimals, for example "3.1415926"
                                // becomes 3.14159.
                                if ((mshpFile.Fields[colName].Type == eFieldType.Numeric || mshpFile.Fields[colName].Type == eFieldType.Float)&&(val.ToString().IndexOf(".")>-1 || val.ToString().IndexOf(",")>-1)) 
                                    val =  System.Math.Round(double.Parse(val.ToString()),5);
                           
                                mshpFile.Fields[colName].Value = val; 
                            }
                       

                        }
                        mshpFile.WriteShape(); 
                    }
                }
            }

            // The projection file is written after the shapefile has been closed.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(mysPrjFile))
            {
                sw.Write("GEOGCS[\"GCS_WGS_1984\",\n" +
                       "DATUM[\"D_WGS_1984\",\n" +
                       "SPHEROID[\"WGS_1984\", 6378137.0, 298.257223563]],\n" +
                       "PRIMEM[\"Greenwich\", 0.0],\n" +
                       "UNIT[\"Degree\", 0.0174532925199433]]");
            }
        }

        /// <summary>
        /// Writes each DEM triangle as one polygon from its three corners, with its elevation as an
        /// attribute.
        /// </summary>
        public void Save(string FileName, List<vtDEM> _dems)
        {
            var name = Path.GetFileNameWithoutExtension(FileName);
            var mysFile = Path.Combine(Path.GetDirectoryName(FileName), name + ".shp");
            var mysPrjFile = Path.Combine(Path.GetDirectoryName(FileName), name + ".prj"); 
            using (ShapeFile mshpFile = new ShapeFile())
            {
                mshpFile.Open(mysFile, eShapeType.Polygon);
                Field myField = new Field();
                myField.Type = eFieldType.Double;
                myField.Name = "Elevation"; 
                 mshpFile.Fields.Add(myField);
                mshpFile.WriteFieldDefs();
                foreach (vtDEM dm in _dems)
                {
                    // Each Y is passed through Numericfunctions.Inverse before it is stored, while
                    // X is stored as is.
                    mshpFile.Vertices.Add(dm.p1.X, SharpCrossSection.Helpers.Numericfunctions.Inverse(dm.p1.Y));
                    mshpFile.Vertices.Add(dm.p2.X, SharpCrossSection.Helpers.Numericfunctions.Inverse(dm.p2.Y));
                    mshpFile.Vertices.Add(dm.p3.X, SharpCrossSection.Helpers.Numericfunctions.Inverse(dm.p3.Y));
                    mshpFile.Fields["Elevation"].Value = dm.Elevation;
                    mshpFile.WriteShape(); 

                }
            }
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(mysPrjFile))
            {
                sw.Write("GEOGCS[\"GCS_WGS_1984\",\n" +
                       "DATUM[\"D_WGS_1984\",\n" +
                       "SPHEROID[\"WGS_1984\", 6378137.0, 298.257223563]],\n" +
                       "PRIMEM[\"Greenwich\", 0.0],\n" +
                       "UNIT[\"Degree\", 0.0174532925199433]]");
            }
        }

        /// <summary>
        /// Builds a table with one column per shapefile field, plus XCoordinate and YCoordinate
        /// columns.
        /// </summary>
        public DataTable ReadFromShapeFilePoint(string FileName)
        {
            DataTable dtt = new DataTable();

            using (ShapeFile file = new ShapeFile())
            {
                file.Open(FileName, true);
                foreach (Field field in file.Fields)
                { 
                    dtt.Columns.Add(field.Name, FindTypeFromShapeFile(field.Type));
                }
                dtt.Columns.Add("XCoordinate", typeof(double));
                dtt.Columns.Add("YCoordinate", typeof(double));
             
                // Each vertex of every record becomes its own row, carrying that record's
                // attribute values, so a record with several vertices yields several rows.
                for (int i = 0; i < file.RecordCount; i++ )
                {
                    file.MoveTo(i);
                    foreach (Vertice vc in file.Vertices)
                    {
                        DataRow row = dtt.NewRow();
                        foreach (Field field in file.Fields)
                        {
                            row[field.Name] = file.Fields[field.Name].Value;
                        }
                        row["XCoordinate"] = vc.X_Cord;
                        row["YCoordinate"] = vc.Y_Cord; 
                        dtt.Rows.Add(row);


                      

                    }

                }
            }
            return dtt;

        }

         

        /// <summary>
        /// Writes only DrawPolygon objects to FileName exactly as given. No extension is changed
        /// and no .prj file is written.
        /// </summary>
        public void Save(string FileName, List<DrawingObject> objs)
        {
                  
            using (ShapeFile file = new ShapeFile())
            {

                file.Open(FileName, eShapeType.PolygonZ);

                file.Fields.Add("TextField", eFieldType.String);
                file.WriteFieldDefs();
                int l = 1;
                foreach (DrawingObject d in objs)
                {
                    if (d is DrawPolygon)
                    {
                        // Polygons with two points or fewer are skipped and do not consume a
                        // number.
                        if (d.Points.Count() > 2)
                        {
                            foreach (MouseInfo i in d.Points)
                            {
                                // Each point adds its coordinate together with its own z value.
                                file.Vertices.Add(i._coordinate.X, i._coordinate.Y, null, i._z);
                            }
                            // TextField holds the polygon's number: 1, 2, 3 ...
                            file.Fields["TextField"].Value = l.ToString();
                            file.WriteShape();
                            // The counter advances only after a shape is written, so the numbers
                            // stay consecutive even when objects are skipped.
                            l++;

                        }
                    }
                }
            }
        }

 

    }
}
