/*
 * Stand-in for the Kinect SDK 1.x (Microsoft.Kinect), a device that can't be had here. It holds the
 * types and members that the editor uses, with the SDK's enum numbers. No sensor is attached, so
 * KinectSensor.KinectSensors is empty; skeleton frames can still be built by hand and handed to a
 * SkeletonFrameReady handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Kinect
{
    public enum KinectStatus { Undefined, Disconnected, Connected }

    public enum SkeletonTrackingState { NotTracked, PositionOnly, Tracked }

    public enum JointTrackingState { NotTracked, Inferred, Tracked }

    public enum JointType
    {
        HipCenter, Spine, ShoulderCenter, Head, ShoulderLeft, ElbowLeft, WristLeft, HandLeft,
        ShoulderRight, ElbowRight, WristRight, HandRight, HipLeft, KneeLeft, AnkleLeft, FootLeft,
        HipRight, KneeRight, AnkleRight, FootRight
    }

    public struct SkeletonPoint
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
    }

    public struct Joint
    {
        public JointType JointType { get; set; }
        public SkeletonPoint Position { get; set; }
        public JointTrackingState TrackingState { get; set; }
    }

    /// <summary>One joint for each JointType, indexed and enumerated in JointType order.</summary>
    public class JointCollection : IEnumerable<Joint>
    {
        readonly Joint[] joints = new Joint[Enum.GetValues(typeof(JointType)).Length];

        public JointCollection()
        {
            for (int i = 0; i < joints.Length; i++)
                joints[i].JointType = (JointType)i;
        }

        public int Count => joints.Length;

        public Joint this[JointType type]
        {
            get { return joints[(int)type]; }
            set { joints[(int)type] = value; }
        }

        public IEnumerator<Joint> GetEnumerator() => ((IEnumerable<Joint>)joints).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Skeleton
    {
        public int TrackingId { get; set; }
        public SkeletonTrackingState TrackingState { get; set; }
        public SkeletonPoint Position { get; set; }
        public JointCollection Joints { get; set; } = new JointCollection();
    }

    public class SkeletonFrame : IDisposable
    {
        readonly Skeleton[] skeletons;

        public SkeletonFrame(Skeleton[] skeletons)
        {
            this.skeletons = skeletons;
        }

        public int SkeletonArrayLength => skeletons.Length;

        public void CopySkeletonDataTo(Skeleton[] skeletonData)
        {
            skeletons.CopyTo(skeletonData, 0);
        }

        public void Dispose()
        {
        }
    }

    public class SkeletonFrameReadyEventArgs : EventArgs
    {
        readonly SkeletonFrame frame;

        public SkeletonFrameReadyEventArgs(SkeletonFrame frame)
        {
            this.frame = frame;
        }

        public SkeletonFrame OpenSkeletonFrame() => frame;
    }

    public class SkeletonStream
    {
        public bool IsEnabled { get; private set; }

        public void Enable()
        {
            IsEnabled = true;
        }
    }

    public class KinectSensor
    {
        /// <summary>The sensors attached to this machine: none.</summary>
        public static ReadOnlyCollection<KinectSensor> KinectSensors { get; } =
            new ReadOnlyCollection<KinectSensor>(new List<KinectSensor>());

        public KinectStatus Status { get; private set; } = KinectStatus.Disconnected;

        public SkeletonStream SkeletonStream { get; } = new SkeletonStream();

        public event EventHandler<SkeletonFrameReadyEventArgs> SkeletonFrameReady;

        /// <summary>
        /// Start does nothing here, so no frames ever arrive; in the SDK it starts the sensor and
        /// its enabled streams, after which the sensor raises SkeletonFrameReady for each new
        /// skeleton frame.
        /// </summary>
        public void Start()
        {
        }

        /// <summary>
        /// Stop does nothing here; in the SDK it stops the sensor's streams.
        /// </summary>
        public void Stop()
        {
        }
    }
}
