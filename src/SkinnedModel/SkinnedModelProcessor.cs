/*
 * Builds an imported skinned model for ModelSkin: the model's bones are the skeleton (the first
 * BoneContent found depth first, and its BoneContent descendants, parents before children), each
 * mesh becomes a bounding sphere in the root bone's space with the root bone as its parent, and the
 * model's Tag holds the SkinningData that AnimationPlayer poses it with. A model without a
 * skeleton or without meshes fails the build.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;

namespace SkinnedModel
{
    public class SkinnedModelProcessor : ContentProcessor<NodeContent, ModelContent>
    {
        public override ModelContent Process(NodeContent input)
        {
            BoneContent skeleton = FindSkeleton(input);
            if (skeleton == null)
                throw new InvalidContentException("The model has no skeleton: no mesh is bound to bones.");

            List<BoneContent> bones = new List<BoneContent>();
            List<int> parents = new List<int>();
            FlattenSkeleton(skeleton, -1, bones, parents);

            ModelContent model = new ModelContent();
            SkinningData data = new SkinningData(new List<Matrix>(), new List<Matrix>(), parents, new List<string>());
            for (int i = 0; i < bones.Count; i++)
            {
                model.Bones.Add(new ModelBoneContent(bones[i].Name, parents[i], bones[i].Transform));
                data.BindPose.Add(bones[i].Transform);
                data.InverseBindPose.Add(Matrix.Invert(bones[i].AbsoluteTransform));
                data.BoneNames.Add(bones[i].Name);
            }

            Matrix toRootBone = Matrix.Invert(skeleton.AbsoluteTransform);
            AddMeshes(input, toRootBone, model);
            if (model.Meshes.Count == 0)
                throw new InvalidContentException("The model has no meshes.");

            model.Tag = data;
            return model;
        }

        static BoneContent FindSkeleton(NodeContent node)
        {
            if (node is BoneContent bone)
                return bone;
            foreach (NodeContent child in node.Children)
            {
                BoneContent found = FindSkeleton(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void FlattenSkeleton(BoneContent bone, int parent, List<BoneContent> bones, List<int> parents)
        {
            int index = bones.Count;
            bones.Add(bone);
            parents.Add(parent);
            foreach (NodeContent child in bone.Children)
                if (child is BoneContent childBone)
                    FlattenSkeleton(childBone, index, bones, parents);
        }

        static void AddMeshes(NodeContent node, Matrix toRootBone, ModelContent model)
        {
            if (node is MeshContent mesh && mesh.Positions.Count > 0)
            {
                Matrix transform = mesh.AbsoluteTransform * toRootBone;
                List<Vector3> positions = mesh.Positions.ConvertAll(p => Vector3.Transform(p, transform));
                model.Meshes.Add(new ModelMeshContent(mesh.Name, 0, BoundingSphere.CreateFromPoints(positions)));
            }
            foreach (NodeContent child in node.Children)
                AddMeshes(child, toRootBone, model);
        }
    }
}
