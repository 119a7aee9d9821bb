using Resources;

namespace WebClipMemo
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(Form1));

            this.ToolStripContainer1    = new System.Windows.Forms.ToolStripContainer();
            this.ToolStrip1             = new System.Windows.Forms.ToolStrip();
            this.lblEType               = new System.Windows.Forms.ToolStripLabel();
            this.ToolStripSeparator3    = new System.Windows.Forms.ToolStripSeparator();
            this.lblFileNameHint        = new System.Windows.Forms.ToolStripLabel();
            this.lblSaveHint            = new System.Windows.Forms.ToolStripLabel();
            this.ToolStripSeparator2    = new System.Windows.Forms.ToolStripSeparator();
            this.versionLabel           = new System.Windows.Forms.ToolStripLabel();
            this.ToolStrip2             = new ToolStripEx();
            this.textViewButton         = new System.Windows.Forms.ToolStripButton();
            this.imageViewButton        = new System.Windows.Forms.ToolStripButton();
            this.textAndImageViewButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1    = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpen                = new System.Windows.Forms.ToolStripButton();
            this.btnPaste               = new System.Windows.Forms.ToolStripButton();
            this.btnDelLine             = new System.Windows.Forms.ToolStripButton();
            this.btnCopyText            = new System.Windows.Forms.ToolStripButton();
            this.btnCopyImage           = new System.Windows.Forms.ToolStripButton();
            this.firstPageButton        = new System.Windows.Forms.ToolStripButton();
            this.lastPageButton         = new System.Windows.Forms.ToolStripButton();
            this.cutTextButton          = new System.Windows.Forms.ToolStripButton();
            this.removePageButton       = new System.Windows.Forms.ToolStripButton();
            this.addButton              = new System.Windows.Forms.ToolStripButton();
            this.confirmButton          = new System.Windows.Forms.ToolStripButton();
            this.deleteKeyButton        = new System.Windows.Forms.ToolStripButton();
            this.assignImageButton      = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator5    = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave                = new System.Windows.Forms.ToolStripButton();
            this.busyButton             = new System.Windows.Forms.ToolStripButton();
            this.btnSetting             = new System.Windows.Forms.ToolStripButton();

            this.fileNamePanel          = new System.Windows.Forms.Panel();
            this.lblMemoExtension       = new System.Windows.Forms.Label();
            this.fileNameBox            = new System.Windows.Forms.TextBox();
            this.cmsText                = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutMenuItem            = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem           = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteTextMenuItem      = new System.Windows.Forms.ToolStripMenuItem();
            this.checkNameButton        = new System.Windows.Forms.Button();

            this.openFileDialog                = new System.Windows.Forms.OpenFileDialog();

            this.cmsPic                 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyImageMenuItem      = new System.Windows.Forms.ToolStripMenuItem();
            this.applyMenuItem          = new System.Windows.Forms.ToolStripMenuItem();

            this.ToolTip1               = new System.Windows.Forms.ToolTip(this.components);
            this.PasteImageButton       = new System.Windows.Forms.Button();
            this.DownloadButton         = new System.Windows.Forms.Button();
            this.SplitContainer1        = new System.Windows.Forms.SplitContainer();
            this.TextBox1               = new System.Windows.Forms.TextBox();
            this.PageTabs               = new System.Windows.Forms.TabControl();
            this.TabPage1               = new System.Windows.Forms.TabPage();
            this.PagePanel              = new System.Windows.Forms.Panel();
            this.TitleLabel             = new System.Windows.Forms.Label();
            this.previewImageBox        = new System.Windows.Forms.PictureBox();
            this.NoteTextBox            = new System.Windows.Forms.TextBox();
            this.ExtensionLabel         = new System.Windows.Forms.Label();
            this.ImageBox               = new System.Windows.Forms.PictureBox();

            this.folderDialog       = new System.Windows.Forms.FolderBrowserDialog();

            this.ToolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.ToolStripContainer1.SuspendLayout();
            this.ToolStrip1.SuspendLayout();
            this.ToolStrip2.SuspendLayout();
            this.fileNamePanel.SuspendLayout();
            this.cmsText.SuspendLayout();
            this.cmsPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer1)).BeginInit();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            this.PageTabs.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.PagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewImageBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageBox)).BeginInit();
            this.SuspendLayout();

            // ToolStripContainer1
            this.ToolStripContainer1.BottomToolStripPanelVisible = false;
            this.ToolStripContainer1.ContentPanel.Size = new System.Drawing.Size(447, 0);
            this.ToolStripContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ToolStripContainer1.LeftToolStripPanelVisible = false;
            this.ToolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.ToolStripContainer1.Name = StringTable.GetString132();
            this.ToolStripContainer1.Size = new System.Drawing.Size(447, 66);
            this.ToolStripContainer1.TabIndex = 0;
            this.ToolStripContainer1.Tag = StringTable.GetString133();
            this.ToolStripContainer1.Text = StringTable.GetString134();
            //--------------------
            this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.ToolStrip1);
            this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.ToolStrip2);

            // ToolStrip1
            this.ToolStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.ToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.ToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblEType, this.ToolStripSeparator3, this.lblFileNameHint, this.lblSaveHint, this.ToolStripSeparator2, this.versionLabel});
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = StringTable.GetString135();
            this.ToolStrip1.Size = new System.Drawing.Size(447, 25);
            this.ToolStrip1.Stretch = true;
            this.ToolStrip1.TabIndex = 2;
            this.ToolStrip1.Tag = StringTable.GetString136();
            //-----
            // lblEType
            this.lblEType.AutoSize = false;
            this.lblEType.BackColor = System.Drawing.SystemColors.Control;
            this.lblEType.Font = new System.Drawing.Font(StringTable.GetString137(), 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((int)(128)));
            this.lblEType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEType.Name = StringTable.GetString138();
            this.lblEType.Size = new System.Drawing.Size(75, 22);
            this.lblEType.Text = StringTable.GetString139();
            // ToolStripSeparator3
            this.ToolStripSeparator3.AutoSize = false;
            this.ToolStripSeparator3.Name = StringTable.GetString140();
            this.ToolStripSeparator3.Size = new System.Drawing.Size(12, 25);
            // lblFileNameHint
            this.lblFileNameHint.AutoSize = false;
            this.lblFileNameHint.Font = new System.Drawing.Font(StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((int)(128)));
            this.lblFileNameHint.Name = StringTable.GetString141();
            this.lblFileNameHint.Size = new System.Drawing.Size(220, 22);
            this.lblFileNameHint.Text = StringTable.GetString142();
            this.lblFileNameHint.ToolTipText = StringTable.GetString143();
            this.lblFileNameHint.Click += new System.EventHandler(this.ShowFileNameHint);
            // lblSaveHint
            this.lblSaveHint.Font = new System.Drawing.Font(StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((int)(128)));
            this.lblSaveHint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSaveHint.Name = StringTable.GetString144();
            this.lblSaveHint.Size = new System.Drawing.Size(118, 22);
            this.lblSaveHint.Text = StringTable.GetString145();
            this.lblSaveHint.ToolTipText = StringTable.GetString146();
            this.lblSaveHint.Click += new System.EventHandler(this.ShowSaveHint);
            // ToolStripSeparator2
            this.ToolStripSeparator2.Name = StringTable.GetString147();
            this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // versionLabel
            this.versionLabel.Font = new System.Drawing.Font(StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((int)(128)));
            this.versionLabel.Name = StringTable.GetString148();
            this.versionLabel.Size = new System.Drawing.Size(30, 15);
            this.versionLabel.Text = StringTable.GetString45();
            this.versionLabel.ToolTipText = StringTable.GetString149();

            // ToolStrip2
            this.ToolStrip2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ToolStrip2.AutoSize = false;
            this.ToolStrip2.BackColor = System.Drawing.Color.Khaki;
            this.ToolStrip2.ClickThrough = true;
            this.ToolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.ToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.textViewButton,
                this.imageViewButton,
                this.textAndImageViewButton,
                this.ToolStripSeparator1,

                this.btnOpen,
                this.btnPaste,
                this.btnDelLine,
                this.btnCopyText,
                this.btnCopyImage,

                this.firstPageButton,
                this.lastPageButton,
                this.cutTextButton,
                this.removePageButton,
                this.addButton,

                this.confirmButton,
                this.deleteKeyButton,
                this.assignImageButton,
                this.ToolStripSeparator5,

                this.btnSave,
                this.busyButton,
                this.btnSetting});
            this.ToolStrip2.Location = new System.Drawing.Point(0, 25);
            this.ToolStrip2.Name = StringTable.GetString150();
            this.ToolStrip2.Size = new System.Drawing.Size(447, 41);
            this.ToolStrip2.Stretch = true;
            this.ToolStrip2.TabIndex = 3;
            this.ToolStrip2.Tag = StringTable.GetString151();
            this.ToolStrip2.Text = StringTable.GetString152();

            // textViewButton
            this.textViewButton.BackColor = System.Drawing.Color.Transparent;
            this.textViewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.textViewButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString153())));
            this.textViewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.textViewButton.Name = StringTable.GetString154();
            this.textViewButton.Size = new System.Drawing.Size(24, 38);
            this.textViewButton.Text = StringTable.GetString155();
            this.textViewButton.ToolTipText = StringTable.GetString156();
            this.textViewButton.Click += new System.EventHandler(this.ShowTextView);

            // imageViewButton
            this.imageViewButton.BackColor = System.Drawing.Color.Transparent;
            this.imageViewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.imageViewButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString157())));
            this.imageViewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.imageViewButton.Name = StringTable.GetString158();
            this.imageViewButton.Size = new System.Drawing.Size(24, 38);
            this.imageViewButton.Text = StringTable.GetString159();
            this.imageViewButton.ToolTipText = StringTable.GetString160();
            this.imageViewButton.Click += new System.EventHandler(this.ShowImageView);

            // textAndImageViewButton
            this.textAndImageViewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.textAndImageViewButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString161())));
            this.textAndImageViewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.textAndImageViewButton.Name = StringTable.GetString162();
            this.textAndImageViewButton.Size = new System.Drawing.Size(24, 38);
            this.textAndImageViewButton.Text = StringTable.GetString163();
            this.textAndImageViewButton.ToolTipText = StringTable.GetString164();
            this.textAndImageViewButton.Click += new System.EventHandler(this.ShowTextAndImageView);

            // ToolStripSeparator1
            this.ToolStripSeparator1.AutoSize = false;
            this.ToolStripSeparator1.Name = StringTable.GetString165();
            this.ToolStripSeparator1.Size = new System.Drawing.Size(12, 27);

            // btnOpen
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString166())));
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Name = StringTable.GetString167();
            this.btnOpen.Size = new System.Drawing.Size(24, 38);
            this.btnOpen.Text = StringTable.GetString168();
            this.btnOpen.ToolTipText = StringTable.GetString102();
            this.btnOpen.Click += new System.EventHandler(this.OpenMemoFile);

            // btnPaste
            this.btnPaste.AutoSize = false;
            this.btnPaste.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPaste.Font = new System.Drawing.Font(StringTable.GetString169(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((int)(128)));
            this.btnPaste.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString170())));
            this.btnPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPaste.Name = StringTable.GetString171();
            this.btnPaste.Size = new System.Drawing.Size(24, 38);
            this.btnPaste.Tag = StringTable.GetString172();
            this.btnPaste.Text = StringTable.GetString173();
            this.btnPaste.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPaste.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.btnPaste.ToolTipText = StringTable.GetString18();
            this.btnPaste.Click += new System.EventHandler(this.Paste);

            // btnDelLine
            this.btnDelLine.AutoSize = false;
            this.btnDelLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelLine.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString174())));
            this.btnDelLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelLine.Name = StringTable.GetString175();
            this.btnDelLine.Size = new System.Drawing.Size(24, 38);
            this.btnDelLine.Tag = StringTable.GetString176();
            this.btnDelLine.Text = StringTable.GetString177();
            this.btnDelLine.ToolTipText = StringTable.GetString178();
            this.btnDelLine.Click += new System.EventHandler(this.DelLine);

            // btnCopyText
            this.btnCopyText.BackColor = System.Drawing.Color.Transparent;
            this.btnCopyText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopyText.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString179())));
            this.btnCopyText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyText.Name = StringTable.GetString180();
            this.btnCopyText.Size = new System.Drawing.Size(24, 38);
            this.btnCopyText.Text = StringTable.GetString181();
            this.btnCopyText.ToolTipText = StringTable.GetString25();
            this.btnCopyText.Click += new System.EventHandler(this.CopyTextClick);

            // btnCopyImage
            this.btnCopyImage.BackColor = System.Drawing.Color.Transparent;
            this.btnCopyImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopyImage.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString182())));
            this.btnCopyImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyImage.Name = StringTable.GetString183();
            this.btnCopyImage.Size = new System.Drawing.Size(24, 38);
            this.btnCopyImage.Text = StringTable.GetString184();
            this.btnCopyImage.ToolTipText = StringTable.GetString185();
            this.btnCopyImage.Click += new System.EventHandler(this.CopyImageClick);

            // firstPageButton
            this.firstPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.firstPageButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString186())));
            this.firstPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.firstPageButton.Name = StringTable.GetString187();
            this.firstPageButton.Size = new System.Drawing.Size(24, 38);
            this.firstPageButton.Text = StringTable.GetString188();
            this.firstPageButton.Click += new System.EventHandler(this.PageTop);

            // lastPageButton
            this.lastPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lastPageButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString189())));
            this.lastPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lastPageButton.Name = StringTable.GetString190();
            this.lastPageButton.Size = new System.Drawing.Size(24, 38);
            this.lastPageButton.Text = StringTable.GetString168();
            this.lastPageButton.ToolTipText = StringTable.GetString191();
            this.lastPageButton.Click += new System.EventHandler(this.PageBottom);

            // cutTextButton
            this.cutTextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutTextButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString192())));
            this.cutTextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutTextButton.Name = StringTable.GetString193();
            this.cutTextButton.Size = new System.Drawing.Size(24, 38);
            this.cutTextButton.Text = StringTable.GetString168();
            this.cutTextButton.ToolTipText = StringTable.GetString194();
            this.cutTextButton.Click += new System.EventHandler(this.CutClick);

            // removePageButton
            this.removePageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removePageButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString195())));
            this.removePageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removePageButton.Name = StringTable.GetString196();
            this.removePageButton.Size = new System.Drawing.Size(24, 38);
            this.removePageButton.Text = StringTable.GetString168();
            this.removePageButton.ToolTipText = StringTable.GetString197();
            this.removePageButton.Click += new System.EventHandler(this.RemoveTabClick);

            // addButton
            this.addButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString198())));
            this.addButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addButton.Name = StringTable.GetString199();
            this.addButton.Size = new System.Drawing.Size(24, 38);
            this.addButton.Text = StringTable.GetString168();
            this.addButton.ToolTipText = StringTable.GetString200();

            // confirmButton
            this.confirmButton.AutoSize = false;
            this.confirmButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.confirmButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString201())));
            this.confirmButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.confirmButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.confirmButton.Name = StringTable.GetString202();
            this.confirmButton.Size = new System.Drawing.Size(24, 38);
            this.confirmButton.Tag = StringTable.GetString203();
            this.confirmButton.Text = StringTable.GetString155();
            this.confirmButton.ToolTipText = StringTable.GetString13();
            this.confirmButton.Click += new System.EventHandler(this.ApplyChanges);

            // deleteKeyButton
            this.deleteKeyButton.AutoSize = false;
            this.deleteKeyButton.BackColor = System.Drawing.Color.Transparent;
            this.deleteKeyButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString204())));
            this.deleteKeyButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.deleteKeyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.deleteKeyButton.Font = new System.Drawing.Font(StringTable.GetString205(), 4.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((int)(128)));
            this.deleteKeyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteKeyButton.Name = StringTable.GetString206();
            this.deleteKeyButton.Size = new System.Drawing.Size(38, 38);
            this.deleteKeyButton.Tag = StringTable.GetString207();
            this.deleteKeyButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.deleteKeyButton.ToolTipText = StringTable.GetString208();
            this.deleteKeyButton.Click += new System.EventHandler(this.SetRemoveMode);

            // assignImageButton
            this.assignImageButton.AutoSize = false;
            this.assignImageButton.BackColor = System.Drawing.Color.Transparent;
            this.assignImageButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString209())));
            this.assignImageButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.assignImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.assignImageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.assignImageButton.Name = StringTable.GetString210();
            this.assignImageButton.Size = new System.Drawing.Size(38, 38);
            this.assignImageButton.Tag = StringTable.GetString207();
            this.assignImageButton.Text = StringTable.GetString155();
            this.assignImageButton.ToolTipText = StringTable.GetString211();
            this.assignImageButton.Click += new System.EventHandler(this.SetAddMode);

            // ToolStripSeparator5
            this.ToolStripSeparator5.AutoSize = false;
            this.ToolStripSeparator5.Name = StringTable.GetString212();
            this.ToolStripSeparator5.Size = new System.Drawing.Size(12, 27);

            // btnSave
            this.btnSave.AutoSize = false;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString213())));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = StringTable.GetString214();
            this.btnSave.Size = new System.Drawing.Size(24, 38);
            this.btnSave.Text = StringTable.GetString155();
            this.btnSave.ToolTipText = StringTable.GetString215();
            this.btnSave.Click += new System.EventHandler(this.SaveFile);

            // busyButton
            this.busyButton.BackColor = System.Drawing.Color.Transparent;
            this.busyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.busyButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString216())));
            this.busyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.busyButton.Name = StringTable.GetString217();
            this.busyButton.Size = new System.Drawing.Size(24, 24);
            this.busyButton.Text = StringTable.GetString217();
            this.busyButton.ToolTipText = StringTable.GetString218();

            // btnSetting
            this.btnSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSetting.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString219())));
            this.btnSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetting.Name = StringTable.GetString220();
            this.btnSetting.Size = new System.Drawing.Size(24, 24);
            this.btnSetting.Text = StringTable.GetString155();
            this.btnSetting.ToolTipText = StringTable.GetString221();
            this.btnSetting.Click += new System.EventHandler(this.OpenSettings);

            // fileNamePanel
            this.fileNamePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fileNamePanel.Controls.Add(this.lblMemoExtension);
            this.fileNamePanel.Controls.Add(this.fileNameBox);
            this.fileNamePanel.Controls.Add(this.checkNameButton);
            this.fileNamePanel.Location = new System.Drawing.Point(0, 66);
            this.fileNamePanel.Name = StringTable.GetString222();
            this.fileNamePanel.Size = new System.Drawing.Size(447, 28);
            this.fileNamePanel.TabIndex = 1;
            this.fileNamePanel.Tag = StringTable.GetString223();

            // lblMemoExtension
            this.lblMemoExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMemoExtension.Location = new System.Drawing.Point(414, 3);
            this.lblMemoExtension.Name = StringTable.GetString224();
            this.lblMemoExtension.Size = new System.Drawing.Size(33, 22);
            this.lblMemoExtension.TabIndex = 2;
            this.lblMemoExtension.Tag = StringTable.GetString225();
            this.lblMemoExtension.Text = StringTable.GetString35();

            // fileNameBox
            this.fileNameBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fileNameBox.BackColor = System.Drawing.Color.White;
            this.fileNameBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fileNameBox.ContextMenuStrip = this.cmsText;
            this.fileNameBox.Location = new System.Drawing.Point(60, 3);
            this.fileNameBox.Name = StringTable.GetString126();
            this.fileNameBox.Size = new System.Drawing.Size(348, 22);
            this.fileNameBox.TabIndex = 1;
            this.fileNameBox.MouseHover += new System.EventHandler(this.fileNameBox_MouseHover);
            this.fileNameBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fileNameBox_MouseUp);

            // cmsText
            this.cmsText.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.cutMenuItem,
                this.copyMenuItem,
                this.pasteTextMenuItem});
            this.cmsText.Name = StringTable.GetString226();
            this.cmsText.Size = new System.Drawing.Size(135, 82);
            // cutMenuItem
            this.cutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString227())));
            this.cutMenuItem.Name = StringTable.GetString228();
            this.cutMenuItem.Size = new System.Drawing.Size(134, 26);
            this.cutMenuItem.Text = StringTable.GetString200();
            this.cutMenuItem.Click += new System.EventHandler(this.CutMenuItem_Click);
            // copyMenuItem
            this.copyMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString229())));
            this.copyMenuItem.Name = StringTable.GetString230();
            this.copyMenuItem.Size = new System.Drawing.Size(134, 26);
            this.copyMenuItem.Text = StringTable.GetString231();
            this.copyMenuItem.Click += new System.EventHandler(this.CopyMenuItem_Click);
            // pasteTextMenuItem
            this.pasteTextMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString232())));
            this.pasteTextMenuItem.Name = StringTable.GetString233();
            this.pasteTextMenuItem.Size = new System.Drawing.Size(134, 26);
            this.pasteTextMenuItem.Text = StringTable.GetString234();
            this.pasteTextMenuItem.Click += new System.EventHandler(this.PasteTextMenuItem_Click);

            // checkNameButton
            this.checkNameButton.Font = new System.Drawing.Font(StringTable.GetString137(), 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((int)(128)));
            this.checkNameButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString235())));
            this.checkNameButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkNameButton.Location = new System.Drawing.Point(0, 0);
            this.checkNameButton.Name = StringTable.GetString236();
            this.checkNameButton.Size = new System.Drawing.Size(58, 28);
            this.checkNameButton.TabIndex = 0;
            this.checkNameButton.Tag = StringTable.GetString237();
            this.checkNameButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ToolTip1.SetToolTip(this.checkNameButton, StringTable.GetString238());
            this.checkNameButton.UseVisualStyleBackColor = true;
            this.checkNameButton.Click += new System.EventHandler(this.ValidateFileName);

            // openFileDialog
            this.openFileDialog.FileName = StringTable.GetString239();

            // cmsPic
            this.cmsPic.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsPic.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.copyImageMenuItem,
                this.applyMenuItem});
            this.cmsPic.Name = StringTable.GetString240();
            this.cmsPic.Size = new System.Drawing.Size(228, Panel2MinSizeS);
            // copyImageMenuItem
            this.copyImageMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString241())));
            this.copyImageMenuItem.Name = StringTable.GetString242();
            this.copyImageMenuItem.Size = new System.Drawing.Size(227, 26);
            this.copyImageMenuItem.Text = StringTable.GetString243();
            this.copyImageMenuItem.Click += new System.EventHandler(this.CopyImageClick);
            // applyMenuItem
            this.applyMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString244())));
            this.applyMenuItem.Name = StringTable.GetString245();
            this.applyMenuItem.Size = new System.Drawing.Size(227, 26);
            this.applyMenuItem.Text = StringTable.GetString246();
            this.applyMenuItem.Click += new System.EventHandler(this.PasteTextToPageName);

            // PasteImageButton
            this.PasteImageButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString247())));
            this.PasteImageButton.Location = new System.Drawing.Point(30, 0);
            this.PasteImageButton.Name = StringTable.GetString115();
            this.PasteImageButton.Size = new System.Drawing.Size(60, 28);
            this.PasteImageButton.TabIndex = 14;
            this.PasteImageButton.Tag = StringTable.GetString248();
            this.ToolTip1.SetToolTip(this.PasteImageButton, StringTable.GetString238());
            this.PasteImageButton.UseVisualStyleBackColor = true;
            this.PasteImageButton.Click += new System.EventHandler(this.PasteImageButton_Click);

            // DownloadButton
            this.DownloadButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString249())));
            this.DownloadButton.Location = new System.Drawing.Point(0, 0);
            this.DownloadButton.Name = StringTable.GetString29();
            this.DownloadButton.Size = new System.Drawing.Size(28, 28);
            this.DownloadButton.TabIndex = 16;
            this.DownloadButton.Tag = StringTable.GetString250();
            this.ToolTip1.SetToolTip(this.DownloadButton, StringTable.GetString251());
            this.DownloadButton.UseVisualStyleBackColor = true;
            this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);

            // SplitContainer1
            this.SplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SplitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SplitContainer1.Location = new System.Drawing.Point(0, ToolStrip_H1);
            this.SplitContainer1.Name = StringTable.GetString124();
            this.SplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //-----
            this.SplitContainer1.Panel1.Controls.Add(this.TextBox1);
            this.SplitContainer1.Panel1MinSize = 28;
            this.SplitContainer1.Panel2.Controls.Add(this.PageTabs);
            this.SplitContainer1.Panel2MinSize = Panel2MinSizeL;
            this.SplitContainer1.Size = new System.Drawing.Size(447, 654);
            this.SplitContainer1.SplitterDistance = 325;
            this.SplitContainer1.TabIndex = 2;
            this.SplitContainer1.Tag = StringTable.GetString252();
            this.SplitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.FitPages);

            // TextBox1
            this.TextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox1.BackColor = System.Drawing.Color.Ivory;
            this.TextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextBox1.ContextMenuStrip = this.cmsText;
            this.TextBox1.Font = new System.Drawing.Font(StringTable.GetString253(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((int)(128)));
            this.TextBox1.Location = new System.Drawing.Point(3, 3);
            this.TextBox1.Multiline = true;
            this.TextBox1.Name = StringTable.GetString125();
            this.TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextBox1.Size = new System.Drawing.Size(437, 319);
            this.TextBox1.TabIndex = 2;
            this.TextBox1.Tag = StringTable.GetString254();
            this.TextBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.HandleTextDrop);
            this.TextBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragEnterText);
            this.TextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextBox1_MouseDown);
            this.TextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RefreshToolbarOnMouse);

            // PageTabs
            this.PageTabs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PageTabs.Controls.Add(this.TabPage1);
            this.PageTabs.ItemSize = new System.Drawing.Size(20, 20);
            this.PageTabs.Location = new System.Drawing.Point(0, 0);
            this.PageTabs.Name = StringTable.GetString255();
            this.PageTabs.SelectedIndex = 0;
            this.PageTabs.ShowToolTips = true;
            this.PageTabs.Size = new System.Drawing.Size(447, 325);
            this.PageTabs.TabIndex = 9;
            this.PageTabs.Tag = StringTable.GetString256();
            this.PageTabs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.FitPages);
            this.PageTabs.SelectedIndexChanged += new System.EventHandler(this.PageTabs_SelectedIndexChanged);
            this.PageTabs.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.FitPages);

            // TabPage1
            this.TabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TabPage1.Controls.Add(this.PagePanel);
            this.TabPage1.Controls.Add(this.ImageBox);
            this.TabPage1.Location = new System.Drawing.Point(4, 24);
            this.TabPage1.Name = StringTable.GetString257();
            this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage1.Size = new System.Drawing.Size(439, 297);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = StringTable.GetString26();

            // PagePanel
            this.PagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.PagePanel.BackColor = System.Drawing.SystemColors.Control;
            this.PagePanel.Controls.Add(this.TitleLabel);
            this.PagePanel.Controls.Add(this.DownloadButton);
            this.PagePanel.Controls.Add(this.PasteImageButton);
            this.PagePanel.Controls.Add(this.previewImageBox);
            this.PagePanel.Controls.Add(this.NoteTextBox);
            this.PagePanel.Controls.Add(this.ExtensionLabel);
            this.PagePanel.Location = new System.Drawing.Point(0, 0);
            this.PagePanel.Name = StringTable.GetString116();
            this.PagePanel.Size = new System.Drawing.Size(439, 28);
            this.PagePanel.TabIndex = 9;
            this.PagePanel.Tag = StringTable.GetString258();

            // TitleLabel
            this.TitleLabel.BackColor = System.Drawing.Color.PowderBlue;
            this.TitleLabel.Location = new System.Drawing.Point(268, 3);
            this.TitleLabel.Name = StringTable.GetString28();
            this.TitleLabel.Size = new System.Drawing.Size(170, 22);
            this.TitleLabel.TabIndex = 17;
            this.TitleLabel.Text = StringTable.GetString28();
            this.TitleLabel.Visible = false;

            // previewImageBox
            this.previewImageBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString259())));
            this.previewImageBox.Location = new System.Drawing.Point(207, 0);
            this.previewImageBox.Name = StringTable.GetString260();
            this.previewImageBox.Size = new System.Drawing.Size(38, 38);
            this.previewImageBox.TabIndex = 12;
            this.previewImageBox.TabStop = false;
            this.previewImageBox.Visible = false;

            // NoteTextBox
            this.NoteTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.NoteTextBox.BackColor = System.Drawing.Color.White;
            this.NoteTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NoteTextBox.ContextMenuStrip = this.cmsText;
            this.NoteTextBox.Location = new System.Drawing.Point(93, 3);
            this.NoteTextBox.Name = StringTable.GetString27();
            this.NoteTextBox.Size = new System.Drawing.Size(307, 22);
            this.NoteTextBox.TabIndex = 8;
            this.NoteTextBox.Tag = StringTable.GetString261();
            this.NoteTextBox.TextChanged += new System.EventHandler(this.PictureTextBox_TextChanged);
            this.NoteTextBox.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            this.NoteTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picTextBox_MouseUp);

            // ExtensionLabel
            this.ExtensionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExtensionLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ExtensionLabel.Location = new System.Drawing.Point(406, 3);
            this.ExtensionLabel.Name = StringTable.GetString87();
            this.ExtensionLabel.Size = new System.Drawing.Size(37, 22);
            this.ExtensionLabel.TabIndex = 11;
            this.ExtensionLabel.Tag = StringTable.GetString262();
            this.ExtensionLabel.Text = StringTable.GetString5();
            this.ExtensionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // ImageBox
            this.ImageBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageBox.BackColor = System.Drawing.Color.AliceBlue;
            this.ImageBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ImageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ImageBox.ContextMenuStrip = this.cmsPic;
            this.ImageBox.Location = new System.Drawing.Point(3, PictureBox_T1);
            this.ImageBox.Name = StringTable.GetString15();
            this.ImageBox.Size = new System.Drawing.Size(433, FormTP2_Hmin);
            this.ImageBox.TabIndex = 5;
            this.ImageBox.TabStop = false;
            this.ImageBox.Tag = StringTable.GetString0();
            this.ImageBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.DropData);
            this.ImageBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragEnterData);

            // Form1
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(447, 752);
            this.Controls.Add(this.SplitContainer1);
            this.Controls.Add(this.fileNamePanel);
            this.Controls.Add(this.ToolStripContainer1);
            this.Font = new System.Drawing.Font(StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((int)(128)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString263())));
            this.Name = StringTable.GetString264();
            this.Tag = StringTable.GetString265();
            this.Text = StringTable.GetString266();
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResizeEnd += new System.EventHandler(this.Form1_ResizeEnd);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.HandleDragOver);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AdjustLayout);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ResetPendingKeys);
            this.Resize += new System.EventHandler(this.AdjustLayout);

            this.ToolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.ToolStripContainer1.ResumeLayout(false);
            this.ToolStripContainer1.PerformLayout();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ToolStrip2.ResumeLayout(false);
            this.ToolStrip2.PerformLayout();
            this.fileNamePanel.ResumeLayout(false);
            this.fileNamePanel.PerformLayout();
            this.cmsText.ResumeLayout(false);
            this.cmsPic.ResumeLayout(false);
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel1.PerformLayout();
            this.SplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer1)).EndInit();
            this.SplitContainer1.ResumeLayout(false);
            this.PageTabs.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.PagePanel.ResumeLayout(false);
            this.PagePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewImageBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripContainer ToolStripContainer1;
        private System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripLabel lblEType;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel lblFileNameHint;
        private System.Windows.Forms.ToolStripLabel lblSaveHint;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel versionLabel;
        private ToolStripEx ToolStrip2;
        private System.Windows.Forms.ToolStripButton textViewButton;
        private System.Windows.Forms.ToolStripButton imageViewButton;
        private System.Windows.Forms.ToolStripButton textAndImageViewButton;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnPaste;
        private System.Windows.Forms.ToolStripButton btnDelLine;
        private System.Windows.Forms.ToolStripButton btnCopyText;
        private System.Windows.Forms.ToolStripButton btnCopyImage;
        private System.Windows.Forms.ToolStripButton firstPageButton;
        private System.Windows.Forms.ToolStripButton lastPageButton;
        private System.Windows.Forms.ToolStripButton cutTextButton;
        private System.Windows.Forms.ToolStripButton removePageButton;
        private System.Windows.Forms.ToolStripButton addButton;
        private System.Windows.Forms.ToolStripButton confirmButton;
        private System.Windows.Forms.ToolStripButton deleteKeyButton;
        private System.Windows.Forms.ToolStripButton assignImageButton;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton busyButton;
        private System.Windows.Forms.ToolStripButton btnSetting;
        private System.Windows.Forms.Panel fileNamePanel;
        private System.Windows.Forms.Label lblMemoExtension;
        private System.Windows.Forms.TextBox fileNameBox;
        private System.Windows.Forms.ContextMenuStrip cmsText;
        private System.Windows.Forms.ToolStripMenuItem cutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteTextMenuItem;
        private System.Windows.Forms.Button checkNameButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ContextMenuStrip cmsPic;
        private System.Windows.Forms.ToolStripMenuItem copyImageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applyMenuItem;
        private System.Windows.Forms.ToolTip ToolTip1;
        private System.Windows.Forms.Button PasteImageButton;
        private System.Windows.Forms.Button DownloadButton;
        private System.Windows.Forms.SplitContainer SplitContainer1;
        private System.Windows.Forms.TextBox TextBox1;
        private System.Windows.Forms.TabControl PageTabs;
        private System.Windows.Forms.TabPage TabPage1;
        private System.Windows.Forms.Panel PagePanel;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.PictureBox previewImageBox;
        private System.Windows.Forms.TextBox NoteTextBox;
        private System.Windows.Forms.Label ExtensionLabel;
        private System.Windows.Forms.PictureBox ImageBox;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
    }
}
