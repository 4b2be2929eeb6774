using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;
using HIDLibrary;
using System.Timers;

namespace UsbGprsTcpConfig
{
    /// <summary>
    /// Static wrapper over one HID collector. Every request is a 65-byte report: byte 0 is 0, byte
    /// 1 is the command, and the rest is 0xFF unless used. Replies echo the command in byte 1, with
    /// the payload from byte 2.
    /// </summary>
    public class Syrevex
    {
        // Константы устройства
        private const int SYREVEX_VID = 0x04D8; // эти значения предоставлены mchip'ом
        private const int SYREVEX_PID = 0xF9F6; // устройство опознается по ним.
        private static HidDevice collector; // устройство коллектора в USB порту
        private static HidDevice.ReadCallback rc; // обработчик отката подтверждения получения коллектором запроса
        private static HidDevice.WriteCallback wc; // обработчик подтверждения получения запроса коллектором
        private static byte lastCmd;
        public enum DevType
        {
            Basic,
            TCPIP,
            GPRS,
            THREEG,
            D4,
            GPRS_LR_SLR,
            TCPIP_LR_SLR,
            THREEG_LR_SLR,
            SENSGUARD_TCPIP,
            SENSGUARD_3G
        }
        /// <summary>
        /// Values of the type byte in the GetDevType reply.
        /// </summary>
        public const byte _DeviceTypeTCPIP = 0xAA;
        public const byte _DeviceTypeGPRS = 0xAB;
        public const byte _DeviceTypeThreeG = 0xAC;
        public const byte _DeviceTypeThreeG_LR_SLR = 0xA3;
        public const byte _DeviceTypeSGThreeG = 0xA5;

        private const byte _NOT_USED = 0xFF;
        private const byte _GetStatus = 0x04; //4
        private const byte _SetSettings = 0x05; //5
        private const byte _ReadStoredNote = 0x06; //6
        private const byte _ReadTodayData = 0x07; //7
        private const byte _ReadAllowCounterList = 0x0a; //0x0a
        private const byte _GetDevType = 0x0e; //14
        private const byte _GetTCPIPsettings = 0x0f; //15
        private const byte _GetGPRSsettings1 = 0x10; //16
        private const byte _GetGPRSsettings2 = 0x11; //17
        private const byte _SetTCPIPsettings = 0x12; //18
        private const byte _SetGPRSsettings1 = 0x13; //19
        private const byte _SetGPRSsettings2 = 0x14; //20
        private const byte _ReadAllowCounterPage = 0x15; //21
        private const byte _ConnectNewSensor = 0x19; //25
        private const byte _PinCodeSet = 0x1A; //26
        private const byte _SendTestSMS = 0x1B; //27

        private const byte _ClearCollectorMemory = 0x6F; //111
        private const byte _Error = 0x81; //129
        /// <summary>
        /// Counts above this make GetAllowedSerials_Reply switch to page reads.
        /// </summary>
        private const int _OldSerialsCountLimit = 0x0a; //10

        private static byte[] collectorSettings; // хранилище настроек коллектора

        /// <summary>
        /// Indexes into collectorSettings, which is the status reply shifted down by one byte.
        /// Two-byte values are low + high * 256.
        /// </summary>
        public enum Status
        {
            SensorsOnline = 1,            // Количество датчиков активных ( с 1 по 10 )
            StoredNotesLow = 2,           // Количество записей в памяти коллектора ( младший байт )
            StoredNotesHigh = 3,          // Количество записей в памяти коллектора ( старший байт )
            SensorAutoErase = 4,          // Автоматическое обнуление датчиков ( 0-Выключен, 1- включен )
            ClockAutoSync = 5,            // Синхронизация часов датчиков ( 0-выключено, 1-включено )
            RFSyncPeriodLow = 6,           // Период синхронизации часов датчиков в минутах ( младший байт )
            RFSyncPeriodHigh = 7,          // Период синхронизации часов датчиков в минутах ( старший байт. 0 - дефолтные сутки )
            SoundAlarmPeriodLow = 8,       // Период времени измерения звуковой сигналицации в минутах ( младший байт )
            SoundAlarmPeriodHigh = 9,      // Период времени измерения звуковой сигналицации в минутах ( старший байт. 0 - дефолтные сутки )
            CollectorFirmwareVersion = 10,   // Версия прошивки ПК-30 УСК ( целая часть )
            CollectorFirmwareSubversion = 11,// Версия прошивки ПК-30 УСК ( дробная часть )
            DeviceDescriptionStart = 12,   // Описание устройства ( 12..21 )
            DeviceDescriptionEnd = 21,     
            BeepWhenCrossing = 22,         // Не моргать/сигналить при достижении уровня звука ( моргать - 0, не моргать и не сигналить - 1)
            NotEraseCollectorMemory = 23,  // Сохранять архив сообщений коллектора ( не сохранять - 0, сохранять - 1)
            UploadIntervalLow = 24,        // Интервал передачи данных ( младший байт )
            UploadIntervalHigh = 25,        // Интервал передачи данных ( старший байт )
            PinCode = 26,                  // PIN код карты Сим
            TimeHours = 58,
            TimeMinutes = 59,
            TimeSeconds = 60,
            DateDay = 61,
            DateMonth = 62,
            DateYear = 63
        }
        /// <summary>
        /// Payload offsets. The wire index is the value plus one, as GetTCPIPsettings_Reply reads
        /// them.
        /// </summary>
        public enum TCPIPsettings
        {
            DHCPEnabled = 1,    // Использовать статический IP/Установить параметры по умолчанию ( 0 - использовать статический IP, 1 - использовать динамический IP )
            RemoteServerIP4 = 2,    // IP адрес удаленного сервера
            RemoteServerIP1 = 5,
            RemoteServerPort2 = 6,  // Удаленный номер порта ( оба байта )
            RemoteServerPort1 = 7,
            FactoryNumber4 = 8,  // Заводской номер
            FactoryNumber1 = 11,   // Заводской номер
            LocalIP4 = 12, // Локальный IP адрес
            LocalIP1 = 15, // Локальный IP адрес
            IPMask4 = 16, // IP маска
            IPMask1 = 19, // IP маска
            IPGateway4 = 20, // IP шлюз
            IPGateway1 = 23, // IP шлюз
            UploadIntervalLow = 24,   // Интервал передачи данных ( младший байт )
            UploadIntervalHigh = 25,   // Интервал передачи данных ( старший байт )
            CollectorMacLow = 26, 
            CollectorMacHigh = 31,
            IncomingPresetLow = 32,   // Предуст. для вх. гистерезиса ( 3 байта - число 15 в двоичной системе исчисления, 4 байт - индекс датчика ( считаем с нуля ) или FF для пропуска )
            IncomingPresetHigh = 35,
            OutgoingPresetLow = 36,   // Предуст. для вых. гистерезиса ( 3 байта - число 15 в двоичной системе исчисления, 4 байт - индекс датчика ( считаем с нуля ) или FF для пропуска )
            OutgoingPresetHigh = 39,
            TotalInPresetLow = 40,   // Предуст. для суммарного вх. ( 3 байта - число 15 в двоичной системе исчисления, 4 байт - индекс датчика ( считаем с нуля ) или FF для пропуска )
            TotalInPresetHigh = 43,
            RelayOnTimeLow = 44,      // ! для ПК30+У СК ( тип вых.реле - таймер ) Задержка на ( в сек, 1 секундных тиков )
            RelayOnTimeHigh = 45,
            IncomingAction = 46,      // Вх. гистерезис
            OutgoingAction = 47,      // Вых. гистерезис
            TotalInAction = 47      // Суммарное вх.
        }
        public enum GPRSsettings2
        {
            APNASCIIFirst = 1,   // Имя точки доступа APN ( если длина меньше 31 символов, остальное заполняется числом 0xFF )
            APNASCIILast = 31,    // Имя точки доступа APN ( если длина меньше 31 символов, остальное заполняется числом 0xFF )
            GPRSNameFirst = 32,  // Имя пользователя GPRS
            GPRSNameLast = 47,   // Имя пользователя GPRS
            GPRSPassFirst = 48,  // Пароль пользователя
            GPRSPassLast = 63    // Пароль пользователя
        }

