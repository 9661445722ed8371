/*
 * Adds no members to GameEntity; Camera derives from it.
 */
namespace FrameEditorTool
{
    public abstract class InvisibleGameEntity:GameEntity
    {
    }
}
