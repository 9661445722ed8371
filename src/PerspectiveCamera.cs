/*
 * Extends the camera with a perspective projection that is rebuilt together with the view matrix
 * on every update. Init sets every input and builds both matrices at once, so View and Projection
 * are usable right after it returns.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FrameEditorTool
{
    public class PerspectiveCamera : Camera
    {
        public float NearPlane { get; set; }
        public float FarPlane { get; set; }
        public float FieldOfView { get; set; }
        public float AspectRatio { get; set; }

        protected override void InternalCameraUpdate()
        {
            base.InternalCameraUpdate();
            // CreatePerspectiveFieldOfView takes the field of view in radians and throws if it is
            // not between 0 and pi, or if the near plane is not positive or not less than the far
            // plane.
            _Projection = Matrix.CreatePerspectiveFieldOfView(FieldOfView, AspectRatio, NearPlane, FarPlane);
        }
        public void Init( Vector3 cameraPosition, Vector3 cameraTarget, Vector3 upVector, float nearPlane, float farPlane, float fieldOfView, float aspectRatio)
        {
            CameraPosition = cameraPosition;
            CameraTarget = cameraTarget;
            UpVector = upVector;
            NearPlane = nearPlane;
            FarPlane = farPlane;
            FieldOfView = fieldOfView;
            AspectRatio = aspectRatio;
            InternalCameraUpdate();
        }
    }
}
