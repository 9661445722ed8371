/*
 * Live skeleton source for a connected Kinect sensor. Init picks the first connected sensor,
 * enables its skeleton stream and subscribes to frame events. Each event converts every skeleton
 * slot in the frame into a MySkeleton and appends it to Global.listSkeleton. GetNextFrame then
 * reads that list forward from index zero.
 */
using System.Collections.Generic;
using Microsoft.Kinect;
using SkinnedModel;


namespace FrameEditorTool
{
    class RealDevice : SkeletonInfoProvider
    {
        bool isPlay = false;
        KinectSensor kinectsensor;

        public override void Init()
        {
            Global.listSkeleton = new List<MySkeleton>();
            Global.nCurSke = 0;
            // Takes the first sensor that reports Connected. If none does, kinectsensor stays null
            // and no stream is started.
            foreach (KinectSensor potentialSensor in KinectSensor.KinectSensors)
            {
                if (potentialSensor.Status == KinectStatus.Connected)
                {
                    kinectsensor = potentialSensor;
                    break;
                }
            }
            if (null != kinectsensor)
            {
                kinectsensor.SkeletonStream.Enable();
                kinectsensor.SkeletonFrameReady += SensorSkeletonFrameReady;
                kinectsensor.Start();
            }

        }
        
        public void SensorSkeletonFrameReady(object sender, SkeletonFrameReadyEventArgs e)
        {
            // Starts empty so nothing is added when OpenSkeletonFrame returns null.
            Skeleton[] listSke = new Skeleton[0];
            using (SkeletonFrame frame = e.OpenSkeletonFrame())
            {
                if (frame != null)
                {
                    // The array holds every skeleton slot the frame reports, including untracked
                    // ones, and all of them are appended. Their tracking state is kept so later
                    // filtering can drop them.
                    listSke = new Skeleton[frame.SkeletonArrayLength];
                    frame.CopySkeletonDataTo(listSke);

                    foreach (Skeleton ske in listSke)
                    {
                        MySkeleton mySke = new MySkeleton();
                        mySke.TrackingID = ske.TrackingId;
                        mySke.TrackingState = (int)ske.TrackingState;
                        mySke.SkeletonPoint.X = ske.Position.X;
                        mySke.SkeletonPoint.Y = ske.Position.Y;
                        mySke.SkeletonPoint.Z = ske.Position.Z;
                        mySke.JointCount = ske.Joints.Count;

                        foreach (Joint jo in ske.Joints)
                        {
                            MyJoint joint = new MyJoint();
                            joint.TrackingState = (int)jo.TrackingState;
                            // Enum values are stored as ints, so later code compares tracking
                            // states and joint types numerically.
                            joint.JointType = (int)jo.JointType;
                            joint.JointPoint.X = jo.Position.X;
                            joint.JointPoint.Y = jo.Position.Y;
                            joint.JointPoint.Z = jo.Position.Z;
                            mySke.ListJoint.Add(joint);
                        }

                        Global.listSkeleton.Add(mySke);
                        
                       
                    }
                    // Set once the first frame arrives; until then GetNextFrame returns null.
                    isPlay = true;
                }
            }
        }

       

        public override MySkeleton GetNextFrame()
        {
            if (isPlay)
            {
                // Returns the entry at nCurSke and advances the index by one per call.
                return Global.listSkeleton[Global.nCurSke++];
            }
            return null;
        }

        public override bool IsAvailable()
        {
            if (null == kinectsensor)
            {
                return false;
            }
            // A disabled skeleton stream stops the sensor. Otherwise a frame is available while
            // GetNextFrame has not read past the end of the list.
            if (!kinectsensor.SkeletonStream.IsEnabled)
            {
                kinectsensor.Stop();
                return false;
            }

            return Global.nCurSke < Global.listSkeleton.Count;
        }
    }
}
