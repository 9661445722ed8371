/*
 * Base for correctors whose Process turns a MoCapManager's state into a skeleton; the default
 * returns null.
 */
namespace FrameEditorTool
{
    using SkinnedModel;

    public abstract class Corrector
    {
        protected Corrector()
        {
        }

        public virtual MySkeleton Process(MoCapManager moCapManager)
        {
            return null;
        }
    }
}
