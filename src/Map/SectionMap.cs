/*
 * Draws a plan view of a section box's drill hole on a WinForms control. On each paint the
 * world-space viewport is widened to hold the azimuth rotation and to match the control's aspect
 * ratio, then turned into one Matrix that both drawing and the mouse read-out use. Assigning
 * SectionControl sets the starting viewport and the scale factor. Zoom, pan and SetCenter change
 * only the viewport, and Render rebuilds the transform from it. The grid comes from the hole's
 * clip bounds, spaced by the box's intervals.
 */
using SharpCrossSection.Helpers;
using SharpCrossSection.Objects;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

namespace SharpCrossSection.Map
{
    public class SectionMap : Control
    {
        /// <summary>
        /// Working copy rebuilt on every Render and padded for rotation and aspect ratio, so
        /// viewport keeps the extent the user chose.
        /// </summary>
        private RectangleF adjustedViewport;
        private float scale;
        /// <summary>
        /// Public so the toolbar can assign an extent directly; every zoom and pan step is a
        /// fraction of its current size.
        /// </summary>
        public RectangleF viewport = RectangleF.Empty;

        private SectionBox _sectionBox;
        public SectionBox SectionControl
        {
            get { return _sectionBox; }
            set
            {
                _sectionBox = value;

                // Assigning a section box resets the view to its StartArea, south edge first so
                // the height is positive, and takes its UnitScale, so value and its props must be
                // non-null.
                viewport = RectangleF.FromLTRB(
                    _sectionBox.props.StartArea.X1,
                    Math.Min(_sectionBox.props.StartArea.Y1, _sectionBox.props.StartArea.Y2),
                    _sectionBox.props.StartArea.X2,
                    Math.Max(_sectionBox.props.StartArea.Y1, _sectionBox.props.StartArea.Y2)
                    );

                _scaleFactor = _sectionBox.UnitScale;

                Invalidate();
            }
        }

        private double _scaleFactor;
        public double ScaleFactor
        {
            get
            {
                return _scaleFactor;
            }
            set
            {
                _scaleFactor = value;
            }
        }
        /// <summary>
        /// Shared between paints: Render resets and rebuilds it, and OnMouseMove inverts a copy of
        /// whatever the last paint produced.
        /// </summary>
        private Matrix transform = new Matrix();
        private Label dispCoord = new Label();
        private SectionProjection plateCaree = new SectionProjection();
        private float[] dashValues = { 4, 3, 4, 3 };
        private Pen penGridLines = new Pen(Color.Gray, 0.2f);
        public SectionMap()
        {
            dispCoord.SetBounds(200, 0, 100, 30);
            dispCoord.Text = "Reading...";
            Controls.Add(dispCoord);

            // Render fits the view to the current width and height, so any resize must repaint.
            SetStyle(ControlStyles.ResizeRedraw, true);
            // The wheel pans vertically; it does not zoom.
            MouseWheel += new MouseEventHandler(Mouse_Wheel);

            penGridLines.DashPattern = dashValues;
        }

        /// <summary>
        /// Repeats the default constructor's setup after registering with the designer container.
        /// </summary>
        public SectionMap(IContainer container)
        {
            container.Add(this);

                       
            dispCoord.SetBounds(200, 0, 100, 30);
            dispCoord.Text = "Reading...";
            Controls.Add(dispCoord);                        

            SetStyle(ControlStyles.ResizeRedraw, true);
            MouseWheel += new MouseEventHandler(Mouse_Wheel);

            penGridLines.DashPattern = dashValues;
        }       

        protected override void OnPaint(PaintEventArgs e)
        {
            // Pixel page units keep one output unit of the transform equal to one pixel, which the
            // scale computed in Render depends on.
            e.Graphics.PageUnit = GraphicsUnit.Pixel;

            // The map is a control of its own size, so it renders at its own Width and Height.
            Render(e.Graphics, Width, Height);

            base.OnPaint(e);
        }      

