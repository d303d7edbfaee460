// Small stand-in for the SharpStyleEditor style library, written for SharpCrossSection.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using SharpStyleEditor.Models;

namespace SharpStyleEditor
{
    /// <summary>
    /// Dialog for picking a lithology: open a lithology style file (*.lff), pick one of its
    /// LithologyCode entries from lstCode, then OK.
    /// </summary>
    public class GeologyLithology : Form
    {
        public ListBox lstCode;
        private Button btnOpen;
        private Button btnOK;
        private Button btnCancel;

        public GeologyLithology()
        {
            InitializeComponent();
        }

        /// <summary>The LithologyCode selected in lstCode, or null when none is.</summary>
        public LithologyCode ActiveLithology => lstCode.SelectedItem as LithologyCode;

        /// <summary>
        /// Reads a style file (a JSON List&lt;BaseCode&gt;) and fills lstCode with its LithologyCode
        /// entries, replacing what was there. On an error the list is left unchanged.
        /// </summary>
        public void LoadFile(string path)
        {
            string text = File.ReadAllText(path);
            // Auto only accepts a $type assignable to the declared slot (List<BaseCode> or BaseCode).
            var codes = JsonConvert.DeserializeObject<List<BaseCode>>(text, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto
            });

            lstCode.BeginUpdate();
            try
            {
                lstCode.Items.Clear();
                if (codes != null)
                    lstCode.Items.AddRange(codes.OfType<LithologyCode>().Cast<object>().ToArray());
            }
            finally
            {
                lstCode.EndUpdate();
            }
            if (lstCode.Items.Count > 0)
                lstCode.SelectedIndex = 0;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "Lithology File|*.lff";
                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    LoadFile(ofd.FileName);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is JsonException)
                {
                    MessageBox.Show(this, ex.Message, "Open lithology file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void InitializeComponent()
        {
            lstCode = new ListBox();
            btnOpen = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // lstCode
            lstCode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstCode.IntegralHeight = false;
            lstCode.Location = new Point(12, 12);
            lstCode.Name = "lstCode";
            lstCode.Size = new Size(200, 238);
            lstCode.TabIndex = 0;
            // btnOpen
            btnOpen.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOpen.Location = new Point(222, 12);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(80, 25);
            btnOpen.TabIndex = 1;
            btnOpen.Text = "Open...";
            btnOpen.Click += btnOpen_Click;
            // btnOK
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(222, 194);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 25);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            // btnCancel
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(222, 225);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 25);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            // GeologyLithology
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(314, 262);
            Controls.Add(lstCode);
            Controls.Add(btnOpen);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            MaximizeBox = false;
            MinimumSize = new Size(260, 200);
            Name = "GeologyLithology";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Lithology";
            ResumeLayout(false);
        }
    }
}
