// Stand-in for OpenPOS.Extension, outside code that adds UnifiedPOS 1.16 members to POS for .NET
// devices: the VoiceRecognition members that TorteRo.VoiceRecognition calls. POS for .NET has no voice
// recognition class; a device that implements IVoiceRecognition116 serves them.
namespace OpenPOS.Extension
{
    public enum HearingStatus
    {
        None = 0,
        Free = 1,
        Sentence = 2,
        Word = 3,
        YesNo = 4,
    }

    public enum HearingResult
    {
        None = 0,
        Free = 1,
        Sentence = 2,
        Word = 3,
        Yes = 4,
        No = 5,
    }

    public interface IVoiceRecognition116
    {
        bool CapLanguage { get; }
        string HearingDataPattern { get; }
        string HearingDataWord { get; }
        string HearingDataWordList { get; }
        HearingResult HearingResult { get; }
        HearingStatus HearingStatus { get; }
        string LanguageList { get; }
        void ClearInputProperties();
        void StartHearingFree(string language);
        void StartHearingSentence(string language, string wordList, string patternList);
        void StartHearingWord(string language, string wordList);
        void StartHearingYesNo(string language);
        void StopHearing();
    }
}
