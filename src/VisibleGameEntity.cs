/*
 * Abstract subclass of GameEntity with no members beyond a protected constructor that calls the
 * base constructor.
 */
namespace FrameEditorTool
{
    /// <summary>
    /// 見た目を持つゲームオブジェクトを定義したクラス
    /// </summary>
    public abstract class VisibleGameEntity : GameEntity
    {
        protected VisibleGameEntity()
            : base()
        {
        }    
    }
}
