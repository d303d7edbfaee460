/*
 * Loads drill-hole survey rows into 3D points and draws each hole as a polyline on a rotated
 * cross-section or as a collar marker on a plan map. GetCoordinates fills the shared _coordinates
 * list from SurveyDataSource, inserts a collar from HoleDataSource where a hole lacks one, drops
 * holes whose top lies outside Clip, and stores the XY extent of the hole tops. Draw, DrawMap and
 * the MouseInfo setter only read that list, so GetCoordinates has to run first, and again after
 * Clip or a data source changes. Draw also records the elevation range that ExtendZ reports, and
 * the MouseInfo setter raises HoleClick for segments near a click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SharpCrossSection.Data;
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;

namespace SharpCrossSection.Objects
{
    public class DrillHole : SectionObject
    {
        /// <summary>
        /// Tiled texture of _anyRock, scaled to 0.3, that feeds every texturedPen.
        /// </summary>
        private TextureBrush tBrush;


        /// <summary>
        /// Each instance builds its own red hatch bitmap when it is created.
        /// </summary>
        private readonly Bitmap _anyRock = LoadHatchPattern(0, Color.Red);
        private Pen texturedPen;
        private string _table;
        private string _surveyTable;
        private bool _labelVisible;
        private bool _maxDepth;
        private bool _showAnyTexture;
        private int _textureWidth;
        /// <summary>
        /// MinZ and MaxZ start at opposite extremes, so the first value compared in Draw sets both.
        /// </summary>
        private float MinZ = 1e7F;
        private float MaxZ = -1e7F;
        /// <summary>
        /// Polygon in easting and northing. GetCoordinates tests each hole's top point against it,
        /// and the MouseInfo setter tests each hole's first point.
        /// </summary>
        private PointF[] _clip = null;
        private bool _legend;
        private Color _color;   

        private IData _holeDataSource;
        private IData _surveyDataSource;

        /// <summary>
        /// Returns a bitmap whose palette entry 0 is the given color: the volcanic.bmp texture if
        /// it exists under the startup folder, or else an 8x8 1-bit pattern with an "M" drawn in
        /// it.
        /// </summary>
        public static Bitmap LoadHatchPattern(int index, Color foreground)
        {
            Bitmap source;
            if (File.Exists($"{Application.StartupPath}\\Helper\\Textures\\volcanic.bmp"))
            {
                source = new Bitmap($"{Application.StartupPath}\\Helper\\Textures\\volcanic.bmp");
            }
            else
            {
                // Fallback pattern: the "M" is drawn on a transparent 8x8 bitmap, and only its
                // alpha is read below.
                using (var graphics = Graphics.FromImage(source = new Bitmap(8, 8)))
                using (var font = new Font("Arial", 2, FontStyle.Bold, GraphicsUnit.Point))
                {
                    graphics.Clear(Color.Transparent);
                    graphics.DrawString("M", font, Brushes.Black, 2, 2);
                }
            
                // Mono's GDI+ cannot convert to 1 bit per pixel while locking, so the bits are
                // packed by hand: drawn pixels take palette entry 0, the others entry 1.
                var packed = new Bitmap(8, 8, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
                var data = packed.LockBits(new Rectangle(0, 0, 8, 8), System.Drawing.Imaging.ImageLockMode.WriteOnly, packed.PixelFormat);
                byte[] bits = new byte[data.Stride * 8];
                // Each undrawn pixel sets its bit, high bit first. For example, x=5 on row 2 ORs
                // 0x80>>5 = 0x04 into bits[2*Stride].
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                        if (source.GetPixel(x, y).A == 0)
                            bits[y * data.Stride + x / 8] |= (byte)(0x80 >> (x % 8));
                System.Runtime.InteropServices.Marshal.Copy(bits, 0, data.Scan0, bits.Length);
                packed.UnlockBits(data);
                source = packed;
            }


            // Setting entry 0 colors every pixel that holds index 0, which in the fallback pattern
            // is the drawn "M".
            var colorPalette = source.Palette;
            colorPalette.Entries[0] = foreground;
            source.Palette = colorPalette;
            var data1 = source.LockBits(new Rectangle(0, 0, source.Width, source.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, source.PixelFormat);
            source.UnlockBits(data1);
            source.MakeTransparent();
            return source;
        }
        public string Table
        {
            get => _table;
            set => _table = value;
        }

        public string SurveyTable
        {
            get => _surveyTable;
            set => _surveyTable = value;
        }
        public bool LabelVisible
        {
            get => _labelVisible;
            set => _labelVisible = value;
        }

        public bool MaxDepth
        {
            get => _maxDepth;
            set => _maxDepth = value;
        }

        public bool ShowAnyTexture
        {
            get => _showAnyTexture;
            set => _showAnyTexture = value;
        }

        public bool Legend
        {
            get => _legend;
            set => _legend = value;
        }

        public int TextureWidth
        {
            get => _textureWidth;
            set
            {
                _textureWidth = value;
                // The constructor makes the first texturedPen; each new width replaces it and
                // releases the old one.
                texturedPen?.Dispose();
                texturedPen = new Pen(tBrush, value);
            }
        }

        public PointF[] Clip
        {
            get => _clip;
            set => _clip = value;
        }

        public Color Color
        {
            get => _color;
            set => _color = value;
        }

        public IData HoleDataSource
        {
            get => _holeDataSource;
            set => _holeDataSource = value;
        }

        public IData SurveyDataSource
        {
            get => _surveyDataSource;
            set => _surveyDataSource = value;
        }

        /// <summary>
        /// X holds the lowest and Y the highest elevation (after Numericfunctions.Inverse) met
        /// during the last Draw.
        /// </summary>
        public PointF ExtendZ => new PointF(MinZ, MaxZ);
        /// <summary>
        /// Bounding box of hole tops in easting and northing, set by each full run of
        /// GetCoordinates.
        /// </summary>
        public RectangleF ExtendHoles;

  
        /// <summary>
        /// Builds the tiled brush and a first texturedPen at the current _textureWidth, which is 0
        /// until TextureWidth is set.
        /// </summary>
        public DrillHole()
        {
            tBrush = new TextureBrush(_anyRock);
            tBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
            tBrush.ScaleTransform(.3F, .3F);
            texturedPen = new Pen(tBrush, _textureWidth);
        }

        /// <summary>
        /// Shared by GetCoordinates (writer) and by Draw, DrawMap and the MouseInfo setter
        /// (readers). Points of one hole keep survey-row order.
        /// </summary>
        private List<_3D> _coordinates = new List<_3D>();
        /// <summary>
        /// Rebuilds _coordinates and ExtendHoles, returning the same list instance that the drawing
        /// methods read.
        /// </summary>
        public List<_3D> GetCoordinates( )
        {

            // With a missing data source the result is null, but with a missing column name the
            // previous list is returned untouched.
            if(_surveyDataSource == null) return null;;
            if (_holeDataSource == null) return null;
            var east = _surveyDataSource.Easting;
            var north = _surveyDataSource.Northing;
            var ele = _surveyDataSource.Elevation;
            var holeid = _surveyDataSource.HoleID;
            if (string.IsNullOrEmpty(east) || string.IsNullOrEmpty(north) || string.IsNullOrEmpty(ele) || string.IsNullOrEmpty(holeid))
                return _coordinates;

            _coordinates.Clear();
            
            foreach (DataRow row in _surveyDataSource.DataSource.Rows)
            {
                // Every survey row needs an "id" column, and rows with an empty id are skipped.
                if(string.IsNullOrEmpty(Convert.ToString(row["id"]))) continue;
                _coordinates.Add(new _3D { X= Convert.ToSingle(row[east].ToString()), Y = Convert.ToSingle(row[north].ToString()), Z = Numericfunctions.Inverse(Convert.ToSingle(row[ele].ToString())), HoleName = row[holeid].ToString() });

            }

            // Collar step: the hole table is read with the survey table's column names, so both
            // tables need the same easting, northing, elevation and hole-id columns.
            if (_holeDataSource.DataSource != null)
            {
                // The groups are built when the loop starts, so the collar points inserted below
                // do not add to or change the groups being walked.
                foreach (var item in _coordinates.GroupBy(n=>n.HoleName))
                {
                    var zeroInTable = _holeDataSource.DataSource.Rows.Cast<DataRow>().Where(m=>Convert.ToString( m[holeid]) == item.Key).ToList();
                    // A hole with no row, or with two or more rows, in the hole table gets no
                    // collar point.
                    if (zeroInTable.Count() > 1) continue;
                    if (zeroInTable.Count() == 1)
                    {
                        // The cast needs the elevation column to hold doubles. Z is stored
                        // negated, so it is turned back before the comparison. SingleOrDefault
                        // throws if two points of the hole lie within 0.5 of the collar elevation.
                        var findingZero = _coordinates.Where(m =>  m.HoleName == item.Key && Math.Abs(m.Z.Inverse() - (double) zeroInTable[0][ele]) >= 0 && Math.Abs(m.Z.Inverse() - (double) zeroInTable[0][ele]) <= 0.5).SingleOrDefault();
                        if (findingZero == null)
                        {
                            // The collar goes just before the hole's first survey point, so it
                            // becomes the first point that Draw, DrawMap and the click test use.
                            _coordinates.Insert(_coordinates.IndexOf(_coordinates.Where(m => m.HoleName == item.Key).First()), new _3D { X = Convert.ToSingle(zeroInTable[0][east].ToString()), Y = Convert.ToSingle(zeroInTable[0][north].ToString()), Z = Numericfunctions.Inverse(Convert.ToSingle(zeroInTable[0][ele].ToString())), HoleName = item.Key });
                        }
                    }
                }
            }

            // The loop walks a copy, because whole holes are removed from _coordinates while it
            // runs.
            var temp = new _3D[_coordinates.Count()];
            _coordinates.CopyTo(temp);

            foreach (var hole in temp.GroupBy(m => m.HoleName))
            {
              
                // The point with the smallest stored Z stands for the hole when it is tested
                // against Clip.
                var firstOrDefault = temp.Where(m => m.HoleName == hole.Key).OrderBy(m=>m.Z).FirstOrDefault();
                // No clip, or a polygon of three points or fewer, turns clipping off.
                if (Clip != null && Clip.Length > 3)
                {
                    if (!GeometryFactory.IsPointInPolygon4(Clip, new PointF(firstOrDefault.X, firstOrDefault.Y)))
                    {
                        foreach (var del in temp.Where(m => m.HoleName == hole.Key))
                        {
                            _coordinates.Remove(del);
                        }
                    }
                }
            }

            //Get extends of holes
            temp = null;
            var holes = _coordinates.GroupBy(m => m.HoleName).Select(n=>new {HoleName=n.Key});
            // Extent of hole tops. For example, tops at (10,20) and (40,5) give the rectangle
            // (10,5,30,15).
            float minX=1e8F, minY=1e8F, maxX=-1e8F, maxY=-1e8F;
            foreach (var item in holes)
            {
                var p = _coordinates.Where(m => m.HoleName == item.HoleName).OrderBy(m=>m.Z).FirstOrDefault();
                if (p.X > maxX)
                    maxX = p.X;

                if (p.Y > maxY)
                    maxY = p.Y;


                if (p.X < minX)
                    minX = p.X;
                if (p.Y < minY)
                    minY = p.Y;
            }

            // With no holes left, min and max stay at their seeds, giving a rectangle at (1e8,1e8)
            // with width and height 2e8.
            ExtendHoles = new RectangleF(minX, minY, Math.Abs(maxX-minX), Math.Abs(maxY-minY));
            return _coordinates;
        }

        public event EventHandler<DrillHoleEvents> HoleClick;

        /// <summary>
        /// Raises HoleClick for subscribers, and does nothing if there are none.
        /// </summary>
        protected virtual void trHoleClick(DrillHoleEvents e)
        {
            HoleClick?.Invoke(this, e);
        }

        private MouseInfo _mouseInfo;
        public MouseInfo MouseInfo
        {
            get => _mouseInfo;
            // A null value is ignored and keeps the previous MouseInfo. Any other value is stored
            // and tested at once against each hole's segments, in X and elevation coordinates.
            set
            {    
                if(value == null) return;
                _mouseInfo = value;
                if (_coordinates.Count > 0)
                {
                    foreach (var holename in _coordinates.GroupBy(m => m.HoleName))
                    {
                        // Unlike GetCoordinates, this takes the hole's first point in list order,
                        // not its lowest Z.
                        var firstPoint = _coordinates.Where(m => m.HoleName == holename.Key).FirstOrDefault();
                        var actual = new _3D { X = firstPoint.X, Z = firstPoint.Z };
                        if (Clip != null && Clip.Length > 3)
                        {
                            if (!GeometryFactory.IsPointInPolygon4(Clip, new PointF(firstPoint.X, firstPoint.Y))) continue;
                        }

                        foreach (var item in _coordinates.Where(m => m.HoleName == holename.Key && m != firstPoint))
                        {
                            // Bounding box of the segment from actual to item, with Z turned back
                            // by Inverse and values cut to int.
                            var rec = new Rectangle((int) Math.Min(actual.X, item.X),
                                (int) Math.Min(Numericfunctions.Inverse(actual.Z),
                                    Numericfunctions.Inverse(item.Z)), (int) Math.Abs(actual.X - item.X) + 1,
                                (int) Math.Abs(Numericfunctions.Inverse(actual.Z) -
                                               Numericfunctions.Inverse(item.Z)) + 1);
                            // Tests a 2x2 box at the click against each segment's bounding box,
                            // one unit wider and higher than the segment, so a vertical trace at
                            // X=100 matches clicks at X=99 and X=100.
                            if (rec.IntersectsWith(Rectangle.FromLTRB((int) _mouseInfo._coordinate.X, (int) _mouseInfo._z,
                                (int) _mouseInfo._coordinate.X + 2, (int) _mouseInfo._z + 2)))
                            {
                                trHoleClick(new DrillHoleEvents {HoleID = item.HoleName});
                                // The break ends only this hole's segments, so overlapping holes
                                // can each raise HoleClick for one click.
                                break;
                            }
                            
                            // The next segment starts where this one ended.
                            actual = item;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws every hole as a polyline in section coordinates: horizontal is easting and
        /// northing rotated by -angle about Location, and vertical is the stored Z.
        /// </summary>
        public void Draw(Graphics g, float angle)
        {
            if(!Visible) return;
            if (Location == null) return;
            MinZ = 1e7F;
            MaxZ = -1e7F;

            using (var matrix = new System.Drawing.Drawing2D.Matrix())
            {
                // For example, with Location at the origin and angle 90, the point (0,10) turns
                // into X = 10, so the section runs along northing. With angle 0, X stays the
                // easting.
                matrix.RotateAt(-1 * angle, new PointF(Location._coordinate.X, Location._coordinate.Y), System.Drawing.Drawing2D.MatrixOrder.Append);
                PointF[] points;
                PointF[] p = new PointF[1];
                foreach (var item in _coordinates.GroupBy(m=>m.HoleName))
                {
                    points = new PointF[_coordinates.Where(m=>m.HoleName == item.Key).Count()];

                    int i = 0;
                    foreach (var surveyPoint in _coordinates.Where(m=>m.HoleName == item.Key))
                    {
                        p[0].X = surveyPoint.X;
                        p[0].Y = surveyPoint.Y;
                        matrix.TransformPoints(p);
                        points[i].X = p[0].X;
                        // Only the rotated X is kept. Depth comes straight from the stored Z, with
                        // no rotation.
                        points[i].Y = surveyPoint.Z;

                        // MinZ and MaxZ are reset at the start of each Draw, so ExtendZ holds
                        // the holes of the last draw.
                        if (Numericfunctions.Inverse(surveyPoint.Z) > MaxZ)
                            MaxZ = Numericfunctions.Inverse(surveyPoint.Z);
                        if (Numericfunctions.Inverse(surveyPoint.Z) < MinZ)
                            MinZ = Numericfunctions.Inverse(surveyPoint.Z);

                        i++;
                    }

                    // The brush serves the hole's label and its depth text, and is released after
                    // each hole.
                    using(SolidBrush sd = new SolidBrush(_color))
                    {
                        if(_labelVisible)
                            g.DrawString(item.Key, Font, sd, points[0]);
                        // DrawLines needs at least two points, so a hole with a single point shows
                        // only its label.
                        if (points.Length < 2)
                            continue;
                        if(_showAnyTexture)
                            g.DrawLines(texturedPen, points);
                        else
                        {
                            using (Pen p1 = new Pen(_color))
                            {
                                g.DrawLines(p1, points);
                            }
                        }

                        // Prints the vertical span between the first and last point, rounded to 3
                        // decimals, one unit below the last point. For example, Z values -100 and
                        // -250 print 150.
                        if(_maxDepth)
                            g.DrawString(Math.Round(Math.Abs(points.Last().Y - points.First().Y), 3).ToString(), Font, sd, points.Last().X, points.Last().Y + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Plan view: each hole's first point is drawn as a 5x5 circle with an optional label,
        /// taking easting as X and the northing as Y after Numericfunctions.Inverse.
        /// </summary>
        public void DrawMap(Graphics g, float angle)
        {
            if (!Visible) return;
            if (Location == null) return;

            using (var matrix = new System.Drawing.Drawing2D.Matrix())
            {
                PointF[] p = new PointF[1];
                matrix.RotateAt(-1 * angle, new PointF(Location._coordinate.X, Location._coordinate.Y), System.Drawing.Drawing2D.MatrixOrder.Append);
                foreach (var item in _coordinates.GroupBy(m => m.HoleName))
                {
                    // After GetCoordinates has inserted a collar, this first point is that collar.
                    var collar = _coordinates.Where(m => m.HoleName == item.Key).FirstOrDefault();
                        p[0].X = collar.X;
                        p[0].Y = collar.Y;

                        using(SolidBrush sd = new SolidBrush(_color))
                        {
                            if(_labelVisible)
                                g.DrawString(item.Key, Font, sd, p[0].X, Numericfunctions.Inverse(p[0].Y));

                            using (Pen p1 = new Pen(_color))
                            {
                                g.DrawEllipse(p1, p[0].X, Numericfunctions.Inverse(p[0].Y), 5,5);
                            }
                        }
                    }

            }
        }
    }
}
