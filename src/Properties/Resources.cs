/*
 * Exposes the two menu arrow images as bitmaps read from resources embedded in the assembly, found
 * by prefixing ZENVATRA.Properties. to the file name.
 */
using System.Drawing;

namespace ZENVATRA.Properties
{
    //--------------------------------------------
    //  [リソース]
    //  メニューボタンの矢印画像（ImgDown.png, ImgUp.png は空白の仮画像）
    //--------------------------------------------
    internal class Resources
    {
        //  下矢印（サブメニューを開く）
        internal static Bitmap ImgDown
        {
            get { return GetImage("ImgDown.png"); }
        }

        //  上矢印（サブメニューを閉じる）
        internal static Bitmap ImgUp
        {
            get { return GetImage("ImgUp.png"); }
        }

        private static Bitmap GetImage(string name)
        {
            // Each read builds a new Bitmap, so every access gives a separate instance; ImgUp, for
            // example, loads ZENVATRA.Properties.ImgUp.png.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ZENVATRA.Properties." + name));
        }
    }
}
