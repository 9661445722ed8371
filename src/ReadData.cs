/*
 * Parses a text file of skeleton frames into a list of MySkeleton objects. CreateReader must run
 * before Read, and StopRead closes the stream afterwards. Each record is one value per line:
 * tracking id, tracking state, the skeleton point's X, Y and Z, a joint count, then that many
 * five-line joint blocks and a separator line.
 */
using System.Collections.Generic;
using System.IO;
using SkinnedModel;

namespace FrameEditorTool
{
    public class ReadData
    {
        private StreamReader sr;  
        private List<MySkeleton> listSkeleton;  

        public void CreateReader(string fileName)  
        {  
            sr = new StreamReader(fileName);  
        }

        public List<MySkeleton> Read()
        {
            listSkeleton = new List<MySkeleton>();
            // Peek returns -1 at end of file, so the loop stops only between records; a file cut
            // off mid-record makes ReadLine return null and the parse throw.
            while (sr.Peek() >= 0)
            {
                MySkeleton itemSkeleton=new MySkeleton();

                itemSkeleton.TrackingID=int.Parse(sr.ReadLine());
                itemSkeleton.TrackingState=int.Parse(sr.ReadLine());
                // float.Parse uses the current culture, so the file's decimal separator must match
                // the machine's settings.
                itemSkeleton.SkeletonPoint.X=float.Parse(sr.ReadLine());
                itemSkeleton.SkeletonPoint.Y=float.Parse(sr.ReadLine());
                itemSkeleton.SkeletonPoint.Z = float.Parse(sr.ReadLine());
                itemSkeleton.JointCount = int.Parse(sr.ReadLine());

                // The count read from the file drives this loop, so a record with 2 joints spans 6
                // + 2 * 5 + 1 = 17 lines.
                for (int i = 0; i < itemSkeleton.JointCount;i++ )
                {
                    MyJoint itemJoint = new MyJoint();
                    itemJoint.TrackingState = int.Parse(sr.ReadLine());
                    itemJoint.JointType = int.Parse(sr.ReadLine());
                    itemJoint.JointPoint.X = float.Parse(sr.ReadLine());
                    itemJoint.JointPoint.Y = float.Parse(sr.ReadLine());
                    itemJoint.JointPoint.Z = float.Parse(sr.ReadLine());
                    itemSkeleton.ListJoint.Add(itemJoint);
                }

                // Skips the separator line that ends each frame.
                sr.ReadLine();

                listSkeleton.Add(itemSkeleton);
                
            }
            return listSkeleton;
        }
        public void StopRead()
        {
            sr.Close();
        }
    }
}
