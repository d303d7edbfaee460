/*
 * Converts between degrees and metres on a sphere with the WGS 84 semi-major axis as radius, using
 * a linear mapping whose longitude scale is cos(0) = 1. It also rotates projected points about a
 * centre with a single reused GDI+ Matrix. Each rotation resets that Matrix first, so calls must
 * not overlap, and Dispose releases it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using SharpCrossSection.Helpers;

namespace SharpCrossSection
{
    public class SectionProjection : IDisposable
    {
        // World Geodetic System (WGS) 84
        private const double WGS84SEMIMAJOR = 6378137.0;                // meters (m)
        /// <summary>
        /// The reciprocal is kept so that Deproject can multiply rather than divide.
        /// </summary>
        private const double ONEOVERWGS84SEMIMAJOR = 1.0 / WGS84SEMIMAJOR;    // reciprocal meters (m-1)
        private Matrix transform = new Matrix(); //: IDisposable

        public SectionProjection() { }

        public PointF Project(PointF geographicCoordinate)
        {
            PointF projectedCoordinate = new PointF();
            // X and Y keep their fractions, so Deproject restores the longitude. For example, 1°
            // gives 111319.49.
            projectedCoordinate.X = (float)(geographicCoordinate.X * Numericfunctions.DEGREEStoRADIANS * Math.Cos(0d) * WGS84SEMIMAJOR);
            // Latitude gets the same scale as longitude, so for example 1° north gives Y =
            // 111319.49.
            projectedCoordinate.Y = (float)(geographicCoordinate.Y * Numericfunctions.DEGREEStoRADIANS * WGS84SEMIMAJOR);
            return projectedCoordinate;
        }

        public PointF Deproject(PointF projectedCoordinate)
        {
            PointF geographicCoordinate = new PointF();
            // Reverses Project step by step; dividing by Math.Cos(0d), which is 1, undoes the
            // factor that Project multiplies in.
            geographicCoordinate.X = (float)(projectedCoordinate.X * ONEOVERWGS84SEMIMAJOR / Math.Cos(0d)
              * Numericfunctions.RADIANStoDEGREES);
            geographicCoordinate.Y = (float)(projectedCoordinate.Y * ONEOVERWGS84SEMIMAJOR
              * Numericfunctions.RADIANStoDEGREES);
            return geographicCoordinate;
        }

        /// <summary>
        /// TransformPoints overwrites the caller's array in place, so every point comes back
        /// rotated by angle degrees about center. Only the first point is returned, and an empty
        /// array ends in an exception.
        /// </summary>
        public PointF Rotation(PointF[] projectedCoordinate, float angle, PointF center)
        {
            transform.Reset();
            transform.RotateAt(angle, center, MatrixOrder.Prepend);
            transform.TransformPoints(projectedCoordinate);
            return projectedCoordinate[0];
        }
        /// <summary>
        /// Rotates by -angle, so calling it with the same angle and center undoes Rotation, up to
        /// float rounding.
        /// </summary>
        public PointF RotationA(PointF[] projectedCoordinate, float angle, PointF center)
        {
            transform.Reset();
            transform.RotateAt(-angle, center, MatrixOrder.Prepend);
            transform.TransformPoints(projectedCoordinate);
            return projectedCoordinate[0];
        }
        public void Dispose()
        {
            transform.Dispose();
        }
    }
}
