/*
 * Entry point for recording a skeleton; the method body takes no action.
 */
using SkinnedModel;

namespace FrameEditorTool
{
    class Record
    {
        public void RecordSkeleton(MySkeleton ske)
        {

        }
    }
}
