/*
 * Hosts the XNA skinned character inside a Windows Forms control. It loads a default model at
 * start, or builds a chosen model file at runtime, and sets the camera distance from the model's
 * size. On each paint it animates the character from recorded skeletons and renders it.
 * OnPaintBackground works as the per-frame update: on its first pass after Global.OnPaint is set,
 * it creates the MoCapManager, loads the skeletons and builds smk. After that it feeds the current
 * Global.listSkeleton entry to the animation player. Draw renders through smk, so it depends on
 * that pass having run first.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Windows.Forms;
using FrameEditorTool;
using SkinnedModel;
using System.Drawing;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Point = System.Drawing.Point;

namespace FrameEditorTool
{
    class ModelSkin : GraphicsDeviceControl
    {
        #region fields
        // The content builder used to compile reskinned model files on demand.
        ContentBuilder contentBuilder;

        // The content manager provides access to skinned character data.
        ContentManager contentManager, Content;

        // The currently displayed model, and the information
        // needed to display the selected animation clip.
        Model model;
        /// <summary>
        /// Bone matrices sized to the skin's bind pose. MeasureModel indexes this by each mesh's
        /// parent bone, so it must be filled before measuring.
        /// </summary>
        Matrix[] boneTransforms;
        AnimationPlayer animationPlayer;
        SkinningData skinningData;
        /// <summary>
        /// Built in OnPaintBackground from the current skeleton and the loaded model. Draw renders
        /// through it, so it stays null until that setup pass has run.
        /// </summary>
        SkinnedModelKinect smk;


        // Center and radius of the model, used for camera positioning.
        Vector3 modelCenter;
        float modelRadius;

        /// <summary>
        /// Used by Draw to copy the offscreen render target onto the control.
        /// </summary>
        SpriteBatch spriteBatch;
        FileStream stream;
        /// <summary>
        /// The list entry last passed to smk.Update during the setup pass.
        /// </summary>
        MySkeleton skeleton;

        /// <summary>
        /// Count of thumbnails added by CreateFrame. It sets each new panel's position and tab
        /// index, and nothing here resets it.
        /// </summary>
        private int frameCount = 0;
        #endregion
        public ModelSkin()
        {
            contentBuilder = new ContentBuilder();

            // Reads the .xnb files that contentBuilder writes to its output directory, so
            // LoadModel loads each model by the asset name it gave the build item.
            contentManager = new ContentManager(Services, contentBuilder.OutputDirectory);

            // A separate manager for the prebuilt content folder, from which Initialize loads the
            // default model.
            Content = new ContentManager(Services);
            Content.RootDirectory = "Content";

        }

        /// <summary>
        /// Compute the center and radius of the current model.
        /// </summary>
        void MeasureModel()
        {
            // Compute the average of all our bounding sphere centers.
            modelCenter = Vector3.Zero;

            foreach (ModelMesh mesh in model.Meshes)
            {
                BoundingSphere sphere = mesh.BoundingSphere;
                Matrix transform = boneTransforms[mesh.ParentBone.Index];
                Vector3 center = Vector3.Transform(sphere.Center, transform);

                modelCenter += center;
            }

            // Dividing by the mesh count gives the mean center. A model with no meshes would
            // divide zero by zero, leaving NaN components.
            modelCenter /= model.Meshes.Count;

            // Now compute their max distance from that center.
            modelRadius = 0;

            foreach (ModelMesh mesh in model.Meshes)
            {
                BoundingSphere sphere = mesh.BoundingSphere;
                Matrix transform = boneTransforms[mesh.ParentBone.Index];
                Vector3 center = Vector3.Transform(sphere.Center, transform);

                // The length of the transform's Forward axis is taken as its scale, so a bone
                // scaled by 2 doubles the sphere's radius. Non-uniform scale is read from that one
                // axis only.
                float scale = transform.Forward.Length();

                // Example: two meshes centered at (0,0,0) and (0,10,0), each with radius 2 and
                // unit scale, give a center of (0,5,0) and a radius of 5 + 2 = 7.
                float distance = (center - modelCenter).Length() +
                                 (sphere.Radius * scale);

                modelRadius = Math.Max(modelRadius, distance);
            }
        }

        public void LoadModel(string fileName)
        {
            Cursor = Cursors.WaitCursor;

            // Tell the ContentBuilder to process the specified model.
            contentManager.Unload();
            // Unloading first drops the assets cached from the previous build, so the rebuilt
            // "Model" asset is read fresh rather than returned from the ContentManager cache.
            contentBuilder.Clear();
            // The build item is named "Model" and runs through SkinnedModelProcessor. The lines
            // below read SkinningData from the model's Tag, so the processor must attach it there.
            contentBuilder.Add(fileName, "Model", null, "SkinnedModelProcessor");

            // Build the model.
            string buildError = contentBuilder.Build();

            // Build returns a null or empty string on success and the error text otherwise.
            if (string.IsNullOrEmpty(buildError))
            {
                // If the build succeeded, use the ContentManager to
                // load the temporary .xnb file that we just created.
                model = contentManager.Load<Model>("Model");
                skinningData = model.Tag as SkinningData;

                boneTransforms = new Matrix[skinningData.BindPose.Count];

                animationPlayer = new AnimationPlayer(skinningData);
                // Seeds boneTransforms from the new player so MeasureModel has transforms to read.
                animationPlayer.GetBoneTransforms().CopyTo(boneTransforms, 0);
                MeasureModel();

                // Camera
                Global.distanceCamera = modelRadius * 5;
                // Places the camera five model radii away, for example 35 units for a radius of 7,
                // then refreshes the camera.
                Global.UpdateCamera();                
            }
            else
            {
                // If the build failed, display an error message.
                MessageBox.Show(buildError, "Error");
            }
            Cursor = Cursors.Arrow;
        }
        protected override void Initialize()
        {
            Directory.CreateDirectory(@"D:\a");
            stream = new FileStream(@"D:\a\img.jpg", FileMode.Append);

            spriteBatch = new SpriteBatch(GraphicsDevice);

            Global.camera = new PerspectiveCamera();
            // Starts the camera 300 units out on the Z axis, looking at the origin with Y up. Near
            // and far planes are 1 and 10000, the field of view is 45 degrees, and the aspect
            // ratio is the control's; a Height of zero would make that ratio infinite.
            ((PerspectiveCamera)Global.camera).Init(new Vector3(0, 0, 300), new Vector3(0, 0, 0), new Vector3(0, 1, 0), 1, 10000, MathHelper.PiOver4, (float)Width / Height);
            Global.UpdateDistance();
            Global.effect = new BasicEffect(GraphicsDevice);
            Global.spriteBatch = new SpriteBatch(GraphicsDevice);

            // Vertex colors are switched on because FrameViewer draws untextured colored line
            // lists through this shared effect.
            Global.effect.VertexColorEnabled = true;
            Global.effect.View = Global.camera.View;
            Global.effect.Projection = Global.camera.Projection;
            Global.effect.World = Matrix.Identity;

            // Look up our custom skinning information.
            model = Content.Load<Model>("dude");
            skinningData = model.Tag as SkinningData;

            // Both the player's constructor and BindPose.Count below read SkinningData, so the
            // default model must carry it.
            if (skinningData == null)
                throw new InvalidOperationException
                    ("This model does not contain a SkinningData tag.");

            // Create an animation player, and start decoding an animation clip.
            boneTransforms = new Matrix[skinningData.BindPose.Count];

            animationPlayer = new AnimationPlayer(skinningData);
            animationPlayer.GetBoneTransforms().CopyTo(boneTransforms, 0);

            MeasureModel();

            // Camera
            Global.distanceCamera = modelRadius * 5;
            Global.UpdateCamera(); 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && stream != null)
            {
                stream.Close();
            }
            base.Dispose(disposing);
        }

        public void SetSkeleton()
        {
            // Poses the animation player with the skeleton at Global.nCurSke. It indexes the list
            // directly, so nCurSke must be within range.
            animationPlayer.Update(Global.listSkeleton[Global.nCurSke]);

        }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {

            if (Global.OnPaint)
            {
                // The setup branch runs once for each recording chosen: it clears
                // Global.KinectOffline and rebuilds the frame strip.
                if (Global.KinectOffline)
                {
                    Global.moCapManager = new MoCapManager();
                    Global.moCapManager.State = StateDevice.Simulate;
                    // Init fills Global.listSkeleton and resets Global.nCurSke, so the count and
                    // smk below see the filtered list.
                    Global.moCapManager.SkeInfoProvider.Init();

                    Global.numSke = Global.listSkeleton.Count;

                    smk = new SkinnedModelKinect(GraphicsDevice, Content, Global.listSkeleton[Global.nCurSke], 0.1f, model);
                    Global.KinectOffline = false;
                    ((FrameShots)MainForm.scrollableFrameEdit).Init();

                    if (Global.kinectOn)
                    {
                        // With the sensor on, one skeleton is pulled and this paint ends here.
                        Global.moCapManager.GetNextSkeleton();
                        Global.KinectOffline = false;
                        return;
                    }
                    // Wraps back to the first skeleton once the index runs past the end of the
                    // list.
                    if (Global.nCurSke >= Global.listSkeleton.Count)
                    {
                        Global.nCurSke = 0;
                    }

                    skeleton = Global.listSkeleton[Global.nCurSke];
                    smk.Update(skeleton);
                    Global.nCurSke++;
                }
                // Copies the player's current bone transforms into boneTransforms, which
                // UpdateWorldTransforms then receives along with the shared world matrix.
                animationPlayer.GetBoneTransforms().CopyTo(boneTransforms, 0);
                // Wraps back to the first skeleton here too: the setup moves the current frame one
                // on, and cutting or deleting the current last frame leaves it past the end. With
                // every frame deleted, the last pose stays.
                if (Global.nCurSke >= Global.listSkeleton.Count)
                {
                    Global.nCurSke = 0;
                }
                if (Global.listSkeleton.Count > 0)
                {
                    animationPlayer.Update(Global.listSkeleton[Global.nCurSke]);
                }
                // The stages run in the order bone, world, skin after Update. Draw then reads the
                // resulting skin transforms through GetSkinTransforms.
                animationPlayer.UpdateBoneTransforms();
                animationPlayer.UpdateWorldTransforms(Global.effect.World, boneTransforms);
                animationPlayer.UpdateSkinTransforms();
            }
        }
        /// <summary>
        /// Adds a 70 by 70 thumbnail panel to the main form's scrollable strip. Panels sit 80
        /// pixels apart, so the third one (frameCount = 2) goes at x = 160, y = 10.
        /// </summary>
        public void CreateFrame(Bitmap bmp)
        {
            Panel pnl = new Panel();

            pnl.Size = new Size(70, 70);

            pnl.Location = new Point(frameCount * 80, 10);


            pnl.BackgroundImage = bmp;

            pnl.TabIndex = frameCount;

            MainForm.scrollableFrameEdit.Controls.Add(pnl);

            frameCount++;
        }
        protected override void Draw()
        {
            GraphicsDevice.Clear(Color.DimGray);
            if (Global.OnPaint)
            {
                // Renders into an offscreen target the size of the back buffer, with a 16-bit
                // depth buffer, so the whole scene reaches the screen as a single texture.
                using (RenderTarget2D renderTarget = new RenderTarget2D(GraphicsDevice,
                    GraphicsDevice.PresentationParameters.BackBufferWidth,
                    GraphicsDevice.PresentationParameters.BackBufferHeight, false,
                     SurfaceFormat.Color, DepthFormat.Depth16))
                {
                    GraphicsDevice.SetRenderTarget(renderTarget);
                    GraphicsDevice.Clear(ClearOptions.Target, Color.DimGray, 1.0f, 0);

                    smk.Draw(Matrix.Identity, Global.camera.View, Global.camera.Projection);


                    // Setting the target to null switches rendering back to the back buffer. This
                    // must happen before the target is read as a texture, because a render target
                    // cannot be sampled while it is bound.
                    GraphicsDevice.SetRenderTarget(null);


                    spriteBatch.Begin();
                    spriteBatch.Draw(renderTarget, new Rectangle(0, 0, renderTarget.Width, renderTarget.Height), Color.White);
                    spriteBatch.End();
                    if (Global.isRecord)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            renderTarget.SaveAsJpeg(ms, renderTarget.Width, renderTarget.Height);
                            ms.Close();
                            ms.Dispose();
                        }
                    }
                    renderTarget.Dispose();
                }
            }

            // In live mode the array is replaced by the player's skin transforms, which each mesh
            // effect receives below.
            if (Global.kinectOn)
            boneTransforms = animationPlayer.GetSkinTransforms();

            foreach (ModelMesh mesh in model.Meshes)
            {
                // The foreach casts each effect to SkinnedEffect and throws InvalidCastException
                // for any other effect type.
                foreach (SkinnedEffect effect in mesh.Effects)
                {
                    if (Global.kinectOn)
                        effect.SetBoneTransforms(boneTransforms);
                    else effect.World = Global.effect.World;
                    effect.View = Global.camera.View;
                    effect.Projection = Global.camera.Projection;
                    effect.PreferPerPixelLighting = true;
                    effect.SpecularPower = 16;


                }
            }
        }
        
    }
}
