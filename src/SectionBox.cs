/*
 * Provides a Windows Forms control that draws a geological cross section along a section line: the
 * grid, section line, contours, drill holes, interval files, scale bar, north arrow, title, legend
 * and user-drawn objects. Both screen painting and printing go through Render, which builds a
 * world-to-pixel matrix in the shared transform field. OnMouseMove inverts that matrix to fill
 * _mouseInfo, and OnMouseClick uses it according to the current ClickEvent mode. ApplyParams
 * copies the settings from a SectionParams dialog into the properties that GridSystem owns, and
 * SetPropToParam copies them back into the dialog first. Render must have run at least once before
 * mouse positions match what is drawn, because transform starts as the identity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using SharpCrossSection.Data;
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;
using SharpCrossSection.Objects;
using SharpCrossSection.Options;
using Triangulator;

namespace SharpCrossSection
{
    /// <summary>
    /// Control that holds the section state: the gs grid system, the props settings, the viewport
    /// and the click mode. Each paint or print page goes through Render.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    public class SectionBox : Control
    {
        /// <summary>
        /// Parameter dialog. NewSection replaces it, SetPropToParam fills it and ApplyParams reads
        /// it.
        /// </summary>
        private SectionParams prms;
        /// <summary>
        /// Set in Render. scaleX is the pixels-per-world-unit factor used for both axes of the
        /// transform and passed to the scale bar. scaleY is only shown in the status bar.
        /// </summary>
        private float scaleX, scaleY;
        /// <summary>
        /// Pixels per world unit from the last Render (width / _realscaleX). DrawPoint hands it to
        /// the active object.
        /// </summary>
        private double scalePage;
        /// <summary>
        /// Reciprocal of scalePage, from the same Render call.
        /// </summary>
        private double scalePageInvert;
        /// <summary>
        /// The viewport widened or heightened to the aspect ratio of the output. Its X and Y are
        /// the world position at the top left of the drawing, and printing starts from them.
        /// </summary>
        private RectangleF adjustedViewport;
        /// <summary>
        /// Dots per inch given to the last Render call: 96 for screen paints and the printer
        /// resolution for printing.
        /// </summary>
        public float DPI;

        /// <summary>
        /// Chooses what OnMouseClick does with the pointer position. The placement modes ScaleBar,
        /// Legend, Caption and NorthArrow return to Default after one click, and HolePlanning after
        /// its second click. The draw and Edit modes stay active until changed. Icon, Delete, Front
        /// and End have no action in OnMouseClick.
        /// </summary>
        public enum ClickEvent
        {
            Default,
            ScaleBar,
            Legend,
            Caption,
            NorthArrow,
            Icon,
            HolePlanning,
            DrawPolygon,
            DrawLine,
            DrawPoint,
            Select,
            Delete,
            Front,
            End,
            Edit,
            Clip
        }

        #region VARİABLES
        ClickEvent _clickEvent = ClickEvent.Default;
        /// <summary>
        /// Polygon picked in Clip mode. It waits there until another object is selected in Select
        /// mode, and is then clipped against that object.
        /// </summary>
        DrawingObject subject;
        /// <summary>
        /// When false, Render returns at once and draws nothing.
        /// </summary>
        bool _start = true;
        /// <summary>
        /// Section line in world coordinates. Left, Top, Right and Bottom are passed to gs.Init on
        /// every ApplyParams.
        /// </summary>
        RectangleF _sectionLine = RectangleF.FromLTRB(424490, 4244390, 424890, 4244000);
        /// <summary>
        /// Scale denominator that Render turns into the world extent covered by the output pixels.
        /// </summary>
        float _unitScale = 1000;
        /// <summary>
        /// The two corners of a selection area. Render draws the selection rectangle once corner 1
        /// is set.
        /// </summary>
        public MouseInfo[] _selectArea = new MouseInfo[2];
        /// <summary>
        /// World rectangle to show. It stays empty until ApplyParams fills it. Its top is the
        /// maximum elevation and its bottom the minimum, so its Height is negative.
        /// </summary>
        public RectangleF viewport = new RectangleF();
        /// <summary>
        /// Optional status bar. OnMouseMove updates its labels only when one is set.
        /// </summary>
        private SectionStatusBar _sectionStatusBar;
        #endregion

        /// <summary>
        /// Turns section positions into map positions: Rotation rotates around the section start by
        /// the azimuth, and Deproject gives the geographic readout.
        /// </summary>
        SectionProjection plateCaree = new SectionProjection();
        /// <summary>
        /// World-to-pixel matrix rebuilt by every Render. OnMouseMove inverts a clone of it to map
        /// the pointer back into world space.
        /// </summary>
        Matrix transform = new Matrix();
        /// <summary>
        /// World top-left corner used for the translation when printing. Both paint and print set
        /// it from the adjustedViewport of the previous render.
        /// </summary>
        PointF printLeftTop = new PointF();  
        #region PROPERTIES
        /// <summary>
        /// Raised by the UnitScale setter with the new value before that value is stored, so a
        /// handler that reads UnitScale still sees the old scale.
        /// </summary>
        public event EventHandler<float> ScaleChange;
        /// <summary>
        /// Raised only when SectionLine gets a different rectangle, before the section is rebuilt.
        /// The event args are null.
        /// </summary>
        public event EventHandler SectionLineChange;
        protected virtual void triggerScaleChange(float e)
        {
            ScaleChange?.Invoke(this, e);
        }
        protected virtual void triggerSectionLineChange()
        {
            SectionLineChange?.Invoke(this, null);
        }
        [Description("Define ToolBar Click or Map Object")]
        public ClickEvent ClickButtonEvent
        {
            get { return _clickEvent; }
            // Setting the mode does not repaint. It only changes how the next click is handled.
            set
            {
                _clickEvent = value;
            }
        }

        [Description("Importing variable stop or start painting on the main form")]
        public bool Start
        {
            get { return _start; }
            set { _start = value; }
        }

        [Description("Section Line is a line on Map or User Define Rectangle Float")]
        public RectangleF SectionLine
        {
            get
            {
                return _sectionLine;
            }
            // A changed line raises the event and then rebuilds everything through NewSection,
            // including a fresh dialog and new contour points. Assigning an equal value does
            // nothing more than store it.
            set
            {
                if (!_sectionLine.Equals(value))
                {
                    _sectionLine = value;
                    triggerSectionLineChange();
                    NewSection();
                }
                else
                    _sectionLine = value;
            }
        }

        [Description("Define map scale Example: 1/1000")]
        public float UnitScale
        {
            get
            {
                return _unitScale;
            }

            // No repaint happens here. The new scale is used from the next Render on.
            set
            {
                triggerScaleChange(value);
                _unitScale = value;
            }
        }

        [Description("Section Data List; You can add ShapeFile or Excel from toolbar..")]
        public List<IData> DataList { get; set; }

        #endregion

        /// <summary>
        /// Replaced by gs.SectionProperty on every ApplyParams, so this initial instance only lasts
        /// until the constructor's NewSection runs.
        /// </summary>
        public SharpCrossSection.Options.SectionProperties props = new SectionProperties();

        public SectionStatusBar SectionStatusBar
        {
            get
            {
                return _sectionStatusBar;
            }

            set
            {
                _sectionStatusBar = value;
            }
        }

        /// <summary>
        /// Field initializers run before this body, so printDocument1, gs and props already exist
        /// when NewSection builds the first section. DataList is still null at that point, so no
        /// data sources are attached.
        /// </summary>
        public SectionBox()
        {
            // ResizeRedraw repaints the whole control on resize, and double buffering avoids
            // flicker from the many draw calls in Render.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            CompositionRoot.Wire();

            
            
            Width = 100;
            Height = 100;
            BackColor = Color.White;            
            printDocument1.PrintPage += printDocument1_PrintPage;
            // The page rectangle from these settings also sets the pixel size that OnPaint passes
            // to Render. The on-screen layout therefore follows the paper size, not the control's
            // Width and Height. PaperSize takes hundredths of an inch, so this is half an inch
            // square.
            printDocument1.DefaultPageSettings.PaperSize = new PaperSize("Default", 50, 50);
            NewSection();
        }

        /// <summary>
        /// Grid system that owns the section geometry and the SectionProperties instance.
        /// ApplyParams re-initializes it from _sectionLine.
        /// </summary>
        public SharpCrossSection.Objects.GridSystem gs = new SharpCrossSection.Objects.GridSystem();

        /// <summary>
        /// This disposes the parameter form, replaces it with a new one and rebuilds the section
        /// from _sectionLine without showing the dialog. Contour points are derived again for the
        /// new line.
        /// </summary>
        void NewSection()
        {
            prms?.Dispose();
            prms = new SectionParams();
            // A data source is attached only when the list has at least one table.
            if (DataList != null && DataList.Count() > 0)
                prms.DataSource = DataList;
            
            // Contour points are derived (CalcContour true) and the dialog stays hidden. The
            // return value is ignored because without the dialog it is always 1.
            ApplyParams(true, false);
            Invalidate();
        }

        /// <summary>
        /// Print document whose PrintPage handler renders the section at the printer resolution.
        /// </summary>
        public PrintDocument printDocument1 = new PrintDocument();
        /// <summary>
        /// Read by Render to choose between screen and print translation. Each caller sets it just
        /// before calling Render.
        /// </summary>
        bool RenderScreen = true;
        /// <summary>
        /// The page rectangle is in hundredths of an inch, so the pixel size is DPI times width
        /// over 100. For example, 827 hundredths at 600 dpi gives 4962 pixels. Landscape swaps
        /// width and height first.
        /// </summary>
        void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            RectangleF rec = printDocument1.DefaultPageSettings.PrintableOrPaperArea();
            if (printDocument1.DefaultPageSettings.Landscape)
                rec = new RectangleF(0, 0, rec.Height, rec.Width);

            float widthPix = (e.Graphics.DpiX * rec.Width) / 100;
            float heightPix = (e.Graphics.DpiY * rec.Height) / 100;
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            // The print starts at the same world top-left as the last screen render, so the
            // printed page shows the same place as the screen.
            printLeftTop= new PointF(adjustedViewport.X, adjustedViewport.Y);
            RenderScreen = false;
            // The printer DPI is passed on, so Render works out the world extent for the printer's
            // pixel count.
            Render(e.Graphics, widthPix, heightPix, (int)e.Graphics.DpiX);
        }

        /// <summary>
        /// Uses the page-based pixel size like printing, but leaves Render's dpi at its default of
        /// 96 even though the width uses the screen's DpiX.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            RectangleF rec = printDocument1.DefaultPageSettings.PrintableOrPaperArea();
            if (printDocument1.DefaultPageSettings.Landscape)
                rec = new RectangleF(0, 0, rec.Height, rec.Width);

            float widthPix = (e.Graphics.DpiX * rec.Width) / 100;
            float heightPix = (e.Graphics.DpiY * rec.Height) / 100;
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            printLeftTop = new PointF(adjustedViewport.X, adjustedViewport.Y);
            RenderScreen = true;
            Render(e.Graphics, widthPix, heightPix);
            base.OnPaint(e);
        }

        /// <summary>
        /// Maps the pointer into world space with the inverse of the last Render transform. It then
        /// fills the shared _mouseInfo, which later clicks use, and writes the readouts to the
        /// status bar.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            PointF[] pt = new PointF[] { e.Location };
            using (Matrix m = transform.Clone())
            {
                m.Invert();

                m.TransformPoints(pt);
            }

            // Geographic position, used only for the status bar text.
            PointF _geo = plateCaree.Deproject(pt[0]);

            PointF[] ptsx = new PointF[1];
            ptsx[0].X = pt[0].X;
            // The world Y at this section X, from the grid system, forms a point that is then
            // rotated into map coordinates.
            ptsx[0].Y = gs.GetRotatedY(pt[0].X);

            // _realcoordinate keeps the unrotated section position. The selection rectangle in
            // Render is drawn from it.
            _mouseInfo._realcoordinate.X = pt[0].X;
            _mouseInfo._realcoordinate.Y = gs.GetRotatedY(pt[0].X);

            // Rotates by the azimuth around the section start point (StartArea X1, Y1) to get the
            // projected map position.
            ptsx[0] = plateCaree.Rotation(ptsx, (float)props.Azimuth, new PointF(props.StartArea.X1, props.StartArea.Y1));
            if (pt.Count() < 1) return;
            if (gs == null) return;

            _mouseInfo._pixel = e.Location;
            _mouseInfo._coordinate.X = ptsx[0].X;
            _mouseInfo._coordinate.Y = ptsx[0].Y;
            // Inverse turns the world Y into the stored elevation. Render applies Inverse to _z
            // again to get back to world Y when it draws the selection box.
            _mouseInfo._z = Numericfunctions.Inverse(pt[0].Y);

            if (_sectionStatusBar == null) return;

            _sectionStatusBar.pixelCoordinateLabel.Text = "Pixel: " + e.Location.ToString();
            _sectionStatusBar.projectedCoordinateTranslated.Text = "Projected: " + ptsx[0].X.ToString("n2") + "--" + ptsx[0].Y.ToString("n2") + "//" + Numericfunctions.Inverse(pt[0].Y).ToString("n2");
            _sectionStatusBar.geographicCoordinateLabel.Text = "Geographic: " + _geo.ToString();

            // The map positions of the viewport's left and right edges are worked out the same
            // way, along the section line.
            ptsx[0].X = adjustedViewport.X;
            ptsx[0].Y = gs.GetRotatedY(adjustedViewport.X);
            ptsx[0] = plateCaree.Rotation(ptsx, (float)props.Azimuth, new PointF(props.StartArea.X1, props.StartArea.Y1));

            PointF[] ptsy = new PointF[1];
            ptsy[0].X = adjustedViewport.Right;
            ptsy[0].Y = gs.GetRotatedY(adjustedViewport.Right);
            ptsy[0] = plateCaree.Rotation(ptsy, (float)props.Azimuth, new PointF(props.StartArea.X1, props.StartArea.Y1));
            // Scale ratio from the viewport's world width over the control's pixel width at 96
            // dpi, shown with the zoom value in the scale label.
            double _realscale = ScaleCalculations.CalculateScaleNonLatLong(adjustedViewport.Width, Width, 1, 96);

            _sectionStatusBar.scaleRatioLabel.Text = scaleX + "--" + scaleY + "-Scale 10.000" + "//" +
               ScaleCalculations.GetMapZoomFromScaleNonLatLong(_realscale, 1, 96, Width) + "Scale :::" + _realscale;

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Uses the position that the last OnMouseMove stored, not e.Location. Where a click stores
        /// a location, it stores a Clone rather than _mouseInfo itself, which OnMouseMove
        /// overwrites on every move.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // The drill hole gets the click position whatever the mode is.
            if (props.Hole != null)
            {
                props.Hole.MouseInfo = _mouseInfo.Clone();
            }
            switch (_clickEvent)
            {
                case ClickEvent.Default:
                    break;                
                case ClickEvent.Edit:
                    // With no active object the method returns before base.OnMouseClick, so the
                    // MouseClick event is not raised for this click.
                    if (props.ActiveDrawingObject == null) return;
                    props.ActiveDrawingObject.EditPoint(_mouseInfo.Clone());
                    Invalidate();
                    break;
                // Selection takes two clicks: the first click sets corner 0, and later clicks set
                // corner 1. All selections and the active object are cleared, and then the first
                // object found inside the area becomes active.
                case ClickEvent.Select:
                    if (_selectArea[0] == null)
                        _selectArea[0] = _mouseInfo.Clone();
                    else
                        _selectArea[1] = _mouseInfo.Clone();

                    if (_selectArea[1] != null)
                    {
                        Invalidate();
                        foreach (var item in props.DrawObjects.Where(m => m.Select == true).ToList())
                            item.Select = false;
                        props.ActiveDrawingObject = null;

                        foreach (var item in props.DrawObjects)
                        {
                            bool find = item.FindObject(_selectArea);
                            if (find)
                            {
                                props.ActiveDrawingObject = item;
                                Invalidate();
                                break;
                            }
                        }
                        // Runs only when Clip mode has already stored a subject polygon. The
                        // selected object becomes the clip shape.
                        if (props.ActiveDrawingObject != null && subject != null)
                        {
                            DialogResult d = MessageBox.Show("Third Step, Clip the polygon?", "Step", MessageBoxButtons.YesNo);
                            if (d == DialogResult.Yes)
                            {
                                // The clipper needs the section start, azimuth and grid region to
                                // move between section and map coordinates. Its results replace
                                // both point sets of the subject.
                                using (PolygonClips clipper = new PolygonClips(subject, props.ActiveDrawingObject))
                                {
                                    clipper.StartArea = props.StartArea;
                                    clipper.Azimuth = (float)props.Azimuth;
                                    clipper.Region = gs.Region;
                                    subject.TransformPoints = clipper.GetNewPoints();
                                    subject.Points = clipper.GetNewPoint();
                                }
                                // After clipping, the active object, the subject and the mode are
                                // all reset, so a new clip has to start again from Clip mode.
                                props.ActiveDrawingObject = null;
                                subject = null;
                                ClickButtonEvent = ClickEvent.Default;
                                Invalidate();
                            }
                        }
                    }
                    break;
                case ClickEvent.ScaleBar:
                    // Each placement mode stores one location, returns to Default and repaints.
                    props.ScaleBar.Location = _mouseInfo.Clone();
                    _clickEvent = ClickEvent.Default;
                    Invalidate();
                    break;

                case ClickEvent.Legend:

                    props.Legend.Location = _mouseInfo.Clone();
                    // The legend's pixel position becomes the starting point of the legend layout
                    // cursor, which Render also reads.
                    legendTopStart = (int)props.Legend.Location._pixel.Y;
                    legendLeftStart = (int)props.Legend.Location._pixel.X;
                    _clickEvent = ClickEvent.Default;
                    Invalidate();
                    break;

                case ClickEvent.Caption:
                    props.Title.Location = _mouseInfo.Clone();
                    _clickEvent = ClickEvent.Default;
                    Invalidate();
                    break;
                case ClickEvent.NorthArrow:
                    props.NorthArrow.Location = _mouseInfo.Clone();
                    _clickEvent = ClickEvent.Default;
                    Invalidate();
                    break;
                case ClickEvent.Icon:
                    break;

                case ClickEvent.HolePlanning:
                    // The first click sets the start and the second sets the end and leaves the
                    // mode. Once Location is set, every later click in this mode only sets
                    // LocationEnd.
                    if (props.HolePlanning.Location == null)
                        props.HolePlanning.Location = _mouseInfo.Clone();
                    else
                    {
                        props.HolePlanning.LocationEnd = _mouseInfo.Clone();
                        _clickEvent = ClickEvent.Default;
                        Invalidate();
                    }
                    break;
                case ClickEvent.DrawPolygon:

                    // Without an active object the click is ignored, but base.OnMouseClick still
                    // runs.
                    if (props.ActiveDrawingObject == null)
                    {
                        break;
                    }

                    // Each click adds one vertex using the azimuth. Only the object's effective
                    // area is repainted, not the whole control.
                    props.ActiveDrawingObject.AddPoint(_mouseInfo.Clone(), (float)props.Azimuth);

                    Invalidate(props.ActiveDrawingObject.EffectiveArea());

                    break;
                case ClickEvent.DrawLine:
                    if (props.ActiveDrawingObject == null)
                    {
                        break;
                    }
                    props.ActiveDrawingObject.AddPoint(_mouseInfo.Clone(), (float)props.Azimuth);

                    Invalidate(props.ActiveDrawingObject.EffectiveArea());

                    break;
                case ClickEvent.DrawPoint:
                    if (props.ActiveDrawingObject == null)
                    {
                        break;
                    }
                    // The page scale from the last Render is handed to the object before it adds
                    // the point.
                    props.ActiveDrawingObject.Scale = scalePage;
                    props.ActiveDrawingObject.InvertScale = scalePageInvert;
                    props.ActiveDrawingObject.AddPoint(_mouseInfo.Clone(), (float)props.Azimuth);
                    Invalidate(props.ActiveDrawingObject.EffectiveArea());
                    break;

                // First step of clipping. Only a DrawPolygon can be the subject. Any other active
                // object makes the click return with nothing changed.
                case ClickEvent.Clip:
                    if (props.ActiveDrawingObject == null)
                    {
                        MessageBox.Show("First step, You have to select a polygon");
                        subject = null;
                        props.ActiveDrawingObject = null;
                        return;
                    }

                    if (props.ActiveDrawingObject is DrawPolygon)
                        subject = props.ActiveDrawingObject;
                    else
                        return;

                    // Answering No drops the subject and leaves Clip mode. On Yes the mode is left
                    // unchanged, and the clip runs in the Select case once another object is
                    // selected.
                    DialogResult dec = MessageBox.Show("Second Step, You have to select clip polygon", "Step", MessageBoxButtons.YesNo);
                    if (dec == DialogResult.No)
                    {
                        subject = null;
                        props.ActiveDrawingObject = null;
                        ClickButtonEvent = ClickEvent.Default;
                        return;
                    }

                    break;
                default:
                    break;
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Everything drawn before the transform is assigned (the label, report frame, title and
        /// legend) is in plain pixels. Everything after it is in world units. Moving a draw call
        /// across that point changes where and how large it appears.
        /// </summary>
        public void Render(Graphics e, float width, float height, int dpi = 96)
        {
            if (!_start) return;
            DPI = dpi;

            e.Clear(Color.White);
            using (Font font = new Font("Tahoma", 10))
                e.DrawString("sections.example.........", font, Brushes.Blue, 1, 1);
            e.SmoothingMode = SmoothingMode.AntiAlias;

            // These are the world extents that the pixel width and height cover at _unitScale and
            // dpi. The transform and the print area use them as world sizes.
            double _realscaleX = ScaleCalculations.GetMapZoomFromScaleNonLatLong(_unitScale, 1, dpi, width);
            double _realscaleY = ScaleCalculations.GetMapZoomFromScaleNonLatLong(_unitScale, 1, dpi, height);
            // Pixels per world unit. For example, if the width is 800 pixels and _realscaleX is
            // 400, scalePage is 2 and scalePageInvert is 0.5.
            scalePage = width / _realscaleX;
            scalePageInvert = _realscaleX / width;
            RectangleF rec = printDocument1.DefaultPageSettings.PrintableOrPaperArea();
            if (printDocument1.DefaultPageSettings.Landscape)
                rec = new RectangleF(0, 0, rec.Height, rec.Width);

            // The report frame is sized from the page rectangle, in hundredths of an inch, with
            // the dpi.
            gs.ReportFrame(e, new PointF(rec.Width, rec.Height), dpi);

            props.Title.Draw(e);
            props.Legend.Draw(e);

            // When the legend has a location, the layout cursor restarts from it, and the entries
            // start below the caption plus a 7 pixel gap.
            if (props.Legend.Location != null)
            {
                legendTopStart = (int)props.Legend.Location._pixel.Y;
                legendLeftStart = (int)props.Legend.Location._pixel.X;
            }

            legendTopStart += (int)props.Legend.GetCaptionSize(e).Height + 7;
            legendRightStart = 0;
            legendBottomStart = 0;


            // Each interval file adds its legend entries and moves the four cursor values forward.
            // The legend is only laid out when it has a location.
            foreach (var itemFile in props.IntervalFiles)
            {
                if (props.Legend.Location != null)
                    itemFile.DrawLegend(e, ref legendTopStart, ref legendLeftStart, ref legendBottomStart, ref legendRightStart, (int)props.Legend.Location._pixel.X, (int)props.Legend.Location._pixel.Y + (int)props.Legend.GetCaptionSize(e).Height);
            }

            // The legend size is the extent the cursors reached, measured from the legend's pixel
            // location.
            if (props.Legend.Location != null)
                props.Legend.Size = new PointF(legendLeftStart - props.Legend.Location._pixel.X + legendRightStart, legendBottomStart - props.Legend.Location._pixel.Y);

            // The viewport is widened or heightened around its centre so its aspect ratio matches
            // the output. For example, an 800×400 page gives a ratio of 2. With a viewport 400
            // wide and −400 high (ratio 1), inflateX = (2·400 − 400)/2 = 200, so the width becomes
            // 800 and X moves 200 to the left.
            float rateView = width / height;
            float rateTop = Math.Abs(viewport.Width / viewport.Height);

            adjustedViewport = viewport;

            if (rateView > rateTop)
            {
                float inflateX = (rateView * Math.Abs(adjustedViewport.Height) - adjustedViewport.Width) / 2.0f;
                adjustedViewport.Inflate(inflateX, 0);
            }
            else if (rateView < rateTop)
            {
                // The height is negative, so a negative amount is what heightens it: the top
                // rises and the bottom falls.
                adjustedViewport.Inflate(0, -(adjustedViewport.Width / rateView - Math.Abs(adjustedViewport.Height)) / 2.0f);
            }
            // With Append, the translation runs first and the scale second. The world top-left is
            // moved to the origin and then multiplied by the pixel factor.
            transform.Reset();
            #region SPLITER
            // A print moves by printLeftTop, and its print area is the world extent of the printer
            // page. On screen the move comes from adjustedViewport, and the area is computed from
            // the page rectangle's own measures.
            if (!RenderScreen)
            {
                transform.Translate(-printLeftTop.X, printLeftTop.Y, MatrixOrder.Append);
                gs.PrintArea = new RectangleF(printLeftTop, new SizeF((float)_realscaleX, (float)-_realscaleY));
            }
            else
            {
                transform.Translate(-adjustedViewport.X, adjustedViewport.Y, MatrixOrder.Append);
                gs.PrintArea = new RectangleF(adjustedViewport.Location, new SizeF((float)ScaleCalculations.GetMapZoomFromScaleNonLatLong(_unitScale, 1, dpi, rec.Width), (float)-ScaleCalculations.GetMapZoomFromScaleNonLatLong(_unitScale, 1, dpi, rec.Height)));
            }
            scaleX = width / adjustedViewport.Width;
            scaleY = height / adjustedViewport.Height;
            // The scaleX that is kept is the one from the unit scale (equal to scalePage), and it
            // is used for both axes. The section is therefore never stretched, whatever the
            // viewport's aspect ratio.
            scaleX = (float)(width / _realscaleX);
            transform.Scale(scaleX, scaleX, MatrixOrder.Append);
            e.Transform = transform;
            #endregion
            // The selection rectangle is drawn in world space from both corners' section X and
            // their elevations turned back into world Y.
            if (_selectArea[1] != null)
            {
                RectangleF rct = RectangleF.FromLTRB(_selectArea[0]._realcoordinate.X,
                    Numericfunctions.Inverse(_selectArea[0]._z),
                    _selectArea[1]._realcoordinate.X,
                    Numericfunctions.Inverse(_selectArea[1]._z));
                // The corners may come in any order, so the rectangle is drawn from its smaller
                // edges with positive sizes.
                e.DrawRectangle(Pens.Blue, Math.Min(rct.Left, rct.Right), Math.Min(rct.Top, rct.Bottom), Math.Abs(rct.Width), Math.Abs(rct.Height));
            }
            // The grid needs the adjusted viewport before drawing its lines so that it can cover
            // the whole visible area.
            gs.AdjustedViewport = adjustedViewport;
            gs.HorizontalLines(e);
            gs.VerticalLines(e);

            // Later draws paint over earlier ones: grid, section line, contours, and then the
            // holes and intervals either below or above the scale bar, north arrow, hole planning
            // and drawn objects, as AlwaysTop decides.
            if (props.ShowSectionLine)
                gs.SectionLine(e);
            props.Contour.Draw(e, (float)props.Azimuth);

            if (!props.AlwaysTop)
                DrawingOrderByPriority(e);

            props.ScaleBar.Render(e, (float)props.Azimuth,scaleX);
            props.NorthArrow.Render(e, (float)props.Azimuth);

            props.HolePlanning.Draw(e, (float)props.Azimuth);

            foreach (var item in props.DrawObjects)
            {
                item.Draw(e);
            }

            if (props.AlwaysTop)
                DrawingOrderByPriority(e);

        }

        /// <summary>
        /// Draws the drill hole and then each interval file. Render calls it exactly once per pass,
        /// either before or after the overlays.
        /// </summary>
        void DrawingOrderByPriority(Graphics e)
        {
            props.Hole.Draw(e, (float)props.Azimuth);

            foreach (var itemFile in props.IntervalFiles)
            {
                itemFile.Draw(e, (float)props.Azimuth);
            }
        }

        /// <summary>
        /// The latest pointer position in pixel, section and map terms. OnMouseMove writes it and
        /// OnMouseClick reads it.
        /// </summary>
        MouseInfo _mouseInfo = new MouseInfo();
        /// <summary>
        /// Rebuilds the section from _sectionLine and the dialog. It returns 0 when the shown
        /// dialog is cancelled and 1 otherwise. gs.Init and the props swap happen before the
        /// dialog, so they take effect even on cancel. Number fields are read with Convert, which
        /// throws FormatException on text that is not a number.
        /// </summary>
        public int ApplyParams(bool CalcContour = false, bool VisibleDialog = true)
        {
            gs.Init(_sectionLine.Left, _sectionLine.Top, _sectionLine.Right, _sectionLine.Bottom);
            props = gs.SectionProperty;

            // Fills the dialog from the current props, so the dialog opens with the present
            // values.
            SetPropToParam();
            if (VisibleDialog)
                if (prms.ShowDialog() == DialogResult.Cancel)
                    return 0;

            props.Width = Convert.ToInt32(prms.txtWidth.Text);
            props.MaxElevation = Convert.ToInt32(prms.txtElevation.Text);
            props.MinElevation = Convert.ToInt32(prms.txtBottom.Text);
            props.ShowSectionLine = prms.chck_ShowSectionLine.Checked;
            props.VerticalInterval = Convert.ToInt32(prms.txt_VerticalInterval.Text);
            props.HorizontalInterval = Convert.ToInt32(prms.txt_HorizontalInterval.Text);
            props.GridLabel = prms.btn_GridFont.Font;
            props.GridLabelVisible = prms.chck_LabelVisible.Checked;

            #region--Drill Hole Parameters
            if (props.Hole == null)
            {
                props.Hole = new DrillHole();
            }
            // An empty string stands for no table selected. The data source is the first table
            // with that name, or null.
            props.Hole.Table = prms.cmbDrillHoleTable.SelectedIndex > -1 ? prms.cmbDrillHoleTable.SelectedItem.ToString() : string.Empty;
            props.Hole.HoleDataSource = DataList != null ? DataList.Where(m => m.TableName == props.Hole.Table).FirstOrDefault() : null;
            props.Hole.SurveyTable = prms.cmbDrillHoleSurveyTable.SelectedIndex > -1 ? prms.cmbDrillHoleSurveyTable.SelectedItem.ToString() : string.Empty;
            props.Hole.SurveyDataSource = DataList != null ? DataList.Where(m => m.TableName == props.Hole.SurveyTable).FirstOrDefault() : null;
            props.Hole.Font = prms.btn_HoleFont.Font;
            props.Hole.Color = prms.btn_HoleColor.ForeColor;
            props.Hole.MaxDepth = prms.chck_MaxDepthVisible.Checked;
            props.Hole.LabelVisible = prms.chck_HoleLabelVisible.Checked;
            props.Hole.ShowAnyTexture = prms.chck_ShowAnyTexture.Checked;
            props.Hole.Visible = prms.chck_HoleVisible.Checked;
            props.Hole.Legend = prms.chck_HoleLegend.Checked;
            props.Hole.TextureWidth = Convert.ToInt32(prms.txt_TextureWidth.Text);
            props.AlwaysTop = prms.chck_AlwaysTop.Checked;
            // The hole gets a clip area and computes its coordinates only when a survey table is
            // chosen.
            if (prms.cmbDrillHoleSurveyTable.SelectedIndex > -1)
            {
                props.Hole.Clip = gs.GetBufferStartArea(props.Width);
                props.Hole.GetCoordinates();
            }

            #endregion

            if (props.Contour == null) props.Contour = new Contour();
            props.Contour.FilePath = prms.txt_ContourSavePath.Text;
            props.Contour.Width = Convert.ToInt32(prms.txt_ContourWidth.Text);
            props.Contour.Interval = Convert.ToInt32(prms.txt_ContourInterval.Text);
            props.Contour.Visible = prms.chck_ContourVisible.Checked;
            props.Contour.Color = prms.btn_ContourColor.ForeColor;

            // Contour points are derived along the section from start to end and then given Z
            // values from the contour path. NewSection passes true.
            if (CalcContour)
            {
                props.Contour.DerivePoints(props.StartArea.X1, props.StartArea.Y1, props.StartArea.X2, props.StartArea.Y2);
                props.Contour.FindZValue(prms.txt_ContourSavePath.Text);
            }

            // The interval list is rebuilt from the grid rows. Column 2 must hold an IntervalType
            // name, or Enum.Parse throws. Column maps to IntervalAssay, Square, Bar and Triangle
            // map to IntervalLithology, and Text maps to IntervalText. Any other type adds
            // nothing.
            props.IntervalFiles.Clear();
            foreach (DataGridViewRow itemRow in prms.viewerInterval.Rows)
            {
                switch ((SharpStyleEditor.Models.BaseCode.IntervalType)Enum.Parse(typeof(SharpStyleEditor.Models.BaseCode.IntervalType), itemRow.Cells[2].Value.ToString()))
                {
                    case SharpStyleEditor.Models.BaseCode.IntervalType.Column:
                        props.IntervalFiles.Add(new IntervalAssay
                        {
                            Table = itemRow.Cells["IntervalTable"].Value.ToString(),
                            ColumnCode = itemRow.Cells["IntervalColumn"].Value.ToString(),
                            Type = itemRow.Cells["IntervalType"].Value.ToString(),
                            Visible = (bool)itemRow.Cells["IsVisible"].Value,
                            StyleFile = itemRow.Cells["StyleFile"].Value.ToString(),
                            Legend = (bool)itemRow.Cells["Legend"].Value,
                            LegendNewColumn = (bool)itemRow.Cells["LegendNewColumn"].Value,
                            Offset = Convert.ToInt32(itemRow.Cells["Offset"].Value.ToString()),
                            Box = Convert.ToInt32(itemRow.Cells["BoxSize"].Value.ToString()),
                            SingleColor = (bool)itemRow.Cells["SingleColor"].Value,
                            Single = itemRow.Cells["SingleColor"].Style.BackColor,
                        });

                        break;
                    case SharpStyleEditor.Models.BaseCode.IntervalType.Square:
                    case SharpStyleEditor.Models.BaseCode.IntervalType.Bar:
                    case SharpStyleEditor.Models.BaseCode.IntervalType.Triangle:
                        props.IntervalFiles.Add(new IntervalLithology
                        {
                            Table = itemRow.Cells["IntervalTable"].Value.ToString(),
                            ColumnCode = itemRow.Cells["IntervalColumn"].Value.ToString(),
                            Type = itemRow.Cells["IntervalType"].Value.ToString(),
                            Visible = (bool)itemRow.Cells["IsVisible"].Value,
                            StyleFile = itemRow.Cells["StyleFile"].Value.ToString(),
                            Legend = (bool)itemRow.Cells["Legend"].Value,
                            LegendNewColumn = (bool)itemRow.Cells["LegendNewColumn"].Value,
                            Offset = Convert.ToInt32(itemRow.Cells["Offset"].Value.ToString()),
                            Box = Convert.ToInt32(itemRow.Cells["BoxSize"].Value.ToString()),
                            SingleColor = (bool)itemRow.Cells["SingleColor"].Value,
                            Single = itemRow.Cells["SingleColor"].Style.BackColor,
                        });
                        break;
                    case SharpStyleEditor.Models.BaseCode.IntervalType.Text:
                        props.IntervalFiles.Add(new IntervalText
                        {
                            Table = itemRow.Cells["IntervalTable"].Value.ToString(),
                            ColumnCode = itemRow.Cells["IntervalColumn"].Value.ToString(),
                            Type = itemRow.Cells["IntervalType"].Value.ToString(),
                            Visible = (bool)itemRow.Cells["IsVisible"].Value,
                            StyleFile = itemRow.Cells["StyleFile"].Value.ToString(),
                            Legend = (bool)itemRow.Cells["Legend"].Value,
                            LegendNewColumn = (bool)itemRow.Cells["LegendNewColumn"].Value,
                            Offset = Convert.ToInt32(itemRow.Cells["Offset"].Value.ToString()),
                            Box = Convert.ToInt32(itemRow.Cells["BoxSize"].Value.ToString()),
                            SingleColor = (bool)itemRow.Cells["SingleColor"].Value,
                            Single = itemRow.Cells["SingleColor"].Style.BackColor,
                        });
                        break;

                }
            }
            // Every interval gets its table source and coordinates. The clip area and style file
            // are loaded only for visible ones. Each interval's location is set to the section
            // start point.
            foreach (var itemInterval in props.IntervalFiles)
            {
                itemInterval.DataSource = DataList != null ? DataList.Where(m => m.TableName == itemInterval.Table).FirstOrDefault() : null;
                itemInterval.GetCoordinates();
                if (itemInterval.Visible)
                {
                    itemInterval.Clip = gs.GetBufferStartArea(props.Width);
                    itemInterval.LoadStyle();
                }
                itemInterval.TextureWidth = Convert.ToInt32(prms.txt_TextureWidth.Text);
                itemInterval.Location = new MouseInfo();
                itemInterval.Location._coordinate.X = props.StartArea.X1;
                itemInterval.Location._coordinate.Y = props.StartArea.Y1;

            }
            props.GridLabelVertical = prms.chck_GridLabelVertical.Checked;

            // The updated props are handed back to the grid before the azimuth and the viewport
            // are set.
            gs.SectionProperty = props;
            props.Azimuth = Convert.ToDouble(prms.txtAzimuth.Text);
            // The viewport is set only while it is still empty, so later ApplyParams calls keep
            // the current view. For example, a left easting of 1000, a length of 400 and
            // elevations from 300 down to 100 give left 1000, right 1400, top 300 and bottom 100
            // (height −200).
            if (viewport == new RectangleF())
                viewport = RectangleF.FromLTRB(Convert.ToSingle(prms.txtEastingLeft.Text), Convert.ToSingle(props.MaxElevation), Convert.ToSingle(prms.txtEastingLeft.Text) + gs.GetLenght(), Convert.ToSingle(props.MinElevation));

            if (props.Title == null) props.Title = new Title();
            props.Title.Visible = prms.chck_CaptionVisible.Checked;
            props.Title.Caption = prms.txt_Caption.Text;
            props.Title.Font = prms.btn_CaptionFont.Font;
            props.Title.SubCaption = prms.btn_SubCaptionFont.Font;
            props.Title.Author = prms.txt_TitleAuthor.Text;
            props.Title.Date = prms.txt_TitleDate.Text;
            // The logo path is taken only when the picture box holds an image.
            if (prms.pic_TitleLogo.Image != null)
                props.Title.FileName = prms.pic_TitleLogo.ImageLocation;

            if (props.ScaleBar == null) props.ScaleBar = new ScaleBar();
            props.ScaleBar.Meter = Convert.ToSingle(prms.txt_ScaleM.Text);
            props.ScaleBar.Number = (int)prms.nmb_SectionLine.Value;
            props.ScaleBar.Font = prms.btn_ScalebarFont.Font;

            if (props.NorthArrow == null) props.NorthArrow = new NorthArrow();
            // The north arrow is square, and both sides come from one text box.
            props.NorthArrow.Size = new PointF(Convert.ToSingle(prms.txt_NorthArrowSize.Text), Convert.ToSingle(prms.txt_NorthArrowSize.Text));
            props.NorthArrow.Font = prms.btn_NorthArrowFont.Font;
            props.NorthArrow.Visible = prms.chck_NorthArrowVisible.Checked;

            if (props.Legend == null) props.Legend = new Legend();
            props.Legend.Visible = prms.chck_LegendVisible.Checked;
            props.Legend.Title = prms.txt_LegendCaption.Text;
            props.Legend.Size = new PointF(Convert.ToSingle(prms.txt_LegendWidth.Text), Convert.ToSingle(prms.txt_LegendHeight.Text));
            props.Legend.Font = prms.btn_LegendFont.Font;
            props.Legend.Border = prms.chck_LegendBorder.Checked;
            props.Legend.Width = Convert.ToInt32(prms.txt_LegendBorderWidth.Text);
            props.Legend.Color = prms.btn_LegendBorderColor.BackColor;
            props.Legend.Background = prms.btn_LegendBackgroundColor.BackColor;
            // One checkbox sets Fill on every drawn object. SetPropToParam reads it back from the
            // first object.
            if (props.DrawObjects != null && props.DrawObjects.Count > 0)
            {
                foreach (var itemObject in props.DrawObjects)
                {
                    itemObject.Fill = prms.chck_DrawPolygonFill.Checked;
                }
            }

            return 1;
        }

        /// <summary>
        /// Legend layout cursor in pixels. OnMouseClick, Render, SetPropToParam and each interval's
        /// DrawLegend read or move it.
        /// </summary>
        int legendTopStart = 0, legendRightStart = 0, legendBottomStart = 0, legendLeftStart = 0;

        /// <summary>
        /// Copies props into the dialog, the reverse of ApplyParams. The three table combo boxes
        /// are cleared and refilled from DataList, and the Cast throws InvalidCastException if an
        /// item is not a Data.Data.
        /// </summary>
        private void SetPropToParam()
        {
            prms.cmbDrillHoleSurveyTable.Items.Clear();
            prms.cmbIntervalTable.Items.Clear();
            prms.cmbDrillHoleTable.Items.Clear();
            if (DataList != null)
            {
                prms.DataSource = DataList;
                prms.cmbDrillHoleTable.Items.AddRange(DataList.Cast<Data.Data>().Select(m => m.TableName).ToArray());
                prms.cmbDrillHoleSurveyTable.Items.AddRange(DataList.Cast<Data.Data>().Select(m => m.TableName).ToArray());
                prms.cmbIntervalTable.Items.AddRange(DataList.Cast<Data.Data>().Select(m => m.TableName).ToArray());

            }
            prms.btn_GridFont.Font = props.GridLabel;

            prms.txtWidth.Text = props.Width.ToString();
            prms.txtElevation.Text = props.MaxElevation.ToString();
            prms.txtBottom.Text = props.MinElevation.ToString();
            prms.txt_VerticalInterval.Text = props.VerticalInterval.ToString();
            prms.txt_HorizontalInterval.Text = props.HorizontalInterval.ToString();
            prms.txtEastingLeft.Text = props.StartArea.X1.ToString();
            prms.txtEastingRight.Text = props.StartArea.X2.ToString();
            prms.txtNorthing.Text = props.StartArea.Y1.ToString();
            prms.txtAzimuth.Text = props.Azimuth.ToString();
            prms.chck_ShowSectionLine.Checked = props.ShowSectionLine;
            prms.Area = props.StartArea;

            // FindString gives −1 when no item starts with the stored name, and that index leaves
            // the combo box with no selection.
            if (props.Hole.Table != string.Empty)
            {
                prms.cmbDrillHoleTable.SelectedIndex = prms.cmbDrillHoleTable.FindString(props.Hole.Table);
            }
            if (props.Hole.SurveyTable != string.Empty)
            {
                prms.cmbDrillHoleSurveyTable.SelectedIndex = prms.cmbDrillHoleSurveyTable.FindString(props.Hole.SurveyTable);
            }
            // The interval grid is only rebuilt when props has interval files. Otherwise the
            // dialog keeps its own rows. The cell names here are the same ones that ApplyParams
            // reads back.
            if (props.IntervalFiles.Count > 0)
            {
                prms.viewerInterval.Rows.Clear();
                foreach (var intervalItem in props.IntervalFiles)
                {
                    prms.viewerInterval.Rows.Add();
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["IntervalTable"].Value = intervalItem.Table;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["IntervalColumn"].Value = intervalItem.ColumnCode;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["IntervalType"].Value = intervalItem.Type;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["IsVisible"].Value = intervalItem.Visible;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["StyleFile"].Value = intervalItem.StyleFile;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["Legend"].Value = intervalItem.Legend;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["LegendNewColumn"].Value = intervalItem.LegendNewColumn;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["Offset"].Value = intervalItem.Offset;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["BoxSize"].Value = intervalItem.Box;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["SingleColor"].Value = intervalItem.SingleColor;
                    prms.viewerInterval.Rows[prms.viewerInterval.Rows.Count - 1].Cells["SingleColor"].Style.BackColor = intervalItem.Single;
                }
            }

            prms.chck_MaxDepthVisible.Checked = props.Hole.MaxDepth;
            prms.btn_HoleFont.Font = props.Hole.Font;
            prms.btn_HoleColor.ForeColor = props.Hole.Color;
            prms.chck_HoleLabelVisible.Checked = props.Hole.LabelVisible;
            prms.chck_ShowAnyTexture.Checked = props.Hole.ShowAnyTexture;
            prms.chck_HoleVisible.Checked = props.Hole.Visible;
            prms.chck_HoleLegend.Checked = props.Hole.Legend;
            prms.txt_TextureWidth.Text = props.Hole.TextureWidth.ToString();
            prms.chck_GridLabelVertical.Checked = props.GridLabelVertical;

            prms.chck_AlwaysTop.Checked = props.AlwaysTop;

            if (props.Title != null)
            {
                prms.chck_CaptionVisible.Checked = props.Title.Visible;
                prms.txt_Caption.Text = props.Title.Caption;

                prms.txt_TitleAuthor.Text = props.Title.Author;
                prms.txt_TitleDate.Text = props.Title.Date;
                // The logo is loaded only if its file still exists. Otherwise the picture box
                // keeps its current image.
                if (System.IO.File.Exists(props.Title.FileName))
                {
                    // The logo is copied, so the file is not held open, and the previous one is
                    // released.
                    prms.pic_TitleLogo.Image?.Dispose();
                    using (Image logo = Image.FromFile(props.Title.FileName))
                        prms.pic_TitleLogo.Image = new Bitmap(logo);
                    prms.pic_TitleLogo.ImageLocation = props.Title.FileName;
                }
                prms.btn_CaptionFont.Font = props.Title.Font;
                prms.btn_SubCaptionFont.Font = props.Title.SubCaption;
            }
            if (props.Contour != null)
            {
                prms.txt_ContourSavePath.Text = props.Contour.FilePath;
                prms.txt_ContourWidth.Text = props.Contour.Width.ToString();
                prms.txt_ContourInterval.Text = props.Contour.Interval.ToString();
                prms.chck_ContourVisible.Checked = props.Contour.Visible;

                prms.btn_ContourColor.ForeColor = props.Contour.Color;
            }
            if (props.ScaleBar != null)
            {
                prms.txt_ScaleM.Text = props.ScaleBar.Meter.ToString();
                prms.nmb_SectionLine.Value = props.ScaleBar.Number;
                prms.btn_ScalebarFont.Font = props.ScaleBar.Font;
            }

            if (props.NorthArrow != null)
            {
                prms.txt_NorthArrowSize.Text = props.NorthArrow.Size.X.ToString();
                prms.btn_NorthArrowFont.Font = props.NorthArrow.Font;
                prms.chck_NorthArrowVisible.Checked = props.NorthArrow.Visible;
            }

            if (props.Legend != null)
            {
                prms.chck_LegendVisible.Checked = props.Legend.Visible;
                prms.txt_LegendCaption.Text = props.Legend.Title;
                prms.txt_LegendWidth.Text = props.Legend.Size.X.ToString();
                prms.txt_LegendHeight.Text = props.Legend.Size.Y.ToString();
                prms.btn_LegendFont.Font = props.Legend.Font;
                prms.chck_LegendBorder.Checked = props.Legend.Border;
                prms.txt_LegendBorderWidth.Text = props.Legend.Width.ToString();
                prms.btn_LegendBorderColor.BackColor = props.Legend.Color;
                prms.btn_LegendBackgroundColor.BackColor = props.Legend.Background;
                // Restarts the legend cursor's top from the stored legend position.
                if (props.Legend.Location != null)
                    legendTopStart = (int)props.Legend.Location._pixel.Y;
            }

            // The fill checkbox shows the first drawn object's Fill. ApplyParams then applies that
            // value to all of them.
            if (props.DrawObjects != null && props.DrawObjects.Count > 0)
                prms.chck_DrawPolygonFill.Checked = props.DrawObjects.FirstOrDefault().Fill;
        }
    }
}
