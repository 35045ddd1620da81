/*
 * xUnit tests that drive UHFUSBConnector through connect, tag write and read, disconnect,
 * unsupported operations and ConnectEthernet. Each test gets a new class instance, so _errors
 * starts empty and collects only the errors raised by that test's connectors.
 */
using System.Collections.Generic;
using System.Data;

using DeviceConnections;
using UHFUSBConnectorForm;
using Xunit;

namespace UHFUSBConnectorForm.Tests
{
    public class UHFUSBConnectorTests
    {
        private List<DeviceConnErrorEventArgs> _errors = new List<DeviceConnErrorEventArgs>();

        private UHFUSBConnector CreateConnector(string portName)
        {
            // The id "7" and the name "Gate reader" are checked later against the raised error;
            // only the port name varies between tests.
            UHFUSBConnector connector = new UHFUSBConnector("7", "Gate reader", "Entrance", portName, true, true, false, false, false, false, 0,
                false, 0, 0, 0, false, false, 0, false);
            connector.ErrorConnectingDevice += delegate (object sender, DeviceConnErrorEventArgs e) { _errors.Add(e); };
            return connector;
        }

        private UHFUSBConnector CreateConnectedConnector()
        {
            UHFUSBConnector connector = CreateConnector("COM3");
            // Asserting inside the helper makes a failed connect fail the calling test at once.
            Assert.True(connector.ConnectCOM());
            return connector;
        }

        [Fact]
        public void ConnectCOMOpensThePortAndRefusesAnEmptyPortName()
        {
            CreateConnectedConnector();
            Assert.False(CreateConnector(string.Empty).ConnectCOM());
        }

        [Fact]
        public void WriteTagThenReadTagGivesTheWordsAsHexAndRefusesBadTagNumbers()
        {
            UHFUSBConnector connector = CreateConnectedConnector();
            // A freshly connected reader reports two zero words, each as four hex digits.
            Assert.Equal("00000000", connector.ReadTag());

            Assert.True(connector.WriteTag("1234 ABCD"));
            // The written words come back joined, without the space.
            Assert.Equal("1234ABCD", connector.ReadTag());

            // A single word is refused without raising an error, while the non-hex 'G' below
            // raises exactly one.
            Assert.False(connector.WriteTag("1234"));
            Assert.Empty(_errors);
            Assert.False(connector.WriteTag("12G4 ABCD"));
            Assert.Single(_errors);
            // Neither refused write changed the stored tag.
            Assert.Equal("1234ABCD", connector.ReadTag());
        }

        [Fact]
        public void AfterDisconnectTheTagCanNeitherBeReadNorWritten()
        {
            UHFUSBConnector connector = CreateConnectedConnector();
            Assert.True(connector.Disconnect());

            Assert.Equal(string.Empty, connector.ReadTag());
            Assert.False(connector.WriteTag("1234 ABCD"));
        }

        [Fact]
        public void OperationsTheReaderHasNotRaiseTheErrorOfTheirLastError()
        {
            UHFUSBConnector connector = CreateConnector("COM3");

            // The connector was never connected, and the raised error's message is the SDK
            // initialization text.
            Assert.Null(connector.GetUserInfo(1));
            DeviceConnErrorEventArgs error = Assert.Single(_errors);
            Assert.Equal("7", error.IdDevice);
            Assert.Equal("Gate reader", error.Name);
            Assert.Equal("Error initializing the device SDK", error.Error);

            DataTable users = connector.GetAllUserInfo(true, true, true);
            Assert.Equal(0, users.Rows.Count);
            Assert.True(users.Columns.Contains("EnrollNumber"));
            Assert.True(users.Columns.Contains("RFIDCardNumber"));
        }

        [Fact]
        public void ConnectEthernetSetsConnected()
        {
            UHFUSBConnector connector = CreateConnector("COM3");

            // ConnectEthernet succeeds on a connector built for a COM port and sets Connected to
            // true.
            Assert.True(connector.ConnectEthernet());
            Assert.True(connector.Connected);
        }
    }
}
