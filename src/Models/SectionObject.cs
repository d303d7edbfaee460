using System.Drawing;

namespace SharpCrossSection.Models
{
    /// <summary>
    /// Base of the objects placed on the section. Visible starts on, so holes and the ground line
    /// show as soon as they have data; the furniture shows once it is placed.
    /// </summary>
    public class SectionObject
    {
        public MouseInfo Location { get; set; }
        public bool Visible { get; set; } = true;
        public Font Font { get; set; }
        public PointF Size { get; set; }

        public bool ReadyToDrawing()
        {
            return Visible && Location != null;
        }
    }
}
