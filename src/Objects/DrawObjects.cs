/*
 * Defines two drawable shapes for the section view, both built on DrawingObject: a polyline, and a
 * set of point markers with optional labels. Each Draw call returns early when the object is
 * hidden, then renders TransformPoints in red when Select is set and otherwise with a pen made
 * from Color. EffectiveArea gives a pixel rectangle around the newest input points. FindObject
 * turns two mouse positions into a rectangle, tests each transformed point against it with
 * GeometryFactory.IsPointInPolygon4, and sets Select on the first hit.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using SharpCrossSection.Helpers;
using SharpCrossSection.Layers;
using SharpCrossSection.Models;

namespace SharpCrossSection.Objects
{
    public class DrawingObjectEvents
    {
        public string ObjectType { get; set; }

    }

    [Serializable]
    public class DrawLine : DrawingObject
    {
        public DrawLine()
        {
            Type = "Line";
        }
        public override void Draw(Graphics g)
        {
            if (!Visible)
                return;
            if (TransformPoints != null)
            {
                // DrawLines needs at least two points, so a shorter array draws nothing and never
                // reaches GDI+.
                if (TransformPoints.Length < 2)
                    return;
                if (Select)
                    g.DrawLines(Pens.Red, TransformPoints);
                else
                {
                    // The pen is built per call and disposed right after drawing, while the stock
                    // red pen is shared by the system and must not be disposed.
                    using (Pen dp = new Pen(Color))
                    {
                        g.DrawLines(dp, TransformPoints);
                    }
                }
            }
        }
        public override Rectangle EffectiveArea()
        {
            // Padding in pixels added on every side of the box around the last two points, for
            // example last (10,20) and previous (30,5) give left 5, top 0, right 35, bottom 25.
            int d = 5;
            if (Points.Count() < 2)
                return Rectangle.Empty;
            MouseInfo last = Points.Last();
            // Takes the latest entry that compares unequal to the last one, which is the other end
            // of the final segment.
            MouseInfo po = Points.Where(m => m != last).Last();
            return Rectangle.FromLTRB((int)Math.Min(last._pixel.X, po._pixel.X) - d, (int)Math.Min(last._pixel.Y, po._pixel.Y) - d,
                (int)Math.Max(last._pixel.X, po._pixel.X) + d, (int)Math.Max(last._pixel.Y, po._pixel.Y) + d);
        }
        public override bool FindObject(MouseInfo[] m)
        {
            // Builds an axis-aligned rectangle from m[0] and m[1], with X taken from each real
            // coordinate and Y from each _z passed through Inverse(). The corners go in order so
            // the edges close around the area, and m needs at least two entries.
            PointF[] poly = new PointF[4];
           
            poly[0].X = m[0]._realcoordinate.X;
            poly[0].Y = m[0]._z.Inverse();
            poly[1].X = m[1]._realcoordinate.X;
            poly[1].Y = m[0]._z.Inverse();
            poly[2].X = m[1]._realcoordinate.X;
            poly[2].Y = m[1]._z.Inverse();
            poly[3].X = m[0]._realcoordinate.X;
            poly[3].Y = m[1]._z.Inverse();
            
            // Stops at the first transformed point inside the rectangle and marks the line
            // selected, while a miss returns false without clearing Select.
            foreach (PointF i in TransformPoints)
            {
               bool findObject = GeometryFactory.IsPointInPolygon4(poly, i);
                
                if (findObject)
                {
                    Select = findObject;
                    return findObject;
                }
            }
            return false;
        }

    }
    [Serializable]
    public class DrawPoint : DrawingObject
    {
        /// <summary>
        /// Marker size in drawing units, and _r/2 is integer division, so 4 gives an offset of 2.
        /// </summary>
        private int _r = 4;
        public DrawPoint()
        {
            Type = "Point";
        }
        public override void Draw(Graphics g)
        {
            if (!Visible)
                return;
            if (TransformPoints != null)
            {
         
                // All markers and labels go into one path, so the whole point set is stroked by a
                // single DrawPath call with one pen.
                using (GraphicsPath gp = new GraphicsPath())
                {
                    foreach (PointF i in TransformPoints)
                    {
                        // The box starts at i.Y + _r/2 with height -_r, so for _r = 4 it runs from
                        // i.Y + 2 back to i.Y - 2, centred on the point.
                        gp.AddEllipse(i.X - _r/2, i.Y + _r/2, _r, -_r);
                        if (!string.IsNullOrEmpty(Text))
                        {
                            using (Font sf = new Font("Thoma", 5f, GraphicsUnit.Pixel))
                            {
                                // Placement is worked out in pixels. Align names containing "Left"
                                // shift X back by the text width over Scale, and names containing
                                // "Top" subtract the text height over Scale from Y, otherwise _r
                                // over Scale is added. The result goes back through PixelToMeter.
                                PointF point = MeterToPixel(i);
                                SizeF sz = g.MeasureString(Text, sf);
                                double px = Align.ToString().IndexOf("Left") < 0 ? point.X : point.X - sz.Width / Scale;
                                PointF ppt = Align.ToString().IndexOf("Top") < 0 ? PixelToMeter(new PointF((float) px, (float)(point.Y + _r/Scale))) : PixelToMeter(new PointF((float) px, (float)(point.Y - sz.Height/Scale)));
                                PointF textLocation = PointF.Empty;
                                // Middle alignments drop the computed Y and sit at i.Y +
                                // (_r/2)*InvertScale, and any Align value not listed leaves the
                                // label at PointF.Empty.
                                switch (Align)
                                {
                                    case AlignLayer.AlignType.LeftTop:
                                        textLocation = new PointF(ppt.X, ppt.Y);
                                        break;
                                    case AlignLayer.AlignType.LeftMiddle:
                                        textLocation = new PointF(ppt.X, i.Y + (float)(_r / 2 * InvertScale));
                                        break;
                                    case AlignLayer.AlignType.LeftBottom:
                                        textLocation = new PointF(ppt.X, ppt.Y);
                                        break;
                                    case AlignLayer.AlignType.RightTop:
                                        textLocation = new PointF(ppt.X , ppt.Y);
                                        break;
                                    case AlignLayer.AlignType.RightMiddle:
                                        textLocation = new PointF(ppt.X, i.Y + (float)(_r / 2 * InvertScale));
                                        break;
                                    case AlignLayer.AlignType.RightBottom:
                                        textLocation = new PointF(ppt.X, ppt.Y);
                                        break;
                                }
                                // The text joins the marker path, so it is outlined with the same
                                // pen and colour as the markers.
                                gp.AddString(Text, sf.FontFamily, (int)FontStyle.Bold, sf.Size, textLocation,StringFormat.GenericDefault);
                            }
                        }
                    }
                    if (Select)
                        g.DrawPath(Pens.Red, gp);
                    else
                    {
                        using (Pen dp = new Pen(Color))
                        {
                            g.DrawPath(dp, gp);
                        }
                    }
                }
            }
        }

        public override Rectangle EffectiveArea()
        {
            // Covers only the last point, with a box (_r+2)*Scale wide that starts (_r/2+1)*Scale
            // before it. With Scale 1 and pixel (100,50) this gives x 97, y 53, width 6 and height
            // -6.
            return new Rectangle((int)(Points.Last()._pixel.X - (_r / 2 + 1) * Scale), (int)(Points.Last()._pixel.Y +
                (_r / 2 + 1)* Scale), (int) ((_r + 2) * Scale), -(int) ((_r + 2)* Scale));
        }

        /// <summary>
        /// Same rectangle hit test as the line, where any one marker inside selects the whole point
        /// set.
        /// </summary>
        public override bool FindObject(MouseInfo[] m)
        {
            PointF[] poly = new PointF[4];

            poly[0].X = m[0]._realcoordinate.X;
            poly[0].Y = m[0]._z.Inverse();
            poly[1].X = m[1]._realcoordinate.X;
            poly[1].Y = m[0]._z.Inverse();
            poly[2].X = m[1]._realcoordinate.X;
            poly[2].Y = m[1]._z.Inverse();
            poly[3].X = m[0]._realcoordinate.X;
            poly[3].Y = m[1]._z.Inverse();

            foreach (PointF i in TransformPoints)
            {
                bool findObject = GeometryFactory.IsPointInPolygon4(poly, i);

                if (findObject)
                {
                    Select = findObject;
                    return findObject;
                }
            }
            return false;
        }
    }
}
