/*
 * Stand-in for part of XNA Framework 4.0: the Microsoft.Xna.Framework.Graphics types this project
 * uses. No renderer is rebuilt: devices, effects, sprite batches and models keep the state they are
 * given and draw nothing. Two things do reach the screen or a file: GraphicsDevice.Present fills the
 * target window with the last Clear colour (System.Drawing), and RenderTarget2D.SaveAsJpeg writes a
 * real JPEG of that colour.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Microsoft.Xna.Framework.Graphics
{
    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }
        event EventHandler<EventArgs> DeviceCreated;
        event EventHandler<EventArgs> DeviceDisposing;
        event EventHandler<EventArgs> DeviceReset;
        event EventHandler<EventArgs> DeviceResetting;
    }

    public enum GraphicsProfile { Reach, HiDef }

    public enum SurfaceFormat { Color, Bgr565, Bgra4444, Single, Vector4 }

    public enum DepthFormat { None, Depth16, Depth24, Depth24Stencil8 }

    public enum PresentInterval { Default, One, Two, Immediate }

    [Flags]
    public enum ClearOptions { Target = 1, DepthBuffer = 2, Stencil = 4 }

    public enum PrimitiveType { TriangleList, TriangleStrip, LineList, LineStrip }

    public sealed class GraphicsAdapter
    {
        private GraphicsAdapter() { }

        public static GraphicsAdapter DefaultAdapter { get; } = new GraphicsAdapter();
    }

    public class PresentationParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public SurfaceFormat BackBufferFormat { get; set; }
        public DepthFormat DepthStencilFormat { get; set; }
        public IntPtr DeviceWindowHandle { get; set; }
        public PresentInterval PresentationInterval { get; set; }
        public bool IsFullScreen { get; set; }

        public PresentationParameters Clone() => (PresentationParameters)MemberwiseClone();
    }

    public struct Viewport
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public Viewport(int x, int y, int width, int height) : this()
        {
            X = x; Y = y; Width = width; Height = height;
        }
    }

    public class GraphicsDevice : IDisposable
    {
        private PresentationParameters parameters;
        private Color lastClearColor = Color.Black;
        private RenderTarget2D renderTarget;

        public GraphicsDevice(GraphicsAdapter adapter, GraphicsProfile graphicsProfile, PresentationParameters presentationParameters)
        {
            // The adapter and profile are ignored here; XNA uses them to create a real device and
            // fails if the hardware cannot support the profile.
            Reset(presentationParameters);
        }

        /// <summary>The device's own copy of the parameters it was created or last reset with.</summary>
        public PresentationParameters PresentationParameters => parameters;

        public Viewport Viewport { get; set; }

        /// <summary>Keeps a copy of the parameters and sets the viewport to the whole back buffer.</summary>
        public void Reset(PresentationParameters presentationParameters)
        {
            parameters = presentationParameters.Clone();
            Viewport = new Viewport(0, 0, parameters.BackBufferWidth, parameters.BackBufferHeight);
        }

        public void Clear(Color color) { lastClearColor = color; }

        /// <summary>
        /// The options, depth and stencil are ignored here, and only the colour is kept; in XNA the
        /// options choose which buffers are cleared.
        /// </summary>
        public void Clear(ClearOptions options, Color color, float depth, int stencil) { lastClearColor = color; }

        /// <summary>The colour given to the last Clear.</summary>
        internal Color LastClearColor => lastClearColor;

        /// <summary>Remembers the target; null means the back buffer.</summary>
        public void SetRenderTarget(RenderTarget2D renderTarget) { this.renderTarget = renderTarget; }

        /// <summary>
        /// Nothing is drawn here; in XNA this renders the vertices from vertexOffset as
        /// primitiveCount primitives of the given type.
        /// </summary>
        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount, VertexDeclaration vertexDeclaration) where T : struct
        {
        }

        /// <summary>
        /// Fills the window (overrideWindowHandle, or the device window when that is zero) with the
        /// last Clear colour. The rectangles are ignored.
        /// </summary>
        public void Present(Rectangle? sourceRectangle, Rectangle? destinationRectangle, IntPtr overrideWindowHandle)
        {
            IntPtr handle = overrideWindowHandle != IntPtr.Zero ? overrideWindowHandle : parameters.DeviceWindowHandle;
            if (handle == IntPtr.Zero)
                return;
            using (var g = System.Drawing.Graphics.FromHwnd(handle))
                g.Clear(System.Drawing.Color.FromArgb(lastClearColor.A, lastClearColor.R, lastClearColor.G, lastClearColor.B));
        }

        public void Dispose() { }
    }

    public sealed class EffectPass
    {
        internal EffectPass() { }

        /// <summary>Does nothing.</summary>
        public void Apply() { }
    }

    public sealed class EffectPassCollection : ReadOnlyCollection<EffectPass>
    {
        internal EffectPassCollection(IList<EffectPass> passes) : base(passes) { }
    }

    public sealed class EffectTechnique
    {
        internal EffectTechnique() { Passes = new EffectPassCollection(new[] { new EffectPass() }); }

        /// <summary>Always one pass.</summary>
        public EffectPassCollection Passes { get; }
    }

    public class Effect
    {
        /// <summary>
        /// A null device is accepted here, as ModelReader can pass one; XNA's effect constructors
        /// throw ArgumentNullException for a null graphics device.
        /// </summary>
        public Effect(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
            CurrentTechnique = new EffectTechnique();
        }

        public GraphicsDevice GraphicsDevice { get; }
        public EffectTechnique CurrentTechnique { get; set; }
    }

    public class BasicEffect : Effect
    {
        public BasicEffect(GraphicsDevice device) : base(device) { }

        public Matrix World { get; set; } = Matrix.Identity;
        public Matrix View { get; set; } = Matrix.Identity;
        public Matrix Projection { get; set; } = Matrix.Identity;
        public bool VertexColorEnabled { get; set; }
    }

    public class SkinnedEffect : Effect
    {
        /// <summary>
        /// The transforms are stored but never used, since nothing is drawn; XNA's SkinnedEffect
        /// holds at most MaxBones (72) transforms and throws on a longer array, a check this stub
        /// lacks.
        /// </summary>
        private Matrix[] bones = new Matrix[0];

        public SkinnedEffect(GraphicsDevice device) : base(device) { }

        public Matrix World { get; set; } = Matrix.Identity;
        public Matrix View { get; set; } = Matrix.Identity;
        public Matrix Projection { get; set; } = Matrix.Identity;
        public bool PreferPerPixelLighting { get; set; }
        public float SpecularPower { get; set; } = 16f;

        /// <summary>Keeps a copy of the array.</summary>
        public void SetBoneTransforms(Matrix[] boneTransforms) { bones = (Matrix[])boneTransforms.Clone(); }
    }

    public class Texture2D : IDisposable
    {
        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
        {
            GraphicsDevice = graphicsDevice;
            Width = width;
            Height = height;
        }

        public GraphicsDevice GraphicsDevice { get; }
        public int Width { get; }
        public int Height { get; }

        public void Dispose() { }
    }

    public class RenderTarget2D : Texture2D
    {
        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap, SurfaceFormat preferredFormat, DepthFormat preferredDepthFormat)
            : base(graphicsDevice, width, height) { }

        /// <summary>Writes a width x height JPEG filled with the device's last Clear colour.</summary>
        public void SaveAsJpeg(Stream stream, int width, int height)
        {
            Color c = GraphicsDevice.LastClearColor;
            using (var bitmap = new System.Drawing.Bitmap(width, height))
            {
                using (var g = System.Drawing.Graphics.FromImage(bitmap))
                    g.Clear(System.Drawing.Color.FromArgb(255, c.R, c.G, c.B));
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }
    }

    public class SpriteBatch : IDisposable
    {
        public SpriteBatch(GraphicsDevice graphicsDevice) { }

        /// <summary>
        /// Begin, Draw and End do nothing here, and their order is not checked; XNA's SpriteBatch
        /// throws InvalidOperationException when Draw or End is called without a matching Begin.
        /// </summary>
        public void Begin() { }
        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color) { }
        public void End() { }
        public void Dispose() { }
    }

    public class VertexDeclaration
    {
    }

    public struct VertexPositionColor
    {
        public Vector3 Position;
        public Color Color;

        public static readonly VertexDeclaration VertexDeclaration = new VertexDeclaration();
    }

    public sealed class ModelBoneCollection : ReadOnlyCollection<ModelBone>
    {
        internal ModelBoneCollection(IList<ModelBone> bones) : base(bones) { }
    }

    public sealed class ModelMeshCollection : ReadOnlyCollection<ModelMesh>
    {
        internal ModelMeshCollection(IList<ModelMesh> meshes) : base(meshes) { }
    }

    public sealed class ModelEffectCollection : ReadOnlyCollection<Effect>
    {
        internal ModelEffectCollection(IList<Effect> effects) : base(effects) { }
    }

    public sealed class ModelBone
    {
        public ModelBone(int index, string name, Matrix transform)
        {
            Index = index;
            Name = name;
            Transform = transform;
        }

        public int Index { get; }
        public string Name { get; }
        /// <summary>Null for a root bone.</summary>
        public ModelBone Parent { get; internal set; }
        public Matrix Transform { get; set; }
    }

    public sealed class ModelMesh
    {
        public ModelMesh(string name, ModelBone parentBone, BoundingSphere boundingSphere, IList<Effect> effects)
        {
            Name = name;
            ParentBone = parentBone;
            BoundingSphere = boundingSphere;
            Effects = new ModelEffectCollection(new List<Effect>(effects));
        }

        public string Name { get; }
        public ModelBone ParentBone { get; }
        public BoundingSphere BoundingSphere { get; }
        public ModelEffectCollection Effects { get; }

        /// <summary>Draws nothing.</summary>
        public void Draw() { }
    }

    public sealed class Model
    {
        /// <summary>Bones must be indexed by their Index.</summary>
        public Model(List<ModelBone> bones, List<ModelMesh> meshes)
        {
            Bones = new ModelBoneCollection(new List<ModelBone>(bones));
            Meshes = new ModelMeshCollection(new List<ModelMesh>(meshes));
        }

        public ModelBoneCollection Bones { get; }
        public ModelMeshCollection Meshes { get; }
        public object Tag { get; set; }
    }
}
