/*
 * Names three chart layouts with alias members that share their underlying values, so GDI_L,
 * Horizontal and HORIZONTAL are all 0 and compare equal.
 */
using System;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;

namespace Module
{
   [Serializable]
    public enum GDI_Mode
    {
        /// <summary>
        /// 水平走势图
        /// </summary>
        HORIZONTAL,
        /// <summary>
        /// 竖直走势图
        /// </summary>
        VERTICAL,
        CHART,
        // 调用方使用的名称
        Horizontal = HORIZONTAL,
        Vertical = VERTICAL,
        Curve = CHART,
        GDI_L = HORIZONTAL,
        GDI_V = VERTICAL,
        GDI_S = CHART
    }
}
