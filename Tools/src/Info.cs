/*
 * Plain data structs that mirror Win32 HID and SetupAPI records for P/Invoke marshalling, plus
 * simple holders for SD card status, name/value pairs and addresses found by broadcast discovery.
 * No methods are declared, so callers fill and read the fields directly.
 */
using System;
using System.Runtime.InteropServices;

namespace Tools
{
    /// <summary>
    /// Pack = 1 removes padding between fields, so the marshalled size is 4 + 2 + 2 + 2 = 10 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HIDD_ATTRIBUTES
    {
        public int Size;
        public UInt16 VendorID;
        public UInt16 ProductID;
        public UInt16 VersionNumber;
    }

    [StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct SP_DEVINFO_DATA
    {
        public int cbSize;
        public GUID ClassGuid;
        public int DevInst;
        public IntPtr Reserved;
    }

    /// <summary>
    /// The 16 GUID bytes are held as four inline arrays of 4, 2, 2 and 8 bytes, copied in memory
    /// order with no conversion of Data1 to Data3 into numbers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GUID
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Data1;//32位

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Data2; //16 位

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Data3; //16 位

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data4; //8 字节
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        public int cbSize;
        /// <summary>
        /// DevicePath is a fixed 255-byte inline buffer, so the struct's marshalled size does not
        /// depend on the actual path length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
        public byte[] DevicePath;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SP_INTERFACE_DEVICE_DATA
    {
        /*调用函数前应初始化此变量,需要设置为sizeof(SP_INTERFACE_DEVICE_DATA)*/
        public int cbSize;
        public GUID InterfaceClassGuid;
        public int Flags;
        public int Reserved;
    }
    /// <summary>
    /// Widening cbSize to 8 bytes moves every later field 4 bytes further along than in
    /// SP_INTERFACE_DEVICE_DATA.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SP_INTERFACE_DEVICE_DATA_64
    {
        /*调用函数前应初始化此变量,需要设置为sizeof(SP_INTERFACE_DEVICE_DATA)*/
        /*....64系统专用....因为是64系统，节点必须为长整型*/
        public long cbSize;
        public GUID InterfaceClassGuid;
        public int Flags;
        public int Reserved;
    }
    //存储设备信息
    public struct SD_Info
    {

        public Byte MasterID;// SD卡的选择 0  MasterSD  1 slave SD
        public UInt32 RecordCount;
        public UInt32 SyncSector;
        public UInt32 TotalSector;
        public UInt32 TotalRecordCount;
        /// <summary>
        /// Success is separate from the counters, so zero counts alone do not show whether a read
        /// worked.
        /// </summary>
        public bool Success;

    }

    public struct Param
    {
        public string Name;
        public string Value;
    }

    //广播发现的设备信息
    public struct Broadcast_info
    {

        public string ip;
        public string  mac;
    }
     

}