        static bool ready = false;
        public delegate void Task();
        public delegate void TaskByteA(byte[] b);
        public delegate void TaskString(string s);
        public delegate void TaskLongA(long[] l);
        public delegate void TaskRecordL(List<Record> l);
        public static string[] RelayActions = { "No action", "ON timer", "Relay ON", "Relay OFF" };
        static int ConnectedCount = 0;
        static int readTodayData = 0;
        public static int DeviceType = 0;
        public static List<Record> onlineRecords = new List<Record>();


        /// <summary>
        /// Maps the last type byte read. Unlisted values, including 0 before any read, give Basic.
        /// </summary>
        public static DevType GetDeviceType()
        {
            switch (DeviceType)
            {
                case _DeviceTypeTCPIP: return DevType.TCPIP;
                case _DeviceTypeGPRS: return DevType.GPRS;
                case _DeviceTypeThreeG_LR_SLR: return DevType.THREEG_LR_SLR;
                case _DeviceTypeThreeG: return DevType.THREEG;
                case _DeviceTypeSGThreeG: return DevType.SENSGUARD_3G;
                default: return DevType.Basic;
            }
        }

        private static List<byte[]> cmdQueue;
        private static System.Timers.Timer usbTimeout;

        public static Task SavedReply;
        public static Task collectorRemovedVoid;
        public static Task serialSearchComplete;
        public static TaskLongA UpdateAllowedSensorsForm;
        public static Task memoryClearVoid;
        public static TaskByteA UpdateDeviceInfoForm;
        public static Task UpdatePinCodeInfoForm;
        public static TaskRecordL UpdateConnectedSensorsForm;
        public static TaskString updateLogVoid;
        public static TaskByteA UpdateTimeInfoForm;

        /// <summary>
        /// System.Timers.Timer takes milliseconds: 500000 ms is 500 s, about 8 minutes 20 seconds
        /// per command.
        /// </summary>
        public static double DefaultUsbTimeout = 500000;
        private static Task usbTimeoutHandler;
        public static void SetSerialSearchCompleteCallback(Task f0)
        {
            serialSearchComplete = f0;
        }

        /// <summary>
        /// The parameter order fixes which callback goes where. The log, memory-clear and
        /// serial-search callbacks are set separately.
        /// </summary>
        public static void Initialize(Task f0, Task f1, TaskLongA f2, TaskByteA f3, TaskRecordL f4, Task f5, TaskByteA f6)
        {
            SavedReply = f0;
            collectorRemovedVoid = f1;
            UpdateAllowedSensorsForm = f2;
            UpdateDeviceInfoForm = f3;
            UpdateConnectedSensorsForm = f4;
            UpdatePinCodeInfoForm = f5;
            UpdateTimeInfoForm = f6;
        }

        public const int MAX_SERIAL_NUMBERS = 64;
        private static long[] allowedSerialNumbers = new long[MAX_SERIAL_NUMBERS];

        public static uint _TCPIPUploadInterval = 1;
        public static int currentSerialNumber = 0;
        public static long RelayIncomingPreset = 0;
        public static long RelayOutgoingPreset = 0;
        public static long TotalInPreset = 0;
        public static int RelayTimeOn = 0;
        public static byte[] CollectorMac = new byte[6];
        public static byte[] smsc = new byte[16];
        public static byte[] numberSettings = new byte[16];
        public static byte[] numberReport = new byte[16];
        public static int IncomingAction = 0;
        public static int OutgoingAction = 0;

