/*
 * Edit operations, with None as the default zero value.
 */
namespace FrameEditorTool
{
    public enum StateEdit
    {
        None,
        Copy,
        Paste,
        Delete,
        Cut        
    }
}
