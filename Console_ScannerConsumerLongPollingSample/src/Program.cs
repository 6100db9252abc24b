/*
 * Runs a console client for a scanner service over a WCF channel built from the "ScannerSimulator"
 * endpoint configuration. Main runs ScannerTest.Test, which opens a session under a random
 * consumer ID and starts a keep-alive timer and a background long-polling thread. It then waits
 * for ENTER twice: the first press opens, claims and enables the device and its data events, and
 * the second closes the device, stops polling and keep-alive, and closes the session. The polling
 * thread passes each event to EventHandling, which builds a response echoing the event's EventID,
 * and then sends that response back. The channel and consumer ID are shared by the main thread,
 * the timer callback and the polling thread.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Text;

namespace Console_ScannerConsumerLongPollingSample
{
    class Program
    {
        /// <summary>
        /// Any exception from Test is printed, and the console then waits for ENTER so the message
        /// stays on screen.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                ScannerTest scannerTest = new ScannerTest();
                scannerTest.Test();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Console.ReadLine();
            }
        }
    }

    /// <summary>
    /// LongPolling型のサンプル動作プログラムです。
    ///  WS-POSの仕様および操作に関しては、WS-POS_vX.Xと表示されたpdf参照。
    /// </summary>
    class ScannerTest
    {
        /// <summary>
        /// A new GUID is made for each ScannerTest, and every service call passes it so the
        /// provider can match the call to this session.
        /// </summary>
        private string consumerID = System.Guid.NewGuid().ToString();
        /// <summary>
        /// Set in Test and also handed to the timer and the polling thread as their state argument,
        /// so all three use the same channel.
        /// </summary>
        private UnifiedPOS.Scanner.V1_4.Scanner scannerChannel;

        public void Test()
        {
            //接続チャンネルの設定
            ChannelFactory<UnifiedPOS.Scanner.V1_4.Scanner> factory = new ChannelFactory<UnifiedPOS.Scanner.V1_4.Scanner>("ScannerSimulator");
            this.scannerChannel = factory.CreateChannel();
            // The session is opened before any other call, so every later call made with
            // consumerID refers to it.
            this.scannerChannel.OpenSession(consumerID, null);

            // The value is multiplied by 1000 for the timer's millisecond period and then halved.
            // For example, 60 gives 60 * 1000 / 2 = 30000 ms, so KeepAlive is sent twice in each
            // timeout window, the first time at once because the due time is 0.
            int ProviderSessionTimeout = this.scannerChannel.GetProviderSessionTimeout(consumerID);

            // KeepAliveを送信する
            System.Threading.Timer KeepAliveTimer = new Timer(this.KeepAliveTimer_TimerCallback, this.scannerChannel, 0, ProviderSessionTimeout * 1000 / 2);

            //イベントの確認のためのLongPolling開始
            Thread thread_LongPolling = new Thread(ScannerEvent_LongPolling); 
            // As a background thread, the poller does not keep the process alive once Main
            // returns.
            thread_LongPolling.IsBackground = true;
            // The channel is passed as the thread's start argument and read back in
            // ScannerEvent_LongPolling.
            thread_LongPolling.Start(this.scannerChannel);

            // 操作準備完了
            Console.WriteLine("Press ENTER to OpenDevice, Claim, Enable, DataEventEnable.");
            // Polling and keep-alive are already running while the program waits here, before the
            // device is opened.
            Console.ReadLine();

            // 制御操作前準備
            // ドキュメント① スキャナの制御開始(「１．セッションの確立」～「６．必要なイベントの有効化」まで）
            this.scannerChannel.OpenDevice(consumerID);
            this.scannerChannel.Claim(consumerID, 1000);
            this.scannerChannel.SetDeviceEnabled(consumerID, true);
            this.scannerChannel.SetDataEventEnabled(consumerID, true);

            //イベントリクエストプロパティの指定-Dataイベント時にScanDataプロパティを取得しておく
            //ScanDataのバイトデータ取得のため
            this.scannerChannel.SetEventRequestProperties(consumerID,
                new UnifiedPOS.Scanner.V1_4.PropertyNameList() { "ScanData" });

            // 終了操作
            //　操作終了待ち
            Console.WriteLine("Press ENTER to Disable, Release, Close");
            // Events are polled and handled on the other thread while this waits.
            Console.ReadLine();

            // 制御操作終了
            //ドキュメント③　スキャナの操作終了（「１１．デバイスのクローズからセッションのクローズ」）
            this.scannerChannel.CloseDevice(consumerID);

            //スキャナのスレッド削除
            thread_LongPolling.Abort();

            // Stops further keep-alive calls before the session is closed on the next line.
            KeepAliveTimer.Dispose();

            this.scannerChannel.CloseSession(consumerID);
        }


        //KeepAlive for sticky       
        private void KeepAliveTimer_TimerCallback(object o)
        {
            // The state object is the channel passed to the Timer. Only a TimeoutException is
            // caught and reported, and the timer fires again at the next period.
            var scannerChannel = o as UnifiedPOS.Scanner.V1_4.Scanner;
            try
            {
                scannerChannel.KeepAlive(consumerID);
            }
            catch (System.TimeoutException)
            {
                Console.WriteLine("WS-POS KeepAlive Timeout happend.");
            }
        }


        #region プロバイダから来るイベントのハンドリング

        /// <summary>
        /// プロバイダから降りてくるイベントを Polling する
        /// なければタイムアウトする。
        /// </summary>
        private void ScannerEvent_LongPolling(object o)
        {
            // This loop has no exit condition and runs until Test aborts the thread.
            var scannerChannel = o as UnifiedPOS.Scanner.V1_4.Scanner;

            while (true)
            {
                try
                {
                    // Scannerイベントがなければタイムアウトする
                    UnifiedPOS.Scanner.V1_4.ScannerEvent deviceEvent = scannerChannel.PollForUPOSEvent(consumerID);

                    // A null event means nothing arrived, so polling starts again at once.
                    if (deviceEvent == null)
                        continue;

                    // The response is built first, and any calls EventHandling makes on the
                    // channel run before the response is sent.
                    UnifiedPOS.Scanner.V1_4.ScannerEventResponse deviceEventResponse = this.EventHandling(scannerChannel, deviceEvent);

                    // The same response is resent after each timeout until the provider accepts
                    // it.
                    while (true)
                    {
                        try
                        {
                            scannerChannel.SetEventResponse(consumerID, deviceEventResponse);
                            break;
                        }
                        catch (System.TimeoutException)
                        {

                        }
                        catch (FaultException<UnifiedPOS.Scanner.V1_4.UposException> pe)
                        {
                            Console.WriteLine("FaultException<UposException>" + pe.ToString());
                            // NoExist ends the retry loop without rethrowing; any other
                            // UposException fault is rethrown, which leaves this loop and ends the
                            // polling thread because only TimeoutException is caught outside.
                            if (pe.Detail.ErrorCode == UnifiedPOS.Scanner.V1_4.ErrorCode.NoExist)
                                break;
                            throw;
                        }
                    }
                }
                catch (System.TimeoutException)
                {
                    // Covers timeouts from polling and from EventHandling's calls. The message is
                    // printed and the outer loop polls again.
                    Console.WriteLine("EventPolling TimeoutException");
                }
            }
        }

        //イベント内容で分岐し、それに沿った処理と、次のイベント発生に必要な制御、そしてイベントレスポンスの組み立てを行う
        private UnifiedPOS.Scanner.V1_4.ScannerEventResponse EventHandling(
            UnifiedPOS.Scanner.V1_4.Scanner scannerChannel, UnifiedPOS.Scanner.V1_4.ScannerEvent deviceEvent)
        {

            // Only one sub-response is filled in, for the first non-null event kind in this order:
            // DirectIO, Data, DataContained, Error, StatusUpdate. If none is set, the response
            // goes back with no sub-response.
            var eventResponse = new UnifiedPOS.Scanner.V1_4.ScannerEventResponse();

            //DirectIOEvent
            if (deviceEvent.DirectIOEvent != null)
            {
                UnifiedPOS.Scanner.V1_4.DirectIOEvent ev = deviceEvent.DirectIOEvent;
                System.Console.WriteLine("DirectIOEvent: EventNumber={0}, Data={1}, Obj={2}",
                    ev.EventNumber, ev.Data, ev.Obj);
                eventResponse.DirectIOEventResponse = new UnifiedPOS.Scanner.V1_4.DirectIOEventResponse();

                //必須 : レスポンスオブジェクトにEventIDをセットする
                eventResponse.DirectIOEventResponse.EventID = ev.EventID;
            }

            //Dataイベント
            else if (deviceEvent.DataEvent != null)
            {
                UnifiedPOS.Scanner.V1_4.DataEvent ev = deviceEvent.DataEvent;

                System.Console.WriteLine("{0}, {1}, Polling:DataEvent, {2}",
                    ev.EventID, ev.TimeStamp, ev.Status);

                // For a plain DataEvent the scan data is fetched with a separate call. ASCII
                // decoding turns bytes above 127 into '?'.
                byte[] scanData = scannerChannel.GetScanData(consumerID);
                string scanDataString = Encoding.ASCII.GetString(scanData);
                System.Console.WriteLine("ScanData = {0}", scanDataString);

                // データ取得終了の制御メソッド呼び出し
                scannerChannel.SetDataEventEnabled(consumerID, true);

                // Data events are re-enabled by the SetDataEventEnabled call just above, not by a
                // flag in this response.
                eventResponse.DataEventResponse = new UnifiedPOS.Scanner.V1_4.DataEventResponse();

                //必須 : レスポンスオブジェクトにEventIDをセットする
                eventResponse.DataEventResponse.EventID = ev.EventID;
            }

            //DataContainedEvent
            else if (deviceEvent.DataContainedEvent != null)
            {
                UnifiedPOS.Scanner.V1_4.DataContainedEvent ev = deviceEvent.DataContainedEvent;

                System.Console.WriteLine("{0}, {1}, Polling:DataContainedEvent, {2}",
                    ev.EventID, ev.TimeStamp, ev.Status);

                // ScanData arrives inside the event's Parameters because Test asked for it through
                // SetEventRequestProperties, so no extra call is needed.
                byte[] scanData = (byte[])deviceEvent.DataContainedEvent.Parameters["ScanData"];
                string scanDataString = Encoding.ASCII.GetString(scanData);
                System.Console.WriteLine("ScanData = {0}", scanDataString);

                eventResponse.DataContainedEventResponse = new UnifiedPOS.Scanner.V1_4.DataContainedEventResponse();

                //必須 : レスポンスオブジェクトにEventIDをセットする
                eventResponse.DataContainedEventResponse.EventID = ev.EventID;

                // データ取得終了の制御をレスポンスのフラグで
                eventResponse.DataContainedEventResponse.SetDataEventEnabled = true;
            }

            //ErrorEvent
            else if (deviceEvent.ErrorEvent != null)
            {
                UnifiedPOS.Scanner.V1_4.ErrorEvent ev = deviceEvent.ErrorEvent;
                System.Console.WriteLine("ErrorEvent: ErrorCode={0}, ErrorCodeExtended={1}",
                    ev.ErrorCode, ev.ErrorCodeExtended);

                eventResponse.ErrorEventResponse = new UnifiedPOS.Scanner.V1_4.ErrorEventResponse();

                //必須 : レスポンスオブジェクトにEventIDをセットする
                eventResponse.ErrorEventResponse.EventID = ev.EventID;

                // Every ErrorEvent gets the same ErrorResponse, Clear (the enum value 0).
                eventResponse.ErrorEventResponse.ErrorResponse = UnifiedPOS.Scanner.V1_4.ErrorResponse.Clear;
            }

            //StatusUpdateEvent
            else if (deviceEvent.StatusUpdateEvent != null)
            {
                // Only the status is printed. No further device call is made for this event.
                System.Console.WriteLine(string.Format("StatusUpdateEvent: Status={0}",
                    deviceEvent.StatusUpdateEvent.Status));

                eventResponse.StatusUpdateEventResponse = new UnifiedPOS.Scanner.V1_4.StatusUpdateEventResponse();

                //必須 : レスポンスオブジェクトにEventIDをセットする
                eventResponse.StatusUpdateEventResponse.EventID = deviceEvent.StatusUpdateEvent.EventID;
            }
            // The caller sends this object back with SetEventResponse.
            return eventResponse;
        }

        #endregion
    }
}
