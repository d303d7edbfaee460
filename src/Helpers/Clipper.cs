/*
 * Adapts a list-of-lists polygon interface with long coordinates to Clipper2. Paths are converted
 * to Path64 as they are added and collected in the one Clipper64 each Clipper object owns. The
 * result of Execute is converted back into the caller's list. Enum values are mapped case by case,
 * and any value not matched falls to Xor or to Negative. Added paths remain in the Clipper64, so
 * each Execute works on every path added so far.
 */
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace SharpCrossSection.Helpers
{
    public struct IntPoint
    {
        public long X;
        public long Y;
        public IntPoint(long x, long y)
        {
            X = x; Y = y;
        }
    }

    /// <summary>
    /// The polygon clipper PolygonClips calls, handing the work on to Clipper2's Clipper64.
    /// </summary>
    public class Clipper
    {
        private readonly Clipper64 _clipper = new Clipper64();

        public Clipper(int initOptions = 0)
        {
        }

        public void AddPaths(List<List<IntPoint>> paths, PolyType polyType, bool closed)
        {
            Paths64 converted = new Paths64(paths.Select(path => new Path64(path.Select(p => new Point64(p.X, p.Y)))));
            // Clip paths go to AddClip whether or not closed is set; only subject paths are split
            // into closed and open.
            if (polyType == PolyType.ptClip)
                _clipper.AddClip(converted);
            else if (closed)
                _clipper.AddSubject(converted);
            else
                _clipper.AddOpenSubject(converted);
        }

        public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjectFillType, PolyFillType clipFillType)
        {
            // The list is cleared first, so a failed execution leaves it empty rather than holding
            // an earlier result.
            solution.Clear();
            Paths64 result = new Paths64();
            // Clipper2 takes one fill rule for both sets, so the subject's rule is used.
            if (!_clipper.Execute(ToClipType(clipType), ToFillRule(subjectFillType), result))
                return false;
            solution.AddRange(result.Select(path => path.Select(p => new IntPoint(p.X, p.Y)).ToList()));
            return true;
        }

        private static Clipper2Lib.ClipType ToClipType(ClipType clipType)
        {
            switch (clipType)
            {
                case ClipType.ctIntersection: return Clipper2Lib.ClipType.Intersection;
                case ClipType.ctUnion: return Clipper2Lib.ClipType.Union;
                case ClipType.ctDifference: return Clipper2Lib.ClipType.Difference;
                default: return Clipper2Lib.ClipType.Xor;
            }
        }

        private static FillRule ToFillRule(PolyFillType fillType)
        {
            switch (fillType)
            {
                case PolyFillType.pftEvenOdd: return FillRule.EvenOdd;
                case PolyFillType.pftNonZero: return FillRule.NonZero;
                case PolyFillType.pftPositive: return FillRule.Positive;
                default: return FillRule.Negative;
            }
        }
    }
}
