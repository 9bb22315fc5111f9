namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// The buttons of a MessageForm.
    /// </summary>
    public enum MessageFormButtons
    {
        OK,
        YesNo,
        OpenFile
    }
}
