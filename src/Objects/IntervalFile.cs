/*
 * Holds the drill-hole interval points of a cross-section layer, loads its legend codes from a
 * JSON style file, and gives subclasses helpers to draw intervals and legend columns.
 * GetCoordinates rebuilds the shared coordinate list from the data source's table, two points per
 * row. ForEachInterval walks that list, so it has nothing new to draw until GetCoordinates has
 * run, and it returns at once without a Location. LoadStyle checks every "$type" name in the file
 * against IsStyleType before deserialization fills LithologyCodes, and subclasses supply Draw and
 * DrawLegend.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SharpCrossSection.Data;
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;
using SharpStyleEditor.Models;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SharpCrossSection.Objects
{
    public abstract class IntervalFile
    {
        /// <summary>
        /// Filled by GetCoordinates as from/to pairs at even and odd indexes; the same list
        /// instance is returned by GetCoordinates and exposed by Coordinates.
        /// </summary>
        private List<_3D> _coordinates = new List<_3D>();
        private int _offset = 0;
        /// <summary>
        /// Legend swatch side in hundredths of an inch; at 96 DPI the default 50 becomes 48 pixels.
        /// </summary>
        private int _box = 50;
        /// <summary>
        /// This small pixel font is used only to measure the widest legend label, while the labels
        /// themselves are drawn with _fontPoint.
        /// </summary>
        private Font _font = new Font("Tahoma", 3, GraphicsUnit.Pixel);
        private Font _fontPoint = new Font("Tahoma", 8, GraphicsUnit.Point);
        private List<SharpStyleEditor.Models.BaseCode> _lithologyCodes;
        private string _table;
        private string _columnCode;
        private string _type;
        private bool _singleColor;
        private Color _single;
        private bool _legend;
        private bool _legendNewColumn;
        private bool _visible;
        private int _textureWidth;
        private string _styleFile;
        private MouseInfo _location;
        private System.Drawing.PointF[] _clip;
        private IData _dataSource;
        public abstract void Draw(Graphics g, float angle);
        public abstract void DrawLegend(Graphics g, ref int top, ref int left, ref int bottom, ref int right, int startx, int starty);

        /// <summary>
        /// Draws a legend column: the title, then a box filled by fill and the label of each code.
        /// Positions are in hundredths of an inch, scaled by DpiX on both axes.
        /// </summary>
        protected void DrawLegendColumn<T>(Graphics g, string title, List<T> codes, System.Func<T, Brush> fill, ref int top, ref int left, ref int bottom, ref int right, int starty) where T : BaseCode
        {
            g.DrawString(title, FontPoint, Brushes.Black, left * g.DpiX / 100, top * g.DpiX / 100);
            // Moves below the title by its measured height plus a gap of 5 before the first
            // swatch.
            top += (int)g.MeasureString(title, FontPoint).Height + 5;

            foreach (var code in codes)
            {
                using (Brush brush = fill(code))
                    g.FillRectangle(brush, left * g.DpiX / 100, top * g.DpiX / 100, Box * g.DpiX / 100, Box * g.DpiX / 100);
                g.DrawString(code.Label, FontPoint, Brushes.Black, (left + Box + 2) * g.DpiX / 100, top * g.DpiX / 100);
                // Each entry takes one swatch height plus a gap of 5, so three codes with Box 50
                // move top down by 165.
                top += (Box + 5);
            }

            // The column is as wide as its longest label; right receives this width, not an
            // absolute edge.
            var widest = codes.OrderByDescending(m => m.Label.Length).FirstOrDefault();
            var wid = (int)g.MeasureString(widest.Label, Font).Width + 20 + Box;
            right = wid;

            // bottom keeps the lowest point reached by any column, so the caller can size the
            // whole legend.
            if (bottom < top)
                bottom = top;

            // In a new column, later entries start at the right side of this column and back at
            // starty; otherwise they continue below.
            if (LegendNewColumn)
            {
                left += wid;
                top = starty;
            }
        }
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }
        public Font FontPoint
        {
            get { return _fontPoint; }
            set { _fontPoint = value; }
        }
        public string Table
        {
            get { return _table; }
            set { _table = value; }
        }
        public string ColumnCode
        {
            get { return _columnCode; }
            set { _columnCode = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public bool SingleColor
        {
            get { return _singleColor; }
            set { _singleColor = value; }
        }
        public Color Single
        {
            get { return _single; }
            set { _single = value; }
        }
        public bool Legend
        {
            get { return _legend; }
            set { _legend = value; }
        }
        public bool LegendNewColumn
        {
            get { return _legendNewColumn; }
            set { _legendNewColumn = value; }
        }
        public int TextureWidth
        {
            get { return _textureWidth; }
            set { _textureWidth = value; }
        }
        public List<BaseCode> LithologyCodes
        {
            get { return _lithologyCodes; }
            set { _lithologyCodes = value; }
        }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        public string StyleFile
        {
            get { return _styleFile; }
            set { _styleFile = value; }
        }
        public MouseInfo Location
        {
            get { return _location; }
            set { _location = value; }
        }
        public List<_3D> Coordinates { get { return _coordinates; } }
        public System.Drawing.PointF[] Clip
        {
            get { return _clip; }
            set { _clip = value; }
        }
        public IntervalFile()
        {
        }
        public int Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }
        public int Box
        {
            get { return _box; }
            set { _box = value; }
        }
        public IData DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        public List<_3D> GetCoordinates()
        {
            // With no data source or no table this returns null rather than an empty list, so
            // callers must allow for both.
            if (_dataSource == null || _dataSource.DataSource == null)
                return null;
            else
            {
                string e = _dataSource.Easting;
                string n = _dataSource.Northing;
                string z = _dataSource.Elevation;
                string eb = _dataSource.LastEasting;
                string nb = _dataSource.LastNorthing;
                string zb = _dataSource.LastElevation;
                string h = _dataSource.HoleID;
                // The list is cleared before the column check, so missing column names give the
                // now empty list and not stale points.
                _coordinates.Clear();
                if (!string.IsNullOrEmpty(e) && !string.IsNullOrEmpty(n) && !string.IsNullOrEmpty(z) &&
                !string.IsNullOrEmpty(eb) && !string.IsNullOrEmpty(nb) && !string.IsNullOrEmpty(zb) &&
                   !string.IsNullOrEmpty(h))
                {
                    foreach (System.Data.DataRow rw in _dataSource.DataSource.Rows)
                    {
                        // Rows with an empty id are skipped; the table must have an "id" column,
                        // since the DataRow indexer throws for an unknown column name.
                        if (string.IsNullOrEmpty(System.Convert.ToString(rw["id"])))
                        {
                        }
                        else
                        {
                            // First point of the pair comes from the Easting, Northing and
                            // Elevation columns, with the elevation passed through
                            // Numericfunctions.Inverse.
                            _coordinates.Add(new _3D()
                            {
                                X = System.Convert.ToSingle(rw[e].ToString()),
                                Y = System.Convert.ToSingle(rw[n].ToString()),
                                Z = SharpCrossSection.Helpers.Numericfunctions.Inverse(System.Convert.ToSingle(rw[z].ToString())),
                                HoleName = rw[h].ToString(),
                                Code = rw[_columnCode].ToString()
                            });
                            // Second point comes from the Last columns and repeats the hole name
                            // and code, so ForEachInterval can group and label the pair;
                            // Convert.ToSingle throws on text that is not a number.
                            _coordinates.Add(new _3D()
                            {
                                X = System.Convert.ToSingle(rw[eb].ToString()),
                                Y = System.Convert.ToSingle(rw[nb].ToString()),
                                Z = SharpCrossSection.Helpers.Numericfunctions.Inverse(System.Convert.ToSingle(rw[zb].ToString())),
                                HoleName = rw[h].ToString(),
                                Code = rw[_columnCode].ToString()
                            });
                        }
                    }
                    return _coordinates;
                }
                else
                    return _coordinates;
            }
        }
        /// <summary>
        /// Calls draw with the section points of every interval, hole by hole, as IntervalAssay
        /// places them: rotated about Location, X shifted by Offset, Y the stored height. Holes
        /// whose first point lies outside a Clip of four or more points are skipped.
        /// </summary>
        protected void ForEachInterval(float angle, System.Action<PointF, PointF, string> draw)
        {
            if (Location == null)
                return;
            using (System.Drawing.Drawing2D.Matrix transform = new System.Drawing.Drawing2D.Matrix())
            {
                // Rotates plan coordinates by minus angle degrees about Location's point; with
                // angle 0 the matrix is identity, so an interval from easting 100 to 102 with
                // Offset 20 is drawn from X 120 to 122.
                transform.RotateAt(-1f * angle, new PointF(Location._coordinate.X, Location._coordinate.Y), System.Drawing.Drawing2D.MatrixOrder.Append);
                // GroupBy keeps each hole's points in list order, so the two points added for a
                // row stay adjacent as an even/odd pair.
                foreach (var hole in _coordinates.GroupBy(m => m.HoleName))
                {
                    var points = hole.ToList();
                    // Clipping tests only the unrotated plan position of the hole's first point,
                    // so a hole is kept or dropped as a whole.
                    if (_clip.Length > 3 && !GeometryFactory.IsPointInPolygon4(_clip, new PointF(points.First().X, points.First().Y)))
                        continue;
                    // Steps over the pairs two points at a time; a trailing unpaired point is
                    // ignored.
                    for (int i = 0; i + 1 < points.Count; i += 2)
                    {
                        PointF[] ends = { new PointF(points[i].X, points[i].Y), new PointF(points[i + 1].X, points[i + 1].Y) };
                        transform.TransformPoints(ends);
                        // Only X comes from the rotated point; Y is the stored Z, so the
                        // horizontal position follows plan coordinates and the vertical follows
                        // elevation.
                        draw(new PointF(ends[0].X + Offset, points[i].Z), new PointF(ends[1].X + Offset, points[i + 1].Z), points[i].Code);
                    }
                }
            }
        }
        public void LoadStyle()
        {
            string JSONString;
            // Without a style file the current LithologyCodes stay unchanged.
            if (_styleFile == null) return;
            using (StreamReader file = new StreamReader(_styleFile))
            {
                JSONString = file.ReadToEnd();
                // Content of three characters or fewer counts as empty and also leaves
                // LithologyCodes unchanged.
                if (JSONString.Length > 3)
                {
                    JToken root = JToken.Parse(JSONString);
                    if (root is JContainer container)
                    {
                        // Every "$type" property at any depth is checked before deserializing; a
                        // name Type.GetType cannot resolve gives null, which IsStyleType rejects,
                        // so the whole file is refused.
                        foreach (JProperty p in container.Descendants().OfType<JProperty>())
                        {
                            if (p.Name == "$type" && !IsStyleType(System.Type.GetType((string)p.Value, false)))
                                throw new JsonSerializationException("Type '" + (string)p.Value + "' is not allowed in a style file.");
                        }
                    }
                    // TypeNameHandling.All lets the file choose the concrete types it names, which
                    // is why the check above runs first.
                    _lithologyCodes = JsonConvert.DeserializeObject<List<BaseCode>>(JSONString, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All });
                }
            }
        }
        /// <summary>
        /// Accepts a type when it is, or is built only from, types in BaseCode's assembly,
        /// primitives and strings; List&lt;BaseCode&gt; passes, while Dictionary&lt;string,
        /// object&gt; fails because object is none of these.
        /// </summary>
        private static bool IsStyleType(System.Type t)
        {
            if (t == null) return false;
            if (t.IsArray) return IsStyleType(t.GetElementType());
            if (t.IsGenericType)
            {
                System.Type d = t.GetGenericTypeDefinition();
                // Any other generic definition, Nullable<int> among them, is rejected even when
                // its arguments would pass.
                if (d != typeof(List<>) && d != typeof(Dictionary<,>)) return false;
                foreach (System.Type a in t.GetGenericArguments())
                    if (!IsStyleType(a)) return false;
                return true;
            }
            return t.Assembly == typeof(BaseCode).Assembly || t.IsPrimitive || t == typeof(string);
        }
    }
}
