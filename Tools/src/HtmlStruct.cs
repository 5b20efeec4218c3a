/*
 * Holds a file or folder entry: its name, an absolute path, an array of Param values and an action
 * type. Each property only stores and returns its field. Nothing checks that ActionType is 1 or 2
 * or that Param is non-null.
 */
using System;

namespace Tools
{
    public class HtmlStruct
    {
        private String m_FileName;
        private String m_absPath;
        /// <summary>
        /// Arrays are references, so a caller that changes elements of the returned array changes
        /// this object's data.
        /// </summary>
        private Param[] m_Param;
        private int m_ActionType;
        public HtmlStruct()
        {

        }
        public String AbsPath
        {
            get
            {
                return m_absPath;
            }
            set
            {
                m_absPath = value;
            }
        }
        /// <summary>
        /// 文件名称
        /// </summary>
        public String FileName
        {
            get
            {
                return m_FileName;
            }
            set
            {
                m_FileName = value;
            }
        }
        public Param[] Param
        {
            get
            {
                return m_Param;
            }
            set
            {
                m_Param = value;
            }
        }
        /// <summary>
        /// 操作类型:1:文件 2:文件夹
        /// </summary>
        public int ActionType
        {
            get
            {
                return this.m_ActionType;
            }
            set
            {
                this.m_ActionType = value;
            }
        }
    }
}
