/*
 * Event arguments that carry one drill hole identifier as a string.
 */
using System;

namespace SharpCrossSection.Objects
{
    public class DrillHoleEvents : EventArgs
    { 
         public string HoleID { get; set; }
    }

}
