/*
 * Holds one user account record as private fields behind properties: login name, password,
 * company, address parts, phones and a creation time. Most properties can be read and written.
 * Nation, City and County have only getters, and nothing in the class assigns their fields, so
 * they stay null on a new instance. Because it derives from MarshalByRefObject, a Remoting or
 * AppDomain boundary hands it over as a proxy reference rather than as a copy.
 */
using System;

namespace Models
{
    [Serializable]
    public class Client : MarshalByRefObject
    {
        private long m_userID;
        private String m_userName;
        private String m_password;
        private String m_company;
        private String m_nation;
        private String m_province;
        private String m_city;
        private String m_county;
        private String m_address;
        private String m_fixedPhone;
        private String m_tel;
        private String m_postcode;
        /// <summary>
        /// Reads DateTime.MinValue until CreateDate is assigned.
        /// </summary>
        private System.DateTime m_createdate;

        public long UserID 
        {
            get { return m_userID; }
            set { m_userID = value; }
        }
        
        public String UserName 
        {
            get { return m_userName; }
            set { m_userName = value; }
        }
        
        /// <summary>
        /// Keeps whatever string is assigned, exactly as given; no hashing or checking happens
        /// here.
        /// </summary>
        public String Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public String Company
        {
            get { return m_company; }
            set { m_company = value; }
        }

        public String Nation
        {
            get { return m_nation; }
        }

        public String Province
        {
            get { return m_province; }
            set { m_province = value; }
        }

        public String City
        {
            get { return m_city; }
        }

        public String County
        {
            get { return m_county; }
        }

        public String Address
        {
            get { return m_address; }
            set { m_address = value; }
        }

        public String FixedPhone
        {
            get { return m_fixedPhone; }
            set { m_fixedPhone = value; }
        }

        public String Tel
        {
            get { return m_tel; }
            set { m_tel = value; }
        }

        public String PostCode
        {
            get { return m_postcode; }
            set { m_postcode = value; }
        }

        public DateTime CreateDate
        {
            get { return m_createdate; }
            set { m_createdate = value; }
        }

    }
}
