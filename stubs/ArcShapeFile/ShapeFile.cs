// Small stand-in for the "ArcShapeFile" library, written for SharpCrossSection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;

namespace ArcShapeFile
{
    /// <summary>Shape types a new shapefile can hold.</summary>
    public enum eShapeType
    {
        Point,
        Polygon,
        PolygonZ
    }

    /// <summary>
    /// Reads or writes one shapefile (.shp, .shx and .dbf); the file format itself is handled by
    /// NetTopologySuite.IO.Esri.Shapefile.
    /// </summary>
    /// <remarks>
    /// Opening an existing file reads all of its records into memory and closes the files again.
    /// A new file is kept complete on disk after every <see cref="WriteFieldDefs"/> and
    /// <see cref="WriteShape"/>, so it is usable even if the object is never disposed: a change
    /// to the field list rewrites the whole file set, and a new record is encoded by
    /// NetTopologySuite as a one-record shapefile in memory, then appended to the files on disk
    /// with their headers (length, extent, record count) brought up to date.
    /// </remarks>
    public class ShapeFile : IDisposable
    {
        private static readonly GeometryFactory Factory = new GeometryFactory();

        private readonly List<Record> _records = new List<Record>();
        private readonly List<Part> _parts = new List<Part>();
        private string _path;
        private eShapeType _shapeType;
        private bool _writing;
        private string _writtenLayout;

        public FieldCollection Fields { get; } = new FieldCollection();

        /// <summary>The current record's vertices, or the pending vertices of a new record.</summary>
        public VerticeCollection Vertices { get; } = new VerticeCollection();

        /// <summary>The rings (or lines, or points) of the current record.</summary>
        public IEnumerable<Part> Parts => _parts;

        public int RecordCount => _records.Count;

        /// <summary>Opens an existing shapefile for reading.</summary>
        public void Open(string path)
        {
            Open(path, true);
        }

        /// <summary>
        /// Opens an existing shapefile for reading. Records are only read, so
        /// <paramref name="readOnly"/> makes no difference.
        /// </summary>
        public void Open(string path, bool readOnly)
        {
            Reset();
            _path = ShpPath(path);
            var options = new ShapefileReaderOptions { GeometryBuilderMode = GeometryBuilderMode.IgnoreInvalidShapes };
            using (ShapefileReader reader = Shapefile.OpenRead(_path, options))
            {
                foreach (DbfField dbfField in reader.Fields)
                {
                    Fields.Add(FromDbfField(dbfField));
                }
                while (reader.Read())
                {
                    var record = new Record { Geometry = reader.Geometry };
                    for (int i = 0; i < Fields.Count; i++)
                    {
                        record.Values[Fields[i]] = FromDbfValue(Fields[i].Type, reader.Fields[i].Value);
                    }
                    _records.Add(record);
                }
            }
        }

        /// <summary>
        /// Creates a new, empty shapefile of the given type, replacing any shapefile (including
        /// its .cpg and .prj) already at that path.
        /// </summary>
        public void Open(string path, eShapeType type)
        {
            Reset();
            _path = ShpPath(path);
            _shapeType = type;
            _writing = true;
            foreach (string extension in new[] { ".shp", ".shx", ".dbf", ".cpg", ".prj" })
            {
                File.Delete(Path.ChangeExtension(_path, extension));
            }
            Save();
        }

