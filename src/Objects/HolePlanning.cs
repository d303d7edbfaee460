/*
 * Plans a drill hole as a line from Location to LocationEnd and draws it on the section. Draw
 * rotates both map coordinates about the StartArea start by minus the section angle, then draws a
 * green line between the rotated x values at each end's elevation. It returns early until the base
 * class reports ready and an end point exists.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;

namespace SharpCrossSection.Objects
{
    public class HolePlanning : SectionObject
    {
        /// <summary>
        /// Shared by every Draw call; Reset stops rotations from piling up.
        /// </summary>
        Matrix transform = new Matrix();
        PointF[] holePoints = new PointF[2];

        MouseInfo _locationEnd;

        Region _startArea;

        public MouseInfo LocationEnd{
            get{
                return _locationEnd;
            }
            set{
                // A null value clears the end point, so a fresh plan shows no old finish.
                _locationEnd = value;
            }
        }

        /// <summary>
        /// The rotated start from the last Draw; (0,0) before the first one.
        /// </summary>
        public PointF LocationReal{
            get{
                return holePoints[0];
            }
        }

        public Region StartArea{
            get{
                return _startArea;
            }
            set{
                _startArea = value;
            }
        }

        /// <summary>
        /// Degrees below the horizontal from Location to LocationEnd: the fall in elevation over
        /// the distance along the section.
        /// </summary>
        public float Dip(){
            float fall = Location._z - LocationEnd._z;
            float distance = System.Math.Abs(LocationEnd._realcoordinate.X - Location._realcoordinate.X);
            // A hole with no horizontal travel and a positive fall gives 90; a fall of 10 over 10
            // gives 45.
            return (float)(System.Math.Atan2(fall, distance) * Numericfunctions.RADIANStoDEGREES);
        }

        public void Draw(Graphics g, float angle){

            if (!ReadyToDrawing())
                return;

            if (LocationEnd == null)
                return;

            holePoints[0] = Location._coordinate;
            holePoints[1] = LocationEnd._coordinate;

            transform.Reset();
            transform.RotateAt(-1f * angle, new PointF(_startArea.X1, _startArea.Y1), MatrixOrder.Append);

            transform.TransformPoints(holePoints);

            g.DrawLine(Pens.Green, holePoints[0].X,Numericfunctions.Inverse(Location._z), holePoints[1].X, Numericfunctions.Inverse(LocationEnd._z));
        }

    }
}
