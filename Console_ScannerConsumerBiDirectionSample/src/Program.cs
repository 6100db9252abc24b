/*
 * Runs a console consumer that hosts a WCF event service and drives a remote scanner through a WCF
 * channel built from the "ScannerSimulator" endpoint configuration. Test registers a data handler,
 * opens the event host, then opens a provider session and passes the host's base address so the
 * provider can call back into it. A timer keeps that session alive while the device is opened,
 * claimed and enabled twice, with a wait for ENTER between steps. DataEvent calls reach
 * ScannerTest through the static handler in ScannerEventService. Shutdown stops the timer, then
 * closes the session, then closes the host.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using UnifiedPOS.ScannerEvents.V1_4;
using UnifiedPOS.Scanner;
using UnifiedPOS.Scanner.V1_4;
using DirectIOData = UnifiedPOS.ScannerEvents.V1_4.DirectIOData;
using ErrorCode = UnifiedPOS.ScannerEvents.V1_4.ErrorCode;
using ErrorLocus = UnifiedPOS.ScannerEvents.V1_4.ErrorLocus;
using ErrorResponse = UnifiedPOS.ScannerEvents.V1_4.ErrorResponse;
using ParameterList = UnifiedPOS.ScannerEvents.V1_4.ParameterList;
using System.Threading;

namespace Console_ScannerConsumerBiDirectionSample
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                ScannerTest st = new ScannerTest();
                st.Test();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Console.ReadLine();
            }
        }
    }

    class ScannerTest
    {
        /// <summary>
        /// Created once per ScannerTest and passed on every call, including the keep-alive and the
        /// data event handler, so the provider treats them all as one consumer.
        /// </summary>
        string consumerID = Guid.NewGuid().ToString();
        /// <summary>
        /// Shared by Test, the timer callback (as its state) and the data handler; it is assigned
        /// before OpenSession, so it is set before any provider callback can arrive.
        /// </summary>
        UnifiedPOS.Scanner.V1_4.Scanner scannerChannel;

        public void Test()
        {
            //
            //ScannerEventService
            //

            ScannerEventService.SetDataEventHandler(ScannerEvents_OnDataEvent);
            // The handler is registered before the host opens, so an early DataEvent is forwarded
            // rather than only printed. No base address is passed here, so it must come from
            // configuration.
            ServiceHost consumerHost = new ServiceHost(typeof(ScannerEventService));
            consumerHost.Open();

            //
            //Scanner
            //

            ChannelFactory<UnifiedPOS.Scanner.V1_4.Scanner> scannerFactory 
                = new ChannelFactory<UnifiedPOS.Scanner.V1_4.Scanner>("ScannerSimulator");

            scannerChannel = scannerFactory.CreateChannel();

            Uri consumerUri = consumerHost.BaseAddresses[0];
            scannerChannel.OpenSession(consumerID, consumerUri.AbsoluteUri);

            //Timer
            int sessionTimeout = scannerChannel.GetProviderSessionTimeout(consumerID);
            // The timer fires at once (due time 0) and then every half session timeout, treating
            // the timeout as seconds. For example, a 60 s timeout gives 60 * 1000 / 2 = 30000 ms,
            // so KeepAlive renews the session well before it expires.
            Timer keepAliveTimer = new Timer(KeepAliveTimer_TimerCallback, 
                scannerChannel, 0, sessionTimeout * 1000 / 2);

            Console.WriteLine("Press ENTER to OpenDevice, Claim, Enable, DataEventEnable.");
            Console.ReadLine();

            scannerChannel.OpenDevice(consumerID);
            // The claim waits up to 1000, in the provider's claim-timeout units.
            scannerChannel.Claim(consumerID, 1000);
            scannerChannel.SetDeviceEnabled(consumerID, true);
            scannerChannel.SetDataEventEnabled(consumerID, true);
            string claimedConsumerID = scannerChannel.GetEncryptedClaimedConsumerID();

            Console.WriteLine("Press ENTER to Disable, Release, Close");
            Console.ReadLine();

            scannerChannel.CloseDevice(consumerID);


            Console.WriteLine("Press ENTER to OpenDevice, Claim, Enable, DataEventEnable.");
            Console.ReadLine();

            scannerChannel.OpenDevice(consumerID);
            scannerChannel.Claim(consumerID, 1000);
            scannerChannel.SetDeviceEnabled(consumerID, true);
            scannerChannel.SetDataEventEnabled(consumerID, true);

            scannerChannel.SetEventRequestProperties(consumerID,
                new PropertyNameList() { "ScanData", "ScanDataLabel" });

            Console.WriteLine("Press ENTER to Disable, Release, Close");
            Console.ReadLine();

            scannerChannel.CloseDevice(consumerID);

            // Further keep-alive calls stop before CloseSession ends the session they refresh.
            keepAliveTimer.Dispose();
            scannerChannel.CloseSession(consumerID);

            consumerHost.Close();
        }

        /// <summary>
        /// Runs on a thread-pool thread. A TimeoutException only logs a message, so the timer keeps
        /// trying on later ticks.
        /// </summary>
        void KeepAliveTimer_TimerCallback(object o)
        {
            UnifiedPOS.Scanner.V1_4.Scanner scanner = o as UnifiedPOS.Scanner.V1_4.Scanner;

            try
            {
                scanner.KeepAlive(consumerID);
            }
            catch (TimeoutException)
            {
                Console.WriteLine("WS-POS KeepAlive Timeout happend.");
            }
        }

        /// <summary>
        /// Reached through ScannerEventService.DataEvent. Under UnifiedPOS, delivering a data event
        /// clears DataEventEnabled, so it is set again here to receive the next scan.
        /// </summary>
        void ScannerEvents_OnDataEvent(string ConsumerID, string Source, int EventID,
            DateTime TimeStamp, int Status)
        {
            byte[] scanData = scannerChannel.GetScanData(ConsumerID);
            // Encoding.ASCII turns any byte above 127 into '?'.
            Console.WriteLine("ScanData = {0}", Encoding.ASCII.GetString(scanData));

            scannerChannel.SetDataEventEnabled(ConsumerID, true);
        }
    }

    //The service behavior is controlled by the ScannerEventService class through the ServiceBehavior attribute.
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ScannerEvents/",
        InstanceContextMode = InstanceContextMode.Single)]
    public class ScannerEventService : UnifiedPOS.ScannerEvents.V1_4.ScannerEvent
    {
        public delegate void DataEventHandler(string ConsumerID, string Source, int EventID,
            DateTime TimeStamp, int Status);

        /// <summary>
        /// Static because ServiceHost creates the service instance itself, so the handler cannot be
        /// passed to a constructor.
        /// </summary>
        static DataEventHandler dataEventHandler;

        public static void SetDataEventHandler(DataEventHandler handler)
        {
            dataEventHandler = handler;
        }

        #region Event

        public void DataEvent(string ConsumerID, string Source, int EventID,
            DateTime TimeStamp, int Status)
        {
            Console.WriteLine("{0}, {1}, BiDirectional:DataEvent, {2}", EventID, TimeStamp, Status);

            // A DataEvent that arrives with no handler registered is only logged.
            if (dataEventHandler != null)
                dataEventHandler(ConsumerID, Source, EventID, TimeStamp, Status);
        }

        public DirectIOData DirectIOEvent(string ConsumerID, string Source, int EventID,
            DateTime TimeStamp, int EventNumber, int Data, object Obj)
        {
            Console.WriteLine("{0}, {1}, DirectIOEvent, {2}, {3}, {4}",
                EventID, TimeStamp, EventNumber, Data, Obj);
            // Answers with an empty DirectIOData, whatever the request was.
            return new DirectIOData();
        }

        public ErrorResponse ErrorEvent(string ConsumerID, string Source, int EventID,
            DateTime TimeStamp, ErrorCode ErrorCode, int ErrorCodeExtended,
            ErrorLocus ErrorLocus, ErrorResponse ErrorResponse)
        {
            Console.WriteLine("{0}, {1}, ErrorEvent, {2}, {3}, {4}, {5}",
                EventID, TimeStamp, ErrorCode, ErrorCodeExtended, ErrorLocus, ErrorResponse);

            // Always asks the provider to clear the error, whatever response it proposed.
            return ErrorResponse.Clear;
        }

        public void StatusUpdateEvent(string ConsumerID, string Source, int EventID,
            DateTime TimeStamp, int Status)
        {
            // Statuses 2101 to 2199 are firmware progress offsets from this base. For example,
            // 2150 prints "UpdateFirmwareProgress + 50". Both 2100 itself and 2200 go to a direct
            // table lookup.
            int baseUpdateFirmwareProgress = 2100;
            Console.WriteLine("{0}, {1}, StatusUpdateEvent, {2}", EventID, TimeStamp,
                Status <= baseUpdateFirmwareProgress || Status >= baseUpdateFirmwareProgress + 100 ?
                    StatusConvertToString[Status] :
                    StatusConvertToString[baseUpdateFirmwareProgress] + " + "
                    + (Status - baseUpdateFirmwareProgress));
        }

        public DataContainedEventData DataContainedEvent(string ConsumerID, string Source, int EventID, DateTime TimeStamp, int Status, ParameterList Parameters)
        {
            Console.WriteLine("{0}, {1}, BiDirectional:DataContainedEvent, {2}", EventID, TimeStamp, Status);

            // Echoes the event's ID and asks the provider to clear the input properties and turn
            // data events back on, doing in the reply what ScannerTest does for DataEvent with a
            // separate call.
            DataContainedEventData returnValues = new DataContainedEventData();
            returnValues.EventID = EventID;
            returnValues.CallClearInputProperties = true;
            returnValues.SetDataEventEnabled = true;

            return returnValues;
        }

        #endregion

        /// <summary>
        /// Keys 2001 to 2004 are power states, 2100 is the progress base, and 2200 to 2205 are
        /// firmware update results. StatusUpdateEvent only looks up keys from this table.
        /// </summary>
        Dictionary<int, string> StatusConvertToString = new Dictionary<int, string>()
        {
            {2002, "PowerOff"},
            {2003, "PowerOffline"},
            {2004, "PowerOffOffline"},
            {2001, "PowerOnline"},
            {2200, "UpdateFirmwareComplete"},
            {2205, "UpdateFirmwareCompleteDeviceNotRestored"},
            {2203, "UpdateFirmwareFailedDeviceNeedsFirmware"},
            {2201, "UpdateFirmwareFailedDeviceOk"},
            {2204, "UpdateFirmwareFailedDeviceUnknown"},
            {2202, "UpdateFirmwareFailedDeviceUnrecoverable"},
            {2100, "UpdateFirmwareProgress"},
        };
    }
}
