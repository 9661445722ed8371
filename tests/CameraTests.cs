using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Xunit;

namespace FrameEditorTool.Tests
{
    [Collection("Form")]
    public class CameraTests
    {
        readonly FormFixture fixture;

        public CameraTests(FormFixture fixture)
        {
            this.fixture = fixture;
        }

        static void Place(float distance, float angle)
        {
            Global.distanceCamera = distance;
            Global.angleCamera = angle;
            Global.camera.CameraTarget = Vector3.Zero;
            Global.camera.CameraPosition = new Vector3(0, 0, distance);
        }

        static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");
        }

        [Fact]
        public void StartShowsTheWindowAndPlacesTheCameraFromThePlaceholder()
        {
            MenuStrip menu = fixture.Field<MenuStrip>("menuStrip");
            Assert.Equal(new[] { "File", "Edit", "Options", "About" }, new[] { menu.Items[0].Text, menu.Items[1].Text, menu.Items[2].Text, menu.Items[3].Text });
            Assert.True(fixture.Form.Visible);
            // The placeholder's one mesh has a bounding sphere of radius 6 on its root bone.
            Near(new Vector3(0, 0, 30), fixture.StartPosition);

            FormFixture.Pump(200);
            Assert.Equal(Global.camera.CameraPosition.Z.ToString(), fixture.Field<TextBox>("tbxInfoCamPosZ").Text);
            Assert.Equal(Global.camera.CameraPosition.X.ToString(), fixture.Field<TextBox>("tbxInfoCamPosX").Text);
        }

        [Fact]
        public void CameraButtonsMoveZoomRotateAndReset()
        {
            Place(100, 0);
            fixture.Field<Button>("btnControlLeft").PerformClick();
            Near(new Vector3(-10, 0, 100), Global.camera.CameraPosition);
            Assert.Equal((float)Math.Sqrt(100 * 100 + 10 * 10), Global.distanceCamera, 3);
            fixture.Field<Button>("btnControlRight").PerformClick();
            Near(new Vector3(0, 0, 100), Global.camera.CameraPosition);

            fixture.Field<Button>("btnControlUp").PerformClick();
            Near(new Vector3(0, 10, 100), Global.camera.CameraPosition);
            fixture.Field<Button>("btnControlDown").PerformClick();
            Near(new Vector3(0, 0, 100), Global.camera.CameraPosition);

            Place(100, 0);
            fixture.Field<Button>("btnControlZoomIn").PerformClick();
            Near(new Vector3(0, 0, 90), Global.camera.CameraPosition);
            fixture.Field<Button>("btnControlZoomOut").PerformClick();
            fixture.Field<Button>("btnControlZoomOut").PerformClick();
            Near(new Vector3(0, 0, 110), Global.camera.CameraPosition);

            Place(100, 0);
            fixture.Field<Button>("btnControlRotateLeft").PerformClick();
            Near(new Vector3(100 * (float)Math.Sin(-0.1), 0, 100 * (float)Math.Cos(-0.1)), Global.camera.CameraPosition);
            fixture.Field<Button>("btnControlRotateRight").PerformClick();
            fixture.Field<Button>("btnControlRotateRight").PerformClick();
            Near(new Vector3(100 * (float)Math.Sin(0.1), 0, 100 * (float)Math.Cos(0.1)), Global.camera.CameraPosition);

            Global.camera.CameraTarget = new Vector3(1, 2, 3);
            fixture.Field<Button>("btnControlReset").PerformClick();
            Near(new Vector3(0, 0, 250), Global.camera.CameraPosition);
            Assert.Equal(Vector3.Zero, Global.camera.CameraTarget);
            Assert.Equal(0f, Global.angleCamera);
        }

        [Fact]
        public void CameraBoxesMoveTheCameraAndIgnoreWhatIsNotANumber()
        {
            Place(100, 0);
            // The timer shows the camera in the boxes; a typed box then sets its axis.
            FormFixture.Pump(150);
            fixture.Field<TextBox>("tbxInfoCamPosX").Text = "12.5";
            Near(new Vector3(12.5f, 0, 100), Global.camera.CameraPosition);
            fixture.Field<TextBox>("tbxInfoCamPosY").Text = "abc";
            Near(new Vector3(12.5f, 0, 100), Global.camera.CameraPosition);
            fixture.Field<TextBox>("tbxInfoCamPosZ").Text = "-40";
            Near(new Vector3(12.5f, 0, -40), Global.camera.CameraPosition);
            // The view follows the new position.
            Assert.Equal(Matrix.CreateLookAt(Global.camera.CameraPosition, Vector3.Zero, Vector3.Up), Global.camera.View);
        }

        [Fact]
        public void OrbitKeepsHeightAndFreeMoveSetsTheNewRadius()
        {
            Place(10, MathHelper.PiOver2);
            Global.camera.CameraPosition = new Vector3(0, 4, 0);
            Global.UpdateCamera();
            Near(new Vector3(10, 4, 0), Global.camera.CameraPosition);

            Global.UpdateCamera(new Vector3(0, -4, 10));
            Near(new Vector3(10, 0, 10), Global.camera.CameraPosition);
            Assert.Equal((float)Math.Sqrt(200), Global.distanceCamera, 3);
        }

        [Fact]
        public void DeviceResetKeepsTheLargerSizeOnEachAxis()
        {
            GraphicsDeviceService service = GraphicsDeviceService.AddRef(IntPtr.Zero, 1, 1);
            var parameters = service.GraphicsDevice.PresentationParameters;
            int width = parameters.BackBufferWidth, height = parameters.BackBufferHeight;
            service.ResetDevice(width - 10, height + 10);
            parameters = service.GraphicsDevice.PresentationParameters;
            Assert.Equal(width, parameters.BackBufferWidth);
            Assert.Equal(height + 10, parameters.BackBufferHeight);
            service.Release(true);
            Assert.NotNull(service.GraphicsDevice);
        }
    }
}