        protected override void OnMouseMove(MouseEventArgs e)
        {
            PointF[] p = new PointF[] { e.Location };

            // Cloning leaves the shared transform intact for the next paint; the inverse maps the
            // pixel back to coordinates as they were before transforming.
            using (Matrix matrix = transform.Clone())
            {
                matrix.Invert();
                /*Get pixel to world coordinate*/
                matrix.TransformPoints(p);
            }


            // Shows the pre-transform X with two decimals, then Y, then the raw pixel X and Y,
            // joined by double dashes.
            dispCoord.Text = p[0].X.ToString("n2") + "--" + p[0].Y.ToString() + "--" + e.Location.X.ToString() + "--" + e.Location.Y.ToString();
            base.OnMouseMove(e);
        }
        /// <summary>
        /// Width and height are parameters so any Graphics can be the target; with no section box,
        /// only the cleared background and caption are drawn.
        /// </summary>
        public void Render(Graphics e, float width, float height)
        {
            e.Clear(Color.White);
            using (Font font = new Font("Tahoma", 10))
                e.DrawString("sections.example.........", font, Brushes.Blue, 1.0f, 1.0f);
            e.SmoothingMode = SmoothingMode.AntiAlias;

                        

            if (_sectionBox == null)
                return;

            // Example: an 800 x 400 control gives a ratio of 2.
            float aspectRatio = width / height;
            // The view is turned by the azimuth below, so it has to hold the bounds of the turned
            // viewport. Example: 100 x 100 turned 45 degrees needs about 141 x 141.
            double turn = _sectionBox.props.Azimuth * Numericfunctions.DEGREEStoRADIANS;
            adjustedViewport = viewport;
            adjustedViewport.Inflate((float)(Math.Abs(viewport.Width * Math.Cos(turn)) + Math.Abs(viewport.Height * Math.Sin(turn)) - viewport.Width) / 2f,
                (float)(Math.Abs(viewport.Width * Math.Sin(turn)) + Math.Abs(viewport.Height * Math.Cos(turn)) - viewport.Height) / 2f);
            float viewAspectRatio = Math.Abs(adjustedViewport.Width / adjustedViewport.Height);

            // Grows one axis about the centre until the view's ratio matches the control's, so a
            // single uniform scale fits both axes. Example: ratio 2 with a 100 x 100 view gives
            // (200 - 100) / 2 = 50 per side, so the width becomes 200.
            if (aspectRatio > viewAspectRatio)
            {
                float newWidth = (aspectRatio * Math.Abs(adjustedViewport.Height) - adjustedViewport.Width) / 2.0f;
                adjustedViewport.Inflate(newWidth, 0);
            }
            else if (aspectRatio < viewAspectRatio)
            {
                // Example: ratio 0.5 with a 200 x 100 view gives (400 - 100) / 2 = 150 per side,
                // so the height becomes 400.
                float newHeight = (adjustedViewport.Width / aspectRatio - Math.Abs(adjustedViewport.Height)) / 2.0f;
                adjustedViewport.Inflate(0, newHeight);
            }

            transform.Reset();
            // Pixels per world unit. Example: 800 px over an adjusted viewport 400 wide gives 2.
            scale = width / adjustedViewport.Width;

            // The x shift puts the left edge at 0. Adding Y + Height to y sends a point drawn at y
            // = -(Y + Height) to the top pixel row, so points drawn with negated y keep north at
            // the top.
            transform.Translate(
               -adjustedViewport.X,
               adjustedViewport.Y + adjustedViewport.Height,
               MatrixOrder.Append
            );

            // One factor for both axes keeps shapes undistorted, because both axes were already
            // matched to the control's ratio.
            transform.Scale(scale, scale, MatrixOrder.Append);

            // Appended last, the rotation works in pixel space, so it pivots on the control's
            // centre and not on a world point.
            transform.RotateAt((float)_sectionBox.props.Azimuth, new PointF(width / 2f, height / 2f), MatrixOrder.Append);

            e.Transform = transform;

            // The grid is drawn before the hole so the hole's marks lie on top of it.
            this.GridList(e, width, height);

            if (SectionControl.props == null) return;

            if (SectionControl.props.Hole != null)
                SectionControl.props.Hole.DrawMap(e,(float)SectionControl.props.Azimuth);
           
        }

