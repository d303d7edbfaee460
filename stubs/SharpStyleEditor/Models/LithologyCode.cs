// Small stand-in for the SharpStyleEditor style library, written for SharpCrossSection.
using System;

namespace SharpStyleEditor.Models
{
    /// <summary>A rock type: how a lithology interval or a polygon is filled.</summary>
    [Serializable]
    public class LithologyCode : BaseCode
    {
    }
}
