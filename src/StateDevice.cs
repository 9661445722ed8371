/*
 * Values for the capture manager's State; ModelViewer sets Simulate.
 */
namespace FrameEditorTool
{
    public enum StateDevice
    {
        Simulate,
        RealDevice	
    }
}
