// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated magnetic stripe reader. Each
// line appended to devices/Msr.in while the device is enabled is one card swipe: its tracks
// separated by '|' (track 1|track 2|track 3|track 4), each with or without its sentinels, e.g.
// "%B4111111111111111^DOE/JOHN A.MR^2512101123?|;4111111111111111=2512101456?". The tracks in
// TracksToRead fill the track data; with ParseDecodeData the bank card fields are parsed from
// them (ISO 7813), and a DataEvent follows. WriteTracks appends what it writes to devices/Msr.out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.PointOfService
{
    [Flags]
    public enum MsrTracks
    {
        None = 0,
        Track1 = 1,
        Track2 = 2,
        Track3 = 4,
        Track4 = 8,
    }

    public enum MsrErrorReporting
    {
        Card = 0,
        Track = 1,
    }

    public enum DeviceAuthenticationLevel
    {
        NotSupported = 0,
        Optional = 1,
        Required = 2,
    }

    public enum DeviceAuthenticationProtocol
    {
        None = 0,
        ChallengeResponse = 1,
    }

    [Flags]
    public enum EncryptionAlgorithm
    {
        None = 1,
        TripleDesDukpt = 2,
    }

    public class Msr : PosDevice
    {
        /// <summary>UnifiedPOS extended error code: no start sentinel, nothing could be read.</summary>
        private const int NoStart = 201;
        private const string BankCard = "BANK";

        private static readonly byte[] Empty = new byte[0];
        private readonly Dictionary<string, string> cardProperties = new Dictionary<string, string>();
        private bool decodeData = true;
        private bool parseDecodeData = true;
        private bool transmitSentinels;
        private MsrTracks tracksToRead = MsrTracks.Track1 | MsrTracks.Track2 | MsrTracks.Track3;
        private MsrTracks tracksToWrite = MsrTracks.None;
        private EncryptionAlgorithm dataEncryptionAlgorithm = EncryptionAlgorithm.None;

        public Msr()
        {
            ClearFields();
            ErrorReportingType = MsrErrorReporting.Card;
            WriteCardType = BankCard;
        }

        public byte[] Track1Data { get; private set; }
        public byte[] Track2Data { get; private set; }
        public byte[] Track3Data { get; private set; }
        public byte[] Track4Data { get; private set; }
        public byte[] Track1DiscretionaryData { get; private set; }
        public byte[] Track2DiscretionaryData { get; private set; }
        public string AccountNumber { get; private set; }
        public string ExpirationDate { get; private set; }
        public string Title { get; private set; }
        public string FirstName { get; private set; }
        public string MiddleInitial { get; private set; }
        public string Surname { get; private set; }
        public string Suffix { get; private set; }
        public string ServiceCode { get; private set; }
        public string CardType { get; private set; }

        public bool CapIso { get { VerifyOpen(); return true; } }
        public bool CapJisOne { get { VerifyOpen(); return false; } }
        public bool CapJisTwo { get { VerifyOpen(); return false; } }
        public bool CapTransmitSentinels { get { VerifyOpen(); return true; } }
        public bool CapTrackDataMasking { get { VerifyOpen(); return false; } }
        public MsrTracks CapWritableTracks { get { VerifyOpen(); return MsrTracks.Track1 | MsrTracks.Track2 | MsrTracks.Track3; } }
        public string CapCardAuthentication { get { VerifyOpen(); return ""; } }
        public EncryptionAlgorithm CapDataEncryption { get { VerifyOpen(); return EncryptionAlgorithm.None; } }
        public DeviceAuthenticationLevel CapDeviceAuthentication { get { VerifyOpen(); return DeviceAuthenticationLevel.NotSupported; } }
        public DeviceAuthenticationProtocol DeviceAuthenticationProtocol { get { VerifyOpen(); return DeviceAuthenticationProtocol.None; } }
        public bool DeviceAuthenticated { get { VerifyOpen(); return false; } }
        public int EncodingMaxLength { get { VerifyOpen(); return 76; } }
        public string[] CardTypeList { get { VerifyOpen(); return new[] { BankCard }; } }
        public string[] CardPropertyList { get { VerifyOpen(); return cardProperties.Keys.ToArray(); } }

        /// <summary>Without encryption, card authentication and additional security data are empty.</summary>
        public byte[] AdditionalSecurityInformation { get { VerifyOpen(); return Empty; } }
        public byte[] CardAuthenticationData { get { VerifyOpen(); return Empty; } }
        public int CardAuthenticationDataLength { get { VerifyOpen(); return 0; } }
        public byte[] Track1EncryptedData { get { VerifyOpen(); return Empty; } }
        public int Track1EncryptedDataLength { get { VerifyOpen(); return 0; } }
        public byte[] Track2EncryptedData { get { VerifyOpen(); return Empty; } }
        public int Track2EncryptedDataLength { get { VerifyOpen(); return 0; } }
        public byte[] Track3EncryptedData { get { VerifyOpen(); return Empty; } }
        public int Track3EncryptedDataLength { get { VerifyOpen(); return 0; } }
        public byte[] Track4EncryptedData { get { VerifyOpen(); return Empty; } }
        public int Track4EncryptedDataLength { get { VerifyOpen(); return 0; } }

        /// <summary>
        /// ErrorReportingType is only stored. A swipe with no track read gives one extended error
        /// whatever its value, while under UnifiedPOS Track reporting gives the error status of
        /// each track.
        /// </summary>
        public MsrErrorReporting ErrorReportingType { get; set; }
        public string WriteCardType { get; set; }

        public EncryptionAlgorithm DataEncryptionAlgorithm
        {
            get { VerifyOpen(); return dataEncryptionAlgorithm; }
            set
            {
                VerifyOpen();
                if ((value & ~CapDataEncryption) != 0)
                {
                    throw new PosControlException("Encryption algorithm not supported.", ErrorCode.Illegal);
                }
                dataEncryptionAlgorithm = value;
            }
        }

        /// <summary>Turning DecodeData off turns ParseDecodeData off too.</summary>
        public bool DecodeData
        {
            get { VerifyOpen(); return decodeData; }
            // DecodeData is only stored here: the track data stays ASCII characters even when it
            // is false, while under UnifiedPOS a false DecodeData gives the raw, undecoded card
            // data.
            set { VerifyOpen(); decodeData = value; parseDecodeData &= value; }
        }

        /// <summary>Turning ParseDecodeData on turns DecodeData on too.</summary>
        public bool ParseDecodeData
        {
            get { VerifyOpen(); return parseDecodeData; }
            set { VerifyOpen(); parseDecodeData = value; decodeData |= value; }
        }

        public bool TransmitSentinels
        {
            get { VerifyOpen(); return transmitSentinels; }
            set
            {
                VerifyOpen();
                if (value && !CapTransmitSentinels)
                {
                    throw new PosControlException("Sentinels can't be transmitted.", ErrorCode.Illegal);
                }
                transmitSentinels = value;
            }
        }

        public MsrTracks TracksToRead
        {
            get { VerifyOpen(); return tracksToRead; }
            set { VerifyOpen(); tracksToRead = value; }
        }

        public MsrTracks TracksToWrite
        {
            get { VerifyOpen(); return tracksToWrite; }
            set
            {
                VerifyOpen();
                if ((value & ~CapWritableTracks) != 0)
                {
                    throw new PosControlException("Track not writable.", ErrorCode.Illegal);
                }
                tracksToWrite = value;
            }
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            ClearFields();
        }

        public string RetrieveCardProperty(string name)
        {
            VerifyOpen();
            string value;
            if (!cardProperties.TryGetValue(name, out value))
            {
                throw new PosControlException("No card property " + name + ".", ErrorCode.Illegal);
            }
            return value;
        }

        public void AuthenticateDevice(byte[] response) { VerifyEnabled(); NoDeviceAuthentication(); }
        public void DeauthenticateDevice(byte[] response) { VerifyEnabled(); NoDeviceAuthentication(); }
        public byte[] RetrieveDeviceAuthenticationData() { VerifyEnabled(); NoDeviceAuthentication(); return Empty; }

        public void UpdateKey(string key, string keyName)
        {
            VerifyEnabled();
            throw new PosControlException("The reader does not encrypt.", ErrorCode.Illegal);
        }

        /// <summary>Writes the tracks in TracksToWrite: one line in devices/Msr.out.</summary>
        public void WriteTracks(byte[] track1, byte[] track2, byte[] track3, byte[] track4, int timeout)
        {
            // The timeout argument is ignored, so the line is written at once and the call never
            // times out. Under UnifiedPOS the write waits for the card and fails with a timeout
            // error when none is written in time.
            VerifyEnabled();
            byte[][] data = { track1, track2, track3, track4 };
            List<string> written = new List<string>();
            for (int track = 0; track < 4; track++)
            {
                if ((tracksToWrite & (MsrTracks)(1 << track)) == 0) continue;
                byte[] bytes = data[track] ?? Empty;
                if (bytes.Length > EncodingMaxLength)
                {
                    throw new PosControlException("Track " + (track + 1) + " data too long.", ErrorCode.Illegal);
                }
                written.Add("track " + (track + 1) + " " + Encoding.ASCII.GetString(bytes));
            }
            if (written.Count == 0)
            {
                throw new PosControlException("No track to write.", ErrorCode.Illegal);
            }
            WriteOutput("Write " + WriteCardType + " card: " + string.Join(", ", written));
        }

        protected override void OnInput(string line)
        {
            string[] fields = line.Split('|');
            string[] tracks = new string[4];
            for (int track = 0; track < 4; track++)
            {
                string field = track < fields.Length ? fields[track].Trim() : "";
                tracks[track] = (tracksToRead & (MsrTracks)(1 << track)) != 0 ? StripSentinels(field) : "";
            }
            if (tracks.All(t => t.Length == 0))
            {
                QueueInputError(ErrorCode.Extended, NoStart);
                return;
            }
            bool sentinels = transmitSentinels;
            bool parse = parseDecodeData;
            // The DataEvent status is always 0 in this stub. Under UnifiedPOS, the MSR DataEvent
            // status holds the lengths of track 1 to track 4 in its low to high bytes.
            QueueData(0, () =>
            {
                ClearFields();
                Track1Data = TrackBytes(tracks[0], "%", sentinels);
                Track2Data = TrackBytes(tracks[1], ";", sentinels);
                Track3Data = TrackBytes(tracks[2], ";", sentinels);
                Track4Data = TrackBytes(tracks[3], ";", sentinels);
                if (parse)
                {
                    ParseTracks(tracks[0], tracks[1]);
                }
            });
        }

        /// <summary>ISO 7813 bank card: track 1 format B "B" PAN ^ name ^ YYMM service discretionary, track 2 PAN = YYMM service discretionary.</summary>
        private void ParseTracks(string track1, string track2)
        {
            string[] parts = track1.StartsWith("B") ? track1.Substring(1).Split('^') : new string[0];
            if (parts.Length == 3 && parts[2].Length >= 7)
            {
                AccountNumber = parts[0];
                ParseName(parts[1]);
                ExpirationDate = parts[2].Substring(0, 4);
                ServiceCode = parts[2].Substring(4, 3);
                Track1DiscretionaryData = Encoding.ASCII.GetBytes(parts[2].Substring(7));
                CardType = BankCard;
            }
            int separator = track2.IndexOf('=');
            if (separator > 0 && track2.Length >= separator + 8)
            {
                AccountNumber = track2.Substring(0, separator);
                ExpirationDate = track2.Substring(separator + 1, 4);
                ServiceCode = track2.Substring(separator + 5, 3);
                Track2DiscretionaryData = Encoding.ASCII.GetBytes(track2.Substring(separator + 8));
                CardType = BankCard;
            }
            if (CardType == BankCard)
            {
                foreach (string property in new[] { "AccountNumber", "ExpirationDate", "ServiceCode", "Title", "FirstName", "MiddleInitial", "Surname", "Suffix" })
                {
                    cardProperties[property] = (string)GetType().GetProperty(property).GetValue(this, null);
                }
            }
        }

        /// <summary>Name field "SURNAME SUFFIX/FIRST MIDDLE.TITLE".</summary>
        private void ParseName(string name)
        {
            string[] surnameAndRest = name.Trim().Split(new[] { '/' }, 2);
            string[] surname = surnameAndRest[0].Trim().Split(new[] { ' ' }, 2);
            Surname = surname[0];
            Suffix = surname.Length > 1 ? surname[1].Trim() : "";
            if (surnameAndRest.Length < 2) return;
            string[] givenAndTitle = surnameAndRest[1].Split(new[] { '.' }, 2);
            Title = givenAndTitle.Length > 1 ? givenAndTitle[1].Trim() : "";
            string[] given = givenAndTitle[0].Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            FirstName = given.Length > 0 ? given[0] : "";
            MiddleInitial = given.Length > 1 ? given[1].Substring(0, 1) : "";
        }

        private static string StripSentinels(string track)
        {
            if (track.StartsWith("%") || track.StartsWith(";")) track = track.Substring(1);
            return track.EndsWith("?") ? track.Substring(0, track.Length - 1) : track;
        }

        private static byte[] TrackBytes(string track, string start, bool sentinels)
        {
            return Encoding.ASCII.GetBytes(sentinels && track.Length > 0 ? start + track + "?" : track);
        }

        private void NoDeviceAuthentication()
        {
            throw new PosControlException("The reader has no device authentication.", ErrorCode.Illegal);
        }

        private void ClearFields()
        {
            Track1Data = Track2Data = Track3Data = Track4Data = Track1DiscretionaryData = Track2DiscretionaryData = Empty;
            AccountNumber = ExpirationDate = Title = FirstName = MiddleInitial = Surname = Suffix = ServiceCode = CardType = "";
            cardProperties.Clear();
        }
    }
}
