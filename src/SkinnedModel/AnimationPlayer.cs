/*
 * Poses a skinned model from a skeleton. A bone named after a Kinect JointType follows that joint:
 * its world position is the joint's, and it keeps its bind-pose orientation. Every other bone keeps
 * its bind pose relative to its parent. Update stores the skeleton; then UpdateBoneTransforms,
 * UpdateWorldTransforms and UpdateSkinTransforms run in that order.
 */
using System;
using Microsoft.Kinect;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    public class AnimationPlayer
    {
        readonly SkinningData skinningData;
        readonly Matrix[] boneTransforms;
        readonly Matrix[] worldTransforms;
        readonly Matrix[] skinTransforms;

        /// <summary>Where each bone's joint stands in the current skeleton; null for a bone that follows none.</summary>
        readonly Vector3?[] jointPositions;

        public AnimationPlayer(SkinningData skinningData)
        {
            this.skinningData = skinningData;
            int count = skinningData.BindPose.Count;
            boneTransforms = new Matrix[count];
            worldTransforms = new Matrix[count];
            skinTransforms = new Matrix[count];
            jointPositions = new Vector3?[count];
            skinningData.BindPose.CopyTo(boneTransforms, 0);
        }

        public void Update(MySkeleton skeleton)
        {
            for (int bone = 0; bone < jointPositions.Length; bone++)
            {
                jointPositions[bone] = null;
                JointType type;
                if (Enum.TryParse(skinningData.BoneNames[bone], out type))
                {
                    MyJoint joint = skeleton.ListJoint.Find(j => j.JointType == (int)type);
                    if (joint != null)
                        jointPositions[bone] = joint.JointPoint;
                }
            }
        }

        public void UpdateBoneTransforms()
        {
            skinningData.BindPose.CopyTo(boneTransforms, 0);
        }

        /// <summary>
        /// World = bone x parent's world, with rootTransform as the root bone's parent; a bone that
        /// follows a joint then has its world position moved onto the joint.
        /// </summary>
        public void UpdateWorldTransforms(Matrix rootTransform, Matrix[] boneTransforms)
        {
            for (int bone = 0; bone < worldTransforms.Length; bone++)
            {
                int parent = skinningData.SkeletonHierarchy[bone];
                worldTransforms[bone] = boneTransforms[bone] * (parent < 0 ? rootTransform : worldTransforms[parent]);
                if (jointPositions[bone].HasValue)
                    worldTransforms[bone].Translation = jointPositions[bone].Value;
            }
        }

        public void UpdateSkinTransforms()
        {
            for (int bone = 0; bone < skinTransforms.Length; bone++)
                skinTransforms[bone] = skinningData.InverseBindPose[bone] * worldTransforms[bone];
        }

        public Matrix[] GetBoneTransforms()
        {
            return boneTransforms;
        }

        public Matrix[] GetSkinTransforms()
        {
            return skinTransforms;
        }
    }
}
