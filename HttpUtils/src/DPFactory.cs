/*
 * Hands out one shared IDataPacking, keeping the last index and instance in static fields and
 * building a new packer only when the index changes or none exists yet.
 */
namespace HttpUtils
{
    /// <summary>
    /// 数据打包工厂方法
    /// </summary>
    public static class DPFactory
    {
        private static int m_index = -1;
        private static IDataPacking instance = null;

        public static IDataPacking Create(int index)
        {
            // A changed index replaces the cached packer, so AppKey, AppSecret and URL set on the
            // previous one are lost: Create(0), Create(1), Create(0) yields a new, unconfigured
            // packer the third time, and indexes 0 and 7 both give TMS_DataPacking yet still count
            // as a change.
            if (m_index != index || instance == null)
            {
                m_index = index;
                switch (index)
                {
                    case 0:
                        instance = new TMS_DataPacking();
                        break;
                    case 1:
                        instance = new SD_DataPacking();
                        break;
                    case 2:
                        instance = new ZY_DataPacking();
                        break;
                    default:
                        instance = new TMS_DataPacking();
                        break;
                }
                return instance;
            }
            else
                return instance;
        }
    }
}
