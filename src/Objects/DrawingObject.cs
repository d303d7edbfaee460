/*
 * Abstract base for drawable, selectable shapes in the section view. Subclasses supply the
 * effective area, drawing and hit testing. Vertices are stored as MouseInfo in Points, with a
 * parallel TransformPoints array of (real X, Inverse of z) that AddPoint and EditPoint rebuild in
 * full after each change. PixelToMeter and MeterToPixel convert between screen pixels and section
 * units from ViewPort and Scale, and each reverses the other.
 */
using SharpCrossSection.Layers;
using SharpCrossSection.Models;
using SharpStyleEditor.Models;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using static SharpCrossSection.Layers.AlignLayer;
using SharpCrossSection.Helpers;
using SharpCrossSection.Options;
using SharpCrossSection.Services;

namespace SharpCrossSection.Objects
{
    [Serializable]
    public abstract class DrawingObject
    {
        public Guid ID { get { return _id; } }
        /// <summary>
        /// A new Guid is drawn for each instance when it is built.
        /// </summary>
        private Guid _id = System.Guid.NewGuid();
        private string _type;
        private bool _select = false;
        private bool _editable = false;
        private Region _startArea;
        /// <summary>
        /// Points and TransformPoints stay the same length and index for index, because every
        /// change goes through AddPoint or EditPoint.
        /// </summary>
        private MouseInfo[] _points = new MouseInfo[0];
        private PointF[] _transformPoints = new PointF[0];
        private LithologyCode _lithologyCode;
        private Color _color = Color.Black;
        private AlignType _align = AlignType.LeftTop;
        /// <summary>
        /// Index of the picked vertex; -1 while none is picked.
        /// </summary>
        private int _editablePoint = -1;
        private bool _fill = false;
        private bool _border = true;
        private string _text = null;
        private string _symbolName = null;
        private bool _visible = true;
        public Boolean Select { get => _select; set => _select = value; }
        public bool Editable
        {
            get { return _editable; }
            set { _editable = value; }
        }
        public bool Visible { get => _visible; set => _visible = value; }
        public string SymbolName { get => _symbolName; set => _symbolName = value; }
        public int EditablePoint { get => _editablePoint; set => _editablePoint = value; }
        public bool Fill { get => _fill; set => _fill = value; }
        public bool Border { get => _border; set => _border = value; }
        public LithologyCode LithologyCode { get => _lithologyCode; set => _lithologyCode = value; }
        public string Text { get => _text; set => _text = value; }
        public Color Color { get => _color; set => _color = value; }
        public AlignType Align { get => _align; set => _align = value; }
        public double Scale { get; set; }
        public double InvertScale { get; set; }
        public RectangleF ViewPort { get; set; }
        public Region StartArea { get => _startArea; set => _startArea = value; }
        public string Type { get => _type; set => _type = value; }
        public MouseInfo[] Points { get => _points; set => _points = value; }
        public PointF[] TransformPoints { get => _transformPoints; set => _transformPoints = value; }

        #region Abstract methods
        public abstract Rectangle EffectiveArea();
        public abstract void Draw(Graphics g);
        public abstract bool FindObject(MouseInfo[] m);
        #endregion

        /// <summary>
        /// Grows both arrays by one, appends the point, and recomputes every transformed entry, not
        /// just the new one.
        /// </summary>
        public virtual void AddPoint(MouseInfo point, float angle)
        {
            Array.Resize(ref _points, _points.Length + 1);
            Array.Resize(ref _transformPoints, _points.Length);

            _points[_points.Length - 1] = point;

            for (int i = 0; i < _points.Length; i++)
            {
                _transformPoints[i].X = _points[i]._realcoordinate.X;
                _transformPoints[i].Y = Numericfunctions.Inverse(_points[i]._z);
            }
        }

        public void EditPoint(MouseInfo point)
        {
            // Nothing happens while no vertex is picked. An index past the end throws.
            if (_editablePoint < 0) return;
            // After replacing the vertex, every transformed entry is recomputed so the two arrays
            // stay in step.
            _points[_editablePoint] = point;
            for (int i = 0; i < _points.Length; i++)
            {
                _transformPoints[i].X = _points[i]._realcoordinate.X;
                _transformPoints[i].Y = Numericfunctions.Inverse(_points[i]._z);
            }
        }

        /// <summary>
        /// Scales the pixel offset and adds the viewport origin. With ViewPort.X = 100, Scale = 0.5
        /// and pixel X = 20, the result is X = 110.
        /// </summary>
        public PointF PixelToMeter(PointF pixel)
        {
            return new PointF((float)(ViewPort.X + Scale * pixel.X), (float)(Numericfunctions.Inverse(ViewPort.Y) + Scale * pixel.Y));
        }

        /// <summary>
        /// Reverses PixelToMeter, so Scale must be non-zero: (110 - 100) / 0.5 gives pixel X = 20
        /// again.
        /// </summary>
        public PointF MeterToPixel(PointF meter)
        {
            return new PointF((float)((meter.X - ViewPort.X) / Scale), (float)((meter.Y - Numericfunctions.Inverse(ViewPort.Y)) / Scale));
        }
    }
}
