/*
 * Shows live video from up to four cameras in four picture boxes and sends PTZ commands to the
 * camera behind a chosen box. Selecting a camera unit opens its video in the first free box, or in
 * the fourth box when all are busy. The handle returned by the media service is kept in that box's
 * Tag and mapped to the camera id in a dictionary. Every PTZ button and the close button find that
 * handle through the combo index and look up the camera id from it. OnPaint switches between the
 * four-box grid and one enlarged box, depending on how many Tags are nonzero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Alredor.Ssm.Sdk.Extension;
using Alredor.Ssm.Sdk.Extension.Services;

using Alredor.Ssm.Common.Types;
using Alredor.Ssm.Common.Types.Units;

namespace Alredor.Ssm.Sdk.Samples.MediaProvider
{
    /// <summary>
    /// A MediaProvider.
    /// </summary>
    public class MediaProvider : Plugin
    {
        #region Fields

        /// <summary>
        /// Injected by the composition container through [Import]; every ShowVideo, CloseVideo and
        /// PerformPtzAction call in this class goes through it.
        /// </summary>
        [Import]
        ExtensionMediaService MediaService;

        /// <summary>
        /// Panel1 holds the PTZ and close controls and Panel2 holds the video area; its splitter
        /// distance is changed at runtime when a camera is selected.
        /// </summary>
        private SplitContainer SplitterPtzAndVideo;
        private SplitContainer SplitterVideo1;
        private SplitContainer SplitterVideo2;
        private SplitContainer SplitterVideo3;

        /// <summary>
        /// Order is box 1, 2, 3, 4, so combo index 0 to 3 maps straight onto this list. Each Tag
        /// holds a renderer handle as a boxed int, with 0 meaning the box is free.
        /// </summary>
        private List<PictureBox> ListPicVideoRender;
        private PictureBox PicVideoRender1;
        private PictureBox PicVideoRender2;
        private PictureBox PicVideoRender3;
        private PictureBox PicVideoRender4;

        private Label LabelPtzAction;
        private Button BtnGoHome;
        private Button BtnMoveToPreset;
        private TextBox TxtPresetIndex;
        private Button BtnZoomOut;
        private Button BtnZoomIn;
        private Button BtnMoveRight;
        private Button BtnMoveLeft;
        private Button BtnMoveDown;

        private Button BtnCloseVideo;
        private ComboBox ComboVideoIndex;
        private Label LabelVideoClose;
        private Label LabelPreset;
        private Label LabelSelectVideo;
        private Button BtnMoveUp;
        private Button BtnStop;

        /// <summary>
        /// Key is the renderer handle from ShowVideo and value is the camera UnitId; an entry
        /// exists only while that video is open.
        /// </summary>
        private Dictionary<int, Guid> DicVideoOpenedCameraID;

        /// <summary>
        /// The single box moved out of its splitter panel into the video area while exactly one
        /// video is open; null while the grid layout is in use.
        /// </summary>
        private Control PicBoxRemovedFromSplitter;
        /// <summary>
        /// The splitter panel that held PicBoxRemovedFromSplitter, so OnPaint can put the box back
        /// in the same cell.
        /// </summary>
        private Control PanelParentOfPicBoxRemovedFromSplitter;

        #endregion Fields 

        #region Constructors (1) 

        public MediaProvider() : base()
        {            
            // Controls must exist before handlers are attached and before the box list is built,
            // since the fields are null until this call.
            InitializeComponent();
            SetEventHandlers();
            this.ListPicVideoRender = new List<PictureBox>(){PicVideoRender1, PicVideoRender2, PicVideoRender3, PicVideoRender4 };
            this.DicVideoOpenedCameraID = new Dictionary<int, Guid>();

            // The handler only shows a message and never sets Cancel, so start always proceeds.
            this.BeforePluginStart += new EventHandler<PluginCancelEventArgs>(MediaProvider_BeforePluginStart);
        }

        #endregion Constructors 

        #region Properties

        /// <summary>
        /// Builds a new descriptor with name, version 1.0, vendor and description on every read.
        /// </summary>
        public override PluginDescriptor Descriptor
        {
            get
            {
                PluginVendor vendor = new PluginVendor();
                vendor.Name = "Example Vision Ltd";
                vendor.Company = "Example Vision Ltd";
                vendor.Email = string.Empty;
                vendor.Contact = "555-0100";
                vendor.Url = "http://www.vendor.example/";
                PluginDescriptor descriptor = new PluginDescriptor("MediaProvider", new Version("1.0"), vendor, "Media Provider Sample Plugin to show video from up to 4 cameras and perform PTZ actions");
                return descriptor;
            }
        }

        #endregion Properties

        #region Methods

        // Private Methods

        private bool CheckValidVideoSelected()
        {
            // Returns true only when a combo item is chosen and that box's Tag is nonzero. For
            // example, index 2 picks PicVideoRender3, and if its Tag is 0 the user sees "not been
            // opened" and false is returned.
            int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
            if (selectedIndexInCombo < 0)
            {
                MessageBox.Show("Select Valid Video Index!!");
                return false;
            }
            else
            {
                // The unboxing cast needs Tag to hold an int, which StartPlugin and the open/close
                // paths guarantee.
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                if (rendererHandle == 0)
                {
                    MessageBox.Show("Selected Video has not been opened");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Lays out a two-by-two grid. SplitterVideo1 splits left from right, SplitterVideo2 stacks
        /// boxes 1 over 3 on the left and SplitterVideo3 stacks 2 over 4 on the right. All boxes
        /// start hidden until a video opens in them.
        /// </summary>
        private void InitializeComponent()
        {
            this.SplitterPtzAndVideo = new System.Windows.Forms.SplitContainer();
            this.BtnStop = new System.Windows.Forms.Button();
            this.LabelSelectVideo = new System.Windows.Forms.Label();
            this.BtnCloseVideo = new System.Windows.Forms.Button();
            this.ComboVideoIndex = new System.Windows.Forms.ComboBox();
            this.LabelVideoClose = new System.Windows.Forms.Label();
            this.LabelPreset = new System.Windows.Forms.Label();
            this.BtnGoHome = new System.Windows.Forms.Button();
            this.BtnMoveToPreset = new System.Windows.Forms.Button();
            this.TxtPresetIndex = new System.Windows.Forms.TextBox();
            this.BtnZoomOut = new System.Windows.Forms.Button();
            this.BtnZoomIn = new System.Windows.Forms.Button();
            this.BtnMoveRight = new System.Windows.Forms.Button();
            this.BtnMoveLeft = new System.Windows.Forms.Button();
            this.BtnMoveDown = new System.Windows.Forms.Button();
            this.BtnMoveUp = new System.Windows.Forms.Button();
            this.LabelPtzAction = new System.Windows.Forms.Label();
            this.SplitterVideo1 = new System.Windows.Forms.SplitContainer();
            this.SplitterVideo2 = new System.Windows.Forms.SplitContainer();
            this.PicVideoRender1 = new System.Windows.Forms.PictureBox();
            this.PicVideoRender3 = new System.Windows.Forms.PictureBox();
            this.SplitterVideo3 = new System.Windows.Forms.SplitContainer();
            this.PicVideoRender2 = new System.Windows.Forms.PictureBox();
            this.PicVideoRender4 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.SplitterPtzAndVideo)).BeginInit();
            this.SplitterPtzAndVideo.Panel1.SuspendLayout();
            this.SplitterPtzAndVideo.Panel2.SuspendLayout();
            this.SplitterPtzAndVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitterVideo1)).BeginInit();
            this.SplitterVideo1.Panel1.SuspendLayout();
            this.SplitterVideo1.Panel2.SuspendLayout();
            this.SplitterVideo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitterVideo2)).BeginInit();
            this.SplitterVideo2.Panel1.SuspendLayout();
            this.SplitterVideo2.Panel2.SuspendLayout();
            this.SplitterVideo2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicVideoRender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicVideoRender3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitterVideo3)).BeginInit();
            this.SplitterVideo3.Panel1.SuspendLayout();
            this.SplitterVideo3.Panel2.SuspendLayout();
            this.SplitterVideo3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicVideoRender2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicVideoRender4)).BeginInit();
            this.SuspendLayout();
            // 
            // SplitterPtzAndVideo
            // 
            this.SplitterPtzAndVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitterPtzAndVideo.IsSplitterFixed = true;
            this.SplitterPtzAndVideo.Location = new System.Drawing.Point(0, 0);
            this.SplitterPtzAndVideo.Name = "SplitterPtzAndVideo";
            // 
            // SplitterPtzAndVideo.Panel1
            // 
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnStop);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.LabelSelectVideo);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnCloseVideo);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.ComboVideoIndex);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.LabelVideoClose);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.LabelPreset);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnGoHome);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnMoveToPreset);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.TxtPresetIndex);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnZoomOut);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnZoomIn);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnMoveRight);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnMoveLeft);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnMoveDown);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.BtnMoveUp);
            this.SplitterPtzAndVideo.Panel1.Controls.Add(this.LabelPtzAction);
            // 
            // SplitterPtzAndVideo.Panel2
            // 
            this.SplitterPtzAndVideo.Panel2.Controls.Add(this.SplitterVideo1);
            this.SplitterPtzAndVideo.Size = new System.Drawing.Size(782, 659);
            this.SplitterPtzAndVideo.SplitterDistance = 260;
            this.SplitterPtzAndVideo.SplitterWidth = 1;
            this.SplitterPtzAndVideo.TabIndex = 0;
            // 
            // BtnStop
            // 
            this.BtnStop.Location = new System.Drawing.Point(32, 359);
            this.BtnStop.Name = "BtnStop";
            this.BtnStop.Size = new System.Drawing.Size(84, 21);
            this.BtnStop.TabIndex = 15;
            this.BtnStop.Text = "Stop";
            // 
            // LabelSelectVideo
            // 
            this.LabelSelectVideo.AutoSize = true;
            this.LabelSelectVideo.Location = new System.Drawing.Point(25, 9);
            this.LabelSelectVideo.Name = "LabelSelectVideo";
            this.LabelSelectVideo.Size = new System.Drawing.Size(86, 12);
            this.LabelSelectVideo.TabIndex = 14;
            this.LabelSelectVideo.Text = "Video Number";
            // 
            // BtnCloseVideo
            // 
            this.BtnCloseVideo.Location = new System.Drawing.Point(27, 577);
            this.BtnCloseVideo.Name = "BtnCloseVideo";
            this.BtnCloseVideo.Size = new System.Drawing.Size(75, 23);
            this.BtnCloseVideo.TabIndex = 13;
            this.BtnCloseVideo.Text = "Close";
            // 
            // ComboVideoIndex
            // 
            this.ComboVideoIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboVideoIndex.FormattingEnabled = true;
            this.ComboVideoIndex.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.ComboVideoIndex.Location = new System.Drawing.Point(27, 24);
            this.ComboVideoIndex.Name = "ComboVideoIndex";
            this.ComboVideoIndex.Size = new System.Drawing.Size(38, 20);
            this.ComboVideoIndex.TabIndex = 12;
            // 
            // LabelVideoClose
            // 
            this.LabelVideoClose.AutoSize = true;
            this.LabelVideoClose.Location = new System.Drawing.Point(25, 547);
            this.LabelVideoClose.Name = "LabelVideoClose";
            this.LabelVideoClose.Size = new System.Drawing.Size(74, 12);
            this.LabelVideoClose.TabIndex = 11;
            this.LabelVideoClose.Text = "Close Video";
            // 
            // LabelPreset
            // 
            this.LabelPreset.AutoSize = true;
            this.LabelPreset.Location = new System.Drawing.Point(25, 416);
            this.LabelPreset.Name = "LabelPreset";
            this.LabelPreset.Size = new System.Drawing.Size(41, 12);
            this.LabelPreset.TabIndex = 10;
            this.LabelPreset.Text = "Preset";
            // 
            // BtnGoHome
            // 
            this.BtnGoHome.Location = new System.Drawing.Point(27, 484);
            this.BtnGoHome.Name = "BtnGoHome";
            this.BtnGoHome.Size = new System.Drawing.Size(84, 21);
            this.BtnGoHome.TabIndex = 9;
            this.BtnGoHome.Text = "Go Home";
            // 
            // BtnMoveToPreset
            // 
            this.BtnMoveToPreset.Location = new System.Drawing.Point(58, 442);
            this.BtnMoveToPreset.Name = "BtnMoveToPreset";
            this.BtnMoveToPreset.Size = new System.Drawing.Size(84, 21);
            this.BtnMoveToPreset.TabIndex = 8;
            this.BtnMoveToPreset.Text = "Move To Preset";
            // 
            // TxtPresetIndex
            // 
            this.TxtPresetIndex.Location = new System.Drawing.Point(13, 442);
            this.TxtPresetIndex.Name = "TxtPresetIndex";
            this.TxtPresetIndex.Size = new System.Drawing.Size(38, 21);
            this.TxtPresetIndex.TabIndex = 7;
            this.TxtPresetIndex.Text = "Index";
            // 
            // BtnZoomOut
            // 
            this.BtnZoomOut.Location = new System.Drawing.Point(32, 312);
            this.BtnZoomOut.Name = "BtnZoomOut";
            this.BtnZoomOut.Size = new System.Drawing.Size(84, 21);
            this.BtnZoomOut.TabIndex = 6;
            this.BtnZoomOut.Text = "Zoom Out";
            // 
            // BtnZoomIn
            // 
            this.BtnZoomIn.Location = new System.Drawing.Point(32, 274);
            this.BtnZoomIn.Name = "BtnZoomIn";
            this.BtnZoomIn.Size = new System.Drawing.Size(84, 21);
            this.BtnZoomIn.TabIndex = 5;
            this.BtnZoomIn.Text = "Zoom In";
            // 
            // BtnMoveRight
            // 
            this.BtnMoveRight.Location = new System.Drawing.Point(58, 189);
            this.BtnMoveRight.Name = "BtnMoveRight";
            this.BtnMoveRight.Size = new System.Drawing.Size(84, 21);
            this.BtnMoveRight.TabIndex = 4;
            this.BtnMoveRight.Text = "Move Right";
            // 
            // BtnMoveLeft
            // 
            this.BtnMoveLeft.Location = new System.Drawing.Point(3, 148);
            this.BtnMoveLeft.Name = "BtnMoveLeft";
            this.BtnMoveLeft.Size = new System.Drawing.Size(84, 21);
            this.BtnMoveLeft.TabIndex = 3;
            this.BtnMoveLeft.Text = "Move Left";
            // 
            // BtnMoveDown
            // 
            this.BtnMoveDown.Location = new System.Drawing.Point(32, 230);
            this.BtnMoveDown.Name = "BtnMoveDown";
            this.BtnMoveDown.Size = new System.Drawing.Size(84, 21);
            this.BtnMoveDown.TabIndex = 2;
            this.BtnMoveDown.Text = "Move Down";
            // 
            // BtnMoveUp
            // 
            this.BtnMoveUp.Location = new System.Drawing.Point(32, 107);
            this.BtnMoveUp.Name = "BtnMoveUp";
            this.BtnMoveUp.Size = new System.Drawing.Size(84, 21);
            this.BtnMoveUp.TabIndex = 1;
            this.BtnMoveUp.Text = "Move Up";
            // 
            // LabelPtzAction
            // 
            this.LabelPtzAction.AutoSize = true;
            this.LabelPtzAction.Location = new System.Drawing.Point(25, 73);
            this.LabelPtzAction.Name = "LabelPtzAction";
            this.LabelPtzAction.Size = new System.Drawing.Size(68, 12);
            this.LabelPtzAction.TabIndex = 0;
            this.LabelPtzAction.Text = "PTZ Action";
            // 
            // SplitterVideo1
            // 
            this.SplitterVideo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitterVideo1.IsSplitterFixed = true;
            this.SplitterVideo1.Location = new System.Drawing.Point(0, 0);
            this.SplitterVideo1.Name = "SplitterVideo1";
            // 
            // SplitterVideo1.Panel1
            // 
            this.SplitterVideo1.Panel1.Controls.Add(this.SplitterVideo2);
            // 
            // SplitterVideo1.Panel2
            // 
            this.SplitterVideo1.Panel2.Controls.Add(this.SplitterVideo3);
            this.SplitterVideo1.Size = new System.Drawing.Size(521, 659);
            this.SplitterVideo1.SplitterDistance = 172;
            this.SplitterVideo1.SplitterWidth = 1;
            this.SplitterVideo1.TabIndex = 0;
            // 
            // SplitterVideo2
            // 
            this.SplitterVideo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitterVideo2.IsSplitterFixed = true;
            this.SplitterVideo2.Location = new System.Drawing.Point(0, 0);
            this.SplitterVideo2.Name = "SplitterVideo2";
            this.SplitterVideo2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitterVideo2.Panel1
            // 
            this.SplitterVideo2.Panel1.Controls.Add(this.PicVideoRender1);
            // 
            // SplitterVideo2.Panel2
            // 
            this.SplitterVideo2.Panel2.Controls.Add(this.PicVideoRender3);
            this.SplitterVideo2.Size = new System.Drawing.Size(172, 659);
            this.SplitterVideo2.SplitterDistance = 329;
            this.SplitterVideo2.TabIndex = 0;
            // 
            // PicVideoRender1
            // 
            this.PicVideoRender1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicVideoRender1.Location = new System.Drawing.Point(0, 0);
            this.PicVideoRender1.Name = "PicVideoRender1";
            this.PicVideoRender1.Size = new System.Drawing.Size(172, 329);
            this.PicVideoRender1.TabIndex = 0;
            this.PicVideoRender1.TabStop = false;
            this.PicVideoRender1.Visible = false;
            // 
            // PicVideoRender3
            // 
            this.PicVideoRender3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicVideoRender3.Location = new System.Drawing.Point(0, 0);
            this.PicVideoRender3.Name = "PicVideoRender3";
            this.PicVideoRender3.Size = new System.Drawing.Size(172, 326);
            this.PicVideoRender3.TabIndex = 0;
            this.PicVideoRender3.TabStop = false;
            this.PicVideoRender3.Visible = false;
            // 
            // SplitterVideo3
            // 
            this.SplitterVideo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitterVideo3.IsSplitterFixed = true;
            this.SplitterVideo3.Location = new System.Drawing.Point(0, 0);
            this.SplitterVideo3.Name = "SplitterVideo3";
            this.SplitterVideo3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitterVideo3.Panel1
            // 
            this.SplitterVideo3.Panel1.Controls.Add(this.PicVideoRender2);
            this.SplitterVideo3.Panel1MinSize = 0;
            // 
            // SplitterVideo3.Panel2
            // 
            this.SplitterVideo3.Panel2.Controls.Add(this.PicVideoRender4);
            this.SplitterVideo3.Panel2MinSize = 0;
            this.SplitterVideo3.Size = new System.Drawing.Size(348, 659);
            this.SplitterVideo3.SplitterDistance = 329;
            this.SplitterVideo3.SplitterWidth = 1;
            this.SplitterVideo3.TabIndex = 0;
            // 
            // PicVideoRender2
            // 
            this.PicVideoRender2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicVideoRender2.Location = new System.Drawing.Point(0, 0);
            this.PicVideoRender2.Name = "PicVideoRender2";
            this.PicVideoRender2.Size = new System.Drawing.Size(348, 329);
            this.PicVideoRender2.TabIndex = 0;
            this.PicVideoRender2.TabStop = false;
            this.PicVideoRender2.Visible = false;
            // 
            // PicVideoRender4
            // 
            this.PicVideoRender4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicVideoRender4.Location = new System.Drawing.Point(0, 0);
            this.PicVideoRender4.Name = "PicVideoRender4";
            this.PicVideoRender4.Size = new System.Drawing.Size(348, 329);
            this.PicVideoRender4.TabIndex = 0;
            this.PicVideoRender4.TabStop = false;
            this.PicVideoRender4.Visible = false;
            // 
            // MediaProvider
            // 
            this.Controls.Add(this.SplitterPtzAndVideo);
            this.Name = "MediaProvider";
            this.SplitterPtzAndVideo.Panel1.ResumeLayout(false);
            this.SplitterPtzAndVideo.Panel1.PerformLayout();
            this.SplitterPtzAndVideo.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitterPtzAndVideo)).EndInit();
            this.SplitterPtzAndVideo.ResumeLayout(false);
            this.SplitterVideo1.Panel1.ResumeLayout(false);
            this.SplitterVideo1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitterVideo1)).EndInit();
            this.SplitterVideo1.ResumeLayout(false);
            this.SplitterVideo2.Panel1.ResumeLayout(false);
            this.SplitterVideo2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitterVideo2)).EndInit();
            this.SplitterVideo2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicVideoRender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicVideoRender3)).EndInit();
            this.SplitterVideo3.Panel1.ResumeLayout(false);
            this.SplitterVideo3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitterVideo3)).EndInit();
            this.SplitterVideo3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicVideoRender2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicVideoRender4)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs before the plugin starts and only informs the user.
        /// </summary>
        private void MediaProvider_BeforePluginStart(object sender, PluginCancelEventArgs e)
        {
            MessageBox.Show("This plugin is a sample for PlugIn SDK.");
        }

        private void SetEventHandlers()
        {
            this.TxtPresetIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtPresetIndex_KeyPress);
            // Focus clears the box, removing the "Index" hint text before the user types.
            this.TxtPresetIndex.GotFocus += new System.EventHandler(this.TxtPresetIndex_GotFocus);

            this.BtnCloseVideo.Click += new EventHandler(BtnCloseVideo_Click);

            this.BtnMoveDown.Click += new EventHandler(BtnMoveDown_Click);            
            this.BtnMoveUp.Click += new EventHandler(BtnMoveUp_Click);                        
            this.BtnMoveLeft.Click += new EventHandler(BtnMoveLeft_Click);
            this.BtnMoveRight.Click += new EventHandler(BtnMoveRight_Click);
            this.BtnZoomIn.Click += new EventHandler(BtnZoomIn_Click);
            this.BtnZoomOut.Click += new EventHandler(BtnZoomOut_Click);
            this.BtnGoHome.Click += new EventHandler(BtnGoHome_Click);
            this.BtnMoveToPreset.Click += new EventHandler(BtnMoveToPreset_Click);
            this.BtnStop.Click += new EventHandler(BtnStop_Click);
        }

        /// <summary>
        /// All PTZ buttons follow the same flow as this one: validate the selection, read the
        /// handle from the chosen box, look up its camera and send one command. A non-OK result
        /// code is shown in a message box.
        /// </summary>
        private void BtnStop_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                // A nonzero handle without a dictionary entry makes the click do nothing, with no
                // message.
                if (DicVideoOpenedCameraID.ContainsKey(rendererHandle))
                {
                    // Sends the continuous command with the stop action and 0 as the last
                    // argument.
                    RES_CODE result = MediaService.PerformPtzAction(DicVideoOpenedCameraID[rendererHandle], PTZ_COMMAND.PTZ_CMD_CONTINUOUS, PTZ_ACTION.PTZ_ACT_STOP, 0);
                    if (result != RES_CODE.EV_RES_CODE_OK)
                    {
                        MessageBox.Show("Error On Perform PTZ Action: " + result.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every focus, so a preset number typed earlier is cleared when the box is entered
        /// again.
        /// </summary>
        private void TxtPresetIndex_GotFocus(object sender, EventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (textbox != null)
            {
                textbox.Text = string.Empty;
            }
        }

        private void TxtPresetIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits, backspace and one decimal point. A value that contains a
            // point is then rejected by int.TryParse when the button is clicked.
            if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)Keys.Back || e.KeyChar == '.'))
            {
                e.Handled = true;
                return;
            }

            // A second '.' is swallowed when the text already contains one, so at most one point
            // can be typed.
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf(e.KeyChar) != -1))
            { 
                    e.Handled = true; 
            }
        }

        /// <summary>
        /// Unlike the other buttons, this one sends the preset command with the number parsed from
        /// the text box.
        /// </summary>
        private void BtnMoveToPreset_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                if (DicVideoOpenedCameraID.ContainsKey(rendererHandle))
                {
                    int presetIndex;
                    // Rejects empty text, the "Index" hint and anything int.TryParse cannot read.
                    // For example, "3" gives presetIndex 3, while "2.5" fails and shows the
                    // message.
                    if (TxtPresetIndex.Text == string.Empty || TxtPresetIndex.Text == "Index" || !int.TryParse(this.TxtPresetIndex.Text, out presetIndex))
                    {
                        MessageBox.Show("Select Valid Preset Number!!");
                        return;
                    }
                    RES_CODE result = MediaService.PerformPtzAction(DicVideoOpenedCameraID[rendererHandle], PTZ_COMMAND.PTZ_CMD_PRESET, PTZ_ACTION.PTZ_ACT_PRESET, presetIndex);
                    if (result != RES_CODE.EV_RES_CODE_OK)
                    {
                        MessageBox.Show("Error On Perform PTZ Action: " + result.ToString());
                    }                
                }
            }
        }

        /// <summary>
        /// Same flow as BtnStop_Click, sending zoom-out as a continuous command with 100 as the
        /// last argument.
        /// </summary>
        private void BtnZoomOut_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                if (DicVideoOpenedCameraID.ContainsKey(rendererHandle))
                {
                    RES_CODE result = MediaService.PerformPtzAction(DicVideoOpenedCameraID[rendererHandle], PTZ_COMMAND.PTZ_CMD_CONTINUOUS, PTZ_ACTION.PTZ_ACT_ZOOM_OUT, 100);
                    if (result != RES_CODE.EV_RES_CODE_OK)
                    {
                        MessageBox.Show("Error On Perform PTZ Action: " + result.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as BtnStop_Click, sending zoom-in as a continuous command with 100 as the last
        /// argument.
        /// </summary>
        private void BtnZoomIn_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                if (DicVideoOpenedCameraID.ContainsKey(rendererHandle))
                {                
                    RES_CODE result = MediaService.PerformPtzAction(DicVideoOpenedCameraID[rendererHandle], PTZ_COMMAND.PTZ_CMD_CONTINUOUS, PTZ_ACTION.PTZ_ACT_ZOOM_IN, 100);
                    if (result != RES_CODE.EV_RES_CODE_OK)
                    {
                        MessageBox.Show("Error On Perform PTZ Action: " + result.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as BtnStop_Click, sending the right-move action with 100 as the last argument.
        /// </summary>
        private void BtnMoveRight_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                if (DicVideoOpenedCameraID.ContainsKey(rendererHandle))
                {
                    RES_CODE result = MediaService.PerformPtzAction(DicVideoOpenedCameraID[rendererHandle], PTZ_COMMAND.PTZ_CMD_CONTINUOUS, PTZ_ACTION.PTZ_ACT_RIGHT, 100);
                    if (result != RES_CODE.EV_RES_CODE_OK)
                    {
                        MessageBox.Show("Error On Perform PTZ Action: " + result.ToString());
                    }
                }
            }            
        }

        /// <summary>
        /// Same flow as BtnStop_Click, sending the left-move action with 100 as the last argument.
        /// </summary>
        private void BtnMoveLeft_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                if (DicVideoOpenedCameraID.ContainsKey(rendererHandle))
                {
                    RES_CODE result = MediaService.PerformPtzAction(DicVideoOpenedCameraID[rendererHandle], PTZ_COMMAND.PTZ_CMD_CONTINUOUS , PTZ_ACTION.PTZ_ACT_LEFT, 100);
                    if (result != RES_CODE.EV_RES_CODE_OK)
                    {
                        MessageBox.Show("Error On Perform PTZ Action: " + result.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as BtnStop_Click, sending the up-move action with 100 as the last argument.
        /// </summary>
        private void BtnMoveUp_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                if (DicVideoOpenedCameraID.ContainsKey(rendererHandle))
                {
                    RES_CODE result = MediaService.PerformPtzAction(DicVideoOpenedCameraID[rendererHandle], PTZ_COMMAND.PTZ_CMD_CONTINUOUS, PTZ_ACTION.PTZ_ACT_UP, 100);
                    if (result != RES_CODE.EV_RES_CODE_OK)
                    {
                        MessageBox.Show("Error On Perform PTZ Action: " + result.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as BtnStop_Click, sending the down-move action with 100 as the last argument.
        /// </summary>
        private void BtnMoveDown_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                if (DicVideoOpenedCameraID.ContainsKey(rendererHandle))
                {
                    RES_CODE result = MediaService.PerformPtzAction(DicVideoOpenedCameraID[rendererHandle], PTZ_COMMAND.PTZ_CMD_CONTINUOUS , PTZ_ACTION.PTZ_ACT_DOWN, 100);
                    if (result != RES_CODE.EV_RES_CODE_OK)
                    {
                        MessageBox.Show("Error On Perform PTZ Action: " + result.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as BtnStop_Click, sending the home action as a continuous command with 0 as
        /// the last argument.
        /// </summary>
        private void BtnGoHome_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;
                int rendererHandle = (int)ListPicVideoRender[selectedIndexInCombo].Tag;
                if (DicVideoOpenedCameraID.ContainsKey(rendererHandle))
                {
                    RES_CODE result = MediaService.PerformPtzAction(DicVideoOpenedCameraID[rendererHandle], PTZ_COMMAND.PTZ_CMD_CONTINUOUS , PTZ_ACTION.PTZ_ACT_HOME, 0);
                    if (result != RES_CODE.EV_RES_CODE_OK)
                    {
                        MessageBox.Show("Error On Perform PTZ Action: " + result.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Frees the chosen box so the next selected camera can be opened in it.
        /// </summary>
        private void BtnCloseVideo_Click(object sender, EventArgs e)
        {
            if (CheckValidVideoSelected())
            {
                int selectedIndexInCombo = this.ComboVideoIndex.SelectedIndex;

                PictureBox pictureBox = ListPicVideoRender[selectedIndexInCombo];
                // The handle is read before Tag is reset, because it is needed both for CloseVideo
                // and as the dictionary key.
                Int32 rendererHandle = (Int32)pictureBox.Tag;
                pictureBox.Hide();
                MediaService.CloseVideo( (UInt32)rendererHandle );
                DicVideoOpenedCameraID.Remove( rendererHandle );
                // Resetting Tag to 0 marks the box free for OnSsmUnitSelected and removes it from
                // the count in OnPaint.
                pictureBox.Tag = 0;

                // Repaints so OnPaint can switch between the grid and the single enlarged box for
                // the new count.
                Invalidate();
            }
        }

        // Protected Methods

        protected override void StartPlugin()
        {
            // Every Tag must be a boxed int before any handler or OnPaint unboxes it, so each box
            // starts at 0, meaning free.
            foreach (PictureBox pic in ListPicVideoRender)
            {
                pic.Tag = 0;  //Fist Setting : Handle
            }

        }

        /// <summary>
        /// Calls CloseVideo for every box whose Tag is non-null, including free boxes with handle
        /// 0, then drops all camera mappings.
        /// </summary>
        protected override void StopPlugin()
        {
            foreach (PictureBox pic in ListPicVideoRender)
            {
                if (pic.Tag != null)
                {
                    int handle = (int)pic.Tag;
                    MediaService.CloseVideo(( UInt32)handle);
                }
            }
            DicVideoOpenedCameraID.Clear();
        }

        /// <summary>
        /// Received events are ignored.
        /// </summary>
        protected override void OnEventReceived(Alredor.Ssm.Common.Types.Events.SsmEvent ssmEvent)
        {
            
        }

        //Do something when user typed Device Info
        public override void SetData(string id, string password, string ip, string port, string customizingText)
        {
            
        }

        //Do something when media is received
        protected override void OnMediaReceived(Alredor.Ssm.Common.Types.Media.SsmMedia ssmMedia)
        {
        }

        /// <summary>
        /// Runs once the control has real sizes and replaces the designer distances with even
        /// halves. For example, a width of 521 gives a splitter at 260.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.SplitterVideo1.SplitterDistance = this.SplitterVideo1.Width / 2;
            this.SplitterVideo2.SplitterDistance = this.SplitterVideo2.Height / 2;
            this.SplitterVideo3.SplitterDistance = this.SplitterVideo3.Height / 2;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Counts the open videos; 1 selects the single-box layout, while any other count,
            // including 0, selects the grid.
            int videoCount = ListPicVideoRender.FindAll(picBox => (int)(picBox.Tag) != 0).Count;
            if (videoCount == 1)
            {
                if (SplitterVideo1.Visible)
                {
                    SplitterVideo1.Hide();
                }                

                // The null check makes the move happen once, although OnPaint runs on every
                // repaint while the count stays 1.
                if (PicBoxRemovedFromSplitter == null)
                {
                    PicBoxRemovedFromSplitter = ListPicVideoRender.Find(picBox => (int)(picBox.Tag) != 0);
                    PanelParentOfPicBoxRemovedFromSplitter = PicBoxRemovedFromSplitter.Parent;
                    PanelParentOfPicBoxRemovedFromSplitter.Controls.Remove(PicBoxRemovedFromSplitter);
                    // With Dock set to Fill, the moved box now fills the whole video area in place
                    // of the hidden grid.
                    SplitterPtzAndVideo.Panel2.Controls.Add(PicBoxRemovedFromSplitter);
                }
            }
            else if(!SplitterVideo1.Visible && PicBoxRemovedFromSplitter != null && PanelParentOfPicBoxRemovedFromSplitter != null)
            {
                SplitterPtzAndVideo.Panel2.Controls.Remove(PicBoxRemovedFromSplitter);
                PanelParentOfPicBoxRemovedFromSplitter.Controls.Add(PicBoxRemovedFromSplitter);
                SplitterVideo1.Show();

                PicBoxRemovedFromSplitter = null;
                PanelParentOfPicBoxRemovedFromSplitter = null;
            }
        }

        protected override void OnSsmUnitSelected(SsmUnit ssmUnit)
        {
            // Only an exact SsmCamera type matches; subclasses and other unit types are ignored.
            if (ssmUnit.GetType() == typeof(SsmCamera))
            {
                // Narrows the control pane to 145 so the video area gets more width.
                this.SplitterPtzAndVideo.SplitterDistance = 145;

                // Takes the first free box in list order, so boxes fill as 1, 2, 3, then 4.
                PictureBox targetRenderer = ListPicVideoRender.Find(picBox=>(int)picBox.Tag==0);
                Int32 newRendererHandle = 0;

                if (targetRenderer != null)
                {
                    // Passes the box's window handle so the service draws into it; a returned
                    // handle of 0 means the open failed and the box stays free.
                    newRendererHandle = (Int32)MediaService.ShowVideo(targetRenderer.Handle, ssmUnit.UnitId, true);
                    if (newRendererHandle != 0)
                    {
                        targetRenderer.Tag = newRendererHandle;
                        targetRenderer.Show();
                    }
                }
                else
                {
                    // When all four renderers are in use, the fourth one is always the one reused;
                    // its video is closed, its camera entry dropped and the control freed before
                    // the new video is opened into it, so a failed open leaves it free.
                    Int32 oldRendererHandle = (Int32)ListPicVideoRender[3].Tag;
                    MediaService.CloseVideo( (UInt32)oldRendererHandle );
                    DicVideoOpenedCameraID.Remove(oldRendererHandle);
                    ListPicVideoRender[3].Hide();
                    ListPicVideoRender[3].Tag = 0;

                    newRendererHandle = (Int32)MediaService.ShowVideo(ListPicVideoRender[3].Handle, ssmUnit.UnitId, true);
                    if (newRendererHandle != 0)
                    {
                        ListPicVideoRender[3].Tag = newRendererHandle;
                        ListPicVideoRender[3].Show();
                    }
                }

                // Both branches end here, and the mapping is added only when the open succeeded.
                // Handles must be unique among open videos, since Dictionary.Add throws on a
                // duplicate key.
                if (newRendererHandle != 0)
                {
                    DicVideoOpenedCameraID.Add(newRendererHandle, ssmUnit.UnitId);
                    // Repaints so OnPaint can apply the layout for the new video count.
                    Invalidate();
                }
            }            
        }

        #endregion Methods 
    }
}
