/*
 * Samples points along a straight section line, gives each an elevation from polygon records in a
 * shapefile, and draws the result as a profile curve. Calls must run in order: DerivePoints fills
 * the points list and marks each entry as pending with Z = 10000. FindZValue then replaces pending
 * Z values and removes any point that no polygon covers. Draw rotates each point around Location
 * by the view angle, keeps the rotated X, and plots it against Z. Draw also records the Inverse
 * range of Z, which ExtendZ exposes.
 */
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;
using SharpCrossSection.Options;
using SharpCrossSection.Services;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ArcShapeFile;
using System.Drawing;

namespace SharpCrossSection.Objects
{
    public class Contour : SectionObject
    {
        IConfigService Config;
        /// <summary>
        /// Reused buffer of drawn points, one per sample; Draw reallocates it when FindZValue has
        /// changed the sample count.
        /// </summary>
        private PointF[] curve;
        /// <summary>
        /// A Z of exactly 10000 marks a sample that has no elevation yet; both FindZValue and its
        /// final cleanup select samples by that value.
        /// </summary>
        public IList<_3D> points = new List<_3D>();
        private int _interval;
        private int _width = 3;
        private Color _color;
        private string _filePath;
        /// <summary>
        /// Start values lie far outside the expected range so the first drawn sample replaces both.
        /// Each Draw resets them, so they hold the extent of the last drawn line.
        /// </summary>
        float MinZ = 10000000;
        float MaxZ = -10000000;
        public int Interval { get => _interval; set => _interval = value; }
        public int Width { get => _width; set => _width = value; }
        public Color Color { get => _color; set => _color = value; }
        public string FilePath { get => _filePath; set => _filePath = value; }
        /// <summary>
        /// Packs the range from the last Draw as X = MinZ and Y = MaxZ.
        /// </summary>
        public PointF ExtendZ
        {
            get
            {
                return new PointF(MinZ, MaxZ);
            }
        }
        public Contour()
        {
            // The resolved configuration supplies the ElevationColumn field name that FindZValue
            // reads.
            Config = CompositionRoot.Resolve<IConfigService>();
            Size = new PointF(0, 0);
        }

