/*
 * Pulls skeleton frames from a provider chosen by State: Simulate gets a SimulateDevice, and any
 * other value gets a RealDevice. GetNextSkeleton asks that provider for a frame, stores it in a
 * rolling history, and returns what a SmartCorrector makes of the manager, so State must be set
 * before the first call. The history keeps only the 100 newest frames.
 */
namespace FrameEditorTool
{
    using SkinnedModel;
    using System.Collections.Generic;

    public class MoCapManager
    {
        public Corrector corrector;
        public List<MySkeleton> listSkeletonState;
        private int _nPrevState;
        private SkeletonInfoProvider _SkeInfoProvider;
        private StateDevice _State;

        public MoCapManager()
        {
            this.listSkeletonState = new List<MySkeleton>();
        }

        public MySkeleton GetNextSkeleton()
        {
            // A new corrector is made on every call, so any per-instance corrector state starts
            // fresh for each frame.
            this.corrector = new SmartCorrector();
            if (!this.SkeInfoProvider.IsAvailable())
            {
                // Nothing is added to the history when the provider is unavailable.
                return null;
            }
            this.SaveFrame(this.SkeInfoProvider.GetNextFrame());
            return this.corrector.Process(this);
        }

        public int nPrevState
        {
            get => 
                this._nPrevState;
            set
            {
                this._nPrevState = value;
            }
        }

        internal SkeletonInfoProvider SkeInfoProvider
        {
            get => 
                this._SkeInfoProvider;
            set
            {
                this._SkeInfoProvider = value;
            }
        }

        public StateDevice State
        {
            get => 
                this._State;
            set
            {
                this._State = value;
                if (this._State == StateDevice.Simulate)
                {
                    this._SkeInfoProvider = new SimulateDevice();
                }
                else
                {
                    this._SkeInfoProvider = new RealDevice();
                }
            }
        }

        public void SaveFrame(MySkeleton ske)
        {
            // The oldest frame is dropped before the new one is added: with 100 stored, the 101st
            // removes index 0, so the count stays at 100.
            if (this.listSkeletonState.Count >= 100)
            {
                this.listSkeletonState.RemoveAt(0);
            }
            this.listSkeletonState.Add(ske);
        }
    }
}
