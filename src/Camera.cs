/*
 * Holds a camera's position, target and up vector and rebuilds the view matrix from them whenever
 * Update or UpdatePos runs. Setting the vectors alone leaves View stale until one of those calls.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FrameEditorTool
{
    public class Camera : InvisibleGameEntity
    {
        private Vector3 _CameraPosition;

        public Vector3 CameraPosition
        {
            get { return _CameraPosition; }
            set { _CameraPosition = value; }
        }
        private Vector3 _CameraTarget;

        public Vector3 CameraTarget
        {
            get { return _CameraTarget; }
            set { _CameraTarget = value; }
        }
        private Vector3 _UpVector;

        public Vector3 UpVector
        {
            get { return _UpVector; }
            set { _UpVector = value; }
        }


        protected Matrix _View;

        public Matrix View
        {
            get { return _View; }
            set { _View = value; }
        }

        /// <summary>
        /// Protected so subclasses can write the projection directly; this class never computes it.
        /// </summary>
        protected Matrix _Projection;

        public Matrix Projection
        {
            get { return _Projection; }
            set { _Projection = value; }
        }


        /// <summary>
        /// Virtual so a derived camera can rebuild its projection in the same step; here only _View
        /// is written.
        /// </summary>
        protected virtual void InternalCameraUpdate()
        {
            _View = Matrix.CreateLookAt(CameraPosition, CameraTarget, UpVector);
        }

        public void UpdatePos()
        {
            InternalCameraUpdate();
        }
        public override void Update(GameTime gameTime)
        {
            InternalCameraUpdate();

            base.Update(gameTime);
        }
    }
}
