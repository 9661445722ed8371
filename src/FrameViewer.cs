/*
 * Draws one recorded skeleton as a red stick figure in a small XNA control. SetSkeleton stores the
 * pose and turns drawing on. Each Draw then rebuilds 38 vertices, one pair per bone from head to
 * feet, and renders them as 19 lines through Global.effect. ModelSkin.Initialize sets up that
 * shared effect and its camera matrices, so this control cannot draw correctly before that runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Kinect;
using SkinnedModel;
namespace FrameEditorTool
{
    class FrameViewer : GraphicsDeviceControl
    {
        /// <summary>
        /// Endpoints of 19 line segments, two vertices each, rebuilt on every draw.
        /// </summary>
        VertexPositionColor[] vertex;
        public MySkeleton mySke;
        /// <summary>
        /// False until SetSkeleton is first called, after which Draw reads mySke.
        /// </summary>
        bool isDraw;

        int index;
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        public FrameViewer()
        {
            isDraw = false;
        }

        /// <summary>
        /// ListJoint is indexed by the numeric JointType value, so it must hold joints in JointType
        /// order, with an entry at every index up to FootRight.
        /// </summary>
        void SetVertex(MySkeleton skeleton,int numVertex1,JointType type1,int numVertex2,JointType type2)
        {
            vertex[numVertex1].Position = new Vector3(skeleton.ListJoint[(int)type1].JointPoint.X, skeleton.ListJoint[(int)type1].JointPoint.Y, skeleton.ListJoint[(int)type1].JointPoint.Z);
            vertex[numVertex2].Position = new Vector3(skeleton.ListJoint[(int)type2].JointPoint.X, skeleton.ListJoint[(int)type2].JointPoint.Y, skeleton.ListJoint[(int)type2].JointPoint.Z);
        }

        void SetVertices(MySkeleton skeleton)
        {
            // 38 vertices make 19 bones: each slot pair, (0,1), (2,3) and so on, forms one line in
            // a LineList.
            vertex = new VertexPositionColor[38];

            for (int i = 0; i < 38;i++ )
            vertex[i].Color = Color.Red;

            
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
        public void Init()
        {
        }
        public void SetSkeleton(MySkeleton ske)
        {
            mySke = ske;
            isDraw = true;
        }
        protected override void Initialize()
        {
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {

        }

        protected override void Draw()
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            if (isDraw)
            {
                // Only fully tracked skeletons are drawn, so position-only or untracked frames
                // leave just the blue background.
                if (mySke.TrackingState == (int)SkeletonTrackingState.Tracked)
                {
                    SetVertices(mySke);
                    foreach (EffectPass pass in Global.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        // A primitive count of 19 with LineList uses exactly the 38 vertices
                        // starting at offset 0.
                        GraphicsDevice.DrawUserPrimitives<VertexPositionColor>
                        (PrimitiveType.LineList, vertex, 0, 19,
                        VertexPositionColor.VertexDeclaration);
                    }
                }
            }

        }
    }
}
