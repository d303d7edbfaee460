namespace SharpCrossSection.Helpers
{
    /// <summary>
    /// Map scale arithmetic for projected (metre) coordinates.
    /// </summary>
    public static class ScaleCalculations
    {
        private const double MetersPerInch = 0.0254;

        /// <summary>
        /// Ground width that mapSizeWidth pixels show at the scale 1:scale. Example: 96 px at 96
        /// dpi is one inch, 0.0254 m, so at 1:1000 it shows 25.4 m.
        /// </summary>
        public static double GetMapZoomFromScaleNonLatLong(double scale, double mapUnitFactor, int dpi, double mapSizeWidth)
        {
            if (mapSizeWidth <= 0) return 0;
            return mapSizeWidth / dpi * MetersPerInch * scale / mapUnitFactor;
        }

        /// <summary>
        /// The inverse of GetMapZoomFromScaleNonLatLong: the scale denominator at which
        /// mapSizeWidth pixels show mapWidthMeters of ground.
        /// </summary>
        public static double CalculateScaleNonLatLong(double mapWidthMeters, double mapSizeWidth, double mapUnitFactor, int dpi)
        {
            if (mapSizeWidth <= 0) return 0;
            return mapWidthMeters * mapUnitFactor / (mapSizeWidth / dpi * MetersPerInch);
        }
    }
}
