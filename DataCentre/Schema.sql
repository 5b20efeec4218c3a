-- Tables of the EasyMonitor database (SQL CE backend, DataBaseType 2). A new or empty database
-- file is given these tables when it is first opened. SQLite syntax: INTEGER PRIMARY KEY numbers
-- itself (the IDENTITY columns DataID and sID); DATETIME holds text "yyyy-MM-dd HH:mm:ss".
CREATE TABLE tab_HistoryData (
  DataID INTEGER PRIMARY KEY, DevName NVARCHAR(255), DevLocation NVARCHAR(255), DevKey NVARCHAR(50),
  TempValue FLOAT, HumiValue FLOAT, DewValue FLOAT, TempAlarmRange NVARCHAR(50), HumiAlarmRange NVARCHAR(50),
  [DateTime] DATETIME, SaveTime NVARCHAR(50), DevType NVARCHAR(50), DevAddress NVARCHAR(50), TempUnit NVARCHAR(1),
  latitude NVARCHAR(50), Longitude NVARCHAR(50), speed NVARCHAR(50), ParentID NVARCHAR(50), Channel INT, ItemKey NVARCHAR(50));
CREATE TABLE tab_AlarmData (
  DataID INTEGER PRIMARY KEY, DevName NVARCHAR(50), DevLocation NVARCHAR(255), DevKey NVARCHAR(50),
  AlarmType NVARCHAR(50), DataValue FLOAT, AlarmRange NVARCHAR(50), [DateTime] DATETIME, DevType NVARCHAR(50),
  DevAddr NVARCHAR(50), Channel INT, ParentID NVARCHAR(50), ItemKey NVARCHAR(50),
  HandlingMethod NVARCHAR(255), HandlingUser NVARCHAR(50), HandlingTime DATETIME);
CREATE TABLE tab_syslog (m_username NVARCHAR(50), m_Operate NVARCHAR(255), m_OperateDate DATETIME);
CREATE TABLE tab_DeviceStatus (
  DevID NVARCHAR(50), DevAddr NVARCHAR(50), DevName NVARCHAR(255), DevModel NVARCHAR(50), DevStatus NVARCHAR(50),
  DevAlarmStatus INT, TempValue FLOAT, HumiValue FLOAT, TempMaxValue FLOAT, TempMinValue FLOAT, TempAvgValue FLOAT,
  HumiMaxValue FLOAT, HumiMinValue FLOAT, HumiAvgValue FLOAT, TempMaxAlarm FLOAT, TempMinAlarm FLOAT,
  HumiMaxAlarm FLOAT, HumiMinAlarm FLOAT);
CREATE TABLE tab_user (username NVARCHAR(50), password NVARCHAR(50), Authority NVARCHAR(255));
CREATE TABLE tab_class (sID INTEGER PRIMARY KEY, sParentID NVARCHAR(50), sName NVARCHAR(50));
-- 初始管理员：用户名 admin，密码 admin（MD5），全部权限（Tools.Encrypt 加密的权限串）；登录后请修改密码
INSERT INTO tab_user (username, password, Authority) VALUES ('admin', '21232F297A57A5A743894A0E4A801FC3', 'FAzxkEUHEaaWnz3kphYEOt4fxKBrkAEW');
