/*
 * Renders the current motion-capture skeleton as red line segments in an XNA graphics control. The
 * constructor sets up a shared capture manager in simulation mode, and Initialize builds the
 * camera and a vertex-colour BasicEffect, both kept in Global. Each background paint calls
 * LoadRefresh to pull the next skeleton and keeps the previous one in oldSke. Draw rebuilds 38
 * vertices from the current skeleton's joints and draws them as 19 lines, but only when that
 * skeleton is tracked.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Kinect;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;

namespace FrameEditorTool
{
    class ModelViewer : GraphicsDeviceControl
    {
        #region Vertex

        /// <summary>
        /// Endpoint buffer for the LineList draw, where each consecutive pair is one bone; every
        /// SetVertices call replaces it with a new 38-element array.
        /// </summary>
        VertexPositionColor[] vertex;

        #endregion  

        /// <summary>
        /// Skeleton that Draw renders; it stays null until LoadRefresh first gets one from an
        /// available provider.
        /// </summary>
        MySkeleton mySke;
        /// <summary>
        /// Skeleton from the previous refresh; it equals mySke after the first fetch.
        /// </summary>
        MySkeleton oldSke;

        #region BodyPart functions

        /// <summary>
        /// Copies the X, Y and Z of two joints into two vertex slots, finding each joint by casting
        /// its JointType to an index into ListJoint; the colours stay as SetVertices set them.
        /// </summary>
        void SetVertex(MySkeleton skeleton, int numVertex1, JointType type1, int numVertex2, JointType type2)
        {
            vertex[numVertex1].Position = new Vector3(skeleton.ListJoint[(int)type1].JointPoint.X, skeleton.ListJoint[(int)type1].JointPoint.Y, skeleton.ListJoint[(int)type1].JointPoint.Z);
            vertex[numVertex2].Position = new Vector3(skeleton.ListJoint[(int)type2].JointPoint.X, skeleton.ListJoint[(int)type2].JointPoint.Y, skeleton.ListJoint[(int)type2].JointPoint.Z);
        }

        void SetVertices(MySkeleton skeleton)
        {
            // 19 bones times 2 endpoints gives 38 vertices, and the primitive count of 19 in Draw
            // depends on this size.
            vertex = new VertexPositionColor[38];
            for (int i = 0; i < 38; i++) vertex[i].Color = Color.Red;

            SetVertex(skeleton, 0, JointType.Head, 1, JointType.ShoulderCenter);
            SetVertex(skeleton, 2, JointType.ShoulderCenter, 3, JointType.ShoulderLeft);
            SetVertex(skeleton, 4, JointType.ShoulderCenter, 5, JointType.ShoulderRight);
            SetVertex(skeleton, 6, JointType.ShoulderCenter, 7, JointType.Spine);
            SetVertex(skeleton, 8, JointType.Spine, 9, JointType.HipCenter);
            SetVertex(skeleton, 10, JointType.HipCenter, 11, JointType.HipLeft);
            SetVertex(skeleton, 12, JointType.HipCenter, 13, JointType.HipRight);

            SetVertex(skeleton, 14, JointType.ShoulderLeft, 15, JointType.ElbowLeft);
            SetVertex(skeleton, 16, JointType.ElbowLeft, 17, JointType.WristLeft);
            SetVertex(skeleton, 18, JointType.WristLeft, 19, JointType.HandLeft);
            SetVertex(skeleton, 20, JointType.ShoulderRight, 21, JointType.ElbowRight);
            SetVertex(skeleton, 22, JointType.ElbowRight, 23, JointType.WristRight);
            SetVertex(skeleton, 24, JointType.WristRight, 25, JointType.HandRight);
            SetVertex(skeleton, 26, JointType.HipLeft, 27, JointType.KneeLeft);
            SetVertex(skeleton, 28, JointType.KneeLeft, 29, JointType.AnkleLeft);
            SetVertex(skeleton, 30, JointType.AnkleLeft, 31, JointType.FootLeft);                                    
            SetVertex(skeleton, 32, JointType.HipRight, 33, JointType.KneeRight);
            SetVertex(skeleton, 34, JointType.KneeRight, 35, JointType.AnkleRight);
            SetVertex(skeleton, 36, JointType.AnkleRight, 37, JointType.FootRight);
        }

        #endregion

        /// <summary>
        /// Creates the shared capture manager in Simulate mode and initialises its skeleton
        /// provider, then stores the count of Global.listSkeleton in Global.numSke.
        /// </summary>
        public ModelViewer()
        {
            Global.moCapManager = new MoCapManager();
            Global.moCapManager.State = StateDevice.Simulate;
            Global.moCapManager.SkeInfoProvider.Init();
            Global.numSke = Global.listSkeleton.Count;
        }

        protected override void Initialize()
        {
            // The camera sits at z = 5 looking at the origin with Y up. It clips from 1 to 10000,
            // uses a 45-degree field of view and takes the control's width/height as the aspect,
            // for example 800/600 ≈ 1.33.
            Global.camera = new PerspectiveCamera();
            ((PerspectiveCamera) Global.camera).Init(new Vector3(0f, 0f, 5f), new Vector3(0, 0, 0), new Vector3(0, 1, 0),
                                                     1f, 10000f, MathHelper.PiOver4, Width/(float) Height);

            // Đặt BasicEffect
            Global.effect = new BasicEffect(GraphicsDevice);
            Global.spriteBatch = new SpriteBatch(GraphicsDevice);
            // Without this setting the effect ignores the red vertex colours.
            Global.effect.VertexColorEnabled = true;
            // View and Projection are matrices copied here once, so the effect does not see a
            // later camera change unless these are set again.
            Global.effect.View = Global.camera.View;
            Global.effect.Projection = Global.camera.Projection;
            Global.effect.World = Matrix.Identity;
        }

        public void LoadRefresh()
        {
            // When no data is available, both skeleton fields keep their previous values.
            if (Global.moCapManager.SkeInfoProvider.IsAvailable())
            {
                if (mySke != null)
                {
                    // Moves the current skeleton into oldSke before fetching the next one.
                    oldSke = mySke;
                    mySke = Global.moCapManager.GetNextSkeleton();
                } 
                else
                {
                    // On the first fetch, both fields refer to the same skeleton.
                    oldSke = Global.moCapManager.GetNextSkeleton();
                    mySke = oldSke;
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Each background paint advances to the next skeleton, and the base background
            // painting is not called.
            LoadRefresh();
        }        

        protected override void Draw()
        {            
            GraphicsDevice.Clear(Color.CornflowerBlue);

            // A missing or untracked skeleton leaves only the cleared background.
            if (mySke != null && mySke.TrackingState == (int)SkeletonTrackingState.Tracked)
            {
                SetVertices(mySke);
                foreach (var pass in Global.effect.CurrentTechnique.Passes)
                {
                    pass.Apply();
                    // A LineList with 19 primitives reads all 38 vertices, two per line.
                    GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, vertex, 0, 19, VertexPositionColor.VertexDeclaration);
                }
            }
        }
    }
}
