// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated speech synthesizer, reached
// through the ISpeechSynthesis116 members of OpenPOS.Extension. Speak appends the text it speaks,
// with the language, voice, volume, pitch and speed, as one line to devices/SpeechSynthesis.out,
// later and in the order asked, and an OutputCompleteEvent with its OutputId follows;
// SpeakImmediate speaks at once.
using System.Linq;
using OpenPOS.Extension;

namespace Microsoft.PointOfService
{
    public class SpeechSynthesis : PosDevice, ISpeechSynthesis116
    {
        private static readonly string[] languages = { "en-US", "ja-JP" };
        private static readonly string[] voices = { "Female", "Male" };

        private readonly OrderedOutput output = new OrderedOutput();
        private string language = languages[0];
        private string voice = voices[0];
        private int volume = 100;
        private int pitch = 100;
        private int speed = 100;

        public bool CapLanguage { get { return true; } }
        public bool CapPitch { get { return true; } }
        public bool CapSpeed { get { return true; } }
        public bool CapVoice { get { return true; } }
        public bool CapVolume { get { return true; } }
        public string[] LanguageList { get { return languages; } }
        public string[] VoiceList { get { return voices; } }

        /// <summary>The ID of the last Speak.</summary>
        public int OutputId { get; private set; }

        /// <summary>The IDs of the texts asked for and not yet spoken, oldest first.</summary>
        public int[] OutputIdList { get { return output.Pending; } }

        public string Language { get { return language; } set { language = OneOf(languages, value, "Language"); } }
        public string Voice { get { return voice; } set { voice = OneOf(voices, value, "Voice"); } }
        public int Volume { get { return volume; } set { volume = InRange(value, 0, 100, "Volume"); } }
        /// <summary>Pitch and Speed in percent of the normal ones.</summary>
        public int Pitch { get { return pitch; } set { pitch = InRange(value, 50, 200, "Pitch"); } }
        public int Speed { get { return speed; } set { speed = InRange(value, 50, 200, "Speed"); } }

        public void Speak(string text)
        {
            VerifyEnabled();
            string line = Line("Speak", text);
            OutputId = output.Queue(QueueOutput, () => WriteOutput(line));
        }

        public void SpeakImmediate(string text)
        {
            VerifyEnabled();
            WriteOutput(Line("SpeakImmediate", text));
        }

        /// <summary>Drops the oldest text not yet spoken.</summary>
        public void StopCurrentSpeaking()
        {
            VerifyEnabled();
            int[] pending = output.Pending;
            if (pending.Length > 0) output.Drop(pending[0]);
        }

        public void StopSpeaking(int outputId)
        {
            VerifyEnabled();
            if (!output.Drop(outputId)) throw new PosControlException("No such text being spoken.", ErrorCode.Illegal);
        }

        public void ClearOutput()
        {
            VerifyClaimed();
            output.DropAll();
        }

        private string Line(string method, string text)
        {
            if (string.IsNullOrEmpty(text)) throw new PosControlException("Nothing to speak.", ErrorCode.Illegal);
            return string.Format("{0}: \"{1}\" ({2}, {3}, volume {4}, pitch {5}%, speed {6}%)", method, text, language, voice, volume, pitch, speed);
        }

        private static string OneOf(string[] list, string value, string name)
        {
            if (!list.Contains(value)) throw new PosControlException(name + " not supported: " + value, ErrorCode.Illegal);
            return value;
        }

        private static int InRange(int value, int min, int max, string name)
        {
            if (value < min || value > max) throw new PosControlException(name + " out of range.", ErrorCode.Illegal);
            return value;
        }
    }
}
