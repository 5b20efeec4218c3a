/*
 * Checks a DES-encrypted license file against the current machine. ReadLicense derives an
 * 8-character key from the disk serial via GetDiskID, has DecryptFile write the plaintext to a
 * temporary file, and parses its six lines into LicenseInfo. It then accepts the license only if
 * the stored computer ID equals GetDiskID and the stored SysID equals the MD5-based digest that
 * CreateSysID rebuilds from the parsed fields. EncryptFile is the reverse of DecryptFile and uses
 * the same key and IV rule.
 */
using System;
using System.Text;
using System.IO;
using DataCentre;
using Module;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Web.Security;
using System.Management;

namespace EasyMonitor
{
    public class License
    {
        #region 属性
        /// <summary>
        /// Filled by ReadLicense; CreateSysID reads its fields, so it must be populated before that
        /// is called.
        /// </summary>
        private LicenseInfo m_licenseinfo;
        public LicenseInfo LicenseInfo
        {
            get { return m_licenseinfo; }
            set { m_licenseinfo = value; }
        }
        #endregion

        /// <summary>
        /// Returns true only when the file exists, decrypts to exactly six lines, the date parses,
        /// and both the computer ID and SysID match; any exception yields false. Line order is 0
        /// user name, 1 authorized type, 2 computer ID, 3 date, 4 SysID, 5 company.
        /// </summary>
        public bool ReadLicense(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                // The plaintext goes to a fixed file in the startup folder and is deleted right
                // after reading, before the length check, so it does not remain when the license
                // is rejected.
                string tmpPath = Application.StartupPath + @"\tmp.dec";
                // DecryptFile swallows its own errors, so a failure reaches this method only as a
                // missing or unparsable output file, which is rejected below.
                DecryptFile(path, tmpPath, GetDiskID());
                if (File.Exists(tmpPath))
                {
                    string[] fileBuf = File.ReadAllLines(tmpPath, Encoding.ASCII);
                    File.Delete(tmpPath);
                    if (fileBuf.Length != 6)
                    {
                        return false;
                    }
                    // Assigned before validation, so LicenseInfo keeps the parsed values even when
                    // the checks below return false.
                    m_licenseinfo = new LicenseInfo();
                    m_licenseinfo.UserName = fileBuf[0];
                    m_licenseinfo.ComputerID = fileBuf[2];
                    m_licenseinfo.Date = Convert.ToDateTime(fileBuf[3]);
                    m_licenseinfo.SysID = fileBuf[4];
                    m_licenseinfo.Company = fileBuf[5];
                    m_licenseinfo.AuthorizedType = fileBuf[1];
                    // CreateSysID hashes the fields just set, so this comparison must come after
                    // all of them are assigned.
                    if (m_licenseinfo.ComputerID != GetDiskID() || m_licenseinfo.SysID != CreateSysID())
                        return false;
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 生成系统ID
        /// </summary>
        /// <returns></returns>
        private string CreateSysID()
        {
            // Each field is MD5-hashed to 32 hex characters; the user, company and computer hashes
            // are concatenated and hashed again, as are the date and type hashes, giving 32 + 32 =
            // 64 uppercase characters to compare with the file's SysID line.
            string str1 = EncryptStr(m_licenseinfo.UserName, 1);
            string str2 = EncryptStr(m_licenseinfo.Company, 1);
            string str3 = EncryptStr(m_licenseinfo.ComputerID, 1);
            // The date uses the current culture's short date pattern, so it must format
            // identically when the license is created and when it is checked.
            string str4 = EncryptStr(m_licenseinfo.Date.ToShortDateString(), 1);
            string str5 = EncryptStr(m_licenseinfo.AuthorizedType, 1);
            string str6 = EncryptStr(str1 + str2 + str3, 1);
            string str7 = EncryptStr(str4 + str5, 1);
            string str = str6.ToUpper() + str7.ToUpper();

            return str;
        }

        #region 加密解密

        /// <summary>
        /// 按照不同格式加密字符串		
        /// </summary>
        /// <param name="PWD">待加密的密码</param>
        /// <returns>返回加密后由字符组成的字符串</returns>	
        private string EncryptStr(string PWD, int Format)
        {
            // Format values other than 0 and 1 leave this unchanged, so the method then returns an
            // empty string.
            string str = "";
            //加密格式
            //0为SHA1
            //1为MD5
            switch (Format)
            {
                case 0:
                    str = FormsAuthentication.HashPasswordForStoringInConfigFile(PWD, "SHA1");
                    break;
                case 1:
                    str = FormsAuthentication.HashPasswordForStoringInConfigFile(PWD, "MD5");
                    break;
            }
            return str;
        }
        public void EncryptFile(string sInputFilename, string sOutputFilename, string sKey)
        {
            FileStream fsInput = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
            FileStream fsEncrypted = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //A 64 bit key and IV is required for this provider.
            //Set secret key For DES algorithm.
            DES.Key = Encoding.ASCII.GetBytes(sKey);
            //Set initialization vector.
            DES.IV = Encoding.ASCII.GetBytes(sKey);
            //Create a DES encryptor from the key and IV.
            ICryptoTransform desencrypt = DES.CreateEncryptor();
            //Create crypto stream set to read and do a 
            //DES encryption transform on incoming bytes.
            CryptoStream cryptostream = new CryptoStream(fsEncrypted,
               desencrypt,
               CryptoStreamMode.Write);
            //Read contents of the specified file.
            byte[] bytearrayinput = new byte[fsInput.Length];
            // The whole input file is read into memory in a single call and then pushed through
            // the encryptor.
            fsInput.Read(bytearrayinput, 0, bytearrayinput.Length);
            //Write the encrypted content to the output file.
            cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);
            // Closing the crypto stream writes the final padded block; without it the encrypted
            // output would be incomplete.
            cryptostream.Close();
            //Close the I/O Files.
            fsInput.Close();
            fsEncrypted.Close();
        }
        public void DecryptFile(string sInputFilename, string sOutputFilename, string sKey)
        {
            // Key and IV are the same ASCII bytes, so sKey must be exactly 8 ASCII characters,
            // which is the length GetDiskID returns. A wrong key length throws on the assignments
            // below, outside the try block, and so reaches the caller.
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //A 64 bit key and IV is required For this provider.
            //Set secret key For DES algorithm.
            DES.Key = Encoding.ASCII.GetBytes(sKey);
            //Set initialization vector.
            DES.IV = Encoding.ASCII.GetBytes(sKey);
            //Create a File stream To read the encrypted File back.
            FileStream fsread = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
            //Create a DES decryptor from the DES instance.
            StreamWriter fsDecrypted = null;
            CryptoStream cryptostreamdecr = null;
            try
            {
                ICryptoTransform desdecrypt = DES.CreateDecryptor();
                //Create crypto stream set To read And do a DES decryption transform on incoming bytes.
                cryptostreamdecr = new CryptoStream(fsread, desdecrypt, CryptoStreamMode.Read);
                //Write the contents of the decrypted file.
                fsDecrypted = new StreamWriter(sOutputFilename);
                // The whole plaintext is decoded as text and written in one pass; a wrong key
                // typically fails here on padding, and the catch below absorbs that error.
                fsDecrypted.Write(new StreamReader(cryptostreamdecr).ReadToEnd());
                fsDecrypted.Flush();
                fsDecrypted.Close();
                cryptostreamdecr.Close();
                fsread.Close();
            }
            catch
            {
                // Errors are not rethrown; the caller can detect a failure only through a missing
                // or incomplete output file.
                fsread.Close();
                if (fsDecrypted != null)
                    fsDecrypted.Close();
                if (cryptostreamdecr != null)
                    cryptostreamdecr.Close();
            }
        }

        public string GenerateKey()
        {
            // Returns a fresh random 8-byte DES key converted to a string as ASCII.
            DESCryptoServiceProvider DESCrypto = (DESCryptoServiceProvider)DES.Create();
            return Encoding.ASCII.GetString(DESCrypto.Key);
        }
        #endregion

        #region 硬件ID

        public string GetDiskID()
        {
            string diskID = "";
            try
            {
                // Queries WMI for physical media and keeps the first non-empty SerialNumber it
                // finds.
                ManagementClass MClass = new ManagementClass("Win32_PhysicalMedia");
                ManagementObjectCollection MOCollection = MClass.GetInstances();
                foreach (ManagementObject MObject in MOCollection)
                {
                    diskID = (string)MObject.Properties["SerialNumber"].Value;
                    if (!string.IsNullOrEmpty(diskID))
                    {
                        break;
                    }
                }
                MOCollection = null;
                MClass = null;
                // A null serial is replaced by the placeholder text; a non-null serial is only
                // trimmed.
                if (diskID != null)
                {
                    diskID = diskID.Trim();
                }
                else
                {
                    diskID = "_unknow_";
                }
                // The MD5 hex string has 32 characters, so this takes characters 0–3 and 27–30 to
                // form an 8-character string, the 64-bit key size that DecryptFile needs.
                diskID = EncryptStr(diskID, 1);
                return diskID.Substring(0, 4) + diskID.Substring(diskID.Length - 5, 4);
            }
            catch
            {
                // Any WMI failure falls back to hashing the placeholder, so the method still
                // returns an 8-character ID.
                diskID = EncryptStr("_unknow_", 1);
                return diskID.Substring(0, 4) + diskID.Substring(diskID.Length - 5, 4);
            }
            finally
            {

            }
        }
        #endregion
    }
}
