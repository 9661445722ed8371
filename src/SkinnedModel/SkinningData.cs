/*
 * What AnimationPlayer needs to pose a skinned model, kept in the model's Tag: each bone's bind pose
 * relative to its parent, the inverse of its bind pose in model space, its parent's index (-1 for
 * the root; parents come before their children) and its name. SkinnedModelProcessor makes it, and
 * SkinningDataWriter writes it into a built .xnb file, and SkinningDataReader reads it back.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline;

namespace SkinnedModel
{
    public class SkinningData
    {
        public SkinningData(List<Matrix> bindPose, List<Matrix> inverseBindPose, List<int> skeletonHierarchy, List<string> boneNames)
        {
            BindPose = bindPose;
            InverseBindPose = inverseBindPose;
            SkeletonHierarchy = skeletonHierarchy;
            BoneNames = boneNames;
        }

        public List<Matrix> BindPose { get; private set; }

        public List<Matrix> InverseBindPose { get; private set; }

        public List<int> SkeletonHierarchy { get; private set; }

        public List<string> BoneNames { get; private set; }
    }

    /// <summary>
    /// Reads the bone count, then for each bone its bind pose, inverse bind pose, parent index and
    /// name.
    /// </summary>
    public class SkinningDataReader : ContentTypeReader<SkinningData>
    {
        protected override SkinningData Read(ContentReader input, SkinningData existingInstance)
        {
            int count = input.ReadInt32();
            SkinningData data = new SkinningData(new List<Matrix>(), new List<Matrix>(), new List<int>(), new List<string>());
            for (int i = 0; i < count; i++)
            {
                data.BindPose.Add(input.ReadMatrix());
                data.InverseBindPose.Add(input.ReadMatrix());
                data.SkeletonHierarchy.Add(input.ReadInt32());
                data.BoneNames.Add(input.ReadString());
            }
            return data;
        }
    }

    /// <summary>Writes what SkinningDataReader reads.</summary>
    public class SkinningDataWriter : ContentTypeWriter<SkinningData>
    {
        protected override void Write(ContentWriter output, SkinningData value)
        {
            output.Write(value.BindPose.Count);
            for (int i = 0; i < value.BindPose.Count; i++)
            {
                output.Write(value.BindPose[i]);
                output.Write(value.InverseBindPose[i]);
                output.Write(value.SkeletonHierarchy[i]);
                output.Write(value.BoneNames[i]);
            }
        }

        public override string GetRuntimeReader() => "SkinnedModel.SkinningDataReader, FrameEditorTool";
    }
}