        /// <summary>Makes record <paramref name="index"/> (0-based) the current record.</summary>
        public void MoveTo(int index)
        {
            if (_writing)
            {
                throw new InvalidOperationException("MoveTo needs a shapefile opened for reading.");
            }
            if (index < 0 || index >= _records.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            Record record = _records[index];
            Vertices.Clear();
            _parts.Clear();
            if (record.Geometry != null)
            {
                AddVertices(record.Geometry);
            }
            foreach (Field field in Fields)
            {
                object value;
                record.Values.TryGetValue(field, out value);
                field.Value = value;
            }
        }

        /// <summary>Writes the field list to the new file.</summary>
        public void WriteFieldDefs()
        {
            RequireWriting();
            Save();
        }

        /// <summary>
        /// Writes the pending vertices and the current field values as a new record, then clears
        /// the pending vertices and the field values.
        /// </summary>
        public void WriteShape()
        {
            RequireWriting();
            var record = new Record { Geometry = BuildGeometry() };
            // The values go with this record; the next record starts with none.
            foreach (Field field in Fields)
            {
                record.Values[field] = field.Value;
                field.Value = null;
            }
            _records.Add(record);
            Vertices.Clear();
            if (FieldLayout() == _writtenLayout)
            {
                Append(record);
            }
            else
            {
                Save();
            }
        }

        /// <summary>Forgets the records; everything written is already on disk.</summary>
        public void Dispose()
        {
            Reset();
        }

        private void Reset()
        {
            _records.Clear();
            _parts.Clear();
            Vertices.Clear();
            Fields.Clear();
            _path = null;
            _writing = false;
            _writtenLayout = null;
        }

        private void RequireWriting()
        {
            if (!_writing)
            {
                throw new InvalidOperationException("The shapefile was not created for writing with Open(path, eShapeType).");
            }
        }

        private static string ShpPath(string path)
        {
            return Path.ChangeExtension(Path.GetFullPath(path), ".shp");
        }

        /// <summary>Rewrites the .shp, .shx and .dbf (and .cpg) with every record so far.</summary>
        private void Save()
        {
            using (ShapefileWriter writer = Shapefile.OpenWrite(_path, WriterOptions()))
            {
                WriteRecords(writer, _records);
            }
            _writtenLayout = FieldLayout();
        }

        /// <summary>
        /// Adds one record to the files on disk. NetTopologySuite encodes it as a one-record
        /// shapefile in memory; its record bytes are appended and the headers updated.
        /// </summary>
        private void Append(Record record)
        {
            byte[] one;
            byte[] oneDbf;
            using (var shp = new MemoryStream())
            using (var shx = new MemoryStream())
            using (var dbf = new MemoryStream())
            {
                using (ShapefileWriter writer = Shapefile.OpenWrite(shp, shx, dbf, null, WriterOptions()))
                {
                    WriteRecords(writer, new[] { record });
                }
                one = shp.ToArray();
                oneDbf = dbf.ToArray();
            }

            int recordNumber = _records.Count;
            byte[] shpRecord = new byte[one.Length - ShpHeaderLength];
            Array.Copy(one, ShpHeaderLength, shpRecord, 0, shpRecord.Length);
            WriteInt32BigEndian(shpRecord, 0, recordNumber);

            using (var shpFile = new FileStream(_path, FileMode.Open, FileAccess.ReadWrite))
            using (var shxFile = new FileStream(Path.ChangeExtension(_path, ".shx"), FileMode.Open, FileAccess.ReadWrite))
            using (var dbfFile = new FileStream(Path.ChangeExtension(_path, ".dbf"), FileMode.Open, FileAccess.ReadWrite))
            {
                // .shp: the record goes at the end; the header gets the new length and extent.
                byte[] header = new byte[ShpHeaderLength];
                ReadFully(shpFile, header);
                long offset = shpFile.Length;
                shpFile.Seek(0, SeekOrigin.End);
                shpFile.Write(shpRecord, 0, shpRecord.Length);
                MergeExtent(header, one, recordNumber == 1);
                WriteInt32BigEndian(header, 24, (int)(shpFile.Length / 2));
                shpFile.Seek(0, SeekOrigin.Begin);
                shpFile.Write(header, 0, header.Length);

                // .shx: one entry (offset and content length, in 16-bit words) per record.
                var entry = new byte[8];
                WriteInt32BigEndian(entry, 0, (int)(offset / 2));
                Array.Copy(shpRecord, 4, entry, 4, 4);
                shxFile.Seek(0, SeekOrigin.End);
                shxFile.Write(entry, 0, entry.Length);
                WriteInt32BigEndian(header, 24, (int)(shxFile.Length / 2));
                shxFile.Seek(0, SeekOrigin.Begin);
                shxFile.Write(header, 0, header.Length);

                // .dbf: the record replaces the end-of-file mark, which follows it again; the
                // header holds the record count.
                int dbfHeaderLength = BitConverter.ToUInt16(oneDbf, 8);
                int dbfRecordLength = BitConverter.ToUInt16(oneDbf, 10);
                long end = dbfFile.Length;
                dbfFile.Seek(-1, SeekOrigin.End);
                if (dbfFile.ReadByte() == DbfEndOfFile)
                {
                    end--;
                }
                dbfFile.Seek(end, SeekOrigin.Begin);
                dbfFile.Write(oneDbf, dbfHeaderLength, dbfRecordLength);
                dbfFile.WriteByte(DbfEndOfFile);
                dbfFile.Seek(4, SeekOrigin.Begin);
                byte[] count = BitConverter.GetBytes(recordNumber);
                dbfFile.Write(count, 0, count.Length);
            }
        }

        private const int ShpHeaderLength = 100;
        private const byte DbfEndOfFile = 0x1A;

        private ShapefileWriterOptions WriterOptions()
        {
            return new ShapefileWriterOptions(ToNtsShapeType(_shapeType), Fields.Select(ToDbfField).ToArray());
        }

        private void WriteRecords(ShapefileWriter writer, IEnumerable<Record> records)
        {
            foreach (Record record in records)
            {
                writer.Geometry = record.Geometry;
                for (int i = 0; i < Fields.Count; i++)
                {
                    object value;
                    record.Values.TryGetValue(Fields[i], out value);
                    writer.Fields[i].Value = ToDbfValue(Fields[i], value);
                }
                writer.Write();
            }
        }

        /// <summary>Identifies the field list as written to the .dbf header.</summary>
        private string FieldLayout()
        {
            return string.Join("|", Fields.Select(f => FieldCollection.StoredName(f.Name) + ":" + f.Type + ":" + f.Size + ":" + f.Decimal));
        }

        /// <summary>
        /// Widens the extent (Xmin, Ymin, Xmax, Ymax, Zmin, Zmax, Mmin, Mmax at bytes 36 to 99) of
        /// <paramref name="header"/> to take in that of <paramref name="added"/>.
        /// </summary>
        private static void MergeExtent(byte[] header, byte[] added, bool first)
        {
            bool[] isMin = { true, true, false, false, true, false, true, false };
            for (int i = 0; i < isMin.Length; i++)
            {
                int at = 36 + 8 * i;
                double a = BitConverter.ToDouble(header, at);
                double b = BitConverter.ToDouble(added, at);
                double merged = first || double.IsNaN(a) ? b
                    : double.IsNaN(b) ? a
                    : isMin[i] ? Math.Min(a, b) : Math.Max(a, b);
                Array.Copy(BitConverter.GetBytes(merged), 0, header, at, 8);
            }
        }

        private static void WriteInt32BigEndian(byte[] buffer, int at, int value)
        {
            buffer[at] = (byte)(value >> 24);
            buffer[at + 1] = (byte)(value >> 16);
            buffer[at + 2] = (byte)(value >> 8);
            buffer[at + 3] = (byte)value;
        }

        private static void ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                {
                    throw new EndOfStreamException("The shapefile on disk is shorter than its header.");
                }
                read += n;
            }
        }

