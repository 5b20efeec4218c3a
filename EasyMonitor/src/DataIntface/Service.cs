/*
 * A SOAP client for the offline-data service. The constructor points it at the configured
 * endpoint. GetOffLineDataV2 fetches stored readings for a device by IP and address, and
 * DeleteOffLineData removes those held for an IP. RealTimeData is the record type the XML reply is
 * mapped into.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace EasyMonitor.DataIntface
{
    /// <summary>
    /// 离线数据服务 Service.asmx 的 SOAP 客户端
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Service : SoapHttpClientProtocol
    {
        public Service()
        {
            this.Url = EasyMonitor.Properties.Settings.Default.EasyMonitor_DataIntface_Service;
        }

        /// <summary>
        /// 读取设备的离线数据
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetOffLineDataV2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public RealTimeData[] GetOffLineDataV2(string ip, byte addr)
        {
            // Invoke returns the reply's values as an object array whose first element is the
            // method's return value. A SOAP fault surfaces as a SoapException.
            return (RealTimeData[])this.Invoke("GetOffLineDataV2", new object[] { ip, addr })[0];
        }

        /// <summary>
        /// 清除设备的离线数据
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/DeleteOffLineData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void DeleteOffLineData(string ip)
        {
            this.Invoke("DeleteOffLineData", new object[] { ip });
        }
    }

    /// <summary>
    /// 服务返回的一条数据
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class RealTimeData
    {
        public string EquiptID;
        public System.DateTime ReadTime;
        public float CH1, CH2, CH3, CH4, CH5, CH6;
    }
}
