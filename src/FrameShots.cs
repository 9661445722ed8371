/*
 * Scrollable strip of frame thumbnails over Global.listSkeleton, with a context menu to cut, copy,
 * paste and delete frames. Init rebuilds a FramePanel for each skeleton from Global.startFrame
 * onward, each panel holding a FrameViewer and an index label, 90 pixels apart. Left clicks toggle
 * a frame's selection in Global.listMemFrame while no edit is pending, or choose the paste target
 * while a copy or cut is pending; Global.stateEdit carries this mode between the menu handlers.
 * Cut and delete remove the selected skeletons at once, paste inserts them at Global.indexPaste,
 * and each menu action ends by redrawing the panels.
 */
namespace FrameEditorTool
{
    using SkinnedModel;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    internal class FrameShots : ScrollableControl
    {
        private bool horizontalMode = true;
        private MainForm mainForm;

        /// <summary>
        /// Shared by every thumbnail, its items in StateMenuIndex order; Paste is shown only while
        /// a copy or cut can be pasted.
        /// </summary>
        private ContextMenu cm;

        public bool HorizontalMode
        {
            get => 
                this.horizontalMode;
            set
            {
                if (this.horizontalMode != value)
                {
                    this.horizontalMode = value;
                    base.Invalidate();
                }
            }
        }

        public FrameShots(MainForm form)
        {
            this.mainForm = form;
            base.AutoScroll = true;
            Global.stateEdit = StateEdit.None;
            cm = new ContextMenu();
            cm.MenuItems.Add("Cut", new EventHandler(CutFrameEvent));
            cm.MenuItems.Add("Copy", new EventHandler(CopyFrameEvent));
            cm.MenuItems.Add("Paste", new EventHandler(PasteFrameEvent));
            cm.MenuItems.Add("Delete", new EventHandler(DeleteFrameEvent));
            cm.MenuItems[(int)StateMenuIndex.Paste].Visible = false;
        }

        public void CopyFrame()
        {
            // Only switches to Copy mode; the selected viewers in listMemFrame serve as the
            // clipboard, and no skeleton is duplicated until PasteFrame.
            if (Global.stateEdit == StateEdit.None)
            {
                if (Global.listMemFrame.Count <= 0)
                {
                    // do nothing
                }
                else
                {
                    Global.stateEdit = StateEdit.Copy;
                }
            }
        }

        private void CopyFrameEvent(object sender, EventArgs e)
        {
            CopyFrame();
            base.Invalidate();
            RefreshFrame();
            cm.MenuItems[(int)StateMenuIndex.Paste].Visible = true;
        }

        public void CutFrame()
        {
            if (Global.stateEdit == StateEdit.None)
            {
                if (Global.listMemFrame.Count <= 0)
                {
                    // do nothing
                }
                else
                {
                    // Each selected skeleton is removed by the Index its viewer got in Init, highest
                    // first so that each Index still names the frame selected; the viewers stay in
                    // listMemFrame so that paste can reinsert their skeletons.
                    foreach (FrameViewer mv in Global.listMemFrame.OrderByDescending(viewer => viewer.Index))
                    {
                        Global.listSkeleton.RemoveAt(mv.Index);
                    }
                    // Thumbnails are rebuilt so that panel indices match the shortened list.
                    this.Init();
                    Global.stateEdit = StateEdit.Cut;
                }
            }
        }

        private void CutFrameEvent(object sender, EventArgs e)
        {
            CutFrame();
            base.Invalidate();
            RefreshFrame();
            cm.MenuItems[(int)StateMenuIndex.Paste].Visible = true;
        }

        public void DeleteFrame()
        {
            if (Global.stateEdit == StateEdit.None)
            {
                if (Global.listMemFrame.Count <= 0)
                {
                    // do nothing
                }
                else
                {
                    foreach (FrameViewer mv in Global.listMemFrame.OrderByDescending(viewer => viewer.Index))
                    {
                        Global.listSkeleton.RemoveAt(mv.Index);
                    }
                    // Unlike cut, delete clears the selection, so removed frames cannot be pasted
                    // back.
                    Global.listMemFrame.Clear();
                    this.Init();
                    Global.stateEdit = StateEdit.None;
                }
            }
        }

        private void DeleteFrameEvent(object sender, EventArgs e)
        {
            cm.MenuItems[(int)StateMenuIndex.Paste].Visible = false;
            DeleteFrame();
            base.Invalidate();
            RefreshFrame();
        }

        public void Init()
        {
            // Old panels and viewers are disposed, so every panel starts black again while
            // listMemFrame keeps its entries (and their skeletons).
            while (this.Controls.Count > 0)
            {
                this.Controls[0].Dispose();
            }
            Global.arrFramePanel = new FramePanel[Global.numSkePerFrame];
            Global.numFrame = 0;
            int index = Global.startFrame;
            while (true)
            {
                // The loop covers startFrame to startFrame + numSkePerFrame - 1, and stops at the
                // end of the list; with startFrame 0 and 200 per page, that is frames 0 to 199.
                if (index >= (Global.startFrame + Global.numSkePerFrame) || index >= Global.listSkeleton.Count)
                {
                    break;
                }
                MySkeleton skeleton = Global.listSkeleton[index];
                FrameViewer mv = new FrameViewer();
                mv.SetSkeleton(skeleton);
                mv.Location = new Point(5, 5);
                mv.Name = "mainModelViewer";
                mv.Size = new Size(70, 60);
                mv.MouseClick += new MouseEventHandler(this.frameViewer_MouseClick);
                mv.MouseHover += new EventHandler(this.frameViewer_MouseHover);
                mv.MouseLeave += new EventHandler(this.frameViewer_MouseLeave);
                // Index holds the skeleton's position in listSkeleton, which the click, cut and
                // delete code rely on.
                mv.TabIndex = index;
                mv.Index = index;
                mv.ContextMenu = cm;

                Label lb = new Label();
                lb.Location = new Point(40, 70);
                lb.ForeColor = Color.White;
                lb.Text = index.ToString();

                FramePanel mp = new FramePanel();
                mp.Controls.Add(mv);
                mp.Controls.Add(lb);
                // Panels are placed by list index, 90 pixels apart; for example, frame 3 sits at x
                // = 275.
                mp.Location = new Point((index * 90) + 5, 10);
                mp.Size = new Size(80, 90);
                mp.BackColor = Color.Black;
                mp.Index = index;
                mp.Click += new EventHandler(this.framePanel_Click);
                // numFrame counts the panels built so far and is also the next free slot in
                // arrFramePanel.
                Global.arrFramePanel[Global.numFrame] = mp;
                Global.numFrame++;
                this.Controls.AddRange(Global.arrFramePanel);
                index++;
            }
        }

        private void framePanel_Click(object sender, EventArgs e)
        {
        }

        private void frameViewer_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                FrameViewer mv = (FrameViewer) sender;
                int index = mv.Index;
                FramePanel panel = Global.arrFramePanel[index - Global.startFrame];
                if (Global.stateEdit == StateEdit.None)
                {
                    // Black means unselected and red means selected; each click flips the color
                    // and keeps listMemFrame in step.
                    if (panel.BackColor == Color.Black)
                    {
                        panel.BackColor = Color.Red;
                        Global.listMemFrame.Add(mv);
                    }
                    else
                    {
                        panel.BackColor = Color.Black;
                        Global.listMemFrame.Remove(mv);
                    }
                }
                else if ((Global.stateEdit == StateEdit.Copy) || (Global.stateEdit == StateEdit.Cut))
                {
                    // While a copy or cut is pending, a click marks the paste target yellow and
                    // records its index.
                    panel.BackColor = Color.Yellow;
                    Global.indexPaste = index;
                }
                // Every left click makes this frame the current one, whatever the mode.
                Global.nCurSke = index;
            }
        }

        private void frameViewer_MouseHover(object sender, EventArgs e)
        {
        }

        private void frameViewer_MouseLeave(object sender, EventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
        }

        public void PasteFrame(int index)
        {
            if ((Global.stateEdit == StateEdit.Copy) || (Global.stateEdit == StateEdit.Cut))
            {
                if (Global.listMemFrame.Count <= 0)
                {
                    // do nothing
                }
                else
                {
                    // Every selected skeleton is inserted at the same index, so later ones land
                    // before earlier ones: selecting A then B and pasting at 4 gives B at 4 and A
                    // at 5.
                    foreach (FrameViewer mv in Global.listMemFrame)
                    {
                        Global.listSkeleton.Insert(index, mv.mySke);
                    }
                    this.Init();
                    // A copy stays pending, so the same frames can be pasted again; a cut is
                    // pasted once and then cleared.
                    if (Global.stateEdit == StateEdit.Cut)
                    {
                        Global.listMemFrame.Clear();
                        Global.stateEdit = StateEdit.None;
                    }
                }
            }
        }

        private void PasteFrameEvent(object sender, EventArgs e)
        {
            // Nothing is pasted, and the copy or cut stays pending, until a target frame in the
            // list has been clicked.
            if (Global.indexPaste < 0 || Global.indexPaste > Global.listSkeleton.Count)
            {
                return;
            }
            // Paste stays visible after a copy and is hidden after a cut, matching whether
            // PasteFrame keeps the mode.
            if (Global.stateEdit == StateEdit.Copy)
            {
                cm.MenuItems[(int)StateMenuIndex.Paste].Visible = true;
            }
            else
            {
                cm.MenuItems[(int)StateMenuIndex.Paste].Visible = false;
            }

            PasteFrame(Global.indexPaste);
            base.Invalidate();
            RefreshFrame();
        }

        public void RefreshFrame()
        {
            // After Init every child of the strip is a FramePanel, and each panel's viewer and
            // label are redrawn as well.
            foreach (FramePanel mp in this.Controls)
            {
                mp.Invalidate();
                foreach (Control ctrl in mp.Controls)
                {
                    ctrl.Invalidate();
                }
            }
        }
    }
}
