/*
 * Axis-aligned rectangle given by two corners, with a test of whether a point lies inside it.
 */
namespace SharpCrossSection.Objects
{
    public class Region
    {
        public float X1 { get; set; }
        public float Y1 { get; set; }
        public float X2 { get; set; }
        public float Y2 { get; set; }
        public Region(float x1, float y1, float x2, float y2)
        {
            X1 = x1; Y1 = y1; X2 = x2; Y2 = y2;
        }
        /// <summary>
        /// Edges count as inside, so (10, 5) lies in region (0, 0, 10, 10); if X1 exceeds X2 or Y1
        /// exceeds Y2, no point is inside.
        /// </summary>
        public bool PointInArea(float X,float Y)
        {
            if (X >= X1 && Y >= Y1 && X <= X2 && Y <= Y2)
                return true;
            else
                return false;
        }
    }
}
