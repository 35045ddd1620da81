// Stand-in for the UHF RFID reader maker's SDK (RfidApiLib), which no package registry serves.
// It plays one reader with one tag in its field, keeping the tag's EPC bank in memory.
// Where the reader is attached, the maker's RfidApiLib replaces this project.
using System;

namespace RfidApiLib
{
    public class RfidApi
    {
        private const int Success = 0;
        private const int Failed = 1;
        private const byte EpcBank = 1;
        private const int HeaderWords = 2; // CRC and PC before the EPC

        private string _portName = null;
        private ushort[] _epcBank = new ushort[HeaderWords + 96 / 16];

        public int OpenCommPort(string portName)
        {
            if (string.IsNullOrEmpty(portName) || _portName != null)
            {
                return Failed;
            }
            _portName = portName;
            return Success;
        }

        public int CloseCommPort()
        {
            if (_portName == null)
            {
                return Failed;
            }
            _portName = null;
            return Success;
        }

        public int GetFirmwareVersion(ref byte major, ref byte minor)
        {
            if (_portName == null)
            {
                return Failed;
            }
            major = 1;
            minor = 0;
            return Success;
        }

        public int EpcRead(byte membank, byte startAddr, byte wordCount, ref byte[] data)
        {
            if (!InEpcBank(membank, startAddr, wordCount))
            {
                return Failed;
            }
            for (int i = 0; i < wordCount; i++)
            {
                ushort word = _epcBank[startAddr + i];
                data[i * 2] = (byte)(word >> 8);
                data[i * 2 + 1] = (byte)(word & 0xFF);
            }
            return Success;
        }

        public int EpcWrite(byte membank, byte addr, ushort value)
        {
            if (!InEpcBank(membank, addr, 1))
            {
                return Failed;
            }
            _epcBank[addr] = value;
            return Success;
        }

        public int EpcInitEpc(int bits)
        {
            if (_portName == null || bits <= 0 || bits % 16 != 0)
            {
                return Failed;
            }
            _epcBank = new ushort[HeaderWords + bits / 16];
            return Success;
        }

        private bool InEpcBank(byte membank, int startAddr, int wordCount)
        {
            return _portName != null && membank == EpcBank && startAddr + wordCount <= _epcBank.Length;
        }
    }
}
