namespace Zenvitor.WatermarkRemover.Drawing
{
    /// <summary>
    /// Brush widths in pixels.
    /// </summary>
    public enum BrushSize
    {
        Brush13 = 13,
        Brush21 = 21,
        Brush29 = 29
    }
}
