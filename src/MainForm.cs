/*
 * Builds the main editor window and routes user actions into shared state held by Global. The
 * window holds a menu bar, a bottom strip with record, play and edit buttons above a scrollable
 * frame strip, a left column with camera position boxes and camera buttons, a right tab panel, and
 * a central model view. Camera buttons change Global camera values and then call
 * Global.UpdateCamera. A 50 ms timer repaints the model view and copies the camera position into
 * three text boxes, and edits in those boxes are written back to the camera. Menu handlers load a
 * model into the view or build a MoCapManager, from a text file or the live device, before binding
 * its skeleton.
 */
namespace FrameEditorTool
{
    using Microsoft.Build.Framework;
    using Microsoft.Xna.Framework;
    using MyUserControl;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Color = System.Drawing.Color;
    using Point = System.Drawing.Point;

    public class MainForm : Form
    {
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private GradientPanel panel1;
        private Splitter splitter1;
        private Splitter splitter7;
        private GradientPanel panel2;
        private Splitter splitter2;
        private GradientPanel panel3;
        private Splitter splitter3;
        private GradientPanel panel5;
        private GradientPanel panelControl;
        private GradientPanel panel12;
        private GradientPanel panelInfo;
        private GradientPanel panelMainShow;
        private GradientPanel panelEdit;
        private Splitter splitter4;
        private GradientPanel panelFunction;
        private Button btnControlRight;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btnControlLeft;
        private Button btnControlDown;
        private Button btnControlUp;
        private Button btnControlRotateLeft;
        private Button btnControlRotateRight;
        private Button btnControlZoomOut;
        private Button btnControlZoomIn;
        private Button btnEditDelete;
        private Button btnEditPaste;
        private Button btnEditCut;
        private Button btnEditCopy;
        private Button btnFunctionStop;
        private Button btnFunctionPlay;
        private Button btnFunctionRecord;
        private Label label1;
        private TrackBar trackBar1;
        private Splitter splitter5;
        private Label label2;
        private TextBox tbxInfoCamPosZ;
        private TextBox tbxInfoCamPosY;
        private TextBox tbxInfoCamPosX;
        private Label label5;
        private Label label4;
        private Label label3;
        private ToolStripMenuItem importModelToolStripMenuItem;
        private ToolStripMenuItem openAnimationToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private GradientPanel gradientPanel1;
        private GradientPanel gradientPanel2;
        private GradientPanel gradientPanel3;
        private Splitter splitter6;
        private Button btnEditUndo;
        private Button btnEditRedo;
        private ModelSkin modelSkin;
        private Timer timerMainShow;
        private ToolStripMenuItem kinectOfflineToolStripMenuItem;
        /// <summary>
        /// Static so code outside this form can reach it; it is created inside InitializeComponent,
        /// so it is null until the first MainForm is constructed.
        /// </summary>
        public static Panel panel4;
        /// <summary>
        /// Created as a FrameShots that receives this form, which is why the offline handler can
        /// cast it back to FrameShots.
        /// </summary>
        public static ScrollableControl scrollableFrameEdit;
        private Button btnControlReset;
        private ToolStripMenuItem exportAnimationToolStripMenuItem;
        private ToolStripMenuItem openKinectToolStripMenuItem;
        private ToolStripMenuItem onlineToolStripMenuItem;
        private ToolStripMenuItem offlineToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;

        private IContainer components = null;
        private float dt = 0f;
        /// <summary>
        /// Guards the camera text boxes: while false, tbxInfoCamPos_TextChanged ignores changes, so
        /// the timer's own writes are not fed back into the camera.
        /// </summary>
        private bool textChange = false;

