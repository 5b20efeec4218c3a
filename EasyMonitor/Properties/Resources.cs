/*
 * Exposes each named image as a static property that returns a 16 by 16 bitmap built by Blank.
 * Every property read allocates a new Bitmap, so two reads never return the same object. Each
 * caller owns the bitmap it gets and is responsible for disposing it. All properties share one
 * size, so any control sized from these images gets 16 by 16 whatever the property name.
 */
using System.Drawing;

namespace EasyMonitor.Properties
{
    /// <summary>
    /// 程序图片资源。原图不在源码中，每张图以空白占位图代替。
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Uses the default 32-bit ARGB pixel format of the Bitmap(int, int) constructor; nothing
        /// is drawn on the image.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Each getter calls Blank afresh. Caching the result in a static field would turn this
        /// into one shared instance, which callers would then have to stop disposing.
        /// </summary>
        internal static Bitmap Guide_24px { get { return Blank(); } }
        internal static Bitmap LoginBG1 { get { return Blank(); } }
        internal static Bitmap _00004 { get { return Blank(); } }
        internal static Bitmap _00018 { get { return Blank(); } }
        internal static Bitmap _00039 { get { return Blank(); } }
        internal static Bitmap _00041 { get { return Blank(); } }
        internal static Bitmap _00046 { get { return Blank(); } }
        internal static Bitmap _00155 { get { return Blank(); } }
        internal static Bitmap _00156 { get { return Blank(); } }
        internal static Bitmap _00162 { get { return Blank(); } }
        internal static Bitmap _00923 { get { return Blank(); } }
        internal static Bitmap _01564 { get { return Blank(); } }
        internal static Bitmap _06677 { get { return Blank(); } }
        internal static Bitmap _211 { get { return Blank(); } }
        internal static Bitmap _27 { get { return Blank(); } }
        internal static Bitmap _31 { get { return Blank(); } }
        internal static Bitmap _4538 { get { return Blank(); } }
        internal static Bitmap add { get { return Blank(); } }
        internal static Bitmap adddev { get { return Blank(); } }
        internal static Bitmap addlog { get { return Blank(); } }
        internal static Bitmap data { get { return Blank(); } }
        internal static Bitmap del { get { return Blank(); } }
        internal static Bitmap deldatabase { get { return Blank(); } }
        internal static Bitmap down { get { return Blank(); } }
        internal static Bitmap downdata { get { return Blank(); } }
        internal static Bitmap filter { get { return Blank(); } }
        internal static Bitmap list { get { return Blank(); } }
        internal static Bitmap map1 { get { return Blank(); } }
        internal static Bitmap removelog { get { return Blank(); } }
        internal static Bitmap reset { get { return Blank(); } }
        internal static Bitmap reset1 { get { return Blank(); } }
        internal static Bitmap save { get { return Blank(); } }
        internal static Bitmap scan { get { return Blank(); } }
        internal static Bitmap search_add { get { return Blank(); } }
        internal static Bitmap search_remove { get { return Blank(); } }
        internal static Bitmap stopdownload { get { return Blank(); } }
        internal static Bitmap top { get { return Blank(); } }
        internal static Bitmap track { get { return Blank(); } }
        internal static Bitmap up { get { return Blank(); } }
        internal static Bitmap uploaddata { get { return Blank(); } }
        internal static Bitmap working { get { return Blank(); } }
        internal static Bitmap zoonin { get { return Blank(); } }
        internal static Bitmap zoonout { get { return Blank(); } }
        internal static Bitmap zw { get { return Blank(); } }
    }
}
