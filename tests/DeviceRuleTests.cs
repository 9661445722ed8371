using System.Linq;
using Microsoft.Xna.Framework;
using SkinnedModel;
using Xunit;

namespace FrameEditorTool.Tests
{
    public class DeviceRuleTests
    {
        [Fact]
        public void ReadDataReadsEachFrameWithItsJoints()
        {
            ReadData readData = new ReadData();
            readData.CreateReader(Recording.Write(new[] { 2, 1 }, 1));
            var frames = readData.Read();
            readData.StopRead();

            Assert.Equal(2, frames.Count);
            Assert.Equal(new[] { 0, 2, 20, 20 }, new[] { frames[0].TrackingID, frames[0].TrackingState, frames[0].JointCount, frames[0].ListJoint.Count });
            Assert.Equal(new Vector3(1, 1, 2), frames[0].SkeletonPoint);
            Assert.Equal(new[] { 1, 1 }, new[] { frames[1].TrackingID, frames[1].TrackingState });
            Assert.Equal(Vector3.Zero, frames[1].SkeletonPoint);
            MyJoint joint = frames[1].ListJoint[7];
            Assert.Equal(new[] { 2, 7 }, new[] { joint.TrackingState, joint.JointType });
            Assert.Equal(new Vector3(1, 7, 3), joint.JointPoint);
        }

        [Fact]
        public void SimulateDeviceDropsUntrackedAndOriginFramesKeepsEveryNthAndServesItsWindow()
        {
            Global.kinectFilename = Recording.Write(new[] { 2, 1, 2, 2, 0, 2, 2, 2, 2, 2 }, 3);
            Global.numPerFrame = 2;
            Global.startFrame = 1;
            Global.numSkePerFrame = 2;
            try
            {
                SimulateDevice device = new SimulateDevice();
                device.Init();
                // Kept after filtering: 0, 2, 5, 6, 7, 8, 9; every second of those: 0, 5, 7, 9.
                Assert.Equal(new[] { 0, 5, 7, 9 }, Global.listSkeleton.Select(s => s.TrackingID));
                Assert.True(device.IsAvailable());
                Assert.Equal(5, device.GetNextFrame().TrackingID);
                Assert.Equal(7, device.GetNextFrame().TrackingID);
                Assert.False(device.IsAvailable());

                Global.numSkePerFrame = 200;
                Assert.True(device.IsAvailable());
                Assert.Equal(9, device.GetNextFrame().TrackingID);
                Assert.False(device.IsAvailable());
            }
            finally
            {
                Global.numPerFrame = 1;
                Global.startFrame = 0;
                Global.numSkePerFrame = 200;
            }
        }

        [Fact]
        public void SmartCorrectorFillsAMissingJointFromTheNewestUsableEarlierFrame()
        {
            MoCapManager manager = new MoCapManager();
            MySkeleton oldest = Recording.Skeleton(1), older = Recording.Skeleton(2), unusable = Recording.Skeleton(3), newest = Recording.Skeleton(4);
            unusable.ListJoint[5] = new MyJoint { TrackingState = 2, JointType = 5 };
            unusable.ListJoint[6] = new MyJoint { TrackingState = 0, JointType = 6 };
            newest.ListJoint[5] = new MyJoint { TrackingState = 0, JointType = 5, JointPoint = new Vector3(9, 9, 9) };
            newest.ListJoint[6] = new MyJoint { TrackingState = 2, JointType = 6 };
            foreach (MySkeleton skeleton in new[] { oldest, older, unusable, newest })
                manager.SaveFrame(skeleton);

            MySkeleton corrected = new SmartCorrector().Process(manager);

            Assert.Same(newest, corrected);
            Assert.Same(older.ListJoint[5], corrected.ListJoint[5]);
            Assert.Same(older.ListJoint[6], corrected.ListJoint[6]);
            Assert.Equal(new Vector3(4, 7, 3), corrected.ListJoint[7].JointPoint);
        }

        [Fact]
        public void MoCapManagerKeepsTheHundredNewestFrames()
        {
            MoCapManager manager = new MoCapManager();
            for (int i = 0; i < 101; i++)
                manager.SaveFrame(Recording.Skeleton(i));
            Assert.Equal(100, manager.listSkeletonState.Count);
            Assert.Equal(1, manager.listSkeletonState[0].TrackingID);
            Assert.Equal(100, manager.listSkeletonState[99].TrackingID);
        }
    }
}