        private Geometry BuildGeometry()
        {
            if (_shapeType == eShapeType.Point)
            {
                if (Vertices.Count != 1)
                {
                    throw new InvalidOperationException("A point shape needs exactly one vertex, not " + Vertices.Count + ".");
                }
                Vertice v = Vertices[0];
                return Factory.CreatePoint(new Coordinate(v.X_Cord, v.Y_Cord));
            }

            bool withZ = _shapeType == eShapeType.PolygonZ;
            var ring = new List<Coordinate>();
            foreach (Vertice v in Vertices)
            {
                ring.Add(withZ
                    ? new CoordinateZM(v.X_Cord, v.Y_Cord, v.Z ?? 0, v.M ?? double.NaN)
                    : new Coordinate(v.X_Cord, v.Y_Cord));
            }
            // A PolygonZ ring is closed only where its ends also share the elevation.
            if (ring.Count > 0 && !(ring[0].Equals2D(ring[ring.Count - 1]) && (!withZ || ring[0].Z == ring[ring.Count - 1].Z)))
            {
                ring.Add(ring[0].Copy());
            }
            if (ring.Count < 4)
            {
                throw new InvalidOperationException("A polygon needs at least three vertices.");
            }
            return Factory.CreatePolygon(ring.ToArray());
        }

