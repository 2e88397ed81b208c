/*
 * Static factory for Regular-style fonts in the "Segoe UI" family, with sizes given in pixels or
 * points. CreatePixelFont and CreatePointFont build a new Font on each call, which the caller
 * owns. CreateFont10, CreateFont12, CreateFont14 and CreateLabelFont10 each create one font lazily
 * on first call and return that same instance afterwards. Because those instances are shared, a
 * caller that disposes one breaks every later user of it.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace GARDENIA.UI
{
    public class FontHelper
    {
        
        /// <summary>
        /// Main font family.
        /// </summary>
        public static FontFamily defFontFamily  = new FontFamily("Segoe UI");
        public static FontFamily mainFontFamily = new FontFamily("Segoe UI");

        /// <summary>
        /// label font.
        /// </summary>
        public static FontFamily labelFontFamily = new FontFamily("Segoe UI");


        /// <summary>
        /// Create a font with the specific size on pixel.
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Font CreatePixelFont(float size)
        {
            // With GraphicsUnit.Pixel the size is taken as device pixels rather than points.
            return new Font(defFontFamily, size, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Create a font with the specific size on point.
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Font CreatePointFont(float size)
        {
            return new Font(defFontFamily, size, FontStyle.Regular, GraphicsUnit.Point);
        }

        /// <summary>
        /// Filled on the first call to CreateFont10 and then kept for the life of the process.
        /// </summary>
        static Font font10 = null;

        public static Font CreateFont10()
        {
            if (font10 == null)
            {
                // 13.3 pixels is about 10 points at 96 pixels per inch, since 10 × 96 / 72 ≈ 13.3.
                font10 = new Font(defFontFamily, 13.3f, FontStyle.Regular, GraphicsUnit.Pixel);
            }

            return font10;
        }

        static Font font12 = null;

        public static Font CreateFont12()
        {
            if (font12 == null)
            {
                font12 = new Font(defFontFamily, 14.6f, FontStyle.Regular, GraphicsUnit.Pixel);
            }

            return font12;
        }

        static Font font14 = null;

        public static Font CreateFont14()
        {
            if (font14 == null)
            {
                // 18.67 pixels matches 14 points at 96 pixels per inch, since 14 × 96 / 72 ≈
                // 18.67.
                font14 = new Font(defFontFamily, 18.67f, FontStyle.Regular, GraphicsUnit.Pixel);
            }

            return font14;
        }

        static Font labelFont10 = null;

        public static Font CreateLabelFont10()
        {
            if (labelFont10 == null)
            {
                // Same size as font10 but drawn from labelFontFamily, so changing that field
                // before the first call changes only this font.
                labelFont10 = new Font(labelFontFamily, 13.3f, FontStyle.Regular, GraphicsUnit.Pixel);
            }

            return labelFont10;
        }

        /// <summary>
        /// Declares the GDI function that adds fonts from a memory buffer to the calling process.
        /// On return, pcFonts receives the number of fonts added.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts);
    }
}
