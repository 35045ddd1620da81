/*
 * Adapts a UHF RFID reader on a serial port to the DeviceConnection contract, so the rest of the
 * program can drive it like its other time and access devices. The constructor fixes the device
 * type and default serial settings. ConnectCOM opens the named port through one RfidApi instance
 * and checks that a reader answers. ReadTag and WriteTag then read or write two words of tag
 * memory through that same port, and Disconnect closes it. Most other overrides do no device work:
 * they either return a fixed result or record a LastError code, raise ErrorConnectingDevice and
 * return a failure value, so errors reach callers through inherited state and that event rather
 * than through exceptions.
 */
using System;

using DeviceConnections;
using AccessUtils;

using RfidApiLib;

using System.Data;
using System.Collections;
using System.Threading;

namespace UHFUSBConnectorForm
{
    /// <summary>
    /// Inherits identity, logging and error-reporting state (_idDevice, _name, _ip, _lastError,
    /// _lastErrorString) from DeviceConnection. The serial port name, not _ip, decides which reader
    /// the API calls reach.
    /// </summary>
    public class UHFUSBConnector : DeviceConnection
    {
        /// <summary>
        /// Created with the object and shared by ConnectCOM, Disconnect, ReadTag, WriteTag and
        /// initTag, so whatever port state it holds carries from one of these calls to the next.
        /// </summary>
        private RfidApi Api = new RfidApi();

        /// <summary>
        /// Serial settings are held as text. The constructor replaces these empty defaults, and the
        /// public properties below let callers overwrite them with no validation.
        /// </summary>
        private string _baudRate = string.Empty;
        private string _parity = string.Empty;
        private string _stopBits = string.Empty;
        private string _dataBits = string.Empty;
        /// <summary>
        /// Read by ConnectCOM when it calls Api.OpenCommPort. Changing it after a port is open
        /// affects only the next ConnectCOM.
        /// </summary>
        private string _portName = string.Empty;

        /// <summary>
        /// Passes every behaviour flag straight to the base class. COMPort is the only argument
        /// this class keeps for itself, and no IP address is taken here.
        /// </summary>
        public UHFUSBConnector(string idDevice, string name, string location, string COMPort, bool timeDevice,
            bool accessDevice, bool deleteMovimentsAfterImport, bool isIntegrated, bool needCardConversion, bool needSentTwoCards, int numberToAddTwoCards,
            bool useGroups, int addHoursInDaylightSavings, int deviceTimeZone, int valueAddInSummerTime,
            bool timeAndAccessMovementDefinedInDevice, bool exclusiveTaskDevice, int secondsToIgnoreMovementsFromIntegrationDevice,
            bool realTimeMovs)
            : base(idDevice, name, location, timeDevice, accessDevice, deleteMovimentsAfterImport, isIntegrated, needCardConversion, needSentTwoCards, numberToAddTwoCards,
                    useGroups, addHoursInDaylightSavings, deviceTimeZone, valueAddInSummerTime, timeAndAccessMovementDefinedInDevice,
                    exclusiveTaskDevice, secondsToIgnoreMovementsFromIntegrationDevice, realTimeMovs)
        {
            // The base constructor call carries no device type, so both the device and the
            // time-tracking classification are set to UHF here.
            _deviceType = DevicesType.UHF;
            _timeTrackDeviceType = TimeTrackDevicesType.UHF;

            // The defaults mean 9600 baud, no parity, one stop bit and 8 data bits. They are
            // stored as plain strings, so any consumer must parse them.
            _baudRate = "9600";
            _parity = "None";
            _stopBits = "One";
            _dataBits = "8";
            _portName = COMPort;
        }
     
        /// <summary>
        /// The setter stores any text as given; for example "abc" is accepted just like "19200".
        /// </summary>
        public string BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }

