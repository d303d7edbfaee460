namespace SharpCrossSection.Models
{
    /// <summary>
    /// A point of a hole, interval or ground line with the hole it belongs to and its code.
    /// </summary>
    public class _3D
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
        public string HoleName { get; set; }
        public string Code { get; set; }
    }
}
