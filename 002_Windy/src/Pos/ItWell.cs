using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace Windy.Pos
{
    internal static class ItWell
    {
        [DllImport("gdi32.dll", EntryPoint = "BitBlt", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int BitBlt(IntPtr hDC, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int dwRop);

        private static readonly Bitmap screenPixel = new Bitmap(1, 1, PixelFormat.Format32bppArgb);

        internal static bool CheckDuplication()
        {
            var point = new Point(50, 100);
            var c = GetColorAt(point);
            if (Enumerable.Range(245, 255).Contains(c.R) || Enumerable.Range(0, 10).Contains(c.R))
            {
                if (Enumerable.Range(105, 125).Contains(c.G) &&
                    Enumerable.Range(154, 174).Contains(c.B))
                {
                    return true;
                }
            }
            return false;
        }

        public static Color GetColorAt(Point location)
        {
            using (var gdest = Graphics.FromImage(screenPixel))
            {
                using (Graphics gsrc = Graphics.FromHwnd(IntPtr.Zero))
                {
                    IntPtr hSrcDC = gsrc.GetHdc();
                    IntPtr hDC = gdest.GetHdc();
                    BitBlt(hDC, 0, 0, 1, 1, hSrcDC, location.X, location.Y, (int)CopyPixelOperation.SourceCopy);
                    gdest.ReleaseHdc();
                    gsrc.ReleaseHdc();
                }
            }

            return screenPixel.GetPixel(0, 0);
        }
    }
}
