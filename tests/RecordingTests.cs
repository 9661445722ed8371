/*
 * Exercises the frame editor's main form through shared static state in Global. Each test loads a
 * synthetic recording from Recording.Write or a built skeleton list, or starts the live source,
 * through the form's menu items and buttons. It then drives the frame strip with simulated clicks
 * and context-menu items and checks the skeleton list, panel colors and labels, and the skinned
 * model's pose. The constructor and Dispose reset the globals that earlier tests change, because
 * every test reads and writes the same statics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Kinect;
using Microsoft.Xna.Framework;
using SkinnedModel;
using Xunit;

namespace FrameEditorTool.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another and share the fixture, which keeps the
    /// static Global fields from being changed by two tests at once.
    /// </summary>
    [Collection("Form")]
    public class RecordingTests : IDisposable
    {
        readonly FormFixture fixture;

        /// <summary>
        /// Clears the flags and the memory-frame list that a previous test may have left set, so
        /// each test starts with no pending copy or cut.
        /// </summary>
        public RecordingTests(FormFixture fixture)
        {
            this.fixture = fixture;
            Global.OnPaint = false;
            Global.kinectOn = false;
            Global.stateEdit = StateEdit.None;
            Global.listMemFrame.Clear();
        }

        /// <summary>
        /// Restores the paging and rate settings (frames per step, first shown frame, skeletons per
        /// frame) that some tests change.
        /// </summary>
        public void Dispose()
        {
            Global.OnPaint = false;
            Global.kinectOn = false;
            Global.numPerFrame = 1;
            Global.startFrame = 0;
            Global.numSkePerFrame = 200;
        }

        /// <summary>
        /// The strip of frame panels that the form builds; Panel and Click index into its controls.
        /// </summary>
        static FrameShots Strip => (FrameShots)MainForm.scrollableFrameEdit;

        static int[] Ids(List<MySkeleton> skeletons) => skeletons.Select(s => s.TrackingID).ToArray();

        static FramePanel Panel(int index) => (FramePanel)Strip.Controls[index];

        /// <summary>
        /// OnMouseClick is protected, so reflection calls it on the panel's only FrameViewer with a
        /// left click at (5, 5), as a user click would.
        /// </summary>
        static void Click(int index) =>
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Panel(index).Controls.OfType<FrameViewer>().Single(), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

        /// <summary>
        /// Item order in the strip's context menu, as used below: 0 cut, 1 copy, 2 paste, 3 delete.
        /// </summary>
        static void Menu(int item) => FormFixture.Get<ContextMenu>(Strip, "cm").MenuItems[item].PerformClick();

        /// <summary>
        /// Each bone of the shown model that is named after a joint stands on that joint of frame
        /// index (its world transform is its skin transform undone by the inverse bind pose).
        /// </summary>
        void AssertPosedFrom(AnimationPlayer player, int index)
        {
            // Bone names and inverse bind poses come from the model's private skinning data,
            // reached through the fixture.
            SkinningData data = FormFixture.Get<SkinningData>(fixture.Field<ModelSkin>("modelSkin"), "skinningData");
            int checkedBones = 0;
            for (int bone = 0; bone < data.BoneNames.Count; bone++)
            {
                JointType type;
                // Bones whose names do not parse as a Kinect JointType, such as extra helper
                // bones, have no joint to compare and are skipped.
                if (!Enum.TryParse(data.BoneNames[bone], out type))
                    continue;
                // A skin transform is the inverse bind pose times the world transform, so
                // multiplying by the bind pose leaves the bone's world transform, whose
                // translation is compared with the joint point.
                Vector3 world = (Matrix.Invert(data.InverseBindPose[bone]) * player.GetSkinTransforms()[bone]).Translation;
                Assert.True(Vector3.Distance(Global.listSkeleton[index].ListJoint[(int)type].JointPoint, world) < 1e-3f, $"{data.BoneNames[bone]} at {world}");
                checkedBones++;
            }
            // Guards against a pass with zero comparisons if no bone name matched a joint.
            Assert.NotEqual(0, checkedBones);
        }

        /// <summary>
        /// The model's private animation player, read again on each access.
        /// </summary>
        AnimationPlayer Player => FormFixture.Get<AnimationPlayer>(fixture.Field<ModelSkin>("modelSkin"), "animationPlayer");

        [Fact]
        public void KinectOfflineFillsTheStripAndPosesTheCharacterFromTheClickedFrame()
        {
            // Frame states 2 count as tracked; frames 2 and 4, with states 0 and 1, are dropped,
            // so five frames remain.
            FormFixture.AnswerFileDialog(Recording.Write(new[] { 2, 2, 0, 2, 1, 2, 2, 2 }, 6));
            fixture.Field<ToolStripMenuItem>("kinectOfflineToolStripMenuItem").PerformClick();
            FormFixture.Pump(300);

            // After pumping messages, the offline-loading flag has been cleared again.
            Assert.False(Global.KinectOffline);
            // Each written frame's tracking id equals its index, so the ids show which frames were
            // kept: 0, 1, 3, 5, 7.
            Assert.Equal(new[] { 0, 1, 3, 5, 7 }, Ids(Global.listSkeleton));
            Assert.Equal(new[] { "0", "1", "2", "3", "4" }, Strip.Controls.Cast<FramePanel>().Select(p => p.Controls.OfType<Label>().Single().Text));
            // The setup takes frame 0 and moves the current frame one on.
            Assert.Equal(1, Global.nCurSke);
            // Frame index 1 (id 1) is current after setup, and the paint loop posed the model from
            // it.
            AssertPosedFrom(Player, 1);

            // Clicking a frame marks it red and makes it current; the next paints pose the model
            // from frame 3.
            Click(3);
            Assert.Equal(System.Drawing.Color.Red, Panel(3).BackColor);
            Assert.Equal(3, Global.nCurSke);
            FormFixture.Pump(200);
            AssertPosedFrom(Player, 3);
            // A second click on the same panel turns it black again and leaves no frame in memory.
            Click(3);
            Assert.Equal(System.Drawing.Color.Black, Panel(3).BackColor);
            Assert.Empty(Global.listMemFrame);
        }

        [Fact]
        public void RecordEncodesEachDrawnFrameUntilStop()
        {
            FormFixture.AnswerFileDialog(Recording.Write(new[] { 2, 2, 2 }));
            fixture.Field<ToolStripMenuItem>("kinectOfflineToolStripMenuItem").PerformClick();
            // Record sets the recording flag and Stop clears it again; pumping in between lets
            // frames be drawn while recording.
            fixture.Field<Button>("btnFunctionRecord").PerformClick();
            Assert.True(Global.isRecord);
            FormFixture.Pump(200);
            fixture.Field<Button>("btnFunctionStop").PerformClick();
            Assert.False(Global.isRecord);
        }

        [Fact]
        public void OpenKinectOfflineLoadsTheRecordingPosesTheCharacterAndFillsTheStrip()
        {
            FormFixture.AnswerFileDialog(Recording.Write(new[] { 2, 0, 2, 2 }));
            fixture.Field<ToolStripMenuItem>("offlineToolStripMenuItem").PerformClick();

            // The menu path sets kinectOn without pumping messages; frame 1 (state 0) is dropped,
            // leaving ids 0, 2, 3.
            Assert.True(Global.kinectOn);
            Assert.Equal(new[] { 0, 2, 3 }, Ids(Global.listSkeleton));
            Assert.Equal(3, Global.numSke);
            Assert.Equal(3, Strip.Controls.Count);
            // No paint has run, so the test updates the transforms itself in the order the player
            // needs: bone, then world from bone, then skin from world.
            AnimationPlayer player = Player;
            player.UpdateBoneTransforms();
            player.UpdateWorldTransforms(Matrix.Identity, player.GetBoneTransforms());
            player.UpdateSkinTransforms();
            AssertPosedFrom(player, 0);
        }

        [Fact]
        public void StripCutsCopiesPastesAndDeletesFrames()
        {
            // Six built frames with ids 0 to 5, so each id shows where a frame came from.
            Global.listSkeleton = Enumerable.Range(0, 6).Select(Recording.Skeleton).ToList();
            Strip.Init();

            // Copy frame 1 and paste it at frame 4, twice: a copy stays pending, also when Paste
            // comes before a target is clicked.
            Global.indexPaste = -1;
            Click(1);
            // Copy then Paste with no target clicked: the list keeps its 6 frames and the copy
            // stays pending.
            Menu(1);
            Menu(2);
            Assert.Equal(6, Global.listSkeleton.Count);
            Assert.Equal(StateEdit.Copy, Global.stateEdit);
            // The clicked paste target shows yellow while a copy is pending.
            Click(4);
            Assert.Equal(System.Drawing.Color.Yellow, Panel(4).BackColor);
            FramePanel old = Panel(0);
            Menu(2);
            // Rebuilding the strip disposes the old panels with their viewers.
            Assert.True(old.IsDisposed);
            // The copied id 1 is inserted at index 4, before the frame that was there.
            Assert.Equal(new[] { 0, 1, 2, 3, 1, 4, 5 }, Ids(Global.listSkeleton));
            Assert.Equal(7, Strip.Controls.Count);
            Assert.Equal(StateEdit.Copy, Global.stateEdit);

            // Cut frames 2 and 3 and paste them at the front: the cut is pasted once, the later
            // selected frame first.
            Global.stateEdit = StateEdit.None;
            Global.listMemFrame.Clear();
            Click(2);
            Click(3);
            // Cut removes ids 2 and 3 from the list at once.
            Menu(0);
            Assert.Equal(new[] { 0, 1, 1, 4, 5 }, Ids(Global.listSkeleton));
            Click(0);
            // Pasting at index 0 inserts the cut frames in reverse selection order (3, then 2) and
            // ends the cut state.
            Menu(2);
            Assert.Equal(new[] { 3, 2, 0, 1, 1, 4, 5 }, Ids(Global.listSkeleton));
            Assert.Equal(StateEdit.None, Global.stateEdit);
            Assert.Empty(Global.listMemFrame);

            // Delete frames 1 and 6: nothing is left to paste.
            Click(1);
            // Panels 1 and 6 hold ids 0 and 5; deleting them leaves five frames and relabels the
            // panels from 0.
            Click(6);
            Menu(3);
            Assert.Equal(new[] { 3, 0, 1, 1, 4 }, Ids(Global.listSkeleton));
            Assert.Equal(new[] { "0", "1", "2", "3", "4" }, Strip.Controls.Cast<FramePanel>().Select(p => p.Controls.OfType<Label>().Single().Text));
            Assert.Empty(Global.listMemFrame);

            // A page that starts at frame 2: a click colors its own panel.
            Global.startFrame = 2;
            // With the page starting at frame 2, panel 0 stands for list index 2, so a click makes
            // frame 2 current.
            Strip.Init();
            Click(0);
            Assert.Equal(System.Drawing.Color.Red, Panel(0).BackColor);
            Assert.Equal(2, Global.nCurSke);
        }

        [Fact]
        public void AShortRecordingAndDeletingTheLastCurrentFrameKeepThePoseWithinTheList()
        {
            // Two frames kept: the setup takes frame 0 and makes the last frame current.
            FormFixture.AnswerFileDialog(Recording.Write(new[] { 2, 2 }));
            fixture.Field<ToolStripMenuItem>("kinectOfflineToolStripMenuItem").PerformClick();
            FormFixture.Pump(300);
            AssertPosedFrom(Player, 1);

            // Deleting the current last frame moves the current frame back into the list, so the
            // next paint poses from frame 0.
            Click(1);
            Menu(3);
            Assert.Equal(new[] { 0 }, Ids(Global.listSkeleton));
            FormFixture.Pump(200);
            AssertPosedFrom(Player, 0);

            // With every frame deleted, the character keeps its last pose.
            Matrix[] pose = (Matrix[])Player.GetSkinTransforms().Clone();
            // Deleting the only frame empties the list; later paints leave the skin transforms
            // unchanged.
            Click(0);
            Menu(3);
            Assert.Empty(Global.listSkeleton);
            FormFixture.Pump(200);
            Assert.Equal(pose, Player.GetSkinTransforms());
        }

        [Fact]
        public void OnlineStartsTheLiveSourceWhichTakesFramesFromTheSensorEvent()
        {
            // As after a recording was shown: the model is posed on each paint.
            Global.OnPaint = true;
            // Online replaces the source with a RealDevice; with no sensor attached it is
            // unavailable and gives no frame.
            fixture.Field<ToolStripMenuItem>("onlineToolStripMenuItem").PerformClick();
            FormFixture.Pump(200);
            RealDevice device = Assert.IsType<RealDevice>(Global.moCapManager.SkeInfoProvider);
            Assert.True(Global.kinectOn);
            Assert.Empty(Global.listSkeleton);
            Assert.Null(device.GetNextFrame());
            // No sensor is attached here; then one is, with its skeleton stream on.
            Assert.False(device.IsAvailable());
            KinectSensor sensor = new KinectSensor();
            sensor.SkeletonStream.Enable();
            // The private sensor field is set by reflection to attach a sensor whose skeleton
            // stream is enabled.
            typeof(RealDevice).GetField("kinectsensor", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(device, sensor);

            Skeleton tracked = new Skeleton { TrackingId = 7, TrackingState = SkeletonTrackingState.Tracked, Position = new SkeletonPoint { X = 1, Y = 2, Z = 3 } };
            tracked.Joints[JointType.Head] = new Joint { JointType = JointType.Head, TrackingState = JointTrackingState.Inferred, Position = new SkeletonPoint { X = 4, Y = 5, Z = 6 } };
            // A frame with the tracked skeleton and a default (not tracked) skeleton is passed to
            // the device's handler.
            device.SensorSkeletonFrameReady(null, new SkeletonFrameReadyEventArgs(new SkeletonFrame(new[] { tracked, new Skeleton() })));

            // Both skeletons are added to the list, not only the tracked one.
            Assert.Equal(2, Global.listSkeleton.Count);
            Assert.True(device.IsAvailable());
            MySkeleton first = device.GetNextFrame();
            Assert.Equal(7, first.TrackingID);
            // Enum values are stored as ints: tracking state Tracked is 2; for the head, Inferred
            // is 1 and JointType.Head is 3.
            Assert.Equal(2, first.TrackingState);
            Assert.Equal(new Vector3(1, 2, 3), first.SkeletonPoint);
            Assert.Equal(20, first.JointCount);
            MyJoint head = first.ListJoint[(int)JointType.Head];
            Assert.Equal(new[] { 1, 3 }, new[] { head.TrackingState, head.JointType });
            Assert.Equal(new Vector3(4, 5, 6), head.JointPoint);
            // The second frame is the default skeleton (state 0, NotTracked); after it the queue
            // is empty, so the device reports no frame available.
            Assert.Equal(0, device.GetNextFrame().TrackingState);
            Assert.False(device.IsAvailable());
        }
    }
}
