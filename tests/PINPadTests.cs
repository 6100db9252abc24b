/*
 * Runs one PIN entry through the PIN pad. Enabling before Claim faults, and PIN entry faults with
 * Illegal until an account number and an EFT transaction are set. After the PIN is fed, the test
 * expects a data event and a format 0 PIN block, then acknowledges the event and ends the
 * transaction normally.
 */
using System;
using System.IO;
using System.ServiceModel;
using UnifiedPOS.PINPad.V1_4;
using Xunit;

namespace WSPOS.Tests
{
    [Collection("host")]
    public class PINPadTests
    {
        [Fact]
        public void AFedPinBecomesTheEncryptedPin()
        {
            PINPad pinPad = new ChannelFactory<PINPad>(new BasicHttpBinding(), "http://localhost:8080/WSPOS/PINPad").CreateChannel();
            string id = Guid.NewGuid().ToString();
            pinPad.OpenSession(id, null);
            pinPad.OpenDevice(id);
            FaultException<UposException> fault = Assert.Throws<FaultException<UposException>>(() => pinPad.SetDeviceEnabled(id, true));
            Assert.Equal(ErrorCode.NotClaimed, fault.Detail.ErrorCode);
            pinPad.Claim(id, 1000);
            pinPad.SetDeviceEnabled(id, true);
            // No account number or transaction is set yet, which the test expects to make PIN
            // entry illegal.
            fault = Assert.Throws<FaultException<UposException>>(() => pinPad.EnablePINEntry(id));
            Assert.Equal(ErrorCode.Illegal, fault.Detail.ErrorCode);

            // Format 0 uses the 12 digits left of the check digit: 4000001234567899 drops its
            // final 9 and keeps the rightmost 12, 000123456789.
            pinPad.SetAccountNumber(id, "4000001234567899");
            pinPad.BeginEFTTransaction(id, "DUKPT", 1);
            pinPad.SetDataEventEnabled(id, true);
            pinPad.EnablePINEntry(id);
            Assert.True(pinPad.GetPINEntryEnabled(id));
            // Fed only after PIN entry and data events are enabled.
            File.AppendAllText(HostFixture.DevicePath("PinPad.in"), "1234\n");

            PINPadEvent polled = pinPad.PollForUPOSEvent(id);
            Assert.NotNull(polled.DataEvent);
            Assert.Equal(1, polled.DataEvent.Status);
            // ISO 9564 format 0: 041234FFFFFFFFFF xor 0000000123456789.
            Assert.Equal("041234FEDCBA9876", pinPad.GetEncryptedPIN(id));
            pinPad.SetEventResponse(id, new PINPadEventResponse { DataEventResponse = new DataEventResponse { EventID = polled.DataEvent.EventID } });
            pinPad.EndEFTTransaction(id, EFTTransactionCompletion.Normal);

            pinPad.CloseDevice(id);
            pinPad.CloseSession(id);
        }
    }
}