        /// <summary>
        /// Builds the start point, iCount evenly spaced samples and the end point, so the list
        /// holds iCount + 2 entries; with a zero interval the old points are kept.
        /// </summary>
        public void DerivePoints(float X1, float Y1, float X2, float Y2)
        {
            if (_interval == 0) return;
            points.Clear();
            double dYSlope = Y2 - Y1;
            double dXSlope = X2 - X1;
            double dSlope = dYSlope / dXSlope;
            // The length is truncated to an integer before the integer division: from (0,0) to
            // (30,40) with interval 10, length 50 gives iCount 5, and samples at fractions 0, 0.2
            // … 0.8 give Y 0, 8, 16, 24, 32 and X = Y / slope = 0, 6, 12, 18, 24.
            int iCount = (int)Math.Sqrt(Math.Pow(X2 - X1, 2) + Math.Pow(Y2 - Y1, 2)) / _interval;
            points.Add(new _3D { X = X1,Y = Y1, Z = 10000 });

            double x; double y;
            for (double i = 0; i < iCount; i++)
            {
                // A horizontal line has slope 0, so Y stays at Y1 and X steps by a fraction of
                // dXSlope instead of being derived from Y.
                y = dSlope == 0 ? 0 : dYSlope * (i / iCount);
                x = dSlope == 0 ? dXSlope * (i / iCount) : y / dSlope;
                points.Add(new _3D
                {
                    X = (float)Math.Round(x) + X1,
                    Y = (float)Math.Round(y) + Y1,
                    Z = 10000
                }); 
            }
            points.Add(new _3D { X = X2, Y = Y2, Z = 10000 });
            curve = new PointF[points.Count];
        }
        public void Draw(Graphics g, float angle)
        {
            if (!ReadyToDrawing()) return;
            // DrawCurve needs at least two points, so a single remaining sample draws nothing.
            if (points.Count < 2) return;
            MinZ = 10000000;
            MaxZ = -10000000;
            if (curve == null || curve.Length != points.Count) curve = new PointF[points.Count];


            using (var m = new Matrix())
            {
                m.RotateAt(-1 * angle, new PointF(Location._coordinate.X, Location._coordinate.Y));
                for (int i = 0; i < points.Count; i++)
                {
                    PointF[] ptCurve = new PointF[1];
                    ptCurve[0].X = points[i].X;
                    ptCurve[0].Y = points[i].Y;
                    m.TransformPoints(ptCurve);
                    // Only the rotated X is kept; Y is replaced by the sample's Z, so the curve
                    // plots distance along the section against elevation.
                    ptCurve[0].Y = points[i].Z;
                    curve[i] = ptCurve[0];
                    if (Numericfunctions.Inverse(points[i].Z) > MaxZ) MaxZ = Numericfunctions.Inverse(points[i].Z);
                    if (Numericfunctions.Inverse(points[i].Z) < MinZ) MinZ = Numericfunctions.Inverse(points[i].Z);
                }
            }
            using (Pen pen = new Pen(_color, _width))
            {
                g.DrawCurve(pen, curve);
            }
        }
        /// <summary>
        /// Visits records in order and tests every pending sample against each part's ring. A
        /// sample takes its elevation from the first record whose ring contains it, because samples
        /// that already have a Z are no longer pending.
        /// </summary>
        public void FindZValue(string path3D)
        {
            if (string.IsNullOrEmpty(path3D)) return;

            using (ShapeFile _3DFile = new ShapeFile())
            {
                _3DFile.Open(path3D);
                for (int i = 0; i < _3DFile.RecordCount; i++)
                {
                    // Stops reading records as soon as no sample is pending.
                    if (points.Where(m => m.Z == 10000).Count() < 1)
                    {
                        break;
                    }
                    _3DFile.MoveTo(i);

                    
                    foreach (Part part in _3DFile.Parts)
                    {
                        // Each part is read as one grid cell ring, with as many corners as the
                        // part has vertices, a closing vertex included.
                        PointF[] _ShapeParts = new PointF[part.Ends - part.Begins + 1];
                        for (int ii = 0, p = part.Begins; p <= part.Ends; p++)
                        {
                            
                            _ShapeParts[ii].X = (float)_3DFile.Vertices[p].X_Cord;
                            _ShapeParts[ii].Y = (float)_3DFile.Vertices[p].Y_Cord;
                            ii = ii + 1;
                        }
                        foreach (var item in points.Where(m => m.Z == 10000))
                        {
                            if (IsPointInPolygon4(_ShapeParts, new PointF(item.X, item.Y)))
                            {
                                item.Z = Numericfunctions.Inverse(Convert.ToSingle(_3DFile.Fields[Config.get("ElevationColumn")].Value.ToString()));
                            }
                        }
                    }
                }
            }

            // Samples outside every polygon are removed, so Draw only sees samples with an
            // elevation.
            while (points.Where(m => m.Z == 10000).Count() > 0)
            {
                points.Remove(points.Where(m => m.Z == 10000).First());
            }
        }

        /// <summary>
        /// Even-odd ray test: j trails i, starting at the last vertex, so the closing edge is
        /// tested too. Each edge that straddles the test Y and meets that Y left of the test point
        /// flips the result. For the square (0,0),(10,0),(10,10),(0,10) and the point (5,5), only
        /// the edge at x = 0 lies left, so the result is true.
        /// </summary>
        private bool IsPointInPolygon4(PointF[] polygon, PointF testPoint)
        {
            bool result = false;
            int j = polygon.Count() - 1;
            for (int i = 0; i < polygon.Count(); i++)
            {
                // Using < on one end and >= on the other counts a vertex that lies exactly on the
                // test Y only once.
                if (polygon[i].Y < testPoint.Y && polygon[j].Y >= testPoint.Y || polygon[j].Y < testPoint.Y && polygon[i].Y >= testPoint.Y)
                {
                    if (polygon[i].X + (testPoint.Y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) * (polygon[j].X - polygon[i].X) < testPoint.X)
                    {
                        result = !result;
                    }
                }
                j = i;
            }
            return result;
        }

    }
}