        /// <summary>
        /// Moves the viewport so its middle is the world-space point; SetCenter does not repaint,
        /// so callers invalidate afterwards.
        /// </summary>
        public void SetCenter(PointF center)
        {
            // Example: a viewport spanning x 0 to 100, centred on 80, shifts right by 80 - 50 =
            // 30.
            viewport.Offset(center.X - (viewport.Left + viewport.Right) / 2f, center.Y - (viewport.Top + viewport.Bottom) / 2f);
        }

        
        /// <summary>
        /// Without a hole or its Clip bounds no grid is drawn.
        /// </summary>
        private void GridList(Graphics e, float w, float h)
        {
            PointF[] bounds = _sectionBox.props.Hole?.Clip;

            if (bounds == null) return;

            // Lines start at the multiple of the interval found by taking away the remainder.
            // Example: minimum X 1037 with interval 100 gives 1000.
            float startX = bounds.Min(m => m.X) - bounds.Min(m => m.X) % _sectionBox.props.VerticalInterval;
            
            float startY = bounds.Min(m => m.Y) - bounds.Min(m => m.Y) % _sectionBox.props.HorizontalInterval;

            //======= vertical lines============
            for (float i = startX; i <= bounds.Max(m => m.X); i += _sectionBox.props.VerticalInterval)
            {
                e.DrawLine(penGridLines, i, bounds.Min(m => m.Y).Inverse(), i, bounds.Max(m => m.Y).Inverse());

                // Labels are written vertically, anchored where each line meets the clip's minimum
                // Y.
                using (StringFormat format = new StringFormat(StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical))
                    e.DrawString(i.ToString(), _sectionBox.props.GridLabel, Brushes.Black, i, bounds.Min(m => m.Y).Inverse(), format);
            }

            //== horizontal lines==
            for (float i = startY; i < bounds.Max(m => m.Y); i += _sectionBox.props.HorizontalInterval)
            {
                e.DrawLine(penGridLines, bounds.Min(m => m.X), i.Inverse(), bounds.Max(m => m.X), i.Inverse());

                e.DrawString(i.ToString(),_sectionBox.props.GridLabel, Brushes.Black, bounds.Min(m => m.X), i.Inverse());
            }
        }

      


        private void Mouse_Wheel(object sender, MouseEventArgs e)
        {
            // A negative delta pans down; any other delta, including zero, pans up.
            if (e.Delta < 0)
                PanDown();
            else
                PanUp();
        }


        public void ZoomIn()
        {
            // Each edge moves in by a tenth of the size, so 1000 wide becomes 800; ZoomOut then
            // gives 960, not 1000, so the two steps are not exact inverses.
            float newWidth = -viewport.Width * .100f;
            float newHeight = -viewport.Height * .100f;
            viewport.Inflate(newWidth, newHeight);
            Invalidate();
        }

        public void ZoomOut()
        {
            // Example: 1000 wide grows by 100 per side to 1200.
            float newWidth = viewport.Width * .100f;
            float newHeight = viewport.Height * .100f;
            viewport.Inflate(newWidth, newHeight);
            Invalidate();
        }

        public void PanUp()
        {
            // Moves the viewport by a tenth of its height toward lower Y; PanDown moves it the
            // same amount toward higher Y.
            float newHeight = -viewport.Height * .100f;
            viewport.Offset(0, newHeight);
            Invalidate();
        }

        public void PanDown()
        {
            float newHeight = viewport.Height * .100f;
            viewport.Offset(0, newHeight);
            Invalidate();
        }

       

        protected override void Dispose(bool disposing)
        {
            // The matrix, pen and projection are created by this control and are released after
            // the base disposal.
            base.Dispose(disposing);
            transform.Dispose();
            penGridLines.Dispose();
            plateCaree.Dispose();
        }
       
    }
}
