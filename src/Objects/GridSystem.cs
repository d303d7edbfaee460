/*
 * Draws the background grid of a cross-section view and keeps the geometry of the section line the
 * grid is built on. Init takes two picked endpoints and stores three things in the shared
 * SectionProperties: a rounded slope angle as Azimuth, an endpoint-ordered StartArea, and a Region
 * class that GetY reads later. The drawing methods rotate map points about the StartArea start by
 * minus the Azimuth, so the section runs along the x axis, and pass every y through
 * Numericfunctions.Inverse. Init must run before any drawing, because it also sets the pen's dash
 * pattern.
 */
using System;
using SharpCrossSection.Helpers;
using SharpCrossSection.Options;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharpCrossSection.Objects
{
    public class GridSystem
    {
        /// <summary>
        /// Alternating dash and gap lengths, in multiples of the pen width, as GDI+ dash patterns
        /// use.
        /// </summary>
        float[] dashValues = { 4, 3, 4, 3 };

        Pen penGridLines = new Pen(Color.Gray,0.2f);

        /// <summary>
        /// Exposed through SectionProperty; Init creates a default instance if none was assigned,
        /// then fills the Azimuth and StartArea that every drawing method reads.
        /// </summary>
        SectionProperties _sectionProperties;

        /// <summary>
        /// Set by Init: 1 rising slope, 2 falling slope, 3 vertical, 4 horizontal, -1 when no test
        /// matched.
        /// </summary>
        int _region;
        RectangleF _adjustedViewport;

        /// <summary>
        /// Left and Right bound along-section x values; Top and Bottom are elevations that get
        /// passed through Inverse.
        /// </summary>
        RectangleF _printArea;

        Matrix _transform;

        /// <summary>
        /// Vertical text layout used for labels when GridLabelVertical is set; the finalizer
        /// releases it.
        /// </summary>
        StringFormat stringFormat;

       

        public SectionProperties SectionProperty{
            get{
                return _sectionProperties;
            }
            set{
                _sectionProperties=value;
            }
        }

        public int Region{
            get{
                return _region;
            }
        }

        public RectangleF AdjustedViewport{
            set{
                _adjustedViewport=value;
            }
        }

        public RectangleF PrintArea{
            set{
                _printArea=value;
            }
        }
       
        public Matrix Transform{
            get{
                return _transform;
            }
            set{
                _transform=value;
            }
        }



        public GridSystem()
        {
            stringFormat = new StringFormat(); //init
            stringFormat.FormatFlags = StringFormatFlags.DirectionVertical;
        }

        ~GridSystem()
        {
             stringFormat.Dispose();   
        }

        /// <summary>
        /// Example: Init(10,20,0,0) gives slope 2, about 63.4 degrees, Region 1 and StartArea
        /// (0,0,10,20).
        /// </summary>
        public void Init(float x1, float y1, float x2, float y2)
        {
            if (_sectionProperties == null)
                _sectionProperties = new SectionProperties();

            penGridLines.DashPattern = dashValues;

            // With x1 == x2 the float division gives an infinity, so Atan reaches the vertical
            // case below; if both points coincide the result is NaN, no test matches, Region
            // becomes -1 and StartArea is left unchanged.
            float res = (float)Math.Round(Math.Atan((y2-y1)/(x2-x1)) * Numericfunctions.RADIANStoDEGREES, 1);

            // 1 - tan > 0
            // 2 - tan < 0
            // 3 - tan = 90
            // 4 - tan = 0

            if (res > 0 & Math.Abs(res) != 90)
                _region = 1;
            else if (res < 0 & Math.Abs(res) != 90)
                _region = 2;
            else if (Math.Abs(res) == 90)
            {
                _region = 3;
                // -90 is stored as 90, matching the vertical StartArea below, which always runs
                // from lower to higher y.
                res = Math.Abs(res);
            }
            else if (res == 0)
                _region = 4;
            else
                _region = -1;

            _sectionProperties.Azimuth = res;

            // The start X1 always takes the smaller x; in Region 2 the start also takes the larger
            // y, so the stored segment keeps its falling slope.
            switch(_region){
                case 1:
                    _sectionProperties.StartArea = new Region(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
                break;
                case 2:
                    _sectionProperties.StartArea = new Region(Math.Min(x1, x2), Math.Max(y1, y2), Math.Max(x1, x2), Math.Min(y1, y2));
                break;
                case 3:
                    _sectionProperties.StartArea = new Region(x1, Math.Min(y1, y2), x1, Math.Max(y1, y2));
                break;
                case 4:
                    _sectionProperties.StartArea = new Region(Math.Min(x1, x2), y1, Math.Max(x1, x2), y1);
                break;
            }

            
        }

       

       
        /// <summary>
        /// Starts at MaxElevation and steps down by HorizontalInterval, drawing one dashed line per
        /// step, each with an optional " mRL" label set at elevation i + 5. Once a step falls below
        /// Bottom, a last line is drawn at Bottom rounded to a whole number and the loop stops.
        /// Example: Max 300, interval 50, Bottom 120 draws 300, 250, 200, 150, then 120.
        /// </summary>
        public void HorizontalLines(Graphics e)
        {
            for (int i = _sectionProperties.MaxElevation; i >= _sectionProperties.MinElevation; i -= _sectionProperties.HorizontalInterval)
            {

                if (i >= _printArea.Bottom)
                {
                    e.DrawLine(penGridLines, _printArea.Left, Numericfunctions.Inverse(i), _printArea.Right, Numericfunctions.Inverse(i));
                    if (_sectionProperties.GridLabelVisible)
                        e.DrawString(i.ToString() + " mRL", _sectionProperties.GridLabel, Brushes.Black, _printArea.Right - 30, (Numericfunctions.Inverse(i + 5)));

                }
                else
                {
                    e.DrawLine(penGridLines, _printArea.Left, (float)Numericfunctions.Inverse(Math.Round(_printArea.Bottom, 0)), _printArea.Right, (float)Numericfunctions.Inverse(Math.Round(_printArea.Bottom, 0)));
                    if (_sectionProperties.GridLabelVisible)
                        e.DrawString(Math.Round(_printArea.Bottom, 0).ToString() + " mRL", _sectionProperties.GridLabel, Brushes.Black, _printArea.Right - 30, (float)(Numericfunctions.Inverse(Math.Round(_printArea.Bottom, 0) + 5)));
                    
                    break;
                }
            }
        }


        /// <summary>
        /// Each grid point lies on the section line and is rotated to its along-section x. It is
        /// drawn from Top to Bottom only while that rotated x stays left of Right, and its label
        /// shows the unrotated coordinate.
        /// </summary>
        public void VerticalLines(Graphics e)
        {
            Matrix transform = new Matrix();
            transform.RotateAt((float)_sectionProperties.Azimuth * -1, new PointF(_sectionProperties.StartArea.X1,_sectionProperties.StartArea.Y1));


            // TransformPoints overwrites this buffer in place, so both coordinates are reset
            // before each transform.
            PointF[] dest = { new PointF() };




            switch (_sectionProperties.Azimuth)
            {
                case 90:
                case -90:

                    // norte sul

                    float Y = GetY(_printArea.Left);
                    float C = Y + _printArea.Right;

                    // The start snaps to a multiple of the interval, e.g. 1037 with interval 100
                    // begins at 1000; C# % keeps the sign of the dividend, so a negative start
                    // moves toward zero instead.
                    for (Y = Y - (Y % _sectionProperties.VerticalInterval); Y < C; Y += _sectionProperties.VerticalInterval)
                    {

                        dest[0].X = _printArea.Left;
                        dest[0].Y = Y;


                        transform.TransformPoints(dest);
                        if (dest[0].X < _printArea.Right)
                        {
                            e.DrawLine(penGridLines, dest[0].X, Numericfunctions.Inverse(_printArea.Top), dest[0].X, Numericfunctions.Inverse(_printArea.Bottom));

                            if (_sectionProperties.GridLabelVisible)
                            {
                                
                                if (_sectionProperties.GridLabelVertical)
                                    e.DrawString(Math.Round(Y, 2).ToString(), _sectionProperties.GridLabel, Brushes.Black, dest[0].X, Numericfunctions.Inverse(_sectionProperties.MaxElevation), stringFormat);
                                else
                                    e.DrawString(Math.Round(Y, 2).ToString(), _sectionProperties.GridLabel, Brushes.Black, dest[0].X, Numericfunctions.Inverse(_sectionProperties.MaxElevation));
                            }
                        }
                    }


                    break;

                default:
                    // The loop limit uses the unrotated x, while the draw test below uses the
                    // rotated one.
                    float X = _printArea.Left - (_printArea.Left % _sectionProperties.VerticalInterval);


                    while (X < _printArea.Right)
                    {
                        dest[0].X = X;
                        dest[0].Y = GetY(X);


                        transform.TransformPoints(dest);

                        if (dest[0].X < _printArea.Right)
                        {
                            e.DrawLine(penGridLines, dest[0].X, Numericfunctions.Inverse(_printArea.Top), dest[0].X, Numericfunctions.Inverse(_printArea.Bottom));

                            if (_sectionProperties.GridLabelVisible)
                            {
                                
                                if (_sectionProperties.GridLabelVertical)
                                    e.DrawString(Math.Round(X, 2).ToString(), _sectionProperties.GridLabel, Brushes.Black, dest[0].X, Numericfunctions.Inverse(_sectionProperties.MaxElevation), stringFormat);
                                else
                                    e.DrawString(Math.Round(X, 2).ToString(), _sectionProperties.GridLabel, Brushes.Black, dest[0].X, Numericfunctions.Inverse(_sectionProperties.MaxElevation));
                            }

                        }
                        X += _sectionProperties.VerticalInterval;
                    }


                break;
            }
            transform.Dispose();
        }

        /// <summary>
        /// Example: a paperSize.X of 827 at 300 dpi gives a width of 2481.
        /// </summary>
        public void ReportFrame(Graphics e,PointF paperSize, int dpi){
            e.DrawRectangle(Pens.Black, 1, 1, paperSize.X * dpi / 100, paperSize.Y * dpi / 100);
        }

        /// <summary>
        /// Rotating the StartArea end about its start by minus the Azimuth brings it near the
        /// horizontal through the start. The green line at elevation 250 therefore spans about
        /// GetLenght() from X1.
        /// </summary>
        public void SectionLine(Graphics e)
        {
            Matrix transform = new Matrix();
            transform.RotateAt((float)_sectionProperties.Azimuth * -1, new PointF(_sectionProperties.StartArea.X1, _sectionProperties.StartArea.Y1));

            PointF[] dest = { new PointF() };
            dest[0].X = _sectionProperties.StartArea.X2;
            dest[0].Y = _sectionProperties.StartArea.Y2;

            transform.TransformPoints(dest);

            e.DrawLine(Pens.Green, _sectionProperties.StartArea.X1, Numericfunctions.Inverse(250), dest[0].X, Numericfunctions.Inverse(250));
            transform.Dispose();

        }

       
        // obtém o valor da variavel Y da equação da reta
        public float GetY(float X)
        {
           

            // Regions 1 and 2 use y = Y1 + tan(Azimuth)(X - X1); e.g. start (0,0) at 45 degrees
            // gives about 10 for X = 10.
            switch (_region)
            {
                case 1:
                case 2:
                    return (float)(_sectionProperties.StartArea.Y1 + Math.Tan(_sectionProperties.Azimuth * Numericfunctions.DEGREEStoRADIANS) * (X - _sectionProperties.StartArea.X1));

                case 3:
                case 4:
                    return _sectionProperties.StartArea.Y1;

                default:
                    return 0f;

            }
        }

        public float GetRotatedY(float X)
        {
            return _sectionProperties.StartArea.Y1;
        }

        /// <summary>
        /// Example: endpoints (0,0) and (3,4) give 5.
        /// </summary>
        public float GetLenght(){
            return (float)Math.Sqrt(Math.Pow(_sectionProperties.StartArea.X2-_sectionProperties.StartArea.X1,2)+Math.Pow(_sectionProperties.StartArea.Y2-_sectionProperties.StartArea.Y1,2));
        }


        // obtém o angulo entre no start area e o ponto informado
        public float PointAngle(PointF point)
        {
            float res = (float)Math.Round(Math.Atan((point.Y - _sectionProperties.StartArea.Y1) / (point.X - _sectionProperties.StartArea.X1)) * Numericfunctions.RADIANStoDEGREES, 1);

            return res;

        }

        // desloca a perpendicular pela largura informada
		public PointF[] GetBufferStartArea(int width){

            // Side one is offset by width times (-dy, dx)/length and side two by the opposite
            // vector; the ring closes on its first point. Example: (0,0)-(10,0) with width 5 gives
            // (0,5), (10,5), (10,-5), (0,-5), (0,5).
            float Lenght =GetLenght();

            float pX1 = (float)(_sectionProperties.StartArea.X1 - (((width) * (_sectionProperties.StartArea.Y2 - _sectionProperties.StartArea.Y1)) / Lenght));
            float pX2 = (float)(_sectionProperties.StartArea.X2 - (((width) * (_sectionProperties.StartArea.Y2 - _sectionProperties.StartArea.Y1)) / Lenght));

            float pY1 = (float)(_sectionProperties.StartArea.Y1 - (((width) * (_sectionProperties.StartArea.X1 - _sectionProperties.StartArea.X2)) / Lenght));
            float pY2 = (float)(_sectionProperties.StartArea.Y2 - (((width) * (_sectionProperties.StartArea.X1 - _sectionProperties.StartArea.X2)) / Lenght));


            float pX3 = (float)(_sectionProperties.StartArea.X1 + (((width) * (_sectionProperties.StartArea.Y2 - _sectionProperties.StartArea.Y1)) / Lenght));
            float pX4 = (float)(_sectionProperties.StartArea.X2 + (((width) * (_sectionProperties.StartArea.Y2 - _sectionProperties.StartArea.Y1)) / Lenght));

            float pY3 = (float)(_sectionProperties.StartArea.Y1 + (((width) * (_sectionProperties.StartArea.X1 - _sectionProperties.StartArea.X2)) / Lenght));
            float pY4 = (float)(_sectionProperties.StartArea.Y2 + (((width) * (_sectionProperties.StartArea.X1 - _sectionProperties.StartArea.X2)) / Lenght));
           

            return (new PointF[]{
                new PointF(pX1, pY1),
                new PointF(pX2,pY2),
                new PointF(pX4,pY4),
                new PointF(pX3,pY3),
                new PointF(pX1, pY1)});
        }

    }
}
