namespace Zenvitor.WatermarkRemover.Images
{
    /// <summary>
    /// The drawing tool that the image view's buttons chose.
    /// </summary>
    public static class DrawingOperHelper
    {
        public static Drawing.DrawingMode drawingMode = Drawing.DrawingMode.Rect;

        public static Drawing.BrushSize brushSize = Drawing.BrushSize.Brush13;
    }
}
