/*
 * Describes one display column by name, width and visibility. The constructor sets all three
 * together, and the properties can change each one later.
 */
using System;

namespace Module
{
    [Serializable]
    public class FieldInfo
    {
        private string m_Name;
        private bool m_Visible;
        private int m_Width;

        /// <summary>
        /// This is the only constructor, so every caller must supply all three values in the order
        /// name, width, visible. Serializers that need a parameterless constructor cannot create
        /// this type.
        /// </summary>
        public FieldInfo(string Name,int width,bool visible)
        {
            m_Visible = visible;
            m_Width = width;
            m_Name = Name;
        }
        public string Name
        {
            set { m_Name = value; }
            get { return m_Name; }
        }
        public bool Visible
        {
            set { m_Visible = value; }
            get { return m_Visible; }
        }
        public int Width
        {
            set { m_Width = value; }
            get { return m_Width; }
        }
    }
}
