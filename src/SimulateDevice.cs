/*
 * Offline skeleton source. It reads a recording into Global.listSkeleton, drops untracked frames,
 * keeps every numPerFrame-th remaining frame, and then serves frames starting at
 * Global.startFrame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Kinect;
using SkinnedModel;
namespace FrameEditorTool
{
    class SimulateDevice : SkeletonInfoProvider
    {
        public override void Init()
        {
            ReadData readData = new ReadData();
            readData.CreateReader(Global.kinectFilename); 
            Global.listSkeleton = new List<MySkeleton>();
            try
            {
                Global.listSkeleton = readData.Read();
            }
            finally
            {
                readData.StopRead();
            }
            // Filtering runs before thinning, so thinning counts only the kept frames, and
            // startFrame then indexes the thinned list.
            Processing();
            Optimize();
            Global.nCurSke = Global.startFrame;
        }
        public override MySkeleton GetNextFrame()
        {
            if (Global.nCurSke > Global.startFrame + Global.numSkePerFrame)
                return Global.listSkeleton[Global.nCurSke - 1];
            else return Global.listSkeleton[Global.nCurSke++];
        }
        public override bool IsAvailable()
        {
            // Serves at most numSkePerFrame frames from startFrame and stops at the end of the
            // list. With startFrame 4 and numSkePerFrame 3, indexes 4, 5 and 6 are available.
            if (Global.nCurSke >= Global.startFrame + Global.numSkePerFrame || Global.nCurSke >= Global.listSkeleton.Count)
            {
                return false;
            }
            return true;
        }
        public void Processing()
        {
            // Iterates backward so that RemoveAt shifts only entries that have already been
            // checked.
            for (int i = Global.listSkeleton.Count - 1; i >= 0; i-- )
            {
                // Drops frames that are not fully tracked and frames whose skeleton position is
                // exactly the origin.
                if (Global.listSkeleton[i].TrackingState != (int)SkeletonTrackingState.Tracked || (Global.listSkeleton[i].SkeletonPoint.X == 0 && Global.listSkeleton[i].SkeletonPoint.Y == 0 && Global.listSkeleton[i].SkeletonPoint.Z == 0))
                {
                    Global.listSkeleton.RemoveAt(i);
                }
            }
        }
        public void Optimize()
        {
            for (int i = Global.listSkeleton.Count - 1; i >= 0; i--)
            {
                // Keeps the indexes divisible by numPerFrame: with 10 frames and numPerFrame 3,
                // frames 0, 3, 6 and 9 survive. A numPerFrame of zero throws
                // DivideByZeroException.
                if (i % Global.numPerFrame != 0)
                {
                    Global.listSkeleton.RemoveAt(i);
                }
            }
        }
    }
}
