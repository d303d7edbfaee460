/*
 * Holds the settings for one cross-section view: data source, scale, elevation range, grid
 * intervals and labels, paper layout, the decorations drawn on the view, and the lists of drawing
 * objects and interval files. Most members are get/set pairs over backing fields whose defaults
 * are set at declaration. Setting StartArea is the one place with behaviour. It creates any
 * missing decoration objects and copies the start area into the scale bar, contour, drill hole and
 * hole planning, so those objects should be in place before StartArea is assigned.
 */
using SharpCrossSection.Objects;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Region = SharpCrossSection.Objects.Region;

namespace SharpCrossSection.Options
{
   public class SectionProperties
    {
        public string DataSourceFile { get => _dataSourceFile; set => _dataSourceFile = value; }
        public float Scale { get => _scale; set => _scale = value; }
        public int MinElevation { get => _minElevation; set => _minElevation = value; }
        public int MaxElevation { get => _maxElevation; set => _maxElevation = value; }
        public int Width { get => _width; set => _width = value; }
        public double Azimuth { get => _azimuth; set => _azimuth = value; }
        public int VerticalInterval { get => _verticalInterval; set => _verticalInterval = value; }
        public int HorizontalInterval { get => _horizontalInterval; set => _horizontalInterval = value; }
        public Region StartArea
        {
            get => _startArea;
            // Objects replaced after this setter runs do not receive the start area, so StartArea
            // must be reassigned after swapping ScaleBar, Contour, Hole or HolePlanning.
            set
            {
                _startArea = value;
                if (_scaleBar == null)
                    _scaleBar = new ScaleBar();
                if (_legend == null)
                    _legend = new Legend();
                if (_contour == null)
                    _contour = new Contour();
                // Location is written in place below, so a Contour without one gets a new
                // MouseInfo first.
                if (_contour.Location == null)
                    _contour.Location = new Models.MouseInfo();
                if (_title == null)
                    _title = new Title();
                if (_northArrow == null)
                    _northArrow = new NorthArrow();

                _scaleBar.StartArea = _startArea;
                // Only the X1/Y1 corner is copied, into _coordinate, and other values on the
                // location stay as they were.
                _contour.Location._coordinate.X = _startArea.X1;
                _contour.Location._coordinate.Y = _startArea.Y1;
                if (_hole == null)
                {
                    _hole = new DrillHole();

                }
                if (_hole.Location == null)
                    _hole.Location = new Models.MouseInfo();
                _hole.Location._coordinate.X = _startArea.X1;
                _hole.Location._coordinate.Y = _startArea.Y1;
                // _holePlanning starts non-null from its initializer, so this branch only runs
                // after HolePlanning has been set to null.
                if (_holePlanning == null)
                    _holePlanning = new HolePlanning();

                _holePlanning.StartArea = _startArea;

            }
        }
        public RectangleF ViewPort { get => _viewPort; set => _viewPort = value; }
        public Font GridLabel { get => _gridLabel; set => _gridLabel = value; }
        public bool GridLabelVisible { get => _gridLabelVisible; set => _gridLabelVisible = value; }
        public bool GridLabelVertical { get => _gridLabelVertical; set => _gridLabelVertical = value; }
        public bool ShowSectionLine { get => _showSectionLine; set => _showSectionLine = value; }
        public string TableElevation { get => _tableElevation; set => _tableElevation = value; }
        public Title Title { get => _title; set => _title = value; }
        public ScaleBar ScaleBar { get => _scaleBar; set => _scaleBar = value; }
        public NorthArrow NorthArrow { get => _northArrow; set => _northArrow = value; }
        public Contour Contour { get => _contour; set => _contour = value; }
        public PaperSize PaperSize { get => _paperSize; set => _paperSize = value; }
        public DrillHole Hole { get => _hole; set => _hole = value; }
        public bool AlwaysTop { get => _alwaysTop; set => _alwaysTop = value; }
        public Legend Legend { get => _legend; set => _legend = value; }
        public HolePlanning HolePlanning { get => _holePlanning; set => _holePlanning = value; }
        public List<DrawingObject> DrawObjects { get => _drawObjects; set => _drawObjects = value; }
        public List<IntervalFile> IntervalFiles { get => _intervalFiles; set => _intervalFiles = value; }
        public bool LandScape { get => _landScape; set => _landScape = value; }

        private float _scale;
        private RectangleF _viewPort;
        private string _dataSourceFile;
        private int _width;
        private double _azimuth;
        private Region _startArea;
        /// <summary>
        /// Default elevation range -50 to 400 with grid steps of 50 both ways, so (400 - (-50)) /
        /// 50 gives 9 vertical intervals.
        /// </summary>
        private int _minElevation = -50;
        private int _maxElevation = 400;
        private int _verticalInterval = 50;
        private int _horizontalInterval = 50;
        /// <summary>
        /// Starts as the static defaultFont, so every instance shares that one Font object until
        /// GridLabel is assigned.
        /// </summary>
        private Font _gridLabel = defaultFont;
        private bool _gridLabelVisible = true;
        private bool _gridLabelVertical = true;
        private bool _showSectionLine = true;
        private string _tableElevation;
        private DrillHole _hole;
        private bool _alwaysTop = false;
        private Title _title;
        private ScaleBar _scaleBar;
        private PaperSize _paperSize;
        private NorthArrow _northArrow;
       private Contour _contour;
        private Legend _legend;
        private bool _landScape = false;
        private HolePlanning _holePlanning = new HolePlanning();
        private List<DrawingObject> _drawObjects = new List<DrawingObject>();
        private List<IntervalFile> _intervalFiles = new List<IntervalFile>();
        public DrawingObject ActiveDrawingObject;
     
        /// <summary>
        /// Static fields are initialized before any instance initializer runs, so _gridLabel never
        /// picks up null from here.
        /// </summary>
        private static Font defaultFont = new Font("Tahoma", 5f);
    }
}
