/*
 * Unlike StateEdit, this enum has no None member, so Cut is zero.
 */
namespace FrameEditorTool
{
    enum StateMenuIndex
    {
        Cut,
        Copy,
        Paste,
        Delete
    }
}
