/*
 * Holds a time value, a FrameViewer reference and an image. The constructor sets only the time and
 * the viewer, so Image stays null until it is assigned.
 */
using System.Drawing;

namespace FrameEditorTool
{
    class Frame
    {
        #region Variables
        private double time;
        private FrameViewer frameViewer;
        #endregion 
        #region Getter,Setter
        public double Time
        {
            set { time = value; }
            get { return time; }
        }
        internal FrameViewer FrameViewer
        {
            get { return frameViewer; }
            set { frameViewer = value; }
        }

        private Image image;
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// These are plain assignments with no checks, so a null viewer is stored as it is.
        /// </summary>
        public Frame(double time, FrameViewer frameViewer)
        {
            this.time = time;
            this.frameViewer = frameViewer;
        }
        #endregion
    }
}