        /// <summary>
        /// Функция ищет USB устройство коллектора. Если ищет и находит, создает объект, открывает непрерывное чтение и возвращает True.
        /// </summary>
        /// <returns> True в случае устройство найдено, False в случае, что не найдено.</returns>
        public static bool FindDevice()
        {
            if (IsReady) return true;
            // A running timeout means a command is still waiting for its reply, so the device is
            // not enumerated again meanwhile.
            if (usbTimeout != null && usbTimeout.Enabled)
            {
                return false;
            }
            HidDevice[] devices = HidDevices.Enumerate(SYREVEX_VID, SYREVEX_PID);
            ready = false;
            // A collector that is already held and still connected or open is reused without being
            // opened again.
            if (collector != null && (collector.IsConnected || collector.IsOpen))
                return true;

            // Exactly one matching device is required. None or several leave ready false, and the
            // method returns false.
            if (devices.Length == 1)
            {
                collector = devices[0];
                usbTimeout = new System.Timers.Timer();
                usbTimeout.AutoReset = false;
                usbTimeout.Interval = DefaultUsbTimeout;
                usbTimeout.Elapsed += new ElapsedEventHandler(usbTimeout_Elapsed);
                usbTimeout.Enabled = false;
                collector.Open(); // открываем
                // Needed for the Removed and Inserted events below to be raised.
                collector.MonitorDeviceEvents = true;
                // связываем события
                collector.Removed += new HidDevice.RemovedEventHandler(Collector_Removed);
                collector.Inserted += new HidDevice.InsertedEventHandler(collector_Inserted);

                cmdQueue = new List<byte[]>();

                if (collector.IsOpen)
                {
                    // Same 65-byte size as a report, so status offsets map one-to-one.
                    collectorSettings = new byte[65];
                    rc = DataRead;
                    wc = DataSend;
                    ready = true;
                }
            }
            return ready;
        }

        /// <summary>
        /// The old timer is dropped and a fresh disabled one is built from the current
        /// DefaultUsbTimeout, so a changed value applies from the next command on.
        /// </summary>
        private static void TimeoutStop() {
            usbTimeout.Stop();
            usbTimeout = new System.Timers.Timer { AutoReset = false, Interval = DefaultUsbTimeout };
            usbTimeout.Elapsed += new ElapsedEventHandler(usbTimeout_Elapsed);
            usbTimeout.Enabled = false;
        }

        private static void TimeoutStart()
        {
            usbTimeout.Enabled = true;
            usbTimeout.Start();
        }

        /// <summary>
        /// Fires once per command because AutoReset is false. The one-shot handler runs and is
        /// cleared, ready is restored so later writes are sent instead of queued, and the next
        /// queued command is sent.
        /// </summary>
        private static void usbTimeout_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if(usbTimeoutHandler != null)
            {
                usbTimeoutHandler();
                usbTimeoutHandler = null;
            }
            Log("USB operation timed out. cmd={0}", lastCmd);
            TimeoutStop();
            SendNextQueued();
        }

        /// <summary>
        /// Sends one ReadTodayData request per connected sensor, highest index first; with
        /// ConnectedCount 3 it sends indexes 2, 1, 0. The counter is reset first so ReadNote_Reply
        /// can tell when all replies are in.
        /// </summary>
        public static void GetNotes()   // Считывание записей из памяти ( начиная с нуля )
        {
            // Если нету подключенных датчиков, то можно считать только 
            // 1) id датчиков 2) последние записи с датчиков
            // В первом запросе мы как раз узнаем количество последних записей. Разошлем второй запрос, чтобы не тормозило, может быть может и не быстрее.

            if (ConnectedCount == 0) GetAllowedSerials();

            readTodayData = 0;
            for (int i = ConnectedCount; i > 0; i--) GetTodayData(i - 1);
            if (ConnectedCount == 0) Log("No data to read. Collector has no stored notes and no records from connected sensors.");
        }

        private static void collector_Inserted()
        {
            ready = true;
        }

        /// <summary>
        /// The queue and sensor count are dropped and ready stays false, so later writes only queue
        /// until collector_Inserted sets ready again.
        /// </summary>
        private static void Collector_Removed()
        {
            ConnectedCount = 0;
            cmdQueue.Clear();
            Log("Collector removed.");
            CollectorRemoved();
            ready = false;
        }

        public static bool IsReady
        {
            get { return ready; }
        }


        private static void GetAllowedSerials_Reply(byte[] reply)
        {
            int given = 0;
            currentSerialNumber = 0;
            int ptr = 2;
            int i = 0;
            
            // The count is at reply[2]. Up to _OldSerialsCountLimit serials arrive in this same
            // reply; more are fetched page by page.
            given = reply[ptr++];
            // If maximum submitted - we switch to paging
            if (given > _OldSerialsCountLimit)
            {
                // Rounded up: a count of 40 requests 3 pages, numbered 1 to 3.
                ReadSerialsPages((given + MAX_SERIAL_NUMBERS_PAGE - 1) / MAX_SERIAL_NUMBERS_PAGE);
            }
            else
            {
                // Deserializing 10 serials
                for (i = 0; i < allowedSerialNumbers.Length; i++)
                    allowedSerialNumbers[i] = 0;
                // ptr is pre-incremented, so the first serial occupies reply[3..6] and ten serials
                // end at reply[42].
                ptr = 2;
                for (i = 0; i < given; i++)
                {
                    byte lowByte = reply[++ptr];
                    byte mid1Byte = reply[++ptr];
                    byte mid2Byte = reply[++ptr];
                    byte highByte = reply[++ptr];
                    // Little-endian: bytes 0x01, 0x02, 0x00, 0x00 give 0x0201 = 513.
                    allowedSerialNumbers[i] = lowByte + (mid1Byte << 8) + (mid2Byte << 16) + ((long)highByte << 24);
                }
                UpdateAllowedSensors(allowedSerialNumbers);
            }
        }

        // GetStatus = 4
        private static void GetStatus_Reply(byte[] reply)
        {
            // The payload starts at reply[2] but is stored from index 1, so collectorSettings[n]
            // equals reply[n + 1] and the Status values index it directly. For example,
            // SensorsOnline = 1 reads reply[2]. Indexes 0 and 64 are left untouched.
            for (int i = 1; i < reply.Length - 1; i++)
                collectorSettings[i] = reply[i + 1];
            // GetNotes uses this count, so the status must be read before notes.
            ConnectedCount = collectorSettings[(int)Status.SensorsOnline];
            onlineRecords.Clear();
            UpdateTimeInfo(collectorSettings);
        }