        public MainForm()
        {
            // Must run first, because panel4 and timerMainShow are created inside it.
            this.InitializeComponent();
            // Starts the 50 ms refresh, so the model view repaints and the camera boxes update
            // from launch.
            this.timerMainShow.Enabled = true;
            panel4.BackColor = Color.White;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.menuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.importModelToolStripMenuItem = new ToolStripMenuItem();
            this.openAnimationToolStripMenuItem = new ToolStripMenuItem();
            this.kinectOfflineToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.exportAnimationToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.openKinectToolStripMenuItem = new ToolStripMenuItem();
            this.onlineToolStripMenuItem = new ToolStripMenuItem();
            this.offlineToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.undoToolStripMenuItem = new ToolStripMenuItem();
            this.redoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.cutToolStripMenuItem = new ToolStripMenuItem();
            this.pasteToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.optionsToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.panel1 = new GradientPanel();
            scrollableFrameEdit = new FrameShots(this);
            this.panel5 = new GradientPanel();
            this.gradientPanel3 = new GradientPanel();
            this.splitter6 = new Splitter();
            this.panelEdit = new GradientPanel();
            this.btnEditDelete = new Button();
            this.btnEditPaste = new Button();
            this.btnEditCut = new Button();
            this.btnEditUndo = new Button();
            this.btnEditRedo = new Button();
            this.btnEditCopy = new Button();
            this.splitter4 = new Splitter();
            this.panelFunction = new GradientPanel();
            this.label1 = new Label();
            this.trackBar1 = new TrackBar();
            this.btnFunctionStop = new Button();
            this.btnFunctionPlay = new Button();
            this.btnFunctionRecord = new Button();
            this.splitter1 = new Splitter();
            this.panel2 = new GradientPanel();
            this.panelInfo = new GradientPanel();
            this.tbxInfoCamPosZ = new TextBox();
            this.tbxInfoCamPosY = new TextBox();
            this.label2 = new Label();
            this.tbxInfoCamPosX = new TextBox();
            this.label3 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.splitter5 = new Splitter();
            this.panelControl = new GradientPanel();
            this.btnControlUp = new Button();
            this.btnControlDown = new Button();
            this.btnControlZoomOut = new Button();
            this.btnControlRight = new Button();
            this.btnControlRotateRight = new Button();
            this.btnControlReset = new Button();
            this.btnControlLeft = new Button();
            this.btnControlZoomIn = new Button();
            this.btnControlRotateLeft = new Button();
            this.splitter2 = new Splitter();
            this.splitter7 = new Splitter();
            this.panel3 = new GradientPanel();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.gradientPanel1 = new GradientPanel();
            panel4 = new Panel();
            this.tabPage2 = new TabPage();
            this.gradientPanel2 = new GradientPanel();
            this.splitter3 = new Splitter();
            this.panelMainShow = new GradientPanel();
            this.modelSkin = new ModelSkin();
            this.panel12 = new GradientPanel();
            this.timerMainShow = new Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelEdit.SuspendLayout();
            this.panelFunction.SuspendLayout();
            ((ISupportInitialize)this.trackBar1).BeginInit();
            this.panel2.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelControl.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelMainShow.SuspendLayout();
            this.SuspendLayout();
            // menuStrip
            this.menuStrip.BackgroundImageLayout = ImageLayout.Center;
            this.menuStrip.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.editToolStripMenuItem,
                this.optionsToolStripMenuItem,
                this.aboutToolStripMenuItem });
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(1008, 27);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.importModelToolStripMenuItem,
                this.openAnimationToolStripMenuItem,
                this.kinectOfflineToolStripMenuItem,
                this.toolStripSeparator2,
                this.saveToolStripMenuItem,
                this.exportAnimationToolStripMenuItem,
                this.toolStripSeparator1,
                this.openKinectToolStripMenuItem,
                this.toolStripSeparator4,
                this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(44, 23);
            this.fileToolStripMenuItem.Text = "File";
            // importModelToolStripMenuItem
            this.importModelToolStripMenuItem.Name = "importModelToolStripMenuItem";
            this.importModelToolStripMenuItem.Size = new Size(197, 24);
            this.importModelToolStripMenuItem.Text = "Import Model";
            this.importModelToolStripMenuItem.Click += new EventHandler(this.importModelToolStripMenuItem_Click);
            // openAnimationToolStripMenuItem
            this.openAnimationToolStripMenuItem.Name = "openAnimationToolStripMenuItem";
            this.openAnimationToolStripMenuItem.Size = new Size(197, 24);
            this.openAnimationToolStripMenuItem.Text = "Export Model";
            // kinectOfflineToolStripMenuItem
            this.kinectOfflineToolStripMenuItem.Name = "kinectOfflineToolStripMenuItem";
            this.kinectOfflineToolStripMenuItem.Size = new Size(187, 24);
            this.kinectOfflineToolStripMenuItem.Text = "Kinect Offline";
            this.kinectOfflineToolStripMenuItem.Click += new EventHandler(this.kinectOfflineToolStripMenuItem_Click);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(194, 6);
            // saveToolStripMenuItem
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(197, 24);
            this.saveToolStripMenuItem.Text = "Import Animation";
            // exportAnimationToolStripMenuItem
            this.exportAnimationToolStripMenuItem.Name = "exportAnimationToolStripMenuItem";
            this.exportAnimationToolStripMenuItem.Size = new Size(197, 24);
            this.exportAnimationToolStripMenuItem.Text = "Export Animation";
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(194, 6);
            // openKinectToolStripMenuItem
            this.openKinectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.onlineToolStripMenuItem,
                this.offlineToolStripMenuItem });
            this.openKinectToolStripMenuItem.Name = "openKinectToolStripMenuItem";
            this.openKinectToolStripMenuItem.Size = new Size(197, 24);
            this.openKinectToolStripMenuItem.Text = "Open Kinect";
            // onlineToolStripMenuItem
            this.onlineToolStripMenuItem.Name = "onlineToolStripMenuItem";
            this.onlineToolStripMenuItem.Size = new Size(152, 24);
            this.onlineToolStripMenuItem.Text = "Online";
            this.onlineToolStripMenuItem.Click += new EventHandler(this.onlineToolStripMenuItem_Click);
            // offlineToolStripMenuItem
            this.offlineToolStripMenuItem.Name = "offlineToolStripMenuItem";
            this.offlineToolStripMenuItem.Size = new Size(152, 24);
            this.offlineToolStripMenuItem.Text = "Offline";
            this.offlineToolStripMenuItem.Click += new EventHandler(this.offlineToolStripMenuItem_Click);
            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(194, 6);
            // exitToolStripMenuItem
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(197, 24);
            this.exitToolStripMenuItem.Text = "Exit";
            // editToolStripMenuItem
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.undoToolStripMenuItem,
                this.redoToolStripMenuItem,
                this.toolStripSeparator3,
                this.copyToolStripMenuItem,
                this.cutToolStripMenuItem,
                this.pasteToolStripMenuItem,
                this.deleteToolStripMenuItem });
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new Size(46, 23);
            this.editToolStripMenuItem.Text = "Edit";
            // undoToolStripMenuItem
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new Size(121, 24);
            this.undoToolStripMenuItem.Text = "Undo";
            // redoToolStripMenuItem
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Size = new Size(121, 24);
            this.redoToolStripMenuItem.Text = "Redo";
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(118, 6);
            // copyToolStripMenuItem
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new Size(121, 24);
            this.copyToolStripMenuItem.Text = "Copy";
            // cutToolStripMenuItem
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new Size(121, 24);
            this.cutToolStripMenuItem.Text = "Cut";
            // pasteToolStripMenuItem
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new Size(121, 24);
            this.pasteToolStripMenuItem.Text = "Paste";
            // deleteToolStripMenuItem
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new Size(121, 24);
            this.deleteToolStripMenuItem.Text = "Delete";
            // optionsToolStripMenuItem
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new Size(73, 23);
            this.optionsToolStripMenuItem.Text = "Options";
            // aboutToolStripMenuItem
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(62, 23);
            this.aboutToolStripMenuItem.Text = "About";
            // panel1
            this.panel1.BackColor = Color.Gray;
            this.panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Controls.Add(scrollableFrameEdit);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 581);
            this.panel1.Name = "panel1";
            this.panel1.PageEndColor = Color.Empty;
            this.panel1.PageStartColor = Color.Empty;
            this.panel1.Size = new Size(1008, 140);
            this.panel1.TabIndex = 1;
            // scrollableFrameEdit
            scrollableFrameEdit.AutoScroll = true;
            scrollableFrameEdit.BackColor = Color.Black;
            scrollableFrameEdit.Dock = DockStyle.Fill;
            scrollableFrameEdit.Location = new Point(0, 60);
            scrollableFrameEdit.Name = "scrollableFrameEdit";
            scrollableFrameEdit.Size = new Size(1008, 80);
            scrollableFrameEdit.TabIndex = 1;
            scrollableFrameEdit.Text = "scrollableControl1";
            // panel5
            this.panel5.BackColor = Color.DarkGray;
            this.panel5.BackgroundImage = (Image)resources.GetObject("panel5.BackgroundImage");
            this.panel5.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.gradientPanel3);
            this.panel5.Controls.Add(this.splitter6);
            this.panel5.Controls.Add(this.panelEdit);
            this.panel5.Controls.Add(this.splitter4);
            this.panel5.Controls.Add(this.panelFunction);
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Location = new Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.PageEndColor = Color.Empty;
            this.panel5.PageStartColor = Color.Empty;
            this.panel5.Size = new Size(1008, 60);
            this.panel5.TabIndex = 0;
            // gradientPanel3
            this.gradientPanel3.BackgroundImage = (Image)resources.GetObject("gradientPanel3.BackgroundImage");
            this.gradientPanel3.BackgroundImageLayout = ImageLayout.Stretch;
            this.gradientPanel3.Dock = DockStyle.Fill;
            this.gradientPanel3.Location = new Point(769, 0);
            this.gradientPanel3.Name = "gradientPanel3";
            this.gradientPanel3.PageEndColor = Color.DimGray;
            this.gradientPanel3.PageStartColor = Color.Gainsboro;
            this.gradientPanel3.Size = new Size(237, 58);
            this.gradientPanel3.TabIndex = 4;
            // splitter6
            this.splitter6.BackColor = Color.Black;
            this.splitter6.Location = new Point(766, 0);
            this.splitter6.Name = "splitter6";
            this.splitter6.Size = new Size(3, 58);
            this.splitter6.TabIndex = 3;
            this.splitter6.TabStop = false;
            // panelEdit
            this.panelEdit.BackgroundImage = (Image)resources.GetObject("panelEdit.BackgroundImage");
            this.panelEdit.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelEdit.Controls.Add(this.btnEditDelete);
            this.panelEdit.Controls.Add(this.btnEditPaste);
            this.panelEdit.Controls.Add(this.btnEditCut);
            this.panelEdit.Controls.Add(this.btnEditUndo);
            this.panelEdit.Controls.Add(this.btnEditRedo);
            this.panelEdit.Controls.Add(this.btnEditCopy);
            this.panelEdit.Dock = DockStyle.Left;
            this.panelEdit.Location = new Point(403, 0);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.PageEndColor = Color.DimGray;
            this.panelEdit.PageStartColor = Color.Gainsboro;
            this.panelEdit.Size = new Size(363, 58);
            this.panelEdit.TabIndex = 2;
            // btnEditDelete
            this.btnEditDelete.BackColor = Color.Transparent;
            this.btnEditDelete.BackgroundImage = (Image)resources.GetObject("btnEditDelete.BackgroundImage");
            this.btnEditDelete.BackgroundImageLayout = ImageLayout.Center;
            this.btnEditDelete.FlatAppearance.BorderColor = Color.Black;
            this.btnEditDelete.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnEditDelete.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnEditDelete.FlatStyle = FlatStyle.Flat;
            this.btnEditDelete.ForeColor = Color.Black;
            this.btnEditDelete.Location = new Point(291, 5);
            this.btnEditDelete.Name = "btnEditDelete";
            this.btnEditDelete.Size = new Size(48, 48);
            this.btnEditDelete.TabIndex = 0;
            this.btnEditDelete.UseVisualStyleBackColor = false;
            // btnEditPaste
            this.btnEditPaste.BackColor = Color.Transparent;
            this.btnEditPaste.BackgroundImage = (Image)resources.GetObject("btnEditPaste.BackgroundImage");
            this.btnEditPaste.BackgroundImageLayout = ImageLayout.Center;
            this.btnEditPaste.FlatAppearance.BorderColor = Color.Black;
            this.btnEditPaste.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnEditPaste.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnEditPaste.FlatStyle = FlatStyle.Flat;
            this.btnEditPaste.ForeColor = Color.Black;
            this.btnEditPaste.Location = new Point(237, 5);
            this.btnEditPaste.Name = "btnEditPaste";
            this.btnEditPaste.Size = new Size(48, 48);
            this.btnEditPaste.TabIndex = 0;
            this.btnEditPaste.UseVisualStyleBackColor = false;
            // btnEditCut
            this.btnEditCut.BackColor = Color.Transparent;
            this.btnEditCut.BackgroundImage = (Image)resources.GetObject("btnEditCut.BackgroundImage");
            this.btnEditCut.BackgroundImageLayout = ImageLayout.Center;
            this.btnEditCut.FlatAppearance.BorderColor = Color.Black;
            this.btnEditCut.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnEditCut.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnEditCut.FlatStyle = FlatStyle.Flat;
            this.btnEditCut.ForeColor = Color.Black;
            this.btnEditCut.Location = new Point(183, 5);
            this.btnEditCut.Name = "btnEditCut";
            this.btnEditCut.Size = new Size(48, 48);
            this.btnEditCut.TabIndex = 0;
            this.btnEditCut.UseVisualStyleBackColor = false;
            // btnEditUndo
            this.btnEditUndo.BackColor = Color.Transparent;
            this.btnEditUndo.BackgroundImage = (Image)resources.GetObject("btnEditUndo.BackgroundImage");
            this.btnEditUndo.BackgroundImageLayout = ImageLayout.Center;
            this.btnEditUndo.FlatAppearance.BorderColor = Color.Black;
            this.btnEditUndo.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnEditUndo.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnEditUndo.FlatStyle = FlatStyle.Flat;
            this.btnEditUndo.ForeColor = Color.Black;
            this.btnEditUndo.Location = new Point(21, 5);
            this.btnEditUndo.Name = "btnEditUndo";
            this.btnEditUndo.Size = new Size(48, 48);
            this.btnEditUndo.TabIndex = 0;
            this.btnEditUndo.UseVisualStyleBackColor = false;
            // btnEditRedo
            this.btnEditRedo.BackColor = Color.Transparent;
            this.btnEditRedo.BackgroundImage = (Image)resources.GetObject("btnEditRedo.BackgroundImage");
            this.btnEditRedo.BackgroundImageLayout = ImageLayout.Center;
            this.btnEditRedo.FlatAppearance.BorderColor = Color.Black;
            this.btnEditRedo.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnEditRedo.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnEditRedo.FlatStyle = FlatStyle.Flat;
            this.btnEditRedo.ForeColor = Color.Black;
            this.btnEditRedo.Location = new Point(75, 5);
            this.btnEditRedo.Name = "btnEditRedo";
            this.btnEditRedo.Size = new Size(48, 48);
            this.btnEditRedo.TabIndex = 0;
            this.btnEditRedo.UseVisualStyleBackColor = false;
            // btnEditCopy
            this.btnEditCopy.BackColor = Color.Transparent;
            this.btnEditCopy.BackgroundImage = (Image)resources.GetObject("btnEditCopy.BackgroundImage");
            this.btnEditCopy.BackgroundImageLayout = ImageLayout.Center;
            this.btnEditCopy.FlatAppearance.BorderColor = Color.Black;
            this.btnEditCopy.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnEditCopy.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnEditCopy.FlatStyle = FlatStyle.Flat;
            this.btnEditCopy.ForeColor = Color.Black;
            this.btnEditCopy.Location = new Point(129, 5);
            this.btnEditCopy.Name = "btnEditCopy";
            this.btnEditCopy.Size = new Size(48, 48);
            this.btnEditCopy.TabIndex = 0;
            this.btnEditCopy.UseVisualStyleBackColor = false;
            // splitter4
            this.splitter4.BackColor = Color.Black;
            this.splitter4.Location = new Point(400, 0);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new Size(3, 58);
            this.splitter4.TabIndex = 1;
            this.splitter4.TabStop = false;
            // panelFunction
            this.panelFunction.BackColor = Color.Transparent;
            this.panelFunction.BackgroundImage = (Image)resources.GetObject("panelFunction.BackgroundImage");
            this.panelFunction.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelFunction.Controls.Add(this.label1);
            this.panelFunction.Controls.Add(this.trackBar1);
            this.panelFunction.Controls.Add(this.btnFunctionStop);
            this.panelFunction.Controls.Add(this.btnFunctionPlay);
            this.panelFunction.Controls.Add(this.btnFunctionRecord);
            this.panelFunction.Dock = DockStyle.Left;
            this.panelFunction.Location = new Point(0, 0);
            this.panelFunction.Name = "panelFunction";
            this.panelFunction.PageEndColor = Color.DimGray;
            this.panelFunction.PageStartColor = Color.Gainsboro;
            this.panelFunction.Size = new Size(400, 58);
            this.panelFunction.TabIndex = 0;
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)163);
            this.label1.Location = new Point(196, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(54, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Speed";
            // trackBar1
            this.trackBar1.BackColor = Color.DimGray;
            this.trackBar1.Location = new Point(256, 8);
            this.trackBar1.Minimum = -10;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new Size(124, 45);
            this.trackBar1.TabIndex = 1;
            // btnFunctionStop
            this.btnFunctionStop.BackColor = Color.Transparent;
            this.btnFunctionStop.BackgroundImage = (Image)resources.GetObject("btnFunctionStop.BackgroundImage");
            this.btnFunctionStop.BackgroundImageLayout = ImageLayout.Center;
            this.btnFunctionStop.FlatAppearance.BorderColor = Color.Black;
            this.btnFunctionStop.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnFunctionStop.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnFunctionStop.FlatStyle = FlatStyle.Flat;
            this.btnFunctionStop.ForeColor = Color.Black;
            this.btnFunctionStop.Location = new Point(121, 5);
            this.btnFunctionStop.Name = "btnFunctionStop";
            this.btnFunctionStop.Size = new Size(48, 48);
            this.btnFunctionStop.TabIndex = 0;
            this.btnFunctionStop.UseVisualStyleBackColor = false;
            this.btnFunctionStop.Click += new EventHandler(this.btnFunctionStop_Click);
            // btnFunctionPlay
            this.btnFunctionPlay.BackColor = Color.Transparent;
            this.btnFunctionPlay.BackgroundImage = (Image)resources.GetObject("btnFunctionPlay.BackgroundImage");
            this.btnFunctionPlay.BackgroundImageLayout = ImageLayout.Center;
            this.btnFunctionPlay.FlatAppearance.BorderColor = Color.Black;
            this.btnFunctionPlay.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnFunctionPlay.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnFunctionPlay.FlatStyle = FlatStyle.Flat;
            this.btnFunctionPlay.ForeColor = Color.Black;
            this.btnFunctionPlay.Location = new Point(67, 5);
            this.btnFunctionPlay.Name = "btnFunctionPlay";
            this.btnFunctionPlay.Size = new Size(48, 48);
            this.btnFunctionPlay.TabIndex = 0;
            this.btnFunctionPlay.UseVisualStyleBackColor = false;
            // btnFunctionRecord
            this.btnFunctionRecord.BackColor = Color.Transparent;
            this.btnFunctionRecord.BackgroundImage = (Image)resources.GetObject("btnFunctionRecord.BackgroundImage");
            this.btnFunctionRecord.BackgroundImageLayout = ImageLayout.Center;
            this.btnFunctionRecord.FlatAppearance.BorderColor = Color.Black;
            this.btnFunctionRecord.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnFunctionRecord.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnFunctionRecord.FlatStyle = FlatStyle.Flat;
            this.btnFunctionRecord.ForeColor = Color.Black;
            this.btnFunctionRecord.Location = new Point(13, 5);
            this.btnFunctionRecord.Name = "btnFunctionRecord";
            this.btnFunctionRecord.Size = new Size(48, 48);
            this.btnFunctionRecord.TabIndex = 0;
            this.btnFunctionRecord.UseVisualStyleBackColor = false;
            this.btnFunctionRecord.Click += new EventHandler(this.btnFunctionRecord_Click);
            // splitter1
            this.splitter1.BackColor = Color.Black;
            this.splitter1.Cursor = Cursors.HSplit;
            this.splitter1.Dock = DockStyle.Bottom;
            this.splitter1.Location = new Point(0, 578);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(1008, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // panel2
            this.panel2.BackColor = Color.Gray;
            this.panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
            this.panel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel2.Controls.Add(this.panelInfo);
            this.panel2.Controls.Add(this.splitter5);
            this.panel2.Controls.Add(this.panelControl);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(0, 30);
            this.panel2.Name = "panel2";
            this.panel2.PageEndColor = Color.Empty;
            this.panel2.PageStartColor = Color.Empty;
            this.panel2.Size = new Size(200, 548);
            this.panel2.TabIndex = 3;
            // panelInfo
            this.panelInfo.BackColor = Color.Gray;
            this.panelInfo.BackgroundImage = (Image)resources.GetObject("panelInfo.BackgroundImage");
            this.panelInfo.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelInfo.Controls.Add(this.tbxInfoCamPosZ);
            this.panelInfo.Controls.Add(this.tbxInfoCamPosY);
            this.panelInfo.Controls.Add(this.label2);
            this.panelInfo.Controls.Add(this.tbxInfoCamPosX);
            this.panelInfo.Controls.Add(this.label3);
            this.panelInfo.Controls.Add(this.label5);
            this.panelInfo.Controls.Add(this.label4);
            this.panelInfo.Dock = DockStyle.Fill;
            this.panelInfo.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)163);
            this.panelInfo.Location = new Point(0, 0);
            this.panelInfo.Margin = new Padding(4);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.PageEndColor = Color.DimGray;
            this.panelInfo.PageStartColor = Color.Gainsboro;
            this.panelInfo.Size = new Size(200, 345);
            this.panelInfo.TabIndex = 3;
            // tbxInfoCamPosZ
            this.tbxInfoCamPosZ.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)163);
            this.tbxInfoCamPosZ.Location = new Point(89, 99);
            this.tbxInfoCamPosZ.Margin = new Padding(4);
            this.tbxInfoCamPosZ.Name = "tbxInfoCamPosZ";
            this.tbxInfoCamPosZ.Size = new Size(80, 23);
            this.tbxInfoCamPosZ.TabIndex = 4;
            this.tbxInfoCamPosZ.TextChanged += new EventHandler(this.tbxInfoCamPos_TextChanged);
            // tbxInfoCamPosY
            this.tbxInfoCamPosY.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)163);
            this.tbxInfoCamPosY.Location = new Point(89, 63);
            this.tbxInfoCamPosY.Margin = new Padding(4);
            this.tbxInfoCamPosY.Name = "tbxInfoCamPosY";
            this.tbxInfoCamPosY.Size = new Size(80, 23);
            this.tbxInfoCamPosY.TabIndex = 4;
            this.tbxInfoCamPosY.TextChanged += new EventHandler(this.tbxInfoCamPos_TextChanged);
            // label2
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)163);
            this.label2.Location = new Point(20, 7);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(126, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Camera Position";
            // tbxInfoCamPosX
            this.tbxInfoCamPosX.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)163);
            this.tbxInfoCamPosX.Location = new Point(89, 28);
            this.tbxInfoCamPosX.Margin = new Padding(4);
            this.tbxInfoCamPosX.Name = "tbxInfoCamPosX";
            this.tbxInfoCamPosX.Size = new Size(80, 23);
            this.tbxInfoCamPosX.TabIndex = 4;
            this.tbxInfoCamPosX.TextChanged += new EventHandler(this.tbxInfoCamPos_TextChanged);
            // label3
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)163);
            this.label3.Location = new Point(58, 31);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(18, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "X";
            // label5
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)163);
            this.label5.Location = new Point(58, 103);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(18, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "Z";
            // label4
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)163);
            this.label4.Location = new Point(58, 67);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(18, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "Y";
            // splitter5
            this.splitter5.BackColor = Color.Black;
            this.splitter5.Dock = DockStyle.Bottom;
            this.splitter5.Location = new Point(0, 345);
            this.splitter5.Name = "splitter5";
            this.splitter5.Size = new Size(200, 3);
            this.splitter5.TabIndex = 2;
            this.splitter5.TabStop = false;
            // panelControl
            this.panelControl.BackColor = Color.Transparent;
            this.panelControl.BackgroundImage = (Image)resources.GetObject("panelControl.BackgroundImage");
            this.panelControl.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelControl.BorderStyle = BorderStyle.FixedSingle;
            this.panelControl.Controls.Add(this.btnControlUp);
            this.panelControl.Controls.Add(this.btnControlDown);
            this.panelControl.Controls.Add(this.btnControlZoomOut);
            this.panelControl.Controls.Add(this.btnControlRight);
            this.panelControl.Controls.Add(this.btnControlRotateRight);
            this.panelControl.Controls.Add(this.btnControlReset);
            this.panelControl.Controls.Add(this.btnControlLeft);
            this.panelControl.Controls.Add(this.btnControlZoomIn);
            this.panelControl.Controls.Add(this.btnControlRotateLeft);
            this.panelControl.Dock = DockStyle.Bottom;
            this.panelControl.Location = new Point(0, 348);
            this.panelControl.Name = "panelControl";
            this.panelControl.PageEndColor = Color.DimGray;
            this.panelControl.PageStartColor = Color.Gainsboro;
            this.panelControl.Size = new Size(200, 200);
            this.panelControl.TabIndex = 0;
            // btnControlUp
            this.btnControlUp.BackColor = Color.Transparent;
            this.btnControlUp.BackgroundImage = (Image)resources.GetObject("btnControlUp.BackgroundImage");
            this.btnControlUp.BackgroundImageLayout = ImageLayout.Center;
            this.btnControlUp.FlatAppearance.BorderColor = Color.Gray;
            this.btnControlUp.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnControlUp.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnControlUp.FlatStyle = FlatStyle.Flat;
            this.btnControlUp.ForeColor = Color.Black;
            this.btnControlUp.Location = new Point(73, 29);
            this.btnControlUp.Name = "btnControlUp";
            this.btnControlUp.Size = new Size(48, 48);
            this.btnControlUp.TabIndex = 0;
            this.btnControlUp.UseVisualStyleBackColor = false;
            this.btnControlUp.Click += new EventHandler(this.btnControlUp_Click);
            // btnControlDown
            this.btnControlDown.BackColor = Color.Transparent;
            this.btnControlDown.BackgroundImage = (Image)resources.GetObject("btnControlDown.BackgroundImage");
            this.btnControlDown.BackgroundImageLayout = ImageLayout.Center;
            this.btnControlDown.FlatAppearance.BorderColor = Color.Gray;
            this.btnControlDown.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnControlDown.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnControlDown.FlatStyle = FlatStyle.Flat;
            this.btnControlDown.ForeColor = Color.Black;
            this.btnControlDown.Location = new Point(73, 123);
            this.btnControlDown.Name = "btnControlDown";
            this.btnControlDown.Size = new Size(48, 48);
            this.btnControlDown.TabIndex = 0;
            this.btnControlDown.UseVisualStyleBackColor = false;
            this.btnControlDown.Click += new EventHandler(this.btnControlDown_Click);
            // btnControlZoomOut
            this.btnControlZoomOut.BackColor = Color.Transparent;
            this.btnControlZoomOut.BackgroundImage = (Image)resources.GetObject("btnControlZoomOut.BackgroundImage");
            this.btnControlZoomOut.BackgroundImageLayout = ImageLayout.Center;
            this.btnControlZoomOut.FlatAppearance.BorderColor = Color.Gray;
            this.btnControlZoomOut.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnControlZoomOut.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnControlZoomOut.FlatStyle = FlatStyle.Flat;
            this.btnControlZoomOut.ForeColor = Color.Black;
            this.btnControlZoomOut.Location = new Point(145, 3);
            this.btnControlZoomOut.Name = "btnControlZoomOut";
            this.btnControlZoomOut.Size = new Size(48, 48);
            this.btnControlZoomOut.TabIndex = 0;
            this.btnControlZoomOut.UseVisualStyleBackColor = false;
            this.btnControlZoomOut.Click += new EventHandler(this.btnControlZoomOut_Click);
            // btnControlRight
            this.btnControlRight.BackColor = Color.Transparent;
            this.btnControlRight.BackgroundImage = (Image)resources.GetObject("btnControlRight.BackgroundImage");
            this.btnControlRight.BackgroundImageLayout = ImageLayout.Center;
            this.btnControlRight.FlatAppearance.BorderColor = Color.Gray;
            this.btnControlRight.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnControlRight.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnControlRight.FlatStyle = FlatStyle.Flat;
            this.btnControlRight.ForeColor = Color.Black;
            this.btnControlRight.Location = new Point(120, 76);
            this.btnControlRight.Name = "btnControlRight";
            this.btnControlRight.Size = new Size(48, 48);
            this.btnControlRight.TabIndex = 0;
            this.btnControlRight.UseVisualStyleBackColor = false;
            this.btnControlRight.Click += new EventHandler(this.btnControlRight_Click);
            // btnControlRotateRight
            this.btnControlRotateRight.BackColor = Color.Transparent;
            this.btnControlRotateRight.BackgroundImage = (Image)resources.GetObject("btnControlRotateRight.BackgroundImage");
            this.btnControlRotateRight.BackgroundImageLayout = ImageLayout.Center;
            this.btnControlRotateRight.FlatAppearance.BorderColor = Color.Gray;
            this.btnControlRotateRight.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnControlRotateRight.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnControlRotateRight.FlatStyle = FlatStyle.Flat;
            this.btnControlRotateRight.ForeColor = Color.Black;
            this.btnControlRotateRight.Location = new Point(145, 145);
            this.btnControlRotateRight.Name = "btnControlRotateRight";
            this.btnControlRotateRight.Size = new Size(48, 48);
            this.btnControlRotateRight.TabIndex = 0;
            this.btnControlRotateRight.UseVisualStyleBackColor = false;
            this.btnControlRotateRight.Click += new EventHandler(this.btnControlRotateRight_Click);
            // btnControlReset
            this.btnControlReset.BackColor = Color.Transparent;
            this.btnControlReset.BackgroundImage = (Image)resources.GetObject("btnControlReset.BackgroundImage");
            this.btnControlReset.BackgroundImageLayout = ImageLayout.Center;
            this.btnControlReset.FlatAppearance.BorderColor = Color.Gray;
            this.btnControlReset.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnControlReset.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnControlReset.FlatStyle = FlatStyle.Flat;
            this.btnControlReset.ForeColor = Color.Black;
            this.btnControlReset.Location = new Point(73, 76);
            this.btnControlReset.Name = "btnControlReset";
            this.btnControlReset.Size = new Size(48, 48);
            this.btnControlReset.TabIndex = 0;
            this.btnControlReset.UseVisualStyleBackColor = false;
            this.btnControlReset.Click += new EventHandler(this.btnControlReset_Click);
            // btnControlLeft
            this.btnControlLeft.BackColor = Color.Transparent;
            this.btnControlLeft.BackgroundImage = (Image)resources.GetObject("btnControlLeft.BackgroundImage");
            this.btnControlLeft.BackgroundImageLayout = ImageLayout.Center;
            this.btnControlLeft.FlatAppearance.BorderColor = Color.Gray;
            this.btnControlLeft.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnControlLeft.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnControlLeft.FlatStyle = FlatStyle.Flat;
            this.btnControlLeft.ForeColor = Color.Black;
            this.btnControlLeft.Location = new Point(26, 76);
            this.btnControlLeft.Name = "btnControlLeft";
            this.btnControlLeft.Size = new Size(48, 48);
            this.btnControlLeft.TabIndex = 0;
            this.btnControlLeft.UseVisualStyleBackColor = false;
            this.btnControlLeft.Click += new EventHandler(this.btnControlLeft_Click);
            // btnControlZoomIn
            this.btnControlZoomIn.BackColor = Color.Transparent;
            this.btnControlZoomIn.BackgroundImage = (Image)resources.GetObject("btnControlZoomIn.BackgroundImage");
            this.btnControlZoomIn.BackgroundImageLayout = ImageLayout.Center;
            this.btnControlZoomIn.FlatAppearance.BorderColor = Color.Gray;
            this.btnControlZoomIn.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnControlZoomIn.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnControlZoomIn.FlatStyle = FlatStyle.Flat;
            this.btnControlZoomIn.ForeColor = Color.Black;
            this.btnControlZoomIn.Location = new Point(2, 3);
            this.btnControlZoomIn.Name = "btnControlZoomIn";
            this.btnControlZoomIn.Size = new Size(48, 48);
            this.btnControlZoomIn.TabIndex = 0;
            this.btnControlZoomIn.UseVisualStyleBackColor = false;
            this.btnControlZoomIn.Click += new EventHandler(this.btnControlZoomIn_Click);
            // btnControlRotateLeft
            this.btnControlRotateLeft.BackColor = Color.Transparent;
            this.btnControlRotateLeft.BackgroundImage = (Image)resources.GetObject("btnControlRotateLeft.BackgroundImage");
            this.btnControlRotateLeft.BackgroundImageLayout = ImageLayout.Center;
            this.btnControlRotateLeft.FlatAppearance.BorderColor = Color.Gray;
            this.btnControlRotateLeft.FlatAppearance.MouseDownBackColor = Color.Black;
            this.btnControlRotateLeft.FlatAppearance.MouseOverBackColor = Color.LightGray;
            this.btnControlRotateLeft.FlatStyle = FlatStyle.Flat;
            this.btnControlRotateLeft.ForeColor = Color.Black;
            this.btnControlRotateLeft.Location = new Point(3, 147);
            this.btnControlRotateLeft.Name = "btnControlRotateLeft";
            this.btnControlRotateLeft.Size = new Size(48, 48);
            this.btnControlRotateLeft.TabIndex = 0;
            this.btnControlRotateLeft.UseVisualStyleBackColor = false;
            this.btnControlRotateLeft.Click += new EventHandler(this.btnControlRotateLeft_Click);
            // splitter2
            this.splitter2.BackColor = Color.Black;
            this.splitter2.Location = new Point(200, 30);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new Size(3, 548);
            this.splitter2.TabIndex = 4;
            this.splitter2.TabStop = false;
            // splitter7
            this.splitter7.BackColor = Color.Black;
            this.splitter7.Cursor = Cursors.HSplit;
            this.splitter7.Dock = DockStyle.Top;
            this.splitter7.Location = new Point(0, 27);
            this.splitter7.Name = "splitter7";
            this.splitter7.Size = new Size(1008, 3);
            this.splitter7.TabIndex = 0;
            this.splitter7.TabStop = false;
            // panel3
            this.panel3.BackColor = Color.Gray;
            this.panel3.BackgroundImage = (Image)resources.GetObject("panel3.BackgroundImage");
            this.panel3.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel3.Controls.Add(this.tabControl1);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(758, 30);
            this.panel3.Name = "panel3";
            this.panel3.PageEndColor = Color.Empty;
            this.panel3.PageStartColor = Color.Empty;
            this.panel3.Size = new Size(250, 548);
            this.panel3.TabIndex = 5;
            // tabControl1
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, (byte)163);
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(250, 548);
            this.tabControl1.TabIndex = 0;
            // tabPage1
            this.tabPage1.BackColor = Color.Gray;
            this.tabPage1.Controls.Add(this.gradientPanel1);
            this.tabPage1.Location = new Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(242, 519);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Recording";
            // gradientPanel1
            this.gradientPanel1.BackgroundImage = (Image)resources.GetObject("gradientPanel1.BackgroundImage");
            this.gradientPanel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.gradientPanel1.Controls.Add(panel4);
            this.gradientPanel1.Dock = DockStyle.Fill;
            this.gradientPanel1.Location = new Point(3, 3);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PageEndColor = Color.WhiteSmoke;
            this.gradientPanel1.PageStartColor = Color.DimGray;
            this.gradientPanel1.Size = new Size(236, 513);
            this.gradientPanel1.TabIndex = 0;
            // panel4
            panel4.Location = new Point(21, 247);
            panel4.Name = "panel4";
            panel4.Size = new Size(138, 125);
            panel4.TabIndex = 0;
            // tabPage2
            this.tabPage2.BackColor = Color.Gray;
            this.tabPage2.Controls.Add(this.gradientPanel2);
            this.tabPage2.Location = new Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(242, 519);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Playing";
            // gradientPanel2
            this.gradientPanel2.BackgroundImage = (Image)resources.GetObject("gradientPanel2.BackgroundImage");
            this.gradientPanel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.gradientPanel2.Dock = DockStyle.Fill;
            this.gradientPanel2.Location = new Point(3, 3);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.PageEndColor = Color.Gainsboro;
            this.gradientPanel2.PageStartColor = Color.DimGray;
            this.gradientPanel2.Size = new Size(236, 513);
            this.gradientPanel2.TabIndex = 0;
            // splitter3
            this.splitter3.BackColor = Color.Black;
            this.splitter3.Dock = DockStyle.Right;
            this.splitter3.Location = new Point(755, 30);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new Size(3, 548);
            this.splitter3.TabIndex = 6;
            this.splitter3.TabStop = false;
            // panelMainShow
            this.panelMainShow.BackgroundImage = (Image)resources.GetObject("panelMainShow.BackgroundImage");
            this.panelMainShow.BackgroundImageLayout = ImageLayout.Stretch;
            this.panelMainShow.Controls.Add(this.modelSkin);
            this.panelMainShow.Dock = DockStyle.Fill;
            this.panelMainShow.Location = new Point(0, 30);
            this.panelMainShow.Name = "panelMainShow";
            this.panelMainShow.PageEndColor = Color.DimGray;
            this.panelMainShow.PageStartColor = Color.DimGray;
            this.panelMainShow.Size = new Size(1008, 691);
            this.panelMainShow.TabIndex = 7;
            // modelSkin
            this.modelSkin.Dock = DockStyle.Fill;
            this.modelSkin.Location = new Point(0, 0);
            this.modelSkin.Name = "modelSkin";
            this.modelSkin.Size = new Size(1008, 691);
            this.modelSkin.TabIndex = 0;
            // panel12
            this.panel12.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel12.BackgroundImage = (Image)resources.GetObject("panel12.BackgroundImage");
            this.panel12.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel12.Location = new Point(10, 10);
            this.panel12.Name = "panel12";
            this.panel12.PageEndColor = Color.Empty;
            this.panel12.PageStartColor = Color.Empty;
            this.panel12.Size = new Size(180, 180);
            this.panel12.TabIndex = 0;
            // timerMainShow
            this.timerMainShow.Interval = 50;
            this.timerMainShow.Tick += new EventHandler(this.timerMainShow_Tick);
            // MainForm
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DimGray;
            this.ClientSize = new Size(1008, 721);
            this.Controls.Add(this.splitter3);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelMainShow);
            this.Controls.Add(this.splitter7);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "Form1";
            this.WindowState = FormWindowState.Maximized;
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panelEdit.ResumeLayout(false);
            this.panelFunction.ResumeLayout(false);
            this.panelFunction.PerformLayout();
            ((ISupportInitialize)this.trackBar1).EndInit();
            this.panel2.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.panelControl.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gradientPanel1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panelMainShow.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each direction button hands Global.UpdateCamera a fixed offset of 10 units on one axis,
        /// negative X here; up and down use Y.
        /// </summary>
        private void btnControlLeft_Click(object sender, EventArgs e)
        {
            Global.UpdateCamera(new Vector3(-10f, 0f, 0f));
        }

        private void btnControlRight_Click(object sender, EventArgs e)
        {
            Global.UpdateCamera(new Vector3(10f, 0f, 0f));
        }

        private void btnControlUp_Click(object sender, EventArgs e)
        {
            Global.UpdateCamera(new Vector3(0f, 10f, 0f));
        }

        private void btnControlDown_Click(object sender, EventArgs e)
        {
            Global.UpdateCamera(new Vector3(0f, -10f, 0f));
        }

        /// <summary>
        /// Zoom shifts Global.distanceCamera by 10 and lets UpdateCamera rebuild the view. This
        /// handler sets no lower bound, so 25 clicks from the reset value of 250 bring the distance
        /// to 0.
        /// </summary>
        private void btnControlZoomIn_Click(object sender, EventArgs e)
        {
            Global.distanceCamera -= 10f;
            Global.UpdateCamera();
        }

        private void btnControlZoomOut_Click(object sender, EventArgs e)
        {
            Global.distanceCamera += 10f;
            Global.UpdateCamera();
        }

        /// <summary>
        /// Rotation steps Global.angleCamera by 0.1 per click, so ten clicks move it by 1.0.
        /// </summary>
        private void btnControlRotateLeft_Click(object sender, EventArgs e)
        {
            Global.angleCamera -= 0.1f;
            Global.UpdateCamera();
        }

        private void btnControlRotateRight_Click(object sender, EventArgs e)
        {
            Global.angleCamera += 0.1f;
            Global.UpdateCamera();
        }

        /// <summary>
        /// Restores the default distance, angle and target, then recomputes the camera from them.
        /// </summary>
        private void btnControlReset_Click(object sender, EventArgs e)
        {
            Global.distanceCamera = 250f;
            Global.angleCamera = 0f;
            Global.camera.CameraTarget = new Vector3(0f, 0f, 0f);
            Global.UpdateCamera();
        }

        private void timerMainShow_Tick(object sender, EventArgs e)
        {
            // Both the panel and the model control are invalidated each tick, so the model is
            // redrawn about 20 times a second.
            this.panelMainShow.Invalidate();
            this.modelSkin.Invalidate();
            // Each Text assignment below raises TextChanged, so the guard is lowered first and
            // raised again only after all three boxes are written.
            this.textChange = false;
            this.tbxInfoCamPosX.Text = Global.camera.CameraPosition.X.ToString();
            this.tbxInfoCamPosY.Text = Global.camera.CameraPosition.Y.ToString();
            this.tbxInfoCamPosZ.Text = Global.camera.CameraPosition.Z.ToString();
            this.textChange = true;
        }

        private void kinectOfflineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 selects the "All files" entry.
            dialog.FilterIndex = 2;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Global.kinectFilename = dialog.FileName;
                Global.KinectOffline = true;
                // Re-enables the refresh timer and sets Global.OnPaint so drawing resumes with the
                // chosen file.
                this.timerMainShow.Enabled = true;
                Global.OnPaint = true;
            }
        }

        private void btnFunctionRecord_Click(object sender, EventArgs e)
        {
            // Record and Stop only set or clear Global.isRecord; no recording work happens here.
            Global.isRecord = true;
        }

        private void btnFunctionStop_Click(object sender, EventArgs e)
        {
            Global.isRecord = false;
        }

        private void tbxInfoCamPos_TextChanged(object sender, EventArgs e)
        {
            if (this.textChange)
            {
                // Starts from the current camera position, so any box whose text does not parse
                // keeps its old value; for example, X as "-" leaves X unchanged while Y and Z
                // still apply.
                Vector3 cameraPosition = Global.camera.CameraPosition;
                try
                {
                    float result = 0f;
                    if (float.TryParse(this.tbxInfoCamPosX.Text, out result))
                    {
                        cameraPosition.X = result;
                    }
                    if (float.TryParse(this.tbxInfoCamPosY.Text, out result))
                    {
                        cameraPosition.Y = result;
                    }
                    if (float.TryParse(this.tbxInfoCamPosZ.Text, out result))
                    {
                        cameraPosition.Z = result;
                    }
                    // Vector3 is a struct, so the edited copy has to be assigned back before the
                    // camera sees it.
                    Global.camera.CameraPosition = cameraPosition;
                    Global.camera.UpdatePos();
                }
                catch (Exception)
                {
                }
            }
        }

        private void importModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Load Model";
            // The first filter entry, which covers both .fbx and .x, is the default.
            dialog.Filter = "Model Files (*.fbx;*.x)|*.fbx;*.x|FBX Files (*.fbx)|*.fbx|X Files (*.x)|*.x|All Files (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.modelSkin.LoadModel(dialog.FileName);
            }
        }

        private void offlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Load Kinect";
            dialog.Filter = "Kinect Files (*.txt)|*.txt|All Files (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Global.kinectFilename = dialog.FileName;
                // A new MoCapManager replaces any earlier one; its state is set to Simulate before
                // the skeleton provider is initialised, so Init works from the chosen file rather
                // than the device.
                Global.moCapManager = new MoCapManager();
                Global.moCapManager.State = StateDevice.Simulate;
                Global.moCapManager.SkeInfoProvider.Init();
                // Read after Init, so the count is whatever Global.listSkeleton holds once the
                // provider is set up.
                Global.numSke = Global.listSkeleton.Count;
                // Binds the model to the loaded skeleton before kinectOn is set and before the
                // frame strip is initialised.
                this.modelSkin.SetSkeleton();
                Global.kinectOn = true;
                ((FrameShots)scrollableFrameEdit).Init();
            }
        }

        private void onlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same setup as the offline path but in RealDevice state, with no file chosen, no
            // SetSkeleton call and no frame strip Init.
            Global.moCapManager = new MoCapManager();
            Global.moCapManager.State = StateDevice.RealDevice;
            Global.moCapManager.SkeInfoProvider.Init();
            Global.numSke = Global.listSkeleton.Count;
            Global.kinectOn = true;
            // There is no frame to pose the model from yet.
            Global.OnPaint = false;
        }
    }
}
