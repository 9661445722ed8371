using System.Collections.Generic;
using System.IO;
using System.Text;
using SkinnedModel;

namespace FrameEditorTool.Tests
{
    /// <summary>Recordings in ReadData's format, written for the tests.</summary>
    static class Recording
    {
        /// <summary>
        /// One frame for each tracking state, with TrackingID i. A frame sits at (i + 1, 1, 2),
        /// or at the origin when it is listed in atOrigin, and its joint j at (i, j, 3).
        /// </summary>
        public static string Write(int[] states, params int[] atOrigin)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < states.Length; i++)
            {
                bool origin = new List<int>(atOrigin).Contains(i);
                Lines(text, i, states[i], origin ? 0 : i + 1, origin ? 0 : 1, origin ? 0 : 2, 20);
                for (int j = 0; j < 20; j++)
                    Lines(text, 2, j, i, j, 3);
                text.AppendLine();
            }
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            File.WriteAllText(path, text.ToString());
            return path;
        }

        static void Lines(StringBuilder text, params float[] values)
        {
            foreach (float value in values)
                text.AppendLine(value.ToString());
        }

        /// <summary>A tracked skeleton with TrackingID id and its 20 joints at (id, j, 3).</summary>
        public static MySkeleton Skeleton(int id)
        {
            MySkeleton skeleton = new MySkeleton { TrackingID = id, TrackingState = 2, JointCount = 20 };
            skeleton.SkeletonPoint.X = id + 1;
            for (int j = 0; j < 20; j++)
            {
                MyJoint joint = new MyJoint { TrackingState = 2, JointType = j };
                joint.JointPoint.X = id;
                joint.JointPoint.Y = j;
                joint.JointPoint.Z = 3;
                skeleton.ListJoint.Add(joint);
            }
            return skeleton;
        }
    }
}
