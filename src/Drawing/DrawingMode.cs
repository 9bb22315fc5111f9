namespace Zenvitor.WatermarkRemover.Drawing
{
    /// <summary>
    /// How the picture's overlay marks the watermark.
    /// </summary>
    public enum DrawingMode
    {
        Rect,
        Polygon,
        Brush
    }
}