        // ReadNote = 6  // если не понятно, на что похоже, то это мы что-то пытаемся считать с памяти коллектора
        // ReadTodayData = 7  // считывание последних данных с подключенных датчиков
        private static void ReadNote_Reply(byte[] reply)
        {
            Record r = new Record(reply);
            switch (reply[1])
            {
                // ReadTodayData = 7  // считывание последних данных с подключенных датчиков
                case _ReadTodayData:
                    // Invalid records are still counted, so the batch completes even when some
                    // readings are rejected.
                    readTodayData++;
                    if (r.isValid) onlineRecords.Add(r);
                    break;
                default: return;
            }

            // The form is updated once per batch, when the number of replies equals the count from
            // the last status read. The list is then emptied for the next batch.
            if (readTodayData == ConnectedCount)
            {
                UpdateConnectedSensorsForm(onlineRecords);
                onlineRecords.Clear();
            }
        }

        /// <summary>
        /// Ответ на запрошенную команду и простановка ready = true.
        /// </summary>
        /// <param name="buf">данные ответа</param>
        public static void DataRead(HidDeviceData buf)
        {
            // Any reply, even a failed read, ends the wait for this command.
            TimeoutStop();
            // Only a successful read is handled by the switch; a failed one still sets ready and
            // sends the next queued command below.
            if (buf.Status == HidDeviceData.ReadStatus.Success)
            switch (buf.Data[1])
            {
                case _GetStatus:    // статус - 4
                    {
                        GetStatus_Reply(buf.Data);
                        break;
                    }
                case _ReadAllowCounterList:
                    {
                        GetAllowedSerials_Reply(buf.Data);
                        break;
                    }
                case _ReadAllowCounterPage:
                    {
                        GetAllowedSerialsPage_Reply(buf.Data);
                        break;
                    }
                case _SetSettings:
                    {
                        Log("Settings saved to collector. Time sync completed.");
                        break;
                    }
                case _ReadTodayData:
                    {
                        ReadNote_Reply(buf.Data);
                        break;
                    }
                case _GetDevType:
                    {
                        GetDevType_Reply(buf.Data);
                        break;
                    }
                case _GetTCPIPsettings:
                    {
                        GetTCPIPsettings_Reply(buf.Data);
                        break;
                    }
                case _GetGPRSsettings1:
                case _GetGPRSsettings2:
                    {
                        GetGPRSsettings_Reply(buf.Data);
                        break;
                    }
                case _ConnectNewSensor:
                    {
                        ConnectNewSensor_Reply();
                        break;
                    }
                case _ClearCollectorMemory:
                    {
                        if (memoryClearVoid != null) memoryClearVoid();
                        Log("Collector memory cleared.");
                        break;
                    }
                case _Error:
                    {
                        Log("Error received from collector.");
                        break;
                    }
                case _SetTCPIPsettings:
                case _SetGPRSsettings1:
                case _SetGPRSsettings2:
                    {
                        SetTCPIPsettings_Reply(buf.Data);
                        break;
                    }
                case _SendTestSMS:
                    {
                        SendTestSMS_Reply(buf.Data);
                        break;
                    }
                case _PinCodeSet:
                    {
                        PinCodeSet_Reply(buf.Data);
                        break;
                    }
                default:
                    {
                        Log("Received reply for an unknown command={0}", buf.Data[1]);
                        break;
                    }
            }
            SendNextQueued();
        }

        /// <summary>
        /// Ends the wait for a reply, after DataRead or a timeout, and sends the next queued
        /// command.
        /// </summary>
        private static void SendNextQueued()
        {
            // Ready must be set before the queued report is passed to Write. With ready still
            // false, Write would add it back to the queue instead of sending it.
            ready = true;
            if (cmdQueue.Count > 0)
            {
                // Write sends this entry and sets ready to false again, so the entry is not queued
                // a second time; it is then removed from the front.
                Write(cmdQueue[0]);
                cmdQueue.RemoveAt(0);
            }
        }

        /// <summary>
        /// The reply to a new-sensor search only fires the completion callback.
        /// </summary>
        private static void ConnectNewSensor_Reply()
        {
            if (serialSearchComplete != null) serialSearchComplete();
        }

        private static void SetTCPIPsettings_Reply(byte[] reply)
        {
            SavedReplyConfirm();
        }

        public static void DataSend(bool res)
        {
            // The timeout starts once the write is confirmed, so it measures the wait for the
            // reply, not the write.
            TimeoutStart();
        }

        /// <summary>
        /// Only one command is in flight at a time. When ready, the report is written and one read
        /// is armed for its reply. Otherwise it joins cmdQueue, and DataRead sends it after the
        /// current reply arrives, so commands go out in call order.
        /// </summary>
        private static void Write(byte[] data)
        {
            if (collector == null)
            {
                Log("Unexpected critical error. Collector write failed.");
                return;
            }
            if (ready)
            {
                // Kept only for the timeout log message.
                lastCmd = data[1];
                ready = false;
                collector.Write(data, wc);
                collector.Read(rc);
            }
            else cmdQueue.Add(data);
        }

        public static void SetReady(bool flag)
        {
            ready = flag;
        }


