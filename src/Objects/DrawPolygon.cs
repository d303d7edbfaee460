/*
 * Draws a polygon drawing object and lets the user pick one of its vertices. Draw paints from
 * TransformPoints, choosing the fill brush from the lithology code's type, then adds a border, a
 * red selection trace and vertex handles. FindObject sets Select and EditablePoint, which Draw
 * reads to mark the picked vertex. EffectiveArea bounds the shape from the points' pixel
 * positions.
 */
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;
using SharpStyleEditor.Models;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace SharpCrossSection.Objects
{
   [System.Serializable]
   public class DrawPolygon : DrawingObject
   {

      public DrawPolygon()
      {
         Type = "Polygon";
         
      }

      public override void Draw(Graphics g)
      {
         if (!Visible) return;
         // With fewer than three transformed points nothing is drawn, since a polygon needs three
         // vertices.
         if (TransformPoints != null && TransformPoints.Length > 2)
         {
            if (Fill)
            {
               if (LithologyCode != null)
               {
                  switch (LithologyCode.Type)
                  {
                     // NoLithiology leaves the interior unfilled, though the border below may
                     // still be drawn.
                     case BaseCode.IntervalType.NoLithiology:
                        break;
                     case BaseCode.IntervalType.LithologyWithText:
                        // The lithology image is made at 50 by 50 and tiled by the texture brush,
                        // and both are disposed after the fill.
                        using (Image image = LithologyCode.MemoryImage(50, 50))
                        using (TextureBrush brush = new TextureBrush(image))
                           g.FillPolygon(brush, TransformPoints);
                        break;
                     case BaseCode.IntervalType.Graphic:
                        using (Brush brush = LithologyCode.HatchBrush())
                           g.FillPolygon(brush, TransformPoints);
                        break;
                     case BaseCode.IntervalType.GraphicBackground:
                        using (Brush brush = LithologyCode.SolidBrush())
                           g.FillPolygon(brush, TransformPoints);
                        break;
                     case BaseCode.IntervalType.PatternBrush:
                        using (Brush brush = LithologyCode.PatternBrush())
                           g.FillPolygon(brush, TransformPoints);
                        break;
                  }

                  // This is reached only with a lithology code, so the Blue default fill gets no
                  // border.
                  if (Border)
                  {
                     using (Pen p = new Pen(Color))
                     {
                        g.DrawPolygon(p, TransformPoints);
                     }
                  }
               }
               else
                  g.FillPolygon(Brushes.Blue , TransformPoints);
            }
            else
            {
               if (Border)
               {

                  using (Pen p = new Pen(Color))
                  {
                     g.DrawPolygon(p, TransformPoints);
                  }
               }
            }
            // DrawLines joins the points in order without closing back to the first one.
            if (Select)
               g.DrawLines(Pens.Red, TransformPoints);
            
            if (Editable && Select)
            {
               foreach (PointF P in TransformPoints)
               {
                  // Each handle is a 5 by 5 circle offset by 2, so a vertex at (10, 20) gets a box
                  // from (8, 18) to (13, 23).
                  g.DrawEllipse(Pens.Black, P.X - 2, P.Y - 2, 5, 5);
               }
               // The picked vertex, if any, gets the blue handle.
               if(EditablePoint >= 0)
                  g.DrawEllipse(Pens.Blue, Points[EditablePoint]._realcoordinate.X - 2, Numericfunctions.Inverse(Points[EditablePoint]._z) - 2, 5, 5);

            }
         }
      }

      public override Rectangle EffectiveArea()
      {
         // R pads each side by 5 pixels, so points spanning x 10 to 40 give left 5 and right 45.
         int R = 5;
         // An empty point list returns Rectangle.Empty instead of letting Min throw.
         if (Points.Count() == 0)
            return Rectangle.Empty;

         return Rectangle.FromLTRB(
             (int)Points.Min(m => m._pixel.X) - R,
             (int)Points.Min(m => m._pixel.Y) - R,
             (int)Points.Max(m => m._pixel.X) + R,
             (int)Points.Max(m => m._pixel.Y) + R
         );
      }
      public override bool FindObject(MouseInfo[] m)
      {
         // This resets first, so a miss leaves no vertex picked, while Select keeps its previous
         // value.
         EditablePoint = -1;
         //Rectangle
         PointF[] pts = new PointF[4];
         // The corners take x from the real coordinates of m[0] and m[1] and y from Inverse of
         // their _z, so m needs two entries.
         pts[0].X = m[0]._realcoordinate.X;
         pts[0].Y = Numericfunctions.Inverse(m[0]._z);
         pts[1].X = m[1]._realcoordinate.X;
         pts[1].Y = Numericfunctions.Inverse(m[0]._z);
         pts[2].X = m[1]._realcoordinate.X;
         pts[2].Y = Numericfunctions.Inverse(m[1]._z);
         pts[3].X = m[0]._realcoordinate.X;
         pts[3].Y = Numericfunctions.Inverse(m[1]._z);




         int n = 0;
         // The scan stops at the first transformed vertex inside the rectangle, so the lowest
         // index wins.
         foreach (PointF P in TransformPoints)
         {
            //Search for Edit 
            bool findObject = GeometryFactory.IsPointInPolygon4(pts, P);
            if (findObject)
            {
               Select = findObject;
               EditablePoint = n;
               return findObject;
            }
            n++;
         }
         return false;

      }
   }
}
