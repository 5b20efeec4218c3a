/*
 * Creates, reads and updates flat XML configuration files whose root element holds one child
 * element per key, with the value as its text. CreateXmlFileConfig builds a whole file from
 * parallel key and default arrays through CreateNode. ReadXmlFileNode and WriteXmlFileNode each
 * load the file afresh, search the children of a root named "Setting" and use the first element
 * whose name matches. Because of that fixed name, the two can only find keys in files created with
 * rootText "Setting". Neither class keeps state, so every call works directly on the file on disk.
 */
using System; 
using System.Xml;
using System.Xml.XPath;

namespace Tools
{
   public class XmlSetting
   { 
      public XmlSetting()
      {

      }
 
      public class XmlFileConfig
      {
          public XmlFileConfig()
        	{
        	
        	}

            /// <summary>
            ///创建一个xml配置文件
            /// </summary>
            /// <param name="felid">标签数组，类似family[0]，family[1]</param>
            /// <param name="defaultValue">默认值，与标签数组匹配</param>
            /// <param name="path">文件路径</param>
            public bool CreateXmlFileConfig(string rootText,string[] felid, string[] defaultValue, string path)
            {
                bool resultState = false;
                // Only one or more keys produce a file; an empty array returns
                // false without writing anything.
                if (felid.Length > 0)
                {
                    //声明文档对象
                    XmlDocument doc = new XmlDocument();

                    //加入xml声明
                    XmlNode xmlnode = doc.CreateXmlDeclaration("1.0", "utf-8", "");
                    doc.AppendChild(xmlnode);
                                       
                    //创建根节点
                    XmlNode root = doc.CreateElement(rootText);
                    doc.AppendChild(root);
                    
                    // defaultValue needs at least as many entries as felid; with 3 keys and 2
                    // defaults, i = 2 throws IndexOutOfRangeException outside the try, so it
                    // reaches the caller.
                    for (int i = 0; i < felid.Length; i++)
                    {   
                        CreateNode(doc, root, felid[i], defaultValue[i]);
                    }

                    // Only the save step is guarded; a failure is printed to the console and the
                    // method returns false.
                    try
                    {
                        //保存文件
                        doc.Save(path);
                        resultState = true;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }

                return resultState;
            }
            
            /// <summary>
            /// 创建节点方法
            /// </summary>
            /// <param name="xmlDoc">当前的xml文档</param>
            /// <param name="parentNode">构造节点的父节点</param> 
            /// <param name="name">构造节点的名称</param>
            /// <param name="value">构造节点的值</param>
            public void CreateNode(XmlDocument xmlDoc,XmlNode parentNode, string name, string value)
            {
                //声明一个新的节点
                XmlNode newNodes;

                //创建新节点
                newNodes = xmlDoc.CreateNode(XmlNodeType.Element, name, null);

                //节点中间的文本
                newNodes.InnerText = value;

                //把创建的节点，添加到指定的父节点内去
                parentNode.AppendChild(newNodes);
            }

            /// <summary>
            /// 读取配置文件内容，xml格式，标签为“Setting”
            /// </summary>
            /// <param name="xmlfile">路径</param>
            /// <param name="key">键值</param>
            /// <param name="defaultValue">默认值</param>
            /// <returns>如果读取值失败，返回默认值</returns>
            public string ReadXmlFileNode(string xmlfile, string key, string defaultValue)
            {
                string value = defaultValue;


                try {
                    XmlDocument xmlDoc = new XmlDocument();
                    // A null resolver keeps Load from fetching external resources such as a
                    // referenced DTD.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(xmlfile);
                    // If the root is not named "Setting", SelectSingleNode returns null, the
                    // property access throws, and the catch returns defaultValue.
                    XmlNodeList except =  xmlDoc.SelectSingleNode("Setting").ChildNodes;

                    foreach (XmlNode xn in except)//遍历
                    {
                        // A comment or text node before the matching key fails this cast, so the
                        // catch returns defaultValue even though the key exists.
                        XmlElement xmle = (XmlElement)xn;
                        if (xmle.Name == key)//如果为这个节点
                        {
                            // Only the first matching element is read; later duplicates are
                            // ignored.
                            value = xmle.InnerText;
                            break;
                        }
                    }


                }
                catch { 
                
                }

                return value;
            }

            /// <summary>
            /// 写配置文件内容，xml格式。标签为“Setting”
            /// </summary>
            /// <param name="xmlfile">路径</param>
            /// <param name="key">要写入的键值</param>
            /// <param name="Value">要写入的数值</param>
            /// <returns>返回是否写入成功，true成功，false失败</returns>
            public bool WriteXmlFileNode(string xmlfile, string key, string Value)
            {
                bool result = false;
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(xmlfile);
                    XmlNodeList nodes = xmlDoc.SelectSingleNode("Setting").ChildNodes;

                    foreach (XmlNode xn in nodes)//遍历
                    {
                        // As in ReadXmlFileNode, a non-element child before the key throws here,
                        // so nothing is saved and false is returned.
                        XmlElement xmle = (XmlElement)xn;
                        if (xmle.Name == key)//如果为这个节点
                        {
                            // Setting InnerText replaces every child of the element with a single
                            // text node.
                            xmle.InnerText = Value;//就赋值为Value
                            result = true;
                            break;
                        }
                    }
                    // Save runs even when no key matched; a missing key is not added, and result
                    // stays false.
                    xmlDoc.Save(xmlfile);

                }
                catch { }


                return result;
            }
      }
   }
}
