/*
 * Holds process-wide state shared by the forms and controls: rendering objects, the loaded
 * skeleton list, the thumbnail strip's panels and paging values, the edit selection, and recording
 * flags. It also drives an orbiting camera: UpdateCamera() places the camera on a circle of radius
 * distanceCamera at angleCamera around the Y axis, while UpdateCamera(direct) moves it freely and
 * then recomputes distanceCamera, so later orbits keep the new radius.
 */
namespace FrameEditorTool
{
    using Microsoft.Kinect;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using SkinnedModel;
    using System;
    using System.Collections.Generic;

    internal class Global
    {
        public static float angleCamera = 0f;
        public static SpriteBatch spriteBatch;
        public static Camera camera;
        public static BasicEffect effect;
        public static string kinectFilename = "";
        public static bool kinectOn = false;
        public static MoCapManager moCapManager;
        public static List<MySkeleton> listSkeleton = null;
        public static int numSke = -1;
        public static int numFrame = -1;
        public static int numPerFrame = 1;
        /// <summary>
        /// Most thumbnails Init builds from startFrame onward, and the length of
        /// arrFramePanel.
        /// </summary>
        public static int numSkePerFrame = 200;
        public static int startFrame = 0;
        public static FramePanel[] arrFramePanel;
        public static int nCurSke;
        public static StateEdit stateEdit;
        /// <summary>
        /// Frame viewers selected in the strip; cut and paste also use this list as their
        /// clipboard.
        /// </summary>
        public static List<FrameViewer> listMemFrame = new List<FrameViewer>();
        /// <summary>
        /// List index at which PasteFrame inserts, set by clicking a frame while a copy or cut is
        /// pending; -1 until then.
        /// </summary>
        public static int indexPaste = -1;
        public static Vector3 standLeftShoulder = new Vector3();
        public static bool KinectOffline = false;
        public static bool OnPaint = false;
        public static bool isRecord = false;
        public static List<MySkeleton> listSkeletonRecord = new List<MySkeleton>();
        public static int numSkeRecord = 0;
        public static bool Play = false;
        public static float distanceCamera = 0f;
        public static string FileName;

        public static float Distance(Vector3 point1, Vector3 point2)
        {
            // Euclidean distance; for example, (0,0,0) to (3,4,0) gives 5.
            return (float) Math.Sqrt(Math.Pow(point2.X - point1.X, 2.0) + Math.Pow(point2.Y - point1.Y, 2.0) + Math.Pow(point2.Z - point1.Z, 2.0));
        }

        public static void UpdateCamera()
        {
            Vector3 cameraPosition = camera.CameraPosition;
            // Only X and Z change, so the camera circles the Y axis through the origin at its
            // current height: angle 0 gives (0, y, distanceCamera) and angle π/2 gives
            // (distanceCamera, y, 0).
            cameraPosition.X = distanceCamera * (float) Math.Sin(angleCamera);
            cameraPosition.Z = distanceCamera * (float) Math.Cos(angleCamera);
            camera.CameraPosition = cameraPosition;
            camera.UpdatePos();
        }

        public static void UpdateCamera(Vector3 direct)
        {
            Vector3 cameraPosition = camera.CameraPosition;
            cameraPosition += direct;
            camera.CameraPosition = cameraPosition;
            camera.UpdatePos();
            UpdateDistance();
        }

        public static void UpdateDistance()
        {
            distanceCamera = Distance(camera.CameraPosition, camera.CameraTarget);
        }
    }
}
