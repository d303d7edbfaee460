/*
 * A toolbar strip that drives a SectionBox: it prints and sets up pages, saves the section
 * properties to a JSON .sff file and loads them back, exports a bitmap of the page, imports Excel
 * or shapefile point data into the box's data list, and builds a triangulated surface shapefile
 * from a point shapefile. Every handler reads or writes SectionControl and its props object, so
 * SectionControl must be assigned before any button is used. Values written into props by print
 * setup, import and save (paper size, orientation, data file, scale, viewport) are the ones the
 * open handler later restores.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using SharpCrossSection.Data;
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;
using SharpCrossSection.Options;
using SharpCrossSection.Services;
using SharpStyleEditor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Triangulator.Geometry;
using Convert = System.Convert;

namespace SharpCrossSection
{
   public  class SectionFileToolbar : System.Windows.Forms.ToolStrip
   {
      private System.Windows.Forms.ToolStripSplitButton btnPrint;
      private System.Windows.Forms.ToolStripMenuItem pageSetup;
      private System.Windows.Forms.ToolStripButton btnSectionParams;
      private System.Windows.Forms.ToolStripButton btnSave;
      private System.Windows.Forms.ToolStripButton btnOpen;
      private System.Windows.Forms.ToolStripButton btnScreenshot;
      private System.Windows.Forms.ToolStripButton btnImport;
      private System.Windows.Forms.ToolStripButton btnContour;
      /// <summary>
      /// The Excel and shapefile services are resolved from CompositionRoot in both constructors
      /// and are shared by import, reopening and contour export.
      /// </summary>
      private IExcelService _excel;
      private IShapeFileExport _shp;
      public SectionBox SectionControl { get; set; }
      public SectionFileToolbar()
      {
         InitializeComponent();

         _excel = CompositionRoot.Resolve<IExcelService>();
         _shp = CompositionRoot.Resolve<IShapeFileExport>();
         // Language must run after InitializeComponent, because it overwrites the designer's
         // default texts on buttons that must already exist.
         this.Language();

      }
      public SectionFileToolbar(IContainer container)
      {
         container.Add(this);
         InitializeComponent();

         _excel = CompositionRoot.Resolve<IExcelService>();
         _shp = CompositionRoot.Resolve<IShapeFileExport>();
         this.Language();

      }
      /// <summary>
      /// Print, page setup, options and save get both Text and tooltip from i18n; screenshot, open,
      /// import and contour get only a tooltip, so their Text keeps the designer value, which is
      /// not displayed because the buttons show images only.
      /// </summary>
      public void Language()
      {
         this.btnPrint.Text = i18n.Get("btnPrint");
         this.btnPrint.ToolTipText = i18n.Get("btnPrint");
         this.pageSetup.Text = i18n.Get("pageSetup");
         this.pageSetup.ToolTipText = i18n.Get("pageSetup");
         this.btnSectionParams.Text = i18n.Get("btnSectionParams");
         this.btnSectionParams.ToolTipText = i18n.Get("btnSectionParams");
         this.btnSave.Text = i18n.Get("btnSave");
         this.btnSave.ToolTipText = i18n.Get("btnSave");
         this.btnScreenshot.ToolTipText = i18n.Get("btnScreenshot");
         this.btnOpen.ToolTipText = i18n.Get("btnOpen");
         this.btnImport.ToolTipText = i18n.Get("btnImport");
         this.btnContour.ToolTipText = i18n.Get("btnContour");

      }

      /// <summary>
      /// Runs page setup and then the printer dialog; cancelling the first prints nothing and
      /// changes nothing, while cancelling the second still keeps the page settings already
      /// applied.
      /// </summary>
      private void btnPrinter_ButtonClick(object sender, EventArgs e)
      {
         using (PageSetupDialog pageSetupDialog = new PageSetupDialog())
         {
            pageSetupDialog.PageSettings = this.SectionControl.printDocument1.DefaultPageSettings;
            // The margins are set to zero before the dialog opens, so it always starts with zero
            // margins.
            pageSetupDialog.PageSettings.Margins.Left = 0;
            pageSetupDialog.PageSettings.Margins.Top = 0;
            pageSetupDialog.PageSettings.Margins.Right = 0;
            pageSetupDialog.PageSettings.Margins.Bottom = 0;
            if (pageSetupDialog.ShowDialog() == DialogResult.Cancel) return;
            this.SectionControl.printDocument1.DefaultPageSettings = pageSetupDialog.PageSettings;
            // Paper size and orientation are copied into props so that the save handler writes
            // them and the open handler can put them back into printDocument1.
            this.SectionControl.props.PaperSize = pageSetupDialog.PageSettings.PaperSize;
            this.SectionControl.props.LandScape = pageSetupDialog.PageSettings.Landscape;
            this.SectionControl.Invalidate();
            using (PrintDialog printDialog = new PrintDialog())
            {
             if (printDialog.ShowDialog() == DialogResult.Cancel) return;
                this.SectionControl.printDocument1.PrinterSettings = printDialog.PrinterSettings;

               this.SectionControl.printDocument1.Print();
            }
         }
      }

      /// <summary>
      /// Performs the same page setup as the print button but does not print afterwards.
      /// </summary>
      private void pageSetup_Click(object sender, EventArgs e)
      {
         using (PageSetupDialog pageSetupDialog = new PageSetupDialog())
         {
            pageSetupDialog.PageSettings = this.SectionControl.printDocument1.DefaultPageSettings;
            pageSetupDialog.PageSettings.Margins.Left = 0;
            pageSetupDialog.PageSettings.Margins.Top = 0;
            pageSetupDialog.PageSettings.Margins.Right = 0;
            pageSetupDialog.PageSettings.Margins.Bottom = 0;
            if (pageSetupDialog.ShowDialog() == DialogResult.Cancel) return;
            this.SectionControl.printDocument1.DefaultPageSettings = pageSetupDialog.PageSettings;
            this.SectionControl.props.PaperSize = pageSetupDialog.PageSettings.PaperSize;
            this.SectionControl.props.LandScape = pageSetupDialog.PageSettings.Landscape;
            this.SectionControl.Invalidate();
         }
      }

      private void btnSectionParams_Click(object sender, EventArgs e)
      {
        
         // Start is cleared while ApplyParams runs and set back to true whatever the result; the
         // box is repainted only when ApplyParams returns 1.
         this.SectionControl.Start = false;

         var Result = this.SectionControl.ApplyParams(true, true);
         if (Result == 1)
         {
            this.SectionControl.Invalidate();
         }
         this.SectionControl.Start = true;
      }

      private void btnSave_Click(object sender, EventArgs e)
      {
         // The current unit scale and viewport are copied into props before serializing so that
         // the open handler can restore the same view.
         this.SectionControl.props.Scale = this.SectionControl.UnitScale;
         this.SectionControl.props.ViewPort = this.SectionControl.viewport;
         using (SaveFileDialog sfd = new SaveFileDialog())
         {
            sfd.Filter = "Save section properties|*.sff";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
               // TypeNameHandling.All writes a $type for each object, which the open handler needs
               // to rebuild derived types under its type binder. The StreamWriter opened with
               // append false overwrites any existing file.
               var serialized = JsonConvert.SerializeObject(this.SectionControl.props, new JsonSerializerSettings
               {
                  TypeNameHandling = TypeNameHandling.All
               });
               using (StreamWriter sw = new StreamWriter(sfd.FileName, false))
               {
                  sw.WriteLine(serialized); 
               }

            }
         }
      }

      private void btnScreenshot_Click(object sender, EventArgs e)
      {
         using (SaveFileDialog sfd = new SaveFileDialog())
         {
            sfd.Filter = "Bitmap|*.bmp";
            if (sfd.ShowDialog() == DialogResult.Cancel) return;
            // In landscape the width and height of the area are swapped so that the bitmap follows
            // the page orientation.
            System.Drawing.RectangleF PagePrint = this.SectionControl.printDocument1.DefaultPageSettings.PrintableOrPaperArea();
            if (this.SectionControl.printDocument1.DefaultPageSettings.Landscape)
               PagePrint = new RectangleF(0,0,PagePrint.Height, PagePrint.Width);

            // The division by 100 treats the area as hundredths of an inch: an 850 by 1100 area at
            // a DPI of 300 gives a 2550 by 3300 pixel bitmap.
            float PrintWidth = SectionControl.DPI * PagePrint.Width / 100;
            float Printheight = SectionControl.DPI * PagePrint.Height / 100;
            using (Bitmap bitmap = new Bitmap((int)PrintWidth, (int)Printheight))
            {
               using (Graphics g = Graphics.FromImage(bitmap))
               {
                  SectionControl.Render(g, PrintWidth,Printheight,96);
                  bitmap.Save(sfd.FileName, ImageFormat.Bmp);

               }

               
            }
         }
      }

      /// <summary>
      /// Replaces the contents of DataList with data from the file, creating the list when it is
      /// null. Each Excel sheet becomes one IData that uses fixed column names X, Y, Z, H, X2, Y2
      /// and Z2. A shapefile becomes a single IData named after the file, with XCoordinate and
      /// YCoordinate as its easting and northing. Any other extension leaves DataList untouched.
      /// </summary>
      private void Open(string FileName)
      {
         FileInfo fileInfo = new FileInfo(FileName);
         switch (fileInfo.Extension.ToLowerInvariant())
         {
            case (".xls"):
            case (".xlsx"):
               {
                  IEnumerable<string> sheets = _excel.Sheets(FileName);
                  if (SectionControl.DataList == null)
                  {
                     SectionControl.DataList = new List<IData>(); ;
                  }
                  else
                  {
                     // Existing entries are removed, so an import replaces the earlier data
                     // instead of adding to it.
                     SectionControl.DataList.Clear();
                  }

                  foreach (string sheet in sheets)
                  {
                     IData data = new Data.Data();
                     data.TableName = sheet;
                     data.Easting = "X";
                     data.Northing = "Y";
                     data.Elevation = "Z";
                     data.HoleID = "H";
                     data.LastEasting = "X2";
                     data.LastNorthing = "Y2";
                     data.LastElevation = "Z2";
                     data.DataSource = _excel.Table(FileName, sheet);
                     SectionControl.DataList.Add(data);
                  }
               }
               break;
            case (".shp"):
            {
               if (SectionControl.DataList == null)
                  SectionControl.DataList = new List<IData>();
               else
                  SectionControl.DataList.Clear();

               IData data = new Data.Data();
               data.TableName = fileInfo.Name;
               data.Easting = "XCoordinate";
               data.Northing = "YCoordinate";
               data.Elevation = "Z";
               data.HoleID = "H";
               data.LastEasting = "X2";
               data.LastNorthing = "Y2";
               data.LastElevation = "Z2";
               data.DataSource = _shp.ReadFromShapeFilePoint(FileName);
               SectionControl.DataList.Add(data);
            }break;
         }
      }
      private void btnImport_Click(object sender, EventArgs e)
      {
         using (OpenFileDialog ofd = new OpenFileDialog())
         {
            ofd.Filter = "Excel 2022|*.xlsx|Excel 2003|*.xls|Shapefile|*.shp";
            if (ofd.ShowDialog() == DialogResult.Cancel) return;
            // The path is stored in props before loading so that a saved .sff file records it and
            // the open handler reloads the same data.
            this.SectionControl.props.DataSourceFile = ofd.FileName;
            Open(ofd.FileName);
         
         }
      }
      /// <summary>
      /// Points are kept as fields between clicks; btnContour_Click clears them at its start, and
      /// tris is replaced by each triangulation.
      /// </summary>
      private List<Point<float>> points = new List<Point<float>>();
      List<Triangle> tris;
      private void btnContour_Click(object sender, EventArgs e)
      {
         
        
         points.Clear();
         using (OpenFileDialog ofd = new OpenFileDialog())
         {
            ofd.Filter = "ShapeFile|*.shp";
            if (ofd.ShowDialog() == DialogResult.Cancel) return;
            var table = _shp.ReadFromShapeFilePoint(ofd.FileName);
            foreach (System.Data.DataRow dr in table.Rows)
            {
               // X comes from XCoordinate, Y from YCoordinate passed through Inverse, and the
               // ELEVATION column becomes the point's attribute, which is later averaged per
               // triangle.
               points.Add(new Point<float>(Convert.ToDouble(dr["XCoordinate"].ToString()), (Convert.ToDouble(dr["YCoordinate"])).Inverse(), Convert.ToSingle(dr["ELEVATION"])));
            }

            tris = Triangulator.Delauney.Triangulate(points);
         }

         // If triangulation yields fewer than 10 triangles, no save dialog is shown and no file is
         // written.
         if (tris.Count < 10) return;

         List<vtDEM> vtDEMs = new List<vtDEM>();
         foreach (Triangle triangle in tris)
         {
            // Each triangle becomes a closed WKT ring by repeating its first vertex at the end,
            // with Y passed through Inverse again. Its elevation is the mean of the three vertex
            // attributes: 100, 110 and 120 give 110.
            string wt = $"POLYGON(({points[triangle.p1].X} {points[triangle.p1].Y.Inverse()},{points[triangle.p2].X} {points[triangle.p2].Y.Inverse()},{points[triangle.p3].X} {points[triangle.p3].Y.Inverse()},{points[triangle.p1].X} {points[triangle.p1].Y.Inverse()}))";
            float Areal = ((points[triangle.p1].Attribute + points[triangle.p2].Attribute + points[triangle.p3].Attribute) / 3);
            vtDEMs.Add(new vtDEM{ WellKnownText = wt, Elevation = Areal });
            vtDEMs.Last().p1 = points[triangle.p1];
            vtDEMs.Last().p2 = points[triangle.p2];
            vtDEMs.Last().p3 = points[triangle.p3];
         }
         if (vtDEMs.Count < 1) return;
         using (SaveFileDialog sfd = new SaveFileDialog())
         {
            sfd.Filter = $"{i18n.GetSectionParams("msgSaveShapefile")}|*.shp";
            if (sfd.ShowDialog() == DialogResult.Cancel) return;
            _shp.Save(sfd.FileName, vtDEMs);
         }
      }

      /// <summary>
      /// After the file is chosen, the user is asked whether to load only the schema. Files of 10
      /// characters or fewer are skipped. Otherwise props are deserialized under SectionTypeBinder,
      /// the data file is reopened, and page settings, scale and viewport are restored.
      /// </summary>
      private void btnOpen_Click(object sender, EventArgs e)
      {
         using (OpenFileDialog ofd = new OpenFileDialog())
         {
            ofd.Filter = "Open section properties|*.sff";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
               var dr = MessageBox.Show("Only Schema?", "Info", MessageBoxButtons.YesNo);
               using (StreamReader sw = new StreamReader(ofd.FileName))
               {
                  var fileContents = sw.ReadToEnd();
                  if (fileContents.Length > 10)
                  {
                     try
                     {
                     
                        SectionControl.props = JsonConvert.DeserializeObject<SectionProperties>(fileContents, new JsonSerializerSettings
                        {
                           TypeNameHandling = TypeNameHandling.Auto,
                           SerializationBinder = new SectionTypeBinder()
                        });
                        // Reopening the data file replaces DataList with that file's data through
                        // Open, just as the import button does.
                        if (SectionControl.props != null && !string.IsNullOrEmpty(SectionControl.props.DataSourceFile))
                           Open(SectionControl.props.DataSourceFile);
                        if (SectionControl.props != null && SectionControl.props.PaperSize != null)
                        {
                           SectionControl.printDocument1.DefaultPageSettings.PaperSize = SectionControl.props.PaperSize;
                           SectionControl.printDocument1.DefaultPageSettings.Landscape = SectionControl.props.LandScape;
                        }

                        // A saved scale of zero leaves the current UnitScale in place.
                        if (SectionControl.props.Scale != 0.0f)
                           SectionControl.UnitScale = SectionControl.props.Scale;
                        SectionControl.viewport = SectionControl.props.ViewPort;

                        // The box's gs gets the same props object as SectionControl, so both work
                        // from the loaded settings.
                        SectionControl.gs.SectionProperty = SectionControl.props;

                        // With No, the section line is rebuilt from the two corners of StartArea:
                        // X1 10, Y1 20, X2 110, Y2 70 give a 100 by 50 rectangle at (10, 20). With
                        // Yes, the drawing objects are cleared and only the settings are kept.
                        if(dr== DialogResult.No)
                           SectionControl.SectionLine = System.Drawing.RectangleF.FromLTRB(
                           SectionControl.props.StartArea.X1,
                           SectionControl.props.StartArea.Y1,
                           SectionControl.props.StartArea.X2,
                           SectionControl.props.StartArea.Y2);
                        else
                        SectionControl.props.DrawObjects.Clear();
                     }
                     catch (JsonSerializationException ex)
                     {
                        // A type refused by SectionTypeBinder arrives here as a
                        // JsonSerializationException and only its message is shown; other
                        // exception types are not caught here.
                        MessageBox.Show(ex.Message);
                     }

                  }
               }
            }
         }
      }

     

      /// <summary>
      /// Designer layout: every button shows only its image at a fixed size, page setup is the
      /// drop-down item of the print split button, and the last AddRange sets the order of the
      /// items on the strip.
      /// </summary>
      private void InitializeComponent()
      {
         this.btnPrint = new System.Windows.Forms.ToolStripSplitButton();
         this.pageSetup = new System.Windows.Forms.ToolStripMenuItem();
         this.btnSectionParams = new System.Windows.Forms.ToolStripButton();
         this.btnSave = new System.Windows.Forms.ToolStripButton();
         this.btnOpen = new System.Windows.Forms.ToolStripButton();
         this.btnScreenshot = new System.Windows.Forms.ToolStripButton();
         this.btnImport = new System.Windows.Forms.ToolStripButton();
         this.btnContour = new System.Windows.Forms.ToolStripButton();
         this.SuspendLayout();
         // 
         // btnPrint
         // 
         this.btnPrint.AutoSize = false;
         this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pageSetup});
         this.btnPrint.Image = ResourceIcon.printer_print;
         this.btnPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnPrint.Name = "btnPrint";
         this.btnPrint.Size = new System.Drawing.Size(50, 32);
         this.btnPrint.Text = "Print";
         this.btnPrint.ButtonClick += new System.EventHandler(this.btnPrinter_ButtonClick);
         // 
         // pageSetup
         // 
         this.pageSetup.Name = "pageSetup";
         this.pageSetup.Size = new System.Drawing.Size(133, 22);
         this.pageSetup.Text = "Page Setup";
         this.pageSetup.Click += new System.EventHandler(this.pageSetup_Click);
         // 
         // btnSectionParams
         // 
         this.btnSectionParams.AutoSize = false;
         this.btnSectionParams.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnSectionParams.Image = ResourceIcon._params;
         this.btnSectionParams.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.btnSectionParams.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnSectionParams.Name = "btnSectionParams";
         this.btnSectionParams.Size = new System.Drawing.Size(34, 32);
         this.btnSectionParams.Text = "Options";
         this.btnSectionParams.ToolTipText = "Options";
         this.btnSectionParams.Click += new System.EventHandler(this.btnSectionParams_Click);
         // 
         // btnSave
         // 
         this.btnSave.AutoSize = false;
         this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnSave.Image = ResourceIcon.save;
         this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnSave.Name = "btnSave";
         this.btnSave.Size = new System.Drawing.Size(34, 32);
         this.btnSave.Text = "Save Params";
         this.btnSave.ToolTipText = "Save Params";
         this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
         // 
         // btnOpen
         // 
         this.btnOpen.AutoSize = false;
         this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnOpen.Image = ResourceIcon.Folder;
         this.btnOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnOpen.Name = "btnOpen";
         this.btnOpen.Size = new System.Drawing.Size(34, 32);
         this.btnOpen.Text = "Open Params";
         this.btnOpen.ToolTipText = "Open Params";
         this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
         // 
         // btnScreenshot
         // 
         this.btnScreenshot.AutoSize = false;
         this.btnScreenshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnScreenshot.Image = ResourceIcon.Image;
         this.btnScreenshot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.btnScreenshot.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnScreenshot.Name = "btnScreenshot";
         this.btnScreenshot.Size = new System.Drawing.Size(34, 32);
         this.btnScreenshot.Text = "Screenshot";
         this.btnScreenshot.ToolTipText = "Screenshot";
         this.btnScreenshot.Click += new System.EventHandler(this.btnScreenshot_Click);
         // 
         // btnImport
         // 
         this.btnImport.AutoSize = false;
         this.btnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnImport.Image = ResourceIcon.Import;
         this.btnImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnImport.Name = "btnImport";
         this.btnImport.Size = new System.Drawing.Size(34, 32);
         this.btnImport.Text = "Import File xls,xlsx,shp";
         this.btnImport.ToolTipText = "Import File xls,xlsx,shp";
         this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
         // 
         // btnContour
         // 
         this.btnContour.AutoSize = false;
         this.btnContour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.btnContour.Image = ResourceIcon.contour_32;
         this.btnContour.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.btnContour.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.btnContour.Name = "btnContour";
         this.btnContour.Size = new System.Drawing.Size(34, 32);
         this.btnContour.Text = "Create Contour File";
         this.btnContour.ToolTipText = "Create Contour File";
         this.btnContour.Click += new System.EventHandler(this.btnContour_Click);
         // 
         // SectionFileToolbar
         // 
         this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.btnSectionParams,
            this.btnSave,
            this.btnOpen,
            this.btnScreenshot,
            this.btnImport,
            this.btnContour});
         this.ResumeLayout(false);

      }

      /// <summary>
      /// Binds only the types a saved section holds: this library's and the style library's,
      /// System.Drawing's, primitives and strings, and arrays or Lists of these. Any other $type in
      /// an opened file is refused, so the file cannot create other .NET types.
      /// </summary>
      private class SectionTypeBinder : Newtonsoft.Json.Serialization.DefaultSerializationBinder
      {
         public override Type BindToType(string assemblyName, string typeName)
         {
            Type type = base.BindToType(assemblyName, typeName);
            if (!IsSectionType(type))
               throw new JsonSerializationException("Type '" + typeName + "' is not allowed in a section file.");
            return type;
         }

         private static bool IsSectionType(Type t)
         {
            // Arrays and List<T> are checked through their element type, so List<PointF[]> passes
            // through List, then PointF[], then PointF's assembly. Generic types other than List<>
            // are refused even when their arguments would be allowed.
            if (t.IsArray) return IsSectionType(t.GetElementType());
            if (t.IsGenericType)
               return t.GetGenericTypeDefinition() == typeof(List<>) && IsSectionType(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t == typeof(string) || t.Assembly == typeof(SectionProperties).Assembly
               || t.Assembly == typeof(SharpStyleEditor.Models.BaseCode).Assembly || t.Assembly == typeof(PointF).Assembly;
         }
      }
   }
}
