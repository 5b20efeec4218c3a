namespace EasyMonitor
{
    /// <summary>
    /// 树节点类型
    /// </summary>
    public enum TreeNodeType
    {
        /// <summary>
        /// 根节点
        /// </summary>
        EquipmentParent,
        /// <summary>
        /// 区域节点
        /// </summary>
        EquipmentClass,
        /// <summary>
        /// 设备节点
        /// </summary>
        Equipment
    }

    /// <summary>
    /// 树节点标记：Module 0 根节点，1 区域节点，2 设备节点
    /// </summary>
    public class NodeTag
    {
        public string ID;
        public int Module;

        public NodeTag(string id, int module)
        {
            this.ID = id;
            this.Module = module;
        }

        public NodeTag(string id, TreeNodeType type)
            : this(id, (int)type)
        {
        }
    }
}
