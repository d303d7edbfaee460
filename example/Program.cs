/*
 * Builds the main window and runs the message loop: a section view filling the window, a
 * right-hand panel holding the plan map and its toolbar, a status bar and five toolbars. Each
 * toolbar is given the same section control, so they all act on one view. The map is tied to that
 * section too, and clicking a hole shows the hole's ID in a message box.
 */
using System;
using System.Windows.Forms;
using SharpCrossSection.Helpers;
using SharpCrossSection.Map;

namespace SharpCrossSection.Example
{
    /// <summary>
    /// A host form holding the section view with its toolbars, the plan map, the status bar and
    /// the context menu.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            i18n.Lang = "English";

            Form form = new Form { Text = "SharpCrossSection", Width = 1500, Height = 850 };

            // The section box comes first: its constructor wires the services the toolbars use.
            SectionBox section = new SectionBox { Dock = DockStyle.Fill };
            SectionStatusBar statusBar = new SectionStatusBar();
            SectionContextMenu contextMenu = new SectionContextMenu { SectionControl = section };
            section.SectionStatusBar = statusBar;
            section.ContextMenuStrip = contextMenu;
            section.props.Hole.HoleClick += (sender, e) => MessageBox.Show(e.HoleID, "Hole");

            SectionMap map = new SectionMap { Dock = DockStyle.Fill };
            map.SectionControl = section;
            SectionMapToolbar mapToolbar = new SectionMapToolbar { SectionMapControl = map };
            Panel mapPanel = new Panel { Dock = DockStyle.Right, Width = 300 };
            mapPanel.Controls.Add(map);
            mapPanel.Controls.Add(mapToolbar);

            // WinForms docks the last-added control first, so the section, added first, is laid
            // out last. Its Fill then takes only the space that the panel, status bar and toolbars
            // leave.
            form.Controls.Add(section);
            form.Controls.Add(mapPanel);
            form.Controls.Add(statusBar);
            form.Controls.Add(new SectionGridToolbar { SectionControl = section });
            form.Controls.Add(new SectionMovingToolbar { SectionControl = section });
            form.Controls.Add(new SectionInfoToolbar { SectionControl = section });
            form.Controls.Add(new SectionDrawingToolbar { SectionControl = section });
            form.Controls.Add(new SectionFileToolbar { SectionControl = section });

            Application.Run(form);
        }
    }
}
