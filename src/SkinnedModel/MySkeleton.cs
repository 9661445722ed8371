/*
 * One recorded or live skeleton frame, with Kinect's numbers kept as ints: the tracking id and state,
 * the skeleton's position, and its joints, which ListJoint holds in JointType order.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    public class MySkeleton
    {
        public int TrackingID;
        public int TrackingState;
        public Vector3 SkeletonPoint;
        public int JointCount;
        public List<MyJoint> ListJoint = new List<MyJoint>();
    }

    public class MyJoint
    {
        public int TrackingState;
        public int JointType;
        public Vector3 JointPoint;
    }
}
