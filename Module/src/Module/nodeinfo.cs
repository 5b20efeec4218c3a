/*
 * Holds the data of one node as plain values: name, number, identifiers, code, address, type, drug
 * text and an image as raw bytes. Each property reads or writes one field with no checks, and the
 * constructor fills every field with an empty value so nothing starts null.
 */
namespace Module
{
    using System;

    /// <summary>
    /// The runtime serializers write these private fields by name, so renaming or retyping one
    /// changes the stored form.
    /// </summary>
    [Serializable]
    public class NodeInfo
    {
        private string m_Name;
        private string m_Number;
        private string m_ID;
        private string m_ParentID;
        private string m_Code;
        private string m_Address;
        private string m_type; 
        private string m_drug;

        private byte[] m_Image;

        public NodeInfo()
        {
            // The timestamp has one-second resolution, so two nodes built within the same second
            // get the same value.
            this.m_ID = DateTime.Now.ToString("yyyyMMddHHmmss");
            this.m_ParentID = string.Empty;
            this.m_Name = string.Empty;
            // A zero-length array rather than null, so length checks work before an image is set.
            this.m_Image = new byte[0];
            this.m_Number = string.Empty;
            this.m_drug = string.Empty;
            this.m_Code = string.Empty;
            this.m_Address = string.Empty;
            this.m_type = string.Empty;
        }
        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        public string Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }
        public string Type
        {
            get { return m_type; }
            set { m_type= value; }
        }
        public string Drug
        {
            get { return m_drug; }
            set { m_drug = value; }
        }
        public string Number
        {
            get
            {
                return this.m_Number;
            }
            set
            {
                this.m_Number = value;
            }
        }

        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                this.m_Name = value;
            }
        }

        public string ID
        {
            get
            {
                return this.m_Number;
            }
            set
            {
                this.m_ID = value;
            }
        }

        public string ParentID
        {
            get
            {
                return this.m_ParentID;
            }
            set
            {
                this.m_ParentID = value;
            }
        }

        public byte[] Image
        {
            get
            {
                // Returns the stored array itself, so changing its bytes changes this node.
                return this.m_Image;
            }
            set
            {
                this.m_Image = value;
            }
        }
    }
}
