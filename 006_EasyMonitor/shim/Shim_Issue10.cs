// SCAFFOLD (temporary; replaced by FrmMain's missing part of issue 10; delete this file then)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Module;
using Tools;
namespace EasyMonitor
{
    public partial class FrmMain
    {
        void OpenConfigFile() { }
        void OpenFile(string f) { }
        void SaveFile(string f) { }
        void SaveRegistry(string f) { }
        Config GetConfig(string f) { return null; }
        IList<MyControl> GetControls() { return null; }
        public Image GetImageData(byte[] b) { return null; }
        void InitControls() { }
        void InitUI() { }
        void ReadConfig() { }
        void OpenComm() { }
        void CloseComm() { }
        void RunStatus() { }
        void StopStatus() { }
        void MovePanel(int i) { }
        void SetControlsPoint(string s) { }
        void PlaySound(bool b) { }
        void OnPlaySound(bool b) { }
        void OnInsertSystemEvents(string a, string b) { }
        void InsertAlarmEvnets(string a, string b, float c, DateTime d) { }
        void UploadEquipment() { }
        void SaveDataDealThread(object o) { }
        void SaveDownloadDataThread(object o) { }
        void DeleteRemoteEquipment(object o) { }
        void UplaodHistoryDataToServer(object o) { }
    }
}
