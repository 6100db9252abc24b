// Stand-in for OpenPOS.Extension, an extension library outside this product: the UnifiedPOS 1.16
// SpeechSynthesis members that a POS for .NET service object offers as ISpeechSynthesis116.
namespace OpenPOS.Extension
{
    public interface ISpeechSynthesis116
    {
        bool CapLanguage { get; }
        bool CapPitch { get; }
        bool CapSpeed { get; }
        bool CapVoice { get; }
        bool CapVolume { get; }
        string Language { get; set; }
        string[] LanguageList { get; }
        int[] OutputIdList { get; }
        int Pitch { get; set; }
        int Speed { get; set; }
        string Voice { get; set; }
        string[] VoiceList { get; }
        int Volume { get; set; }
        void Speak(string text);
        void SpeakImmediate(string text);
        void StopCurrentSpeaking();
        void StopSpeaking(int outputId);
    }
}
