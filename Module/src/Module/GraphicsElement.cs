using System.Windows.Forms;

namespace Module
{
    /// <summary>
    /// 图形元素公共信息
    /// </summary>
    public static class GraphicsElement
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        public static Form MYMainForm;
    }
}