        public string Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }

        public string StopBits
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }

        public string DataBits
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }

        /// <summary>
        /// The new name takes effect at the next ConnectCOM, which reads _portName when opening the
        /// port.
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        /// <summary>
        /// Opens no link: it logs the configured _ip, sets _connected and returns true. The reader
        /// itself is contacted only through the API calls in ConnectCOM, ReadTag and WriteTag.
        /// </summary>
        public override bool ConnectEthernet()
        {
            // Clears the inherited Connected state before the attempt, so it reads false until
            // this call finishes.
            Connected = false;
            try
            {
                LogMessage("Try connect device ip : " + _ip);
                _connected = true;
                return true;
            }
            catch (Exception ex)
            {
                // Reached only if logging throws. The message joins the error text, the exception
                // message and its Source on separate lines.
                _lastError = LastError.ETH_CONNECT;
                _lastErrorString = GetStringFromLastError() + "\n" + ex.Message + "\nSource : " + ex.Source;
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }
            return _connected;
        }

        /// <summary>
        /// Closes the port that ConnectCOM opened. An exception is reported under
        /// LastError.ETH_DISCONNECT, raises the error event and yields false.
        /// </summary>
        public override bool Disconnect()
        {
            try
            {
                Api.CloseCommPort();
                return true;
            }
            catch
            {
                _lastError = LastError.ETH_DISCONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Reports success for any idDevices value without contacting the reader.
        /// </summary>
        public override bool Restart(string idDevices)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.RESTART;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool UnlockDoor(string idDevices, int delay, int doorNumber, bool manualClosing)
        {
            return true; //não implementado
        }

        /// <summary>
        /// Each call takes the catch path. Callers get an empty string, _lastError becomes
        /// ETH_CONNECT and one ErrorConnectingDevice event is raised.
        /// </summary>
        public override string ReadFingerPrint()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ETH_CONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same error path as ReadFingerPrint, but returns a new DataTable with no columns
        /// or rows instead of null, so callers can read its Rows without a null check.
        /// </summary>
        public override DataTable ReadFingerPrintZKUSBv10()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ETH_CONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return new DataTable();
            }
        }

        /// <summary>
        /// Switches no relay. Each call records ETH_CONNECT, raises the error event and returns
        /// false, whatever door number or activate flag is passed.
        /// </summary>
        public override bool SwitchRelay(string idDevice, int doorNumber, bool activate)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ETH_CONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// ConnectCOM does not depend on this call. InitSDK itself records SDK_INIT, raises the
        /// error event and returns false on each call.
        /// </summary>
        public override bool InitSDK()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Records ACCESS_TIMES_SET and raises the error event, then returns true. None of the six
        /// start and stop times is sent to the reader.
        /// </summary>
        public override bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ACCESS_TIMES_SET;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// The catch does not return, so control falls through to the final return false. The key
        /// is not looked up anywhere.
        /// </summary>
        public override bool RemoveIDFromHashTable(string key)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }

            return false;
        }

        /// <summary>
        /// Returns empty text after the error event. The reader's actual version is read and logged
        /// only inside ConnectCOM.
        /// </summary>
        public override string FirmwareVersion()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }

            return string.Empty;
        }

        /// <summary>
        /// timeZoneGMT is not used. The result is false after SDK_INIT is recorded.
        /// </summary>
        public override bool SetDeviceTime(int timeZoneGMT)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }

            return false;
        }

        /// <summary>
        /// Both real-time switches report success and change no state. Tags are read only when
        /// ReadTag is called.
        /// </summary>
        public override bool StartRealTimeReads()
        {
            return true;
        }

        public override bool StopRealTimeReads()
        {
            return true;
        }

        /// <summary>
        /// Opens _portName, then asks the reader for its firmware version to confirm that a reader
        /// answers on that port; any nonzero API return code counts as failure. The two failure
        /// returns only log a message and return false, without setting LastError or raising the
        /// event. Those two steps happen only when an exception is thrown.
        /// </summary>
        public override bool ConnectCOM()
        {
            try
            {
                int ret = 0;
                Byte major = 0, minor = 0;
              

                // A nonzero code means the port did not open. Nothing is held yet, so the method
                // returns without closing anything.
                ret = Api.OpenCommPort(_portName);
                if (ret != 0)
                {
                    LogMessage("Open Comm Port Failed!");
                    return false;
                }

                // The version query serves as the handshake: if the port opened but no reader
                // responds, the failure shows up here.
                ret = Api.GetFirmwareVersion(ref major, ref minor);
                if (ret != 0)
                {
                    LogMessage("Can not connect with the reader!");
                    // Releases the port opened above before reporting failure, so Api is not left
                    // holding it.
                    Api.CloseCommPort();
                    return false;
                }

                LogMessage("Connect the reader success!");
                // Each part is padded to two digits, so major 1 and minor 5 are logged as V01.05.
                LogMessage(String.Format("The reader's firmware version is:V{0:d2}.{1:d2}", major, minor));
                return true;
            }
            catch
            {
                // Exceptions thrown by OpenCommPort or GetFirmwareVersion are reported under
                // SDK_INIT and raise the error event.
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }



        /// <summary>
        /// Cancels nothing. It returns false with SDK_INIT recorded.
        /// </summary>
        public override bool CancelOperation()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Identify mode is never entered. The call returns false after the error event.
        /// </summary>
        public override bool StartIdentifyMode()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// No enrollment starts for any userId or fingerID. The result is false after the error
        /// event.
        /// </summary>
        public override bool StartEnroll(int userId, int fingerID)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Neither this overload nor the one that adds templateBytes stores anything. Both return
        /// false after recording SDK_INIT.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns false for any face data, index or length.
        /// </summary>
        public override bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Both SetUserInfo overloads raise the SDK_INIT error event and then return true. The card
        /// number and validity times are not written to the reader.
        /// </summary>
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber,
                                            bool hasAccess, string group, string startTime, string endTime)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Returns null, not an empty table, so callers must check for null before reading rows.
        /// </summary>
        public override DataTable GetUserInfo(int dwEnrollNumber)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Also returns null. The three-flag overload below returns a built table instead.
        /// </summary>
        public override DataTable GetAllUserInfo()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// The catch returns the table built by AccessUtils.GenerateUserInformationTable rather
        /// than null. The fingerprint, face and palm flags have no effect on the result.
        /// </summary>
        public override DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return AccessUtils.AccessUtils.GenerateUserInformationTable();
            }
        }

        /// <summary>
        /// -1 is the failure value for every dwInfo, and GetDeviceStatus follows the same
        /// convention.
        /// </summary>
        public override int GetDeviceInfo(int dwInfo)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return -1;
            }
        }

        /// <summary>
        /// The reader is not asked to beep for any delayMS. The call returns false after the error
        /// event.
        /// </summary>
        public override bool Beep(int delayMS)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Reports success without calling the reader. ClearLCD, WriteToLCD and EnableDevice below
        /// behave the same way, since their try blocks only return true.
        /// </summary>
        public override bool PlaySound(int index)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool ClearLCD()
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool WriteToLCD(int row, int col, string text)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns empty text after the error event.
        /// </summary>
        public override string ProductCode()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        public override int GetDeviceStatus(int dwInfo)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return -1;
            }
        }

        /// <summary>
        /// Returns null after the error event. GetNewRecords also ends here, so it inherits this
        /// null result along with a second error event.
        /// </summary>
        public override DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        public override bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber)
        {
            return true; //não implementado
        }

        /// <summary>
        /// Returns null for every combination of enroll, machine and backup number.
        /// </summary>
        public override DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// None of the clear operations below erase anything on the reader or its tags. Each
        /// records SDK_INIT, raises the event and returns false.
        /// </summary>
        public override bool ClearAdministrators()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool ClearAllData()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool EnableDevice(bool enable)
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// The method returns nothing, so the error event is the caller's only sign that the card
        /// number at that index was not set.
        /// </summary>
        public override void SetCardNumber(int index, uint cardNumber)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }
        }

        /// <summary>
        /// Returns false with SDK_INIT recorded.
        /// </summary>
        public override bool RefreshData()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// This class buffers no movements, and the call reports failure after the error event.
        /// </summary>
        public override bool ReleaseMovimentsOnBuffer()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// This method and the time-zone, group and user-enable setters that follow, up to
        /// SetTZInfo, all raise the SDK_INIT error event and then return true.
        /// </summary>
        public override bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool EnableUser(int enrollNumber, bool enable)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetUserGroup(int enrollNumber, string idGroup, int userGroup)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetGroupTZ(int groupId, ArrayList timeZoneIds)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Both byte-array overloads of SetCompleteUserInfo raise the error event and then return
        /// true. The templates and face templates passed in are not read.
        /// </summary>
        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege,
                                                                       uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege,
                                                                        uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, string RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, DataTable dtFaces)
        {
            return true; //não implementado
        }

        /// <summary>
        /// Trace of one call: the throw sets SDK_INIT and raises the event. The catch then calls
        /// GetGeneralLogData(false, now, now), which sets SDK_INIT again, raises a second event and
        /// returns null. The caller therefore gets null and two error events.
        /// </summary>
        public override DataTable GetNewRecords()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return GetGeneralLogData(false, DateTime.Now, DateTime.Now);
            }
        }

        /// <summary>
        /// Unlike Restart(string), which returns true silently, this overload raises the SDK_INIT
        /// error event first and then returns true.
        /// </summary>
        public override bool Restart()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Unlike the four-argument UnlockDoor, this one raises the SDK_INIT error event before
        /// returning true.
        /// </summary>
        public override bool UnlockDoor(int delay, int doorNumber)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Returns false after the error event. Tag contents are obtained through ReadTag.
        /// </summary>
        public override bool ReadCard()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// None of the 30 per-day and holiday values, nor idTimeZone, is used. The error event is
        /// raised and true is returned.
        /// </summary>
        public override bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Returns true after the error event. The employee, time zone and door id are not stored.
        /// </summary>
        public override bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        #region BIO
        /// <summary>
        /// This enroll overload reports under ETH_CONNECT, not SDK_INIT like the other
        /// SetEnrollData overloads, and returns false.
        /// </summary>
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ETH_CONNECT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Makes no round trip to the reader, so it returns true even before ConnectCOM or after
        /// Disconnect.
        /// </summary>
        public override bool CheckConnection()
        {
            return true;
        }

        /// <summary>
        /// Reads WordCount words, starting at word address StartAddr of bank Membank, into data. It
        /// then renders the first WordCount * 2 bytes as uppercase hex with no separators; for
        /// example, bytes 1A 2B 3C 4D give "1A2B3C4D". A nonzero API code logs a failure and falls
        /// through to the final empty-string return without setting LastError. An exception records
        /// SDK_INIT and raises the event.
        /// </summary>
        public override string ReadTag()
        {
            try
            {
                int ret = 0;
                // Two 16-bit words starting at address 6 make four bytes. These are the same
                // addresses, 6 and 7, that WriteTag writes.
                byte Membank = 1, StartAddr = 6, WordCount = 2;
                int i;

                //Byte array size
                byte[] data = new byte[16];

                string res_num = "";

                // data is passed by ref, so the API may replace the 16-byte buffer. Only its first
                // four entries are read afterwards.
                ret = Api.EpcRead(Membank, StartAddr, WordCount, ref data);

                if (ret != 0)
                {
                    LogMessage("Read failed!");
                }
                else
                {
                    // Two bytes per word: with WordCount 2, i runs from 0 to 3.
                    for (i = 0; i < WordCount * 2; i++)
                    {
                        // X2 pads each byte to two uppercase digits, so 0x0A becomes "0A" and the
                        // success result is 8 characters long.
                        res_num += string.Format("{0:X2}", data[i]);
                    }
                    LogMessage("Read success! " + res_num);
                    
                    return res_num;
                }
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }

            // Both an API failure and a caught exception end here. Callers cannot tell them apart
            // from the return value, only from the log or the error event.
            return ""; 

        }

        /// <summary>
        /// Parses tagNumber as space-separated hexadecimal words and requires exactly WordCount of
        /// them. It then writes each word to consecutive addresses starting at StartAddr, retrying
        /// a failing word before giving up. For example, "1A2B 3C4D" writes 0x1A2B to word 6 and
        /// 0x3C4D to word 7, the addresses ReadTag reads back. A null tagNumber throws inside the
        /// try and returns false via the catch.
        /// </summary>
        public override bool WriteTag(string tagNumber)
        {
            try
            {
                // Sixteen slots bound the input. A seventeenth non-empty part throws
                // IndexOutOfRangeException, which the catch turns into an SDK_INIT error and a
                // false result.
                ushort[] Data = new ushort[16];
                int cnt = 0;
                byte Membank = 1, StartAddr = 6, WordCount = 2;//for 96bit

                LogMessage("tagToWrite: " + tagNumber);
                int ret;
                // Only the space character separates parts. Empty entries from repeated spaces are
                // skipped below, so "1A2B  3C4D" still yields two words, while a tab inside the
                // text makes the parse fail.
                string[] parts = tagNumber.Split(' ');
                foreach (string number in parts)
                {
                    if (number != string.Empty)
                    {
                        // Base-16 parsing accepts either letter case and an optional 0x prefix.
                        // Text that is not hex throws FormatException, which the catch handles.
                        int value = System.Convert.ToInt32(number, 16);
                        // In the default unchecked context the cast keeps the low 16 bits, so
                        // "12345" is stored as 0x2345 without any error.
                        Data[cnt++] = (UInt16)value;
                    }
                }

                // Checked after parsing, so one word or three words are rejected before anything
                // is written. This path only logs a message and does not set LastError.
                if (cnt != WordCount)
                {
                    LogMessage("Please input data needed");
                    return false;
                }

                // Word i goes to address StartAddr + i, which is 6 and then 7.
                for (byte i = 0; i < WordCount; i++)
                {
                    ret = Api.EpcWrite(Membank, (byte)(StartAddr + i), Data[i]);
                    int timesToTry = 0;
                    // One initial attempt plus up to five retries 200 ms apart, so a word can take
                    // six attempts and about one second of sleeping before the write is abandoned.
                    while (ret != 0 && timesToTry < 5)
                    {
                        // Blocks the calling thread for each retry.
                        Thread.Sleep(200);
                        ret = Api.EpcWrite(Membank, (byte)(StartAddr + i), Data[i]);
                        timesToTry++;
                    }
                    // A failure on the second word returns false after the first word is already
                    // written, so the tag can end up with only word 6 changed.
                    if (ret != 0)
                    {
                        LogMessage("Write failed!");
                        return false;
                    }
                }
                LogMessage("Write success!");
                return true;
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Asks the reader to initialise a tag with a 96-bit EPC length and only logs the outcome.
        /// The result code is not passed back to the caller.
        /// </summary>
        private void initTag()
        {
            int ret;

            ret = Api.EpcInitEpc(96);
            if(ret == 0)
            {
                LogMessage("Init tag success!");
            } 
            else
            {
                LogMessage("Init tag failed!");
            }
        }

        /// <summary>
        /// Returns null, not an empty array, on every call.
        /// </summary>
        public override byte[] StartEnrollWithReturn(int userId, int fingerID)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Returns an empty string after the error event. ReadTag is the method that returns tag
        /// contents.
        /// </summary>
        public override string ReadCardWithReturn()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// Returns an empty string after recording SDK_INIT. ReadConfig below does the same.
        /// </summary>
        public override string ReadSystemInfo()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        public override string ReadConfig()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }

        /// <summary>
        /// None of the network settings is applied. The result is true after the error event.
        /// </summary>
        public override bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Both multi-card methods return true after the error event, whatever index, door or
        /// groups are passed.
        /// </summary>
        public override bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool deleteInbioMultiCard(string index, string group)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        /// <summary>
        /// Returns false after the error event. The palm template is not read.
        /// </summary>
        public override bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// strResult is assigned before the try because an out parameter must be set on every path,
        /// including the catch's return.
        /// </summary>
        public override bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult)
        {
            strResult = "";
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.SDK_INIT;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool SendInbioInformation()
        {
            return true; //Ninguem pediu
        }

        /// <summary>
        /// Returns an empty string for any path, and no file is written.
        /// </summary>
        public override string ScreenShot(string path)
        {
            return "";
        }

        /// <summary>
        /// The three LED panel methods report success and send nothing.
        /// </summary>
        public override bool SendTextLedPanel(int window, string text, string color, int font)
        {
            return true;
        }

        public override bool SendStaticTextLedPanel(int window, string text, string color, int font, int width, int height)
        {
            return true;
        }

        public override bool SendPictureLedPanel(int window, int width, int height, string picture)
        {
            return true;
        }

        public override bool SupremaRemoveDoor()
        {
            return true; //Ninguem pediu
        }

        public override bool SupremaAddDoor(string doorName, int timeout, int relay, int doorPort, int doorSwitchType)
        {
            return true; //Ninguem pediu
        }

        public override bool SupremaAuthConfig(string authMode, bool useServerMatching, bool useFullAccess, int authTimeout)
        {
            return true; //Ninguem pediu
        }

        public override bool SupremSystemConfig(int timezone, bool syncTime, bool useInterphone, bool keyEncrypted, bool useJobCode, bool useAlphanumericID, int cameraFrequency, bool secureTamper)
        {
            return true; //Ninguem pediu
        }

        /// <summary>
        /// Returns true. This class keeps no people count to clear.
        /// </summary>
        public override bool ClearCountPeople()
        {
            return true;
        }
        #endregion    

    }
}
