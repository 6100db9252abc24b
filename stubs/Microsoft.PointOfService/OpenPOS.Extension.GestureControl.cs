// Stand-in for OpenPOS.Extension, the outside extension interface of UnifiedPOS 1.16 devices that
// POS for .NET lacks: the GestureControl members the 026 service calls.
using System.Collections.Generic;

namespace OpenPOS.Extension
{
    public enum GestureControlStorage
    {
        Host = 0,
        HardTotals = 1,
        HostHardTotals = 2,
    }

    public struct GestureJoint
    {
        public string JointId;
        public int Range;
    }

    public struct GesturePosition
    {
        public string JointId;
        public int Position;
    }

    public struct GestureSpeed
    {
        public string JointId;
        public int Speed;
    }

    public interface IGestureControl116
    {
        string AutoMode { get; set; }
        string[] AutoModeList { get; }
        string CapAssociatedHardTotalsDevice { get; }
        bool CapMotion { get; }
        bool CapMotionCreation { get; }
        bool CapPose { get; }
        bool CapPoseCreation { get; }
        int CapStorage { get; }
        GestureJoint[] JointList { get; }
        string[] MotionList { get; }
        bool PoseCreationMode { get; set; }
        string[] PoseList { get; }
        GestureControlStorage Storage { get; set; }

        void CreateMotion(string fileName, string[] poseList);
        void CreatePose(string fileName, int time);
        int GetPosition(string jointId);
        void SetPosition(List<GesturePosition> positionList, int time, bool absolute);
        void SetSpeed(List<GestureSpeed> speedList, int time);
        void StartMotion(string fileName);
        void StartPose(string fileName);
        void StopControl(int outputId);
    }
}
