/*
 * A skinned model posed from Kinect skeletons: it keeps an AnimationPlayer for the model it is
 * given, Update poses it from a skeleton, and Draw hands the pose to each mesh's SkinnedEffect and
 * draws the model scaled by the constructor's scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SkinnedModel
{
    public class SkinnedModelKinect
    {
        readonly Model model;
        readonly float scale;
        readonly AnimationPlayer animationPlayer;

        public SkinnedModelKinect(GraphicsDevice graphicsDevice, ContentManager content, MySkeleton skeleton, float scale, Model model)
        {
            this.model = model;
            this.scale = scale;
            animationPlayer = new AnimationPlayer((SkinningData)model.Tag);
            Update(skeleton);
        }

        public void Update(MySkeleton skeleton)
        {
            animationPlayer.Update(skeleton);
            animationPlayer.UpdateBoneTransforms();
            animationPlayer.UpdateWorldTransforms(Matrix.Identity, animationPlayer.GetBoneTransforms());
            animationPlayer.UpdateSkinTransforms();
        }

        public void Draw(Matrix world, Matrix view, Matrix projection)
        {
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (SkinnedEffect effect in mesh.Effects)
                {
                    effect.SetBoneTransforms(animationPlayer.GetSkinTransforms());
                    effect.World = Matrix.CreateScale(scale) * world;
                    effect.View = view;
                    effect.Projection = projection;
                }
                mesh.Draw();
            }
        }
    }
}