        /// <summary>Adds the coordinates of a geometry read from file, one part per ring or line.</summary>
        private void AddVertices(Geometry geometry)
        {
            if (geometry is Polygon polygon)
            {
                AddPart(polygon.ExteriorRing.Coordinates);
                foreach (LineString hole in polygon.InteriorRings)
                {
                    AddPart(hole.Coordinates);
                }
            }
            else if (geometry is GeometryCollection collection)
            {
                foreach (Geometry member in collection.Geometries)
                {
                    AddVertices(member);
                }
            }
            else
            {
                AddPart(geometry.Coordinates);
            }
        }

        private void AddPart(Coordinate[] coordinates)
        {
            if (coordinates.Length == 0)
            {
                return;
            }
            int begins = Vertices.Count;
            foreach (Coordinate c in coordinates)
            {
                double z = c.Z;
                double m = c.M;
                Vertices.Add(c.X, c.Y, double.IsNaN(m) ? (double?)null : m, double.IsNaN(z) ? (double?)null : z);
            }
            _parts.Add(new Part { Begins = begins, Ends = Vertices.Count - 1 });
        }

        private static ShapeType ToNtsShapeType(eShapeType type)
        {
            switch (type)
            {
                case eShapeType.Point:
                    return ShapeType.Point;
                case eShapeType.Polygon:
                    return ShapeType.Polygon;
                case eShapeType.PolygonZ:
                    return ShapeType.PolygonZM;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }

        private static DbfField ToDbfField(Field field)
        {
            string name = FieldCollection.StoredName(field.Name);
            switch (field.Type)
            {
                case eFieldType.Integer:
                    return new DbfNumericInt32Field(name, field.Size > 0 ? field.Size : 10);
                case eFieldType.Numeric:
                case eFieldType.Double:
                    return new DbfNumericDoubleField(name, NumericSize(field), NumericDecimals(field));
                case eFieldType.Float:
                    return new DbfFloatField(name, NumericSize(field), NumericDecimals(field));
                case eFieldType.Date:
                    return new DbfDateField(name);
                default:
                    return new DbfCharacterField(name, field.Size > 0 ? field.Size : 50);
            }
        }

        private static int NumericSize(Field field)
        {
            return field.Size > 0 ? field.Size : 19;
        }

        private static int NumericDecimals(Field field)
        {
            return field.Size == 0 && field.Decimal == 0 ? 11 : field.Decimal;
        }

        /// <summary>Describes a field read from a .dbf header.</summary>
        private static Field FromDbfField(DbfField dbfField)
        {
            eFieldType type;
            if (dbfField is DbfNumericInt32Field)
            {
                type = eFieldType.Integer;
            }
            else if (dbfField is DbfNumericField)
            {
                // Float, double, decimal and 64-bit integer fields all read as doubles.
                type = eFieldType.Numeric;
            }
            else if (dbfField is DbfDateField)
            {
                type = eFieldType.Date;
            }
            else
            {
                type = eFieldType.String;
            }
            return new Field
            {
                Name = dbfField.Name,
                Type = type,
                Size = dbfField.Length,
                Decimal = dbfField.NumericScale
            };
        }

        private static object FromDbfValue(eFieldType type, object value)
        {
            if (value == null)
            {
                return null;
            }
            switch (type)
            {
                case eFieldType.Integer:
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case eFieldType.Numeric:
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case eFieldType.Date:
                    return (DateTime)value;
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Converts a field value to the .NET type the dBASE field expects.</summary>
        private static object ToDbfValue(Field field, object value)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            if (field.Type != eFieldType.String && value is string text && text.Trim().Length == 0)
            {
                return null;
            }
            switch (field.Type)
            {
                case eFieldType.Integer:
                    return Convert.ToInt32(value, CultureInfo.CurrentCulture);
                case eFieldType.Numeric:
                case eFieldType.Float:
                case eFieldType.Double:
                    return Convert.ToDouble(value, CultureInfo.CurrentCulture);
                case eFieldType.Date:
                    return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
                default:
                    string s = Convert.ToString(value, CultureInfo.CurrentCulture);
                    int size = field.Size > 0 ? field.Size : 50;
                    return s.Length > size ? s.Substring(0, size) : s;
            }
        }

        private class Record
        {
            public Geometry Geometry;
            public readonly Dictionary<Field, object> Values = new Dictionary<Field, object>();
        }
    }
}
