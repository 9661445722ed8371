/*
 * Base for entities updated each frame; Update does nothing by default.
 */
using Microsoft.Xna.Framework;

namespace FrameEditorTool
{
    public abstract class GameEntity
    {
        public virtual void Update(GameTime gameTime)
        { }
    }
}
