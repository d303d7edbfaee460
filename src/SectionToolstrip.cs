/*
 * Tool strip base whose helper unchecks every plain button, letting derived toolbars show one tool
 * button as the current mode.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SharpCrossSection.Helpers;



namespace SharpCrossSection
{
    public class SectionToolStrip : ToolStrip
    {
        public SectionToolStrip() : base()
        {
        }
        public SectionToolStrip(System.ComponentModel.IContainer container) : this()
        {
            container.Add(this);
        }
        public void RemoveAllCheckedFromButtons()
        {
            foreach (var item in this.Items)
            {
                // Split buttons, menu items and other item kinds are not ToolStripButton, so they
                // keep their state.
                if (item is ToolStripButton) (item as ToolStripButton).Checked = false;
            }
        }
    }
}
