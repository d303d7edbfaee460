/*
 * Cuts one drawn polygon by another and maps what is left back onto the section. The constructor
 * copies both shapes' transformed points into integer paths. GetNewPoints runs a Clipper
 * difference, subject minus clip, and returns the first resulting polygon as floats. GetNewPoint
 * turns those points into MouseInfo records, and needs StartArea, Azimuth and Region set first.
 */
using SharpCrossSection.Models;
using SharpCrossSection.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;


namespace SharpCrossSection.Helpers
{
    public class PolygonClips : IDisposable
    {
        private List<List<IntPoint>> subjects = new List<List<IntPoint>>();
        private List<List<IntPoint>> clips = new List<List<IntPoint>>();
        private List<List<IntPoint>> solution = new List<List<IntPoint>>();

        /// <summary>
        /// Set by the caller before GetNewPoint: StartArea is the section's start point, Azimuth
        /// its rotation in degrees, and Region picks the formula in GetY.
        /// </summary>
        public SharpCrossSection.Objects.Region StartArea;
        public float Azimuth;
        public int Region;

        public PolygonClips(DrawingObject subject, DrawingObject clip)
        {
            subjects.Clear();
            // The non-short-circuit | tests both objects; if either one is not a DrawPolygon, no
            // paths are added.
            if (!(subject is DrawPolygon) | !(clip is DrawPolygon))
                return;

			// Add subject polygons
			// ------------------------------
			List<IntPoint> pathSubject = new List<IntPoint>(1);
            foreach (var item in subject.TransformPoints)
            {
                // The cast to long drops the fraction toward zero, so 12.7 becomes 12 and -12.7
                // becomes -12.
                pathSubject.Add(new IntPoint((long)item.X, (long)item.Y));
            }
			subjects.Add(pathSubject);

			// Add clipping polygons
			// ------------------------------
			clips.Clear();
            List<IntPoint> pathClip = new List<IntPoint>(1);
            foreach (var item in clip.TransformPoints)
            {
                pathClip.Add(new IntPoint((long)item.X, (long)item.Y));
            }
            clips.Add(pathClip);
        }

        public PointF[] GetNewPoints()
        {
            Clipper clipper = new Clipper(0);
            clipper.AddPaths(subjects, PolyType.ptSubject, true);
            clipper.AddPaths(clips, PolyType.ptClip, true);

			// Clear any previous solution
			// ------------------------------
			solution.Clear();

			// Calculate the clipping solution
			// ------------------------------
			bool succeeded = clipper.Execute(ClipType.ctDifference, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);

            // Only the first polygon is kept, and any other pieces of the difference are dropped.
            // A failed or empty result gives null.
            if (succeeded && solution.Count > 0)
                return solution[0].Select(m => new PointF((float)m.X, (float)m.Y)).ToArray();
            return null;
        }

        public MouseInfo[] GetNewPoint()
        {
            var solution = GetNewPoints();
            if (solution != null)
            {
                // Each point is set on the section baseline at StartArea.Y1, keeping its clipped X
                // as the offset along the section, and then rotated into map position.
                var transformed = new PointF[solution.Count()];
                for (int i = 0; i < solution.Length; i++)
                {
                    transformed[i].X = solution[i].X;
                    transformed[i].Y = StartArea.Y1;
                }
                // Rotates the array in place, so transformed holds map coordinates from here on.
                TransformToProjected(transformed);
                var realPoints = new MouseInfo[solution.Count()];

                for (int i = 0; i < solution.Count(); i++)
                {
                    // As the mouse stores them: the map coordinate on the section line, and the
                    // distance along the section. z is the negated clipped Y; 250 gives -250.
                    realPoints[i] = new MouseInfo()
                    {
                        _coordinate = new PointF(transformed[i].X, GetY(transformed[i].X)),
                        _realcoordinate = new PointF(solution[i].X, StartArea.Y1),
                        _z = solution[i].Y.Inverse()
                    };
                }
                return realPoints;
            }
            return null;
        }

        private float GetY(float X)
        {
            switch (Region)
            {
                case 1:
                case 2:
                    // Follows the line through (X1, Y1) with slope tan(Azimuth). With Azimuth 45,
                    // X1 0, Y1 10 and X 4, the result is 10 + 1 * 4 = 14.
                    return (float)(StartArea.Y1 + Math.Tan(Azimuth * Numericfunctions.DEGREEStoRADIANS) * (X - StartArea.X1));
                case 3:
                case 4:
                    return StartArea.Y1;
            }
            // Any region other than 1 to 4 gives 0.
            return 0;
        }

        /// <summary>
        /// Converts coordinates after clipping to coordinates on the section
        /// </summary>
        /// <param name="transformedCoordinate"></param>
        private void TransformToProjected(PointF[] transformedCoordinate)
        {
            // Without a start area the points stay unrotated.
            if (StartArea == null) return;
            using (var rotTransform = new Matrix())
            {
                // Turns the points by minus Azimuth degrees about the section start (X1, Y1).
                rotTransform.RotateAt(-Azimuth, new PointF(StartArea.X1, StartArea.Y1), MatrixOrder.Prepend);
                rotTransform.TransformPoints(transformedCoordinate);
            }
        }

        /// <summary>
        /// The lists become null, so later calls to GetNewPoints fail at solution.Clear.
        /// </summary>
        public void Dispose()
        {
            subjects = null;
            clips = null;
            solution = null;
        }
    }
}
