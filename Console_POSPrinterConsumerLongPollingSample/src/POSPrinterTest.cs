using System;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using UnifiedPOS.POSPrinter.V1_4;

namespace Console_POSPrinterConsumerLongPollingSample
{
    internal class POSPrinterTest
    {
        public void Test()
        {
            // The endpoint named POSPrinterPort comes from WCF configuration, and this one proxy
            // is shared by the main thread, the keep-alive timer and the polling thread.
            ChannelFactory<POSPrinter> channelFactoryPOSPrinter = new ChannelFactory<POSPrinter>("POSPrinterPort");
            POSPrinter posPrinter = channelFactoryPOSPrinter.CreateChannel();

            // The session is opened first because every later call, including the timeout query,
            // is made under this consumer ID.
            posPrinter.OpenSession(this.consumerID, null);
            int sessionTimeout = posPrinter.GetProviderSessionTimeout(this.consumerID);

            // Due time 0 sends a KeepAlive at once; the period treats the timeout as seconds and
            // halves it, so a 60-second timeout gives a KeepAlive every 30000 ms.
            Timer KeepAliveTimer = new Timer
                (new TimerCallback(KeepAliveTimer_TimerCallback), posPrinter, 0, sessionTimeout * 1000 / 2);

            // Polling starts before the device is opened so that events from the first device call
            // are answered; as a background thread it does not keep the process alive.
            Thread threadPOSPrinterEventHandling = new Thread(POSPrinterEvent_LongPolling);
            threadPOSPrinterEventHandling.IsBackground = true;
            threadPOSPrinterEventHandling.Start(posPrinter);

            Console.WriteLine("Press ENTER to OpenDevice, Claim, Enable.");
            Console.ReadLine();

            posPrinter.OpenDevice(this.consumerID);
            posPrinter.Claim(this.consumerID, 1000);
            posPrinter.SetDeviceEnabled(this.consumerID, true);
            // With async mode on, PrintNormal returns once the job is queued, and each completion
            // arrives later as an OutputCompleteEvent on the polling thread.
            posPrinter.SetAsyncMode(this.consumerID, true);

            Console.WriteLine("Press ENTER to PrintNormal");
            Console.ReadLine();

            for (int i = 0; i < 5; i++)
            {
                // Each line ends with its number, so the five printed lines can be told apart.
                posPrinter.PrintNormal
                    (this.consumerID, PrinterStation.Receipt, ConvertStringToARTSBinary(string.Format("12あ{0}\r\n", i)));
            }

            Console.WriteLine("Press ENTER to Disable, Release, Close");
            Console.ReadLine();
            
            // Teardown closes the device, then stops polling and keep-alive, and closes the
            // session last, because both background tasks call the service under this session.
            posPrinter.CloseDevice(this.consumerID);

            threadPOSPrinterEventHandling.Abort();
            KeepAliveTimer.Dispose();

            posPrinter.CloseSession(this.consumerID);

        }

        protected virtual string ConvertStringToARTSBinary(string str)
        {
            StringBuilder enc = new StringBuilder();
            foreach (var character in str)
            {
                enc.AppendFormat(@"\u{0,0:x4}", (UInt16)character);
            }
            return enc.ToString();
        }

        protected virtual string ConvertARTSBinaryToString(string bin)
        {
            string[] binTokens = bin.Split(new string[] { @"\u" }, StringSplitOptions.None);
            if (binTokens.Length < 2)
            {
                throw new ArgumentException("Bad ARTSBinary format.");
            }
            if (binTokens[0] != string.Empty)
            {
                throw new ArgumentException(@"Bad ARTSBinary format. ARTSBinary must be begun \u");
            }
            
            StringBuilder decoded = new StringBuilder();
            for (int i = 1; i < binTokens.Length; ++i)
            {
                var token = binTokens[i];
                if (token.Length != 4)
                {
                    throw new ArgumentException("Bad ARTSBinary format.");
                }

                if (!ValidateARTSBinaryToken(token))
                {
                    throw new ArgumentException("Bad ARTSBinary format.");
                }
                int charCode = Convert.ToInt32(token, 16);
                decoded.Append((char)charCode);
            }

            return decoded.ToString();
        }

