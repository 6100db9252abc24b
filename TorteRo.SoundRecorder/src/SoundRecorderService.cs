using System.Configuration;
using System.Linq;
using System.ServiceModel;

using Microsoft.PointOfService;

using TorteRo.Common;
using UnifiedPOS.SoundRecorder.V1_4;

namespace TorteRo.SoundRecorder
{
    #region Doc Comment
    /// <summary>
    /// 
    /// Allows retrieval of relatively long sound samples.
    /// 
    /// </summary>
    /// <remarks>
    /// <para>This service provides recording of audio data from a recording device. The Recorder Service Object provides the following capabilities for recording sound and monitoring recording. Typical recording systems are Telephone Header Sets or Microphones.</para>
    /// <para>To address the "First Word Problem", an application can turn off device queuing by setting the DeviceEnabed!member to false when a recording session is not in progress and turning it back off when recording starts.</para>
    /// <para>The Service Object provides the following capabilities for a recording device:</para>
    /// <para>To start and stop recording </para>
    /// <para>To monitor that recording device is attached </para>
    /// <para>In the OPOS Service Objects model, all current properties and status information are exposed as device properties. When queuing is enabled, any of these may be queried at any time by the application, and may be found to change whenever the application cedes control. Also, while the device is in operation, any of these properties that are updated by the Service Object may generate an event.</para>
    /// <para>Unified POS Control Model</para>
    /// <para>Recording Device</para>
    /// <para>A recording device is a device that captures and or records audio data/input. These devices may be one or more microphones on a receipt printer or one or more microphones on a adjacent device as part of a voice recording and playback system.</para>
    /// <para>Automatic Gain Control</para>
    /// <para>An active technique used by the device to adjust the speaker volume (via, PhoneVolume) based on the surrounding ambient noise.</para>
    /// <para>Echo Cancellation</para>
    /// <para>A technique used to cancel any side tone or acoustic echo generated from the output of the audio playback. This allows the user to be able to interrupt anytime.</para>
    /// <para>Noise Reduction</para>
    /// <para>An active technique used by the device to remove noise before sending playback to speaker. For example, this feature may remove the receipt printer head movement or the keyboard keystroke noise from the audio stream. For the purpose of the SoundRecorderService, The CapNoiseReduction explains whether this device has noise Reduction feature.</para>
    /// <para>Source</para>
    /// <para>An input source from which to capture data. For the first release of this specification one recording device is required for recording. A device can have one or more recording devices connected, ex: microphone and headset. A recording source is the 'microphone' and the Description property specifies the type of recording device.</para>
    /// <para>Target</para>
    /// <para>An output target to which a live stream or a recorded file is sent. We do not use this term in the SoundRecorderService.</para>
    /// <para>Transform</para>
    /// <para>A transformation of data being either source, target, monitoring data or stream, that stays in the realm of an audio stream. For example, filtering or echo cancellation could be applied to the audio stream, but converting it to text would not.</para>
    /// <para>Monitor</para>
    /// <para>The act of sampling high-level events or changes. In this case the Monitor methods parses the high-level information in the status report and generates a feedback string.</para>
    /// 
    /// </remarks>
    #endregion    
    [ServiceBehavior(
       Namespace = @"http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/",
       InstanceContextMode = InstanceContextMode.Single,
       ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SoundRecorderService
        : SoundRecorderServiceProviderBehaviorCore
    {
        /// <summary>
        /// Fixed text reported to clients as the device control description; it does not vary with
        /// the attached recording device.
        /// </summary>
        const string DeviceControlDescription = @"WS-POS Implementation POS for .net SoundRecorder Device";

        /// <summary>
        /// Only a present key is parsed, so a key that is set but empty or not a whole number makes
        /// int.Parse throw and the service cannot be constructed; an absent key gives a check
        /// period of one. AllKeys.Contains relies on LINQ over the string array, so the key match
        /// is case-sensitive even though AppSettings lookups by index are not.
        /// </summary>
        public SoundRecorderService() : base(
            DeviceControlDescription,
            _deviceControlVersion,
            _wsposVersion,
            ConfigurationManager.AppSettings.AllKeys.Contains(@"SoundRecorderService_ProviderSessionTimeoutCheckPeriod") 
            ? int.Parse(ConfigurationManager.AppSettings["SoundRecorderService_ProviderSessionTimeoutCheckPeriod"])
            : ProviderSessionTimeoutCheckPeriodDefaultValue) { }
        /// <summary>
        /// Static field initializers run before the first instance constructor, so both versions
        /// are already set when they are passed to the base constructor. The device control version
        /// is 1.16.0 and the WS-POS protocol version is 1.4.0, matching the V1_4 contract
        /// namespace.
        /// </summary>
        static UposVersion _deviceControlVersion = new UposVersion { Major = 1, Minor = 16, Build = 0 };
        static UposVersion _wsposVersion = new UposVersion { Major = 1, Minor = 4, Build = 0 };
    }
}