        public static void GetStatus()
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _GetStatus;
            for (uint i = 2; i < 65; i++)
                data[i] = _NOT_USED;
            Write(data);
        }

        public static void SendTestSMS()
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _SendTestSMS;
            for (uint i = 2; i < 65; i++)
                data[i] = _NOT_USED;

            Write(data);
        }

        public static void SetPinCode(byte[] pinCode)
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _PinCodeSet;
            // The PIN fills bytes from 2 on. Its length must not exceed 63, or the write runs past
            // the report.
            for (int i = 0; i < pinCode.Length; i++)
                data[i + 2] = pinCode[i];
            for (int i = pinCode.Length + 2; i < 65; i++)
                data[i] = _NOT_USED;

            Write(data);
        }

        public static void GetTodayData(int index)
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _ReadTodayData;
            data[2] = (byte)index;
            for (uint i = 3; i < 65; i++)
                data[i] = _NOT_USED;
            Write(data);
        }

        public static void GetAllowedSerials()
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _ReadAllowCounterList;
            for (uint i = 2; i < 65; i++)
                data[i] = _NOT_USED;
            // Cleared before sending so a stale list is not shown if the reply lists fewer
            // serials.
            ClearAllowedSerials();
            Write(data);
        }

        public static void ConnectNewSensor()
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _ConnectNewSensor;
            for (uint i = 2; i < 65; i++)
                data[i] = _NOT_USED;
            Write(data);
        }

        public static void ClearCollectorMemory()
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _ClearCollectorMemory;
            for (uint i = 2; i < 65; i++)
                data[i] = _NOT_USED;
            Write(data);
        }

        public static void SetDateTime()
        {
            // Функция синхронизации внутренних часов коллектора, запись в ячейки 59..64 указанного нами времени.
            byte[] data = new byte[65];
            uint p = 0;
            data[p++] = 0;
            data[p++] = _SetSettings;
            for (; p < 65; p++)
                data[p] = _NOT_USED;

            // Bytes 59..64 are the report positions that GetStatus_Reply stores at Status
            // TimeHours..DateYear (58..63).
            DateTime now = DateTime.Now;
            data[59] = (byte)now.Hour;
            data[60] = (byte)now.Minute;
            data[61] = (byte)now.Second;
            data[62] = (byte)now.Day;
            data[63] = (byte)now.Month;
            // Two-digit year: 2024 is sent as 24.
            data[64] = (byte)(now.Year - 2000);
            Write(data);
        }

        public static void GetDevType()
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _GetDevType;
            for (uint i = 2; i < 65; i++)
                data[i] = _NOT_USED;
            Write(data);
        }

        public static void GetTCPIPsettings()
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _GetTCPIPsettings;
            for (uint i = 2; i < 65; i++)
                data[i] = _NOT_USED;
            Write(data);
        }

        public static void GetGPRSsettings()
        {
            // These are two reports. The second is queued behind the first, so part 1 is answered
            // before part 2.
            GetGPRSsettings(1);
            GetGPRSsettings(2);
        }

        private static void GetGPRSsettings(int part)
        {
            //part 1/2
            byte[] data = new byte[65];
            data[0] = 0x00;
            if (part == 1) data[1] = _GetGPRSsettings1;
            else if (part == 2) data[1] = _GetGPRSsettings2;

            for (uint i = 2; i < 65; i++) data[i] = _NOT_USED;
            Write(data);
        }

        /// <summary>
        /// The type byte at reply[2] picks which settings are requested next: one TCPIP read, or
        /// the two GPRS halves for the mobile types. Other types request nothing.
        /// </summary>
        private static void GetDevType_Reply(byte[] reply)
        {
            DeviceType = reply[2];
            switch (DeviceType)
            {
                case _DeviceTypeTCPIP: GetTCPIPsettings(); break;
                case _DeviceTypeThreeG_LR_SLR:
                case _DeviceTypeSGThreeG:
                case _DeviceTypeGPRS:
                case _DeviceTypeThreeG: GetGPRSsettings(); break;
                default: break;
            }
        }

        private static void SendTestSMS_Reply(byte[] reply)
        {
            // 0 means sent and 1 means not sent; other values show nothing.
            switch (reply[2])
            {
                case 0:
                    MessageBox.Show("Сообщение отправлено");
                    break;
                case 1:
                    MessageBox.Show("Сообщение не отправлено");
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Pin код установлен.
        /// </summary>
        /// <param name="reply"></param>
        private static void PinCodeSet_Reply(byte[] reply)
        {
            switch (reply[2])
            {
                case 1:
                    break;
                case 2:
                    if(UpdatePinCodeInfoForm != null) UpdatePinCodeInfoForm();
                    break;
            }
        }

        public static bool _TCPIPAutoGetSettings;
        public static IPAddress _TCPIPRemoteServerIP;
        public static uint _TCPIPRemoteServerPort;
        public static UInt64 _TCPIPFactoryNumber;


        public static IPAddress _TCPIPLocalIP;
        public static IPAddress _TCPIPLocalMask;
        public static IPAddress _TCPIPLocalGateway;
        public static string _GPRSAccessPointName;
        public static string _GPRSUsername;
        public static string _GPRSPassword;

        /// <summary>
        /// Reply offsets are the TCPIPsettings values plus one, since reply[1] is the command echo.
        /// </summary>
        private static void GetTCPIPsettings_Reply(byte[] reply)
        {
            //              0     1     2     3     4      5      6      7      8      9   10     11     12     13     14       15      16     17     18     19     20     21     22     23     24    25    26   27   28   29   30   31   32   33   34   35   36   37   38   39    40   41    42   43   44  45 46  47 48 49
            //MCU -> PC: {0x00,0x0F,0xAA,0x08,0x08,0x08,0x08,0x00,0x00,0x00,0x10,0x08,0x08,0x08,0x08,0x01,0x01,0x01,0x01,0x08,0x08,0x08,0x08,0x00,0x00,192,168,5,220,168,0,0,0,168,0,0,0,16,0,0,0,168,2,192,0,200,0,37,2,98,1,0}

            //0.DHCPEnabled = 1,    // Использовать статический IP/Установить параметры по умолчанию ( 0 - использовать статический IP, 1 - использовать динамический IP )
            _TCPIPAutoGetSettings = reply[2] == 1;
            //1. // IP адрес удаленного сервера
            string ip = string.Format("{0}.{1}.{2}.{3}", reply[6], reply[5], reply[4], reply[3]);
            // The address is stored last octet first: reply[3..6] = 220, 5, 168, 192 reads as
            // 192.168.5.220. An unparsable result becomes 0.0.0.0.
            if (!IPAddress.TryParse(ip, out _TCPIPRemoteServerIP))
                _TCPIPRemoteServerIP = new IPAddress(0);
            //2. // Удаленный номер порта ( оба байта )
            _TCPIPRemoteServerPort = (uint)(reply[7] + (reply[8] << 8));
            //5. // Заводской номер
            _TCPIPFactoryNumber = (uint)(reply[9] + (reply[10] << 8) + (reply[11] << 16) + (reply[12] << 24));
            //6. // Локальный IP адрес
            ip = string.Format("{0}.{1}.{2}.{3}", reply[16], reply[15], reply[14], reply[13]);
            if (!IPAddress.TryParse(ip, out _TCPIPLocalIP))
                _TCPIPLocalIP = new IPAddress(0);
            //7. // IP маска
            ip = string.Format("{0}.{1}.{2}.{3}", reply[20], reply[19], reply[18], reply[17]);
            if (!IPAddress.TryParse(ip, out _TCPIPLocalMask))
                _TCPIPLocalMask = new IPAddress(0);
            //8. // IP шлюз
            ip = string.Format("{0}.{1}.{2}.{3}", reply[24], reply[23], reply[22], reply[21]);
            if (!IPAddress.TryParse(ip, out _TCPIPLocalGateway))
                _TCPIPLocalGateway = new IPAddress(0);
            //9.// Интервал передачи данных ( младший байт )
            _TCPIPUploadInterval = (uint)(reply[25] + (reply[26] << 8));
            //32.RelayIncomingPreset
            RelayIncomingPreset = reply[33] + (reply[34] << 8) + (reply[35] << 16) + ((long)reply[36] << 24);
            //36.RelayOutgoingPreset
            RelayOutgoingPreset = reply[37] + (reply[38] << 8) + (reply[39] << 16) + ((long)reply[40] << 24);
            //40.TotalInPreset          // Предуст. для суммарного вх. ( 3 байта - число 15 в двоичной системе исчисления, 4 байт - индекс датчика ( считаем с нуля ) или FF для пропуска )
            TotalInPreset = reply[41] + (reply[42] << 8) + (reply[43] << 16) + ((long)reply[44] << 24);
            //44.RelayTimeOn            // ! для ПК30+У СК ( тип вых.реле - таймер ) Задержка на ( в сек, 1 секундных тиков )
            RelayTimeOn = reply[45] + (reply[46] << 8);
            //46.IncomingAction,      // Вх. гистерезис
            IncomingAction = reply[47];
            //47.OutgoingAction,      // Вых. гистерезис
            OutgoingAction = reply[48];
            //26.CollectorMacLow,
            //31.CollectorMacHigh,
            const int baseAddress = (int)TCPIPsettings.CollectorMacLow;
            // MAC bytes reply[27..32] go to CollectorMac[0..5].
            for (int i = baseAddress; i <= (int)TCPIPsettings.CollectorMacHigh; i++)
            {
                int index = i - baseAddress;
                CollectorMac[index] = reply[i + 1];
            }
          
            // The form receives the status buffer; the values parsed here reach it through the
            // static fields.
            UpdateDeviceInfo(collectorSettings);
        }

        private static void GetGPRSsettings_Reply(byte[] reply)
        {
            if (reply[1] == _GetGPRSsettings1)
            {
                // Section 1
                string ip = string.Format("{0}.{1}.{2}.{3}", reply[6], reply[5], reply[4], reply[3]);
                if (!IPAddress.TryParse(ip, out _TCPIPRemoteServerIP))
                    _TCPIPRemoteServerIP = new IPAddress(0);
                // The port is little-endian: bytes 0x90, 0x1F give 8080.
                _TCPIPRemoteServerPort = (uint)(reply[7] + (reply[8] << 8));
                _TCPIPFactoryNumber = (uint)(reply[9] + (reply[10] << 8) + (reply[11] << 16) + (reply[12] << 24));

                // Three 16-byte fields follow at reply[13..28], reply[29..44] and reply[45..60].
                // The loop relies on all three arrays being 16 long.
                for (int i = 0; i < numberReport.Length; i++)
                {
                    smsc[i] = reply[13 + i];
                    numberSettings[i] = reply[13 + 16 + i];
                    numberReport[i] = reply[13 + 16 + 16 + i];                    
                }
            }
            else
                if (reply[1] == _GetGPRSsettings2)
                {
                    // Section 2
                    StringBuilder text = new StringBuilder();
                    // Fields are read at the GPRSsettings2 value plus one: APN at reply[2..32],
                    // user at reply[33..48], password at reply[49..64]. Each stops at the first
                    // zero byte and maps one byte to one char.
                    for (int i = (int)GPRSsettings2.APNASCIIFirst; i <= (int)GPRSsettings2.APNASCIILast; i++)
                    {
                        if (reply[i + 1] == 0) // stop if empty
                        {
                            break;
                        }
                        text.Append((char)reply[i + 1]);
                    }
                    _GPRSAccessPointName = text.ToString();

                    text = new StringBuilder();
                    for (int i = (int)GPRSsettings2.GPRSNameFirst; i <= (int)GPRSsettings2.GPRSNameLast; i++)
                    {
                        if (reply[i + 1] == 0) // stop if empty
                        {
                            break;
                        }
                        text.Append((char)reply[i + 1]);
                    }
                    _GPRSUsername = text.ToString();

                    text = new StringBuilder();
                    for (int i = (int)GPRSsettings2.GPRSPassFirst; i <= (int)GPRSsettings2.GPRSPassLast; i++)
                    {
                        if (reply[i + 1] == 0) // stop if empty
                        {
                            break;
                        }
                        text.Append((char)reply[i + 1]);
                    }
                    _GPRSPassword = text.ToString();

                    // The form is refreshed only after part 2, so both halves are in place.
                    UpdateDeviceInfo(collectorSettings);
                }
        }

        /// <summary>
        /// All IP fields must be non-null, either from an earlier settings read or set by the
        /// caller.
        /// </summary>
        public static void SetTCPIPsettings()
        {
            // SET
            /* 0.DHCPEnabled = 1,    // Использовать статический IP/Установить параметры по умолчанию ( 0 - использовать статический IP, 1 - использовать динамический IP )
             * 1.RemoteServerIP = [2] (4 байта) HL,
             * 2.RemoteServerPort = [6] (2 байта) LH,  // Удаленный номер порта ( оба байта )
             * 5.FactoryNumber = [8] (4 байта) HL,   // Заводской номер
             * 6.LocalIP = [12] (4 байта) HL, // Локальный IP адрес
             * 7.IPMask = [16] (4 байта) HL, // IP маска
             * 8.IPGateway = [20] (4 байта) HL, // IP шлюз
             * 9.  UploadInterval =[24] (2 байта) LH,   // Интервал передачи данных ( младший байт )
             * 32. IncomingPreset = [32] (4 байта) LH,   // Предуст. для вх. гистерезиса ( 3 байта - число 15 в двоичной системе исчисления, 4 байт - индекс датчика ( считаем с нуля ) или FF для пропуска )
             * 36. OutgoingPreset = [36] (4 байта) LH,   // Предуст. для вых. гистерезиса ( 3 байта - число 15 в двоичной системе исчисления, 4 байт - индекс датчика ( считаем с нуля ) или FF для пропуска )
             * 40. TotalInPreset = [40] (4 байта) LH,   // Предуст. для суммарного вх. ( 3 байта - число 15 в двоичной системе исчисления, 4 байт - индекс датчика ( считаем с нуля ) или FF для пропуска )
             * 44. RelayOnTime = [44] (2 байта) LH,      // ! для ПК30+У СК ( тип вых.реле - таймер ) Задержка на ( в сек, 1 секундных тиков )
             * 46. IncomingAction,      // Вх. гистерезис
             * 47. OutgoingAction,      // Вых. гистерезис
             * 47. TotalInAction      // Суммарное вх.
             */
            byte[] data = new byte[65];
            byte[] ip;

            uint rp = 0;
            data[rp++] = 0;
            data[rp++] = _SetTCPIPsettings;
            data[rp++] = (byte)(_TCPIPAutoGetSettings ? 1 : 0);
            ip = _TCPIPRemoteServerIP.GetAddressBytes();
            data[rp++] = ip[3];data[rp++] = ip[2];data[rp++] = ip[1];data[rp++] = ip[0];

            data[rp++] = (byte)(_TCPIPRemoteServerPort & 0xFF);
            data[rp++] = (byte)(_TCPIPRemoteServerPort >> 8);
            // Bytes 9..12 are skipped and stay 0, so no factory number is written.
            rp++;rp++;rp++;rp++; // skip
            ip = _TCPIPLocalIP.GetAddressBytes();
            data[rp++] = ip[3]; data[rp++] = ip[2]; data[rp++] = ip[1]; data[rp++] = ip[0];
            ip = _TCPIPLocalMask.GetAddressBytes();
            data[rp++] = ip[3]; data[rp++] = ip[2]; data[rp++] = ip[1]; data[rp++] = ip[0];
            ip = _TCPIPLocalGateway.GetAddressBytes();
            data[rp++] = ip[3]; data[rp++] = ip[2]; data[rp++] = ip[1]; data[rp++] = ip[0];

            data[rp++] = (byte)(_TCPIPUploadInterval & 0xFF);
            data[rp++] = (byte)(_TCPIPUploadInterval >> 8);
            // Bytes 27..32 are skipped and stay 0, so no MAC is written.
            rp += 6; // skip

            data[rp++] = (byte)(RelayIncomingPreset & 0xFF);
            data[rp++] = (byte)((RelayIncomingPreset >> 8) & 0xFF);
            data[rp++] = (byte)((RelayIncomingPreset >> 16) & 0xFF);
            data[rp++] = (byte)((RelayIncomingPreset >> 24) & 0xFF);
            data[rp++] = (byte)(RelayOutgoingPreset & 0xFF);
            data[rp++] = (byte)((RelayOutgoingPreset >> 8) & 0xFF);
            data[rp++] = (byte)((RelayOutgoingPreset >> 16) & 0xFF);
            data[rp++] = (byte)((RelayOutgoingPreset >> 24) & 0xFF);
            data[rp++] = (byte)(TotalInPreset & 0xFF);
            data[rp++] = (byte)((TotalInPreset >> 8) & 0xFF);
            data[rp++] = (byte)((TotalInPreset >> 16) & 0xFF);
            data[rp++] = (byte)((TotalInPreset >> 24) & 0xFF);
            data[rp++] = (byte)(RelayTimeOn & 0xFF);
            data[rp++] = (byte)((RelayTimeOn>>8) & 0xFF);
            data[rp++] = (byte)IncomingAction;
            data[rp++] = (byte)OutgoingAction;

            // Only bytes past the last field get 0xFF.
            for (; rp < 65; rp++)
                data[rp] = _NOT_USED;
            Write(data);
        }

        public static void SetGPRSsettings1()
        {
            // SET
            //GPRS / 3G section 1
            /* 0.DHCPEnabled = 1,    // Использовать статический IP/Установить параметры по умолчанию ( 0 - использовать статический IP, 1 - использовать динамический IP )
             * 1.RemoteServerIP = [2] (4 байта) HL,
             * 2.RemoteServerPort = [6] (2 байта) LH,  // Удаленный номер порта ( оба байта )
             * 5.FactoryNumber = [8] (4 байта) HL,   // Заводской номер
             * 32. SMSC = [13] (16) ASCII
             * 33. SMSCNumber = [29] (16) ASCII
             * 34. Reports = [45] (16) ASCII
             */
            byte[] data = new byte[65];
            uint p = 0;
            data[p++] = 0;
            data[p++] = _SetGPRSsettings1;
            byte[] ip = _TCPIPRemoteServerIP.GetAddressBytes();
            // Byte 2 is sent as 0xFF. The address follows last octet first, as the reply gives it,
            // with the last octet at byte 3.
            data[p++] = 0xFF; data[p++] = ip[3]; data[p++] = ip[2]; data[p++] = ip[1]; data[p++] = ip[0];
            data[p++] = (byte)(_TCPIPRemoteServerPort & 0xFF);
            data[p++] = (byte)(_TCPIPRemoteServerPort >> 8);
            // Bytes 9..12 are skipped and stay 0, so no factory number is written.
            p++;p++;p++;p++; // skip

            // The three 16-byte fields follow at bytes 13, 29 and 45. Bytes 61..64 get 0xFF.
            for (int i = 0; i < smsc.Length; i++)
                data[p++] = smsc[i];
            for (int i = 0; i < numberSettings.Length; i++)
                data[p++] = numberSettings[i];
            for (int i = 0; i < numberReport.Length; i++)
                data[p++] = numberReport[i];

            for (; p < 65; p++)
                data[p] = _NOT_USED;
            Write(data);
        }

        public static void SetGPRSsettings2()
        {
            // SET
            //GPRS / 3G section 2

            /* 37. AccessPointName  // Имя точки доступа APN ( если длина меньше 31 символов, остальное заполняется числом 0xFF )
             *                         // APNFirstSymbol = 1, 
             *                         // APNLastSymbol = 31
             * 38. GPRSUserName    // Имя пользователя GPRS
             * 39. GPRSPass        // Пароль пользователя
             */
            byte[] data = new byte[65];

            uint p = 0;

            // All three strings must be non-null.
            char[] apn = _GPRSAccessPointName.ToCharArray();
            char[] user = _GPRSUsername.ToCharArray();
            char[] pass = _GPRSPassword.ToCharArray();

            data[p++] = 0;
            data[p++] = _SetGPRSsettings2;
            // APN takes bytes 2..32, user 33..48 and password 49..64, 65 bytes in all, each field
            // padded with 0xFF. Values longer than 31, 16 and 16 chars shift the later fields and
            // can run past the buffer. Each char keeps only its low byte.
            for (int i = 0; i < apn.Length; i++)
                data[p++] = (byte)apn[i];
            for (int i = 0; i < (int)GPRSsettings2.APNASCIILast - apn.Length; i++)
                data[p++] = _NOT_USED;
            for (int i = 0; i < user.Length; i++)
                data[p++] = (byte)user[i];
            for (int i = 0; i < 16 - user.Length; i++)
                data[p++] = _NOT_USED;
            for (int i = 0; i < pass.Length; i++)
                data[p++] = (byte)pass[i];
            for (int i = 0; i < 16 - pass.Length; i++)
                data[p++] = _NOT_USED;
            for (; p < 65; p++)
                data[p] = _NOT_USED;
            Write(data);
        }

        public static void SetGPRSsettings()
        {
            // The second report waits in the queue until the first is answered.
            SetGPRSsettings1();
            SetGPRSsettings2();
        }

        /// <summary>
        /// Each page reply holds the page number at reply[2] and 15 serials of 4 bytes in
        /// reply[3..62]. That is 60 of the 62 bytes after the command and page bytes.
        /// </summary>
        private const int MAX_SERIAL_NUMBERS_PAGE = 15; // 64 / 4 ~ 15

        public static void GetAllowedSerialsPage(int page)
        {
            byte[] data = new byte[65];
            data[0] = 0x00;
            data[1] = _ReadAllowCounterPage;
            data[2] = (byte)page;
            for (uint i = 3; i < 65; i++)
                data[i] = _NOT_USED;
            Write(data);
        }

        private static void ClearAllowedSerials()
        {
            for (int i = 0; i < allowedSerialNumbers.Length; i++)
                allowedSerialNumbers[i] = 0;
            currentSerialNumber = 0;
        }

        /// <summary>
        /// Page numbers start at 1. The array and write position are cleared first so the pages
        /// fill it from slot 0.
        /// </summary>
        private static void ReadSerialsPages(int pages)
        {
            ClearAllowedSerials();
            LastPage = pages;
            for (int i = 1; i <= pages; i++)
                GetAllowedSerialsPage(i);
        }

        /// <summary>
        /// Last page number requested; GetAllowedSerialsPage_Reply compares reply[2] against it.
        /// </summary>
        static int LastPage;
        private static void GetAllowedSerialsPage_Reply(byte[] reply)
        {
            // Deserializing SerialsPage
            int ptr = 2;
            int n = 0;
            for (n = 0; n < MAX_SERIAL_NUMBERS_PAGE; n++)
            {
                // skipping overflowed value
                if (currentSerialNumber == allowedSerialNumbers.Length)
                {
                    continue;
                }
                allowedSerialNumbers[currentSerialNumber++] = reply[++ptr] + (reply[++ptr] << 8) + (reply[++ptr] << 16) + ((long)reply[++ptr] << 24);
            }
            // Pages are requested 1..LastPage in order and served one at a time through the queue,
            // so the form is updated when the reply for the last page arrives.
            if (reply[2] == LastPage)
                UpdateAllowedSensors(allowedSerialNumbers);
        }

        /// <summary>
        /// Every line goes to the console and, if set, to the log callback, prefixed with the local
        /// time.
        /// </summary>
        public static void Log(string format, params object[] args)
        {
            StringBuilder t = new StringBuilder();
            t.AppendFormat(format, args);
            string data = string.Format("[{0}] {1}", DateTime.Now, t.ToString());
            Console.WriteLine(data);
            
            UpdateMainFormStatus(data);
        }

        public static void UpdateAllowedSensors(long[] allowedSerialNumbers)
        {
            if (UpdateAllowedSensorsForm != null) UpdateAllowedSensorsForm(allowedSerialNumbers);
        }

        public static void SavedReplyConfirm()
        {
            if (SavedReply != null) SavedReply();
        }

        public static void CollectorRemoved()
        {
            if (collectorRemovedVoid != null) collectorRemovedVoid();
        }

        public static void UpdateDeviceInfo(byte[] collectorSettings) {
            if(UpdateDeviceInfoForm != null) UpdateDeviceInfoForm(collectorSettings);
        }
        public static void UpdateTimeInfo(byte[] collectorSettings)
        {
            if (UpdateTimeInfoForm != null) UpdateTimeInfoForm(collectorSettings);
        }

        public static void UpdatePinCode()
        {
            if (UpdatePinCodeInfoForm != null) UpdatePinCodeInfoForm();
        }

        public static void UpdateMainFormStatus(string line)
        {
            if (updateLogVoid != null) updateLogVoid(line);
        }
    }
    

}
