/*
 * Base skeleton source whose default methods do nothing, return no frame and report that no data
 * is available.
 */
using SkinnedModel;
namespace FrameEditorTool
{
    class SkeletonInfoProvider
    {
        public virtual void Init()
        {
           
        }
        public virtual MySkeleton GetNextFrame()
        {
            return null;
        }
        public virtual bool IsAvailable()
        {
            return false;
        }
    }
}
