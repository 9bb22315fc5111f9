/*
 * Every picture is a 24x24 bitmap filled with one colour, created when a Resources object is
 * constructed; ResMgr.Table holds the shared one. Normal images use Silver, hover images
 * LightSteelBlue and pressed images SteelBlue. The images live as long as their Resources object
 * and are handed out shared, so a caller that disposed one would break every other user of it.
 */
using System.Drawing;

namespace Zenvitor.WatermarkRemover.Properties
{
    /// <summary>
    /// The program's pictures. The art is not here: each one is a blank placeholder of one colour,
    /// darker for the pressed and checked states, so that every button can still be seen.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// The icon wraps the handle that GetHicon creates. Icon.FromHandle does not take ownership
        /// of that handle, so disposing the Icon does not destroy it.
        /// </summary>
        public Icon AppIcon { get; } = Icon.FromHandle(Blank(Color.SteelBlue).GetHicon());
        /// <summary>
        /// The info, finish and question images share one colour, so MessageForm's icon square
        /// looks the same for all three.
        /// </summary>
        public Image MsgBox_Info { get; } = Blank(Color.Silver);
        public Image MsgBox_Finish { get; } = Blank(Color.Silver);
        public Image MsgBox_Question { get; } = Blank(Color.Silver);
        /// <summary>
        /// CloseForm has a single image, which MessageForm passes for each of the close button's
        /// three images.
        /// </summary>
        public Image CloseForm { get; } = Blank(Color.Silver);
        public Image AccountNormal { get; } = Blank(Color.Silver);
        public Image AccountHover { get; } = Blank(Color.LightSteelBlue);
        public Image AccountDown { get; } = Blank(Color.SteelBlue);
        public Image MessageNormal { get; } = Blank(Color.Silver);
        public Image MessageHover { get; } = Blank(Color.LightSteelBlue);
        public Image MessageDown { get; } = Blank(Color.SteelBlue);
        public Image ImageView { get; } = Blank(Color.Silver);
        public Image ImageViewDown { get; } = Blank(Color.SteelBlue);
        public Image ImageViewHover { get; } = Blank(Color.LightSteelBlue);
        public Image VideoView { get; } = Blank(Color.Silver);
        public Image VideoViewDown { get; } = Blank(Color.SteelBlue);
        public Image VideoViewHover { get; } = Blank(Color.LightSteelBlue);
        public Image OpenFolderNormal { get; } = Blank(Color.Silver);
        public Image OpenFolderHover { get; } = Blank(Color.LightSteelBlue);
        public Image OpenFolderDown { get; } = Blank(Color.SteelBlue);
        public Image SelectFolderNormal { get; } = Blank(Color.Silver);
        public Image SelectFolderHover { get; } = Blank(Color.LightSteelBlue);
        public Image SelectFolderDown { get; } = Blank(Color.SteelBlue);
        public Image Check { get; } = Blank(Color.Silver);
        public Image CheckDown { get; } = Blank(Color.SteelBlue);
        /// <summary>
        /// These action images have only a normal image, with no hover or pressed variant.
        /// </summary>
        public Image AddImage { get; } = Blank(Color.Silver);
        public Image AddVideo { get; } = Blank(Color.Silver);
        public Image NextStep { get; } = Blank(Color.Silver);
        public Image SaveConvert { get; } = Blank(Color.Silver);
        public Image VideoSaveConvert { get; } = Blank(Color.Silver);
        public Image CheckWaterMark { get; } = Blank(Color.Silver);
        public Image VideoCheckWaterMark { get; } = Blank(Color.Silver);
        public Image Drag { get; } = Blank(Color.Silver);
        public Image DragHover { get; } = Blank(Color.LightSteelBlue);
        public Image DragDown { get; } = Blank(Color.SteelBlue);
        public Image Increase { get; } = Blank(Color.Silver);
        public Image IncreaseHover { get; } = Blank(Color.LightSteelBlue);
        public Image IncreaseDown { get; } = Blank(Color.SteelBlue);
        public Image Garbage { get; } = Blank(Color.Silver);
        public Image GarbageHover { get; } = Blank(Color.LightSteelBlue);
        public Image GarbageDown { get; } = Blank(Color.SteelBlue);
        public Image Marquee { get; } = Blank(Color.Silver);
        public Image MarqueeHover { get; } = Blank(Color.LightSteelBlue);
        public Image MarqueeDown { get; } = Blank(Color.SteelBlue);
        public Image BrokenLine { get; } = Blank(Color.Silver);
        public Image BrokenLineHover { get; } = Blank(Color.LightSteelBlue);
        public Image BrokenLineDown { get; } = Blank(Color.SteelBlue);
        public Image Brush { get; } = Blank(Color.Silver);
        public Image BrushHover { get; } = Blank(Color.LightSteelBlue);
        public Image BrushDown { get; } = Blank(Color.SteelBlue);
        public Image Undo { get; } = Blank(Color.Silver);
        public Image UndoHover { get; } = Blank(Color.LightSteelBlue);
        public Image UndoDown { get; } = Blank(Color.SteelBlue);
        public Image Reconvert { get; } = Blank(Color.Silver);
        public Image ReconvertHover { get; } = Blank(Color.LightSteelBlue);
        public Image ReconvertDown { get; } = Blank(Color.SteelBlue);
        /// <summary>
        /// Unlike the other normal images, DropDown's normal image uses SteelBlue, the same colour
        /// as DropDown_Down; only its hover image is lighter.
        /// </summary>
        public Image DropDown { get; } = Blank(Color.SteelBlue);
        public Image DropDown_Hover { get; } = Blank(Color.LightSteelBlue);
        public Image DropDown_Down { get; } = Blank(Color.SteelBlue);

        /// <summary>
        /// Clear fills every pixel, alpha included, of the default 32bpp ARGB bitmap. The Graphics
        /// is disposed before returning, so the bitmap can be drawn on elsewhere, and the caller
        /// owns the bitmap.
        /// </summary>
        private static Bitmap Blank(Color color)
        {
            var bitmap = new Bitmap(24, 24);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }
    }
}
