// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated voice recognition device,
// serving the UnifiedPOS 1.16 members through OpenPOS.Extension.IVoiceRecognition116. While it
// hears (StartHearingFree/Sentence/Word/YesNo), a line appended to devices/VoiceRecognition.in is
// the speech heard: it is recognized against the words, patterns or yes/no asked for, sets the
// hearing data properties and raises a DataEvent, or an ErrorEvent when nothing matches.
using System;
using System.Linq;
using OpenPOS.Extension;

namespace Microsoft.PointOfService
{
    public class VoiceRecognition : PosDevice, IVoiceRecognition116
    {
        /// <summary>StatusUpdateEvent value: hearing was stopped by StopHearing.</summary>
        public const int StatusStopHearing = 1;

        private readonly object hearingLock = new object();
        private HearingStatus hearingStatus = HearingStatus.None;
        private string[] words = new string[0];
        private string[] patterns = new string[0];

        public VoiceRecognition()
        {
            ClearFields();
        }

        /// <summary>
        /// CapLanguage and LanguageList are fixed values in this stub, always true and en-US plus
        /// ja-JP, whereas UnifiedPOS leaves both to what the device supports.
        /// </summary>
        public bool CapLanguage { get { VerifyOpen(); return true; } }
        public string LanguageList { get { VerifyOpen(); return "en-US,ja-JP"; } }
        public HearingStatus HearingStatus { get { VerifyOpen(); lock (hearingLock) { return hearingStatus; } } }
        public string HearingDataPattern { get; private set; }
        public string HearingDataWord { get; private set; }
        public string HearingDataWordList { get; private set; }
        public HearingResult HearingResult { get; private set; }

        public void ClearInputProperties()
        {
            VerifyOpen();
            ClearFields();
        }

        public void StartHearingFree(string language)
        {
            StartHearing(HearingStatus.Free, language, "", "");
        }

        public void StartHearingSentence(string language, string wordList, string patternList)
        {
            StartHearing(HearingStatus.Sentence, language, wordList, patternList);
        }

        public void StartHearingWord(string language, string wordList)
        {
            StartHearing(HearingStatus.Word, language, wordList, "");
        }

        public void StartHearingYesNo(string language)
        {
            StartHearing(HearingStatus.YesNo, language, "", "");
        }

        public void StopHearing()
        {
            VerifyEnabled();
            lock (hearingLock)
            {
                if (hearingStatus == HearingStatus.None) return;
                hearingStatus = HearingStatus.None;
            }
            QueueStatusUpdate(StatusStopHearing);
        }

        private void StartHearing(HearingStatus status, string language, string wordList, string patternList)
        {
            VerifyEnabled();
            string[] wordArray = Split(wordList);
            string[] patternArray = Split(patternList);
            if (!string.IsNullOrEmpty(language) && !Split(LanguageList).Contains(language, StringComparer.OrdinalIgnoreCase))
            {
                throw new PosControlException("Language not supported: " + language, ErrorCode.Illegal);
            }
            if ((status == HearingStatus.Word && wordArray.Length == 0) || (status == HearingStatus.Sentence && patternArray.Length == 0))
            {
                throw new PosControlException("Nothing to hear for.", ErrorCode.Illegal);
            }
            lock (hearingLock)
            {
                if (hearingStatus != HearingStatus.None)
                {
                    throw new PosControlException("Already hearing.", ErrorCode.Busy);
                }
                hearingStatus = status;
                words = wordArray;
                patterns = patternArray;
            }
        }

        /// <summary>
        /// This stub does no speech recognition: after runs of spaces and tabs are collapsed, the
        /// whole line must equal a listed word, a listed pattern, yes or no (ignoring case) to
        /// count as heard; anything else is an error event.
        /// </summary>
        protected override void OnInput(string line)
        {
            string speech = string.Join(" ", line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            string[] spoken = speech.Split(' ');
            HearingStatus status;
            string[] hearWords, hearPatterns;
            lock (hearingLock)
            {
                status = hearingStatus;
                hearWords = words;
                hearPatterns = patterns;
                if (status == HearingStatus.None) return;
                hearingStatus = HearingStatus.None;
            }
            HearingResult result = HearingResult.None;
            string word = "", wordList = "", pattern = "";
            switch (status)
            {
                case HearingStatus.Free:
                    result = HearingResult.Free;
                    word = speech;
                    wordList = string.Join(",", spoken);
                    break;
                case HearingStatus.Word:
                    word = hearWords.FirstOrDefault(w => string.Equals(w, speech, StringComparison.OrdinalIgnoreCase)) ?? "";
                    result = word.Length > 0 ? HearingResult.Word : HearingResult.None;
                    break;
                case HearingStatus.Sentence:
                    pattern = hearPatterns.FirstOrDefault(p => string.Equals(p, speech, StringComparison.OrdinalIgnoreCase)) ?? "";
                    wordList = string.Join(",", spoken.Where(s => hearWords.Contains(s, StringComparer.OrdinalIgnoreCase)));
                    result = pattern.Length > 0 ? HearingResult.Sentence : HearingResult.None;
                    break;
                case HearingStatus.YesNo:
                    result = string.Equals(speech, "yes", StringComparison.OrdinalIgnoreCase) ? HearingResult.Yes
                        : string.Equals(speech, "no", StringComparison.OrdinalIgnoreCase) ? HearingResult.No
                        : HearingResult.None;
                    word = result == HearingResult.None ? "" : speech;
                    break;
            }
            if (result == HearingResult.None)
            {
                QueueInputError(ErrorCode.Failure, 0);
                return;
            }
            QueueData(0, () =>
            {
                HearingResult = result;
                HearingDataWord = word;
                HearingDataWordList = wordList;
                HearingDataPattern = pattern;
            });
        }

        private static string[] Split(string list)
        {
            return (list ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }

        private void ClearFields()
        {
            HearingDataPattern = HearingDataWord = HearingDataWordList = "";
            HearingResult = HearingResult.None;
        }
    }
}
