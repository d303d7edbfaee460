// Small stand-in for the SharpStyleEditor style library, written for SharpCrossSection.
using System;

namespace SharpStyleEditor.Models
{
    /// <summary>
    /// A range of assay values drawn in one colour. A value belongs to the range when
    /// Min &lt;= value &lt; Max.
    /// </summary>
    [Serializable]
    public class AssayCode : BaseCode
    {
        public double Min { get; set; }

        public double Max { get; set; }
    }
}
