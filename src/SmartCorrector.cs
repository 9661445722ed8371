/*
 * Fills gaps in the newest skeleton in the MoCapManager history. For each missing joint, it copies
 * the most recent earlier reading that was tracked and not at the origin.
 */
using System;
using System.Linq;
using Microsoft.Kinect;
using SkinnedModel;

namespace FrameEditorTool
{
    public class SmartCorrector : Corrector
    {
        MoCapManager moCapManager;

        public override MySkeleton Process(MoCapManager moCap)
        {
            moCapManager = moCap;
            // The last entry is the skeleton being corrected. An empty history leaves last at -1.
            int last = moCapManager.listSkeletonState.Count() - 1;
            MySkeleton curSke = moCapManager.listSkeletonState[last];
            for (int i = 0; i < curSke.ListJoint.Count; i++)
            {
                // A joint counts as missing when it is not tracked or its position is
                // exactly the origin. The search stops at the first usable earlier frame, and if
                // there is none the joint is left unchanged.
                if (curSke.ListJoint[i].TrackingState == (int)JointTrackingState.NotTracked || (curSke.ListJoint[i].JointPoint.X == 0 && curSke.ListJoint[i].JointPoint.Y == 0 && curSke.ListJoint[i].JointPoint.Z == 0))
                {

                    for (int j = last - 1; j >= 0; j--)
                    {
                        MySkeleton ske = moCapManager.listSkeletonState[j];
                        if (ske.ListJoint[i].TrackingState != (int)JointTrackingState.NotTracked && !(ske.ListJoint[i].JointPoint.X == 0 && ske.ListJoint[i].JointPoint.Y == 0 && ske.ListJoint[i].JointPoint.Z == 0))
                        {
                            curSke.ListJoint[i] = ske.ListJoint[i];
                            break;
                        }
                    }
                }
            }
            moCapManager.listSkeletonState[last] = curSke;
            return curSke;
        }
    }
}
