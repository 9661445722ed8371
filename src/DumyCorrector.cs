/*
 * Returns the latest skeleton state held by the capture manager without changing it, and stores
 * the passed manager in a field before reading it.
 */
using System;
using SkinnedModel;
using System.Linq;
namespace FrameEditorTool
{
    /// <summary>
    /// この補正機能はダミー。
    /// 下位層から取得できる最新のスケルトンのみを返す。
    /// </summary>
    public class DumyCorrector : Corrector
    {
        private MoCapManager moCapManager;
        /// <summary>
        /// ダミー補正機能：最新の骨格情報を返す
        /// </summary>
        public override MySkeleton Process(MoCapManager moCap)
        {
            this.moCapManager = moCap;
            // This is the last valid index, so with 3 stored states it is 2.
            int number = moCapManager.listSkeletonState.Count()-1;
            return moCapManager.listSkeletonState[number];
        }
    }
}
