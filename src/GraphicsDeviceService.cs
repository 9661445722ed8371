/*
 * Shares one XNA GraphicsDevice among the controls that render with it, counting references. The
 * first AddRef creates the device for the given window handle and size; later calls return the
 * same instance and ignore their arguments. Each Release lowers the count, and the last one raises
 * DeviceDisposing, disposes the device if disposing is true, and drops it. ResetDevice only grows
 * the back buffer and raises DeviceResetting before the reset and DeviceReset after it.
 */
namespace FrameEditorTool
{
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Threading;

    internal class GraphicsDeviceService : IGraphicsDeviceService
    {
        private static GraphicsDeviceService singletonInstance;
        private static int referenceCount;
        private GraphicsDevice graphicsDevice;
        private PresentationParameters parameters;

        private GraphicsDeviceService(IntPtr windowHandle, int width, int height)
        {
            this.parameters = new PresentationParameters();
            // A zero-size window still yields a 1x1 back buffer.
            this.parameters.BackBufferWidth = Math.Max(width, 1);
            this.parameters.BackBufferHeight = Math.Max(height, 1);
            this.parameters.BackBufferFormat = SurfaceFormat.Color;
            this.parameters.DepthStencilFormat = DepthFormat.Depth24;
            this.parameters.DeviceWindowHandle = windowHandle;
            // Immediate presentation does not wait for the vertical refresh.
            this.parameters.PresentationInterval = PresentInterval.Immediate;
            this.parameters.IsFullScreen = false;
            this.graphicsDevice = new GraphicsDevice(GraphicsAdapter.DefaultAdapter, GraphicsProfile.Reach, this.parameters);
        }

        public static GraphicsDeviceService AddRef(IntPtr windowHandle, int width, int height)
        {
            // Interlocked keeps the count correct across threads; only the call that raises the
            // count to 1 creates the device.
            if (Interlocked.Increment(ref referenceCount) == 1)
            {
                singletonInstance = new GraphicsDeviceService(windowHandle, width, height);
            }
            return singletonInstance;
        }

        public void Release(bool disposing)
        {
            if (Interlocked.Decrement(ref referenceCount) == 0)
            {
                if (disposing)
                {
                    if (this.DeviceDisposing != null)
                    {
                        this.DeviceDisposing(this, EventArgs.Empty);
                    }
                    this.graphicsDevice.Dispose();
                }
                // The field is cleared whether or not disposing is true.
                this.graphicsDevice = null;
            }
        }

        public void ResetDevice(int width, int height)
        {
            if (this.DeviceResetting != null)
            {
                this.DeviceResetting(this, EventArgs.Empty);
            }
            // Max keeps the larger size on each axis: an 800x600 buffer asked for 640x700 becomes
            // 800x700, so no control sharing the device loses room.
            this.parameters.BackBufferWidth = Math.Max(this.parameters.BackBufferWidth, width);
            this.parameters.BackBufferHeight = Math.Max(this.parameters.BackBufferHeight, height);
            this.graphicsDevice.Reset(this.parameters);
            if (this.DeviceReset != null)
            {
                this.DeviceReset(this, EventArgs.Empty);
            }
        }

        public GraphicsDevice GraphicsDevice =>
            this.graphicsDevice;

        public event EventHandler<EventArgs> DeviceCreated;

        public event EventHandler<EventArgs> DeviceDisposing;

        public event EventHandler<EventArgs> DeviceReset;

        public event EventHandler<EventArgs> DeviceResetting;
    }
}
