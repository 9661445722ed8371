/*
 * Windows Forms control that renders through the shared XNA GraphicsDevice. When its handle is
 * first created (outside the designer) it takes a reference on GraphicsDeviceService, registers it
 * in Services for ContentManagers, and calls Initialize once. Each paint grows the shared back
 * buffer to fit the control if needed, calls Draw and presents to this control's window. Disposing
 * the control releases its reference.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using Rectangle = Microsoft.Xna.Framework.Rectangle;

namespace FrameEditorTool
{
    abstract class GraphicsDeviceControl : Control
    {
        GraphicsDeviceService graphicsDeviceService;

        readonly ServiceContainer services = new ServiceContainer();

        public GraphicsDevice GraphicsDevice
        {
            get { return graphicsDeviceService.GraphicsDevice; }
        }

        public ServiceContainer Services
        {
            get { return services; }
        }

        protected override void OnCreateControl()
        {
            if (!DesignMode)
            {
                graphicsDeviceService = GraphicsDeviceService.AddRef(Handle, ClientSize.Width, ClientSize.Height);
                services.AddService<IGraphicsDeviceService>(graphicsDeviceService);
                Initialize();
            }
            base.OnCreateControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (graphicsDeviceService != null)
            {
                graphicsDeviceService.Release(disposing);
                graphicsDeviceService = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (graphicsDeviceService == null)
            {
                base.OnPaint(e);
                return;
            }
            PresentationParameters parameters = GraphicsDevice.PresentationParameters;
            if (ClientSize.Width > parameters.BackBufferWidth || ClientSize.Height > parameters.BackBufferHeight)
            {
                graphicsDeviceService.ResetDevice(ClientSize.Width, ClientSize.Height);
            }
            GraphicsDevice.Viewport = new Viewport(0, 0, ClientSize.Width, ClientSize.Height);
            Draw();
            GraphicsDevice.Present(new Rectangle(0, 0, ClientSize.Width, ClientSize.Height), null, Handle);
        }

        protected abstract void Initialize();

        protected abstract void Draw();
    }
}
