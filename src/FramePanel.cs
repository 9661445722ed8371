/*
 * Windows Forms panel that carries an integer index alongside its usual panel behavior.
 */
using System;
using System.Windows.Forms;


namespace FrameEditorTool
{
    class FramePanel : Panel
    {
        int index;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        public FramePanel()
        {
            
        }
    }
}
