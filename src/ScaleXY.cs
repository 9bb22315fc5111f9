namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// Which screen direction a value is scaled for.
    /// </summary>
    public enum ScaleXY
    {
        X,
        Y
    }
}
