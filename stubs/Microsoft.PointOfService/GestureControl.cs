// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated gesture control (a robot with
// three joints), served as a RemoteOrderDisplay with the OpenPOS.Extension GestureControl members.
// Poses store the joint positions they were created from, motions store a list of poses; what
// StartPose and StartMotion run is appended to devices/GestureControl.out.
using System;
using System.Collections.Generic;
using System.Linq;
using OpenPOS.Extension;

namespace Microsoft.PointOfService
{
    /// <summary>
    /// Simulates the device in memory: joint positions, poses and motions live in dictionaries
    /// guarded by motionLock, and StartPose and StartMotion hand RunPose to StartOutput, which
    /// copies a stored pose's positions onto the joints.
    /// </summary>
    public class GestureControl : RemoteOrderDisplay, IGestureControl116
    {
        private static readonly GestureJoint[] joints =
        {
            new GestureJoint { JointId = "Head", Range = 180 },
            new GestureJoint { JointId = "LeftArm", Range = 180 },
            new GestureJoint { JointId = "RightArm", Range = 180 },
        };

        private readonly Dictionary<string, int> positions = joints.ToDictionary(j => j.JointId, j => 0);
        private readonly Dictionary<string, int> speeds = joints.ToDictionary(j => j.JointId, j => 0);
        private readonly Dictionary<string, Pose> poses = new Dictionary<string, Pose>();
        private readonly Dictionary<string, string[]> motions = new Dictionary<string, string[]>();
        private readonly object motionLock = new object();
        private string autoMode = "";
        private bool poseCreationMode;
        private GestureControlStorage storage = GestureControlStorage.Host;

        private class Pose
        {
            public Dictionary<string, int> Positions;
            public int Time;
        }

        public string AutoMode
        {
            get { VerifyOpen(); return autoMode; }
            set
            {
                VerifyEnabled();
                if (value != "" && !AutoModeList.Contains(value))
                {
                    throw new PosControlException("Unknown auto mode.", ErrorCode.Illegal);
                }
                autoMode = value;
            }
        }

        /// <summary>The motions the device can run by itself: the ones created on it.</summary>
        public string[] AutoModeList { get { VerifyOpen(); return MotionList; } }

        public string CapAssociatedHardTotalsDevice { get { VerifyOpen(); return ""; } }
        public bool CapMotion { get { VerifyOpen(); return true; } }
        public bool CapMotionCreation { get { VerifyOpen(); return true; } }
        public bool CapPose { get { VerifyOpen(); return true; } }
        public bool CapPoseCreation { get { VerifyOpen(); return true; } }

        /// <summary>UnifiedPOS GCTL_CST_HOST_ONLY.</summary>
        public int CapStorage { get { VerifyOpen(); return 0; } }

        public GestureJoint[] JointList { get { VerifyOpen(); return (GestureJoint[])joints.Clone(); } }

        public string[] MotionList { get { VerifyOpen(); lock (motionLock) { return motions.Keys.ToArray(); } } }

        public bool PoseCreationMode
        {
            get { VerifyOpen(); return poseCreationMode; }
            set { VerifyEnabled(); poseCreationMode = value; }
        }

        public string[] PoseList { get { VerifyOpen(); lock (motionLock) { return poses.Keys.ToArray(); } } }

        public GestureControlStorage Storage
        {
            get { VerifyOpen(); return storage; }
            set
            {
                VerifyEnabled();
                if (value != GestureControlStorage.Host)
                {
                    throw new PosControlException("The device has no hard totals storage.", ErrorCode.Illegal);
                }
                storage = value;
            }
        }

        /// <summary>Stores a motion made of poses already created.</summary>
        public void CreateMotion(string fileName, string[] poseList)
        {
            VerifyEnabled();
            lock (motionLock)
            {
                string missing = poseList.FirstOrDefault(p => !poses.ContainsKey(p));
                if (string.IsNullOrEmpty(fileName) || poseList.Length == 0 || missing != null)
                {
                    throw new PosControlException("Motion needs a name and known poses: " + missing, ErrorCode.Illegal);
                }
                motions[fileName] = (string[])poseList.Clone();
            }
        }