        /// <summary>
        /// Accepts only 0-9 and a-f, which matches the encoder's lowercase output; uppercase hex
        /// digits make the token invalid.
        /// </summary>
        private bool ValidateARTSBinaryToken(string token)
        {
            foreach (var character in token)
            {
                switch (character)
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case 'a':
                    case 'b':
                    case 'c':
                    case 'd':
                    case 'e':
                    case 'f':
                        break;
                    default:
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A timeout is only logged, so the next tick simply tries again; other exceptions are not
        /// caught here.
        /// </summary>
        private void KeepAliveTimer_TimerCallback(object o)
        {
            POSPrinter posClient = o as POSPrinter;
            try
            {
                posClient.KeepAlive(this.consumerID);
            }
            catch (TimeoutException)
            {
                Console.WriteLine("WS-POS KeepAlive Timeout happend.");
            }
        }

        private void POSPrinterEvent_LongPolling(object o)
        {
            POSPrinter posClient = o as POSPrinter;

            while (true)
            {
                try
                {
                    // This call waits on the service for an event. A null result means none
                    // arrived, and polling resumes.
                    POSPrinterEvent deviceEvent = posClient.PollForUPOSEvent(this.consumerID);

                    if (deviceEvent == null)
                    {
                        continue;
                    }

                    POSPrinterEventResponse response = EventHandling(deviceEvent);
                    // The reply is retried after each timeout until it is delivered. A NoExist
                    // fault gives up on this event and returns to polling, and any other fault is
                    // rethrown out of the thread method.
                    while (true)
                    {
                        try
                        {
                            posClient.SetEventResponse(this.consumerID, response);
                            break;
                        }
                        catch (TimeoutException)
                        {
                            continue;
                        }
                        catch (FaultException<UposException> e)
                        {
                            Console.WriteLine("FaultException<UposException>" + e.ToString());
                            if (e.Detail.ErrorCode == ErrorCode.NoExist)
                            {
                                // The Application may go to shutdown process,
                                // ProviderService session may be invalidated on WS-POS Service side.

                                // If you continue to send a request in this state, 
                                // you may get Fault again.

                                break;
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
                catch (TimeoutException)
                {
                    // A poll that times out with no event is expected, so it is logged and polling
                    // restarts.
                    Console.WriteLine("EventPolling TimeoutException");
                    continue;
                }
            }
        }

        /// <summary>
        /// Only the first non-null event kind is answered, checked in the order DirectIO, Error,
        /// OutputComplete, StatusUpdate. Each response echoes the event's EventID, and if no kind
        /// is set, an empty response is returned.
        /// </summary>
        private POSPrinterEventResponse EventHandling(POSPrinterEvent deviceEvent)
        {
            POSPrinterEventResponse response = new POSPrinterEventResponse();

            if (deviceEvent.DirectIOEvent != null)
            {
                DirectIOEvent eve = deviceEvent.DirectIOEvent;
                Console.WriteLine(string.Format("DirectIOEvent: EventNumber={0}, Data={1}, Obj={2}",
                    eve.EventNumber, eve.Data, eve.Obj));
                response.DirectIOEventResponse = new DirectIOEventResponse();
                response.DirectIOEventResponse.EventID = eve.EventID;
            }
            else if (deviceEvent.ErrorEvent != null)
            {
                ErrorEvent eve = deviceEvent.ErrorEvent;
                Console.WriteLine("ErrorEvent: ErrorCode={0}, ErrorCodeExtended={1}", eve.ErrorCode, eve.ErrorCodeExtended);
                response.ErrorEventResponse = new ErrorEventResponse();
                response.ErrorEventResponse.EventID = eve.EventID;
                response.ErrorEventResponse.ErrorResponse = ErrorResponse.Clear;
            }
            else if (deviceEvent.OutputCompleteEvent != null)
            {
                OutputCompleteEvent eve = deviceEvent.OutputCompleteEvent;
                Console.WriteLine(string.Format("OutputCompleteEvent: OutputID={0}, TimeStamp={1}", eve.OutputID, eve.TimeStamp));
                response.OutputCompleteEventResponse = new OutputCompleteEventResponse();
                response.OutputCompleteEventResponse.EventID = eve.EventID;
            }
            else if (deviceEvent.StatusUpdateEvent != null)
            {
                StatusUpdateEvent eve = deviceEvent.StatusUpdateEvent;
                Console.WriteLine(string.Format("StatusUpdateEvent: Status={0}", eve.Status));
                response.StatusUpdateEventResponse = new StatusUpdateEventResponse();
                response.StatusUpdateEventResponse.EventID = eve.EventID;
            }

            return response;
        }

        /// <summary>
        /// Generated once per instance, so every request from this object belongs to one session.
        /// </summary>
        private string consumerID = Guid.NewGuid().ToString();
    }
}