        /// <summary>Stores the joints' present positions as a pose reached in time milliseconds.</summary>
        public void CreatePose(string fileName, int time)
        {
            VerifyEnabled();
            if (string.IsNullOrEmpty(fileName) || time < 0)
            {
                throw new PosControlException("Pose needs a name and a time.", ErrorCode.Illegal);
            }
            lock (motionLock)
            {
                poses[fileName] = new Pose { Positions = new Dictionary<string, int>(positions), Time = time };
            }
        }

        public int GetPosition(string jointId)
        {
            VerifyEnabled();
            lock (motionLock)
            {
                return positions[Joint(jointId).JointId];
            }
        }

        /// <summary>
        /// In this stub the time argument is ignored and each target position is set at once,
        /// unlike the UnifiedPOS method, where time is how long the joints take to reach the
        /// positions.
        /// </summary>
        public void SetPosition(List<GesturePosition> positionList, int time, bool absolute)
        {
            VerifyEnabled();
            lock (motionLock)
            {
                foreach (GesturePosition position in positionList)
                {
                    GestureJoint joint = Joint(position.JointId);
                    int target = absolute ? position.Position : positions[joint.JointId] + position.Position;
                    if (target < 0 || target > joint.Range)
                    {
                        throw new PosControlException("Position out of the joint's range: " + joint.JointId, ErrorCode.Illegal);
                    }
                    positions[joint.JointId] = target;
                }
            }
        }

        /// <summary>
        /// The time argument is ignored here, and the stored speeds are never read, so the speeds
        /// set here change no later movement in this stub.
        /// </summary>
        public void SetSpeed(List<GestureSpeed> speedList, int time)
        {
            VerifyEnabled();
            lock (motionLock)
            {
                foreach (GestureSpeed speed in speedList)
                {
                    speeds[Joint(speed.JointId).JointId] = speed.Speed;
                }
            }
        }

        /// <summary>Runs the motion's poses in order, asynchronously.</summary>
        public void StartMotion(string fileName)
        {
            VerifyEnabled();
            string[] motion;
            lock (motionLock)
            {
                if (!motions.TryGetValue(fileName ?? "", out motion))
                {
                    throw new PosControlException("No such motion: " + fileName, ErrorCode.NoExist);
                }
            }
            StartOutput(() =>
            {
                foreach (string pose in motion)
                {
                    WriteOutput("Motion " + fileName + ": " + RunPose(pose));
                }
            });
        }

        public void StartPose(string fileName)
        {
            VerifyEnabled();
            lock (motionLock)
            {
                if (!poses.ContainsKey(fileName ?? ""))
                {
                    throw new PosControlException("No such pose: " + fileName, ErrorCode.NoExist);
                }
            }
            StartOutput(() => WriteOutput(RunPose(fileName)));
        }

        /// <summary>
        /// This stub only records the call and stops nothing, unlike UnifiedPOS StopControl, which
        /// stops the output started by StartPose or StartMotion with that outputId.
        /// </summary>
        public void StopControl(int outputId)
        {
            VerifyEnabled();
            WriteOutput("StopControl " + outputId);
        }

        /// <summary>Moves the joints to the pose and tells what was run.</summary>
        private string RunPose(string name)
        {
            lock (motionLock)
            {
                Pose pose;
                if (!poses.TryGetValue(name, out pose))
                {
                    throw new PosControlException("No such pose: " + name, ErrorCode.NoExist);
                }
                foreach (KeyValuePair<string, int> position in pose.Positions)
                {
                    positions[position.Key] = position.Value;
                }
                return "Pose " + name + ": " + string.Join(" ", pose.Positions.Select(p => p.Key + "=" + p.Value)) + " in " + pose.Time + " ms";
            }
        }

        private static GestureJoint Joint(string jointId)
        {
            foreach (GestureJoint joint in joints)
            {
                if (joint.JointId == jointId)
                {
                    return joint;
                }
            }
            throw new PosControlException("No such joint: " + jointId, ErrorCode.Illegal);
        }
    }
}
