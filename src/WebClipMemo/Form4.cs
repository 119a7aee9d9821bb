/*
 * Builds the options dialog in code and, on OK, writes each choice into Form1's static settings;
 * Cancel only closes the dialog. InitializeComponent places every control through Place at fixed
 * coordinates and wires the OK and browse buttons. OkButton_Click maps the checked radio buttons
 * to string table tokens, falling back to a default when none of the listed ones is checked. It
 * also gives the chosen format to the owning Form1, if the owner is one.
 */
namespace WebClipMemo
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Resources;

    /// <summary>
    /// Form4 クラス
    /// WebClipMemo のオプション設定ダイアログクラスです
    /// </summary>
    public class Form4 : Form
    {
        internal RadioButton ViewerFirstRadio;
        internal RadioButton ViewerSecondRadio;
        internal RadioButton ViewerThirdRadio;
        internal TextBox SavePathBox;
        internal RadioButton FormatFirstRadio;
        internal RadioButton FormatSecondRadio;
        internal RadioButton FormatThirdRadio;
        internal RadioButton FormatFourthRadio;
        internal RadioButton FormatFifthRadio;
        internal CheckBox ToolbarCheckBox;
        internal CheckBox PicturenameCheckBox;
        internal CheckBox LinkedSearchCheckBox;
        internal CheckBox StartEditCheckBox;
        internal NumericUpDown FontSizeUpDown;
        private GroupBox viewerGroup;
        private GroupBox formatGroup;
        private Label savePathLabel;
        private Button browseButton;
        private Label fontSizeLabel;
        private Button okButton;
        private Button cancelButton;
        private FolderBrowserDialog folderDialog;

        /// <summary>
        /// Form4 クラスのコンストラクタです
        /// </summary>
        public Form4()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// OK: 選択を設定値に書き戻します
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // These are the same tokens that Form1_Load compares viewerMode with. The third radio,
            // or no checked radio, gives the default.
            if (this.ViewerFirstRadio.Checked)
            {
                Form1.StartViewer = StringTable.GetString1();
            }
            else if (this.ViewerSecondRadio.Checked)
            {
                Form1.StartViewer = StringTable.GetString2();
            }
            else
            {
                Form1.StartViewer = StringTable.GetString364();
            }

            Form1.SavePlace = this.SavePathBox.Text;

            // Starts at Form1's default format. The fourth radio, or no checked radio, leaves it
            // unchanged.
            string format = StringTable.GetString385();
            if (this.FormatFirstRadio.Checked)
            {
                format = StringTable.GetString9();
            }
            else if (this.FormatSecondRadio.Checked)
            {
                format = StringTable.GetString10();
            }
            else if (this.FormatThirdRadio.Checked)
            {
                format = StringTable.GetString11();
            }
            else if (this.FormatFifthRadio.Checked)
            {
                format = StringTable.GetString12();
            }
            // Writes the static setting, then updates the open memo. The owner call is skipped
            // when the owner is missing or is not a Form1.
            Form1.PicImageFormat = format;
            (this.Owner as Form1)?.SetMemoFormat(format);

            Form1.ToolbarDisp = this.ToolbarCheckBox.Checked;
            Form1.PicturenameDisp = this.PicturenameCheckBox.Checked;
            Form1.LinkedSearch = this.LinkedSearchCheckBox.Checked;
            Form1.StartEdit = this.StartEditCheckBox.Checked;
            // The decimal value is cast to int. The control limits it to 6–72.
            Form1.FontSize = (int)this.FontSizeUpDown.Value;
            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 保存場所を選びます
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // Browsing starts at the path that is currently typed. The text changes only if the
            // user confirms with OK.
            this.folderDialog.SelectedPath = this.SavePathBox.Text;
            if (FolderDialogHelper.ShowDialog(this.folderDialog, this) == DialogResult.OK)
            {
                this.SavePathBox.Text = this.folderDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Every control gets a height of 24 and is added to the given parent, which can be the
        /// form or a group box. The group boxes are made taller afterwards.
        /// </summary>
        private static T Place<T>(T control, Control parent, int x, int y, int width, string text) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, 24);
            control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// コードでフォームの定義を初期化しています
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.viewerGroup = Place(new GroupBox(), this, 12, 8, 400, StringTable.GetString365());
            this.viewerGroup.Height = 56;
            this.ViewerFirstRadio = Place(new RadioButton(), this.viewerGroup, 10, 22, 120, StringTable.GetString366());
            this.ViewerSecondRadio = Place(new RadioButton(), this.viewerGroup, 140, 22, 120, StringTable.GetString367());
            this.ViewerThirdRadio = Place(new RadioButton(), this.viewerGroup, 270, 22, 120, StringTable.GetString368());

            this.savePathLabel = Place(new Label(), this, 12, 74, 400, StringTable.GetString369());
            this.SavePathBox = Place(new TextBox(), this, 12, 98, 320, StringTable.GetString0());
            this.browseButton = Place(new Button(), this, 338, 97, 74, StringTable.GetString370());
            this.browseButton.Click += new EventHandler(this.BrowseButton_Click);
            this.folderDialog = new FolderBrowserDialog();

            this.formatGroup = Place(new GroupBox(), this, 12, 130, 400, StringTable.GetString371());
            this.formatGroup.Height = 56;
            this.FormatFirstRadio = Place(new RadioButton(), this.formatGroup, 10, 22, 72, StringTable.GetString372());
            this.FormatSecondRadio = Place(new RadioButton(), this.formatGroup, 86, 22, 72, StringTable.GetString374());
            this.FormatThirdRadio = Place(new RadioButton(), this.formatGroup, 162, 22, 72, StringTable.GetString376());
            this.FormatFourthRadio = Place(new RadioButton(), this.formatGroup, 238, 22, 72, StringTable.GetString377());
            this.FormatFifthRadio = Place(new RadioButton(), this.formatGroup, 314, 22, 72, StringTable.GetString378());

            this.ToolbarCheckBox = Place(new CheckBox(), this, 12, 196, 400, StringTable.GetString379());
            this.PicturenameCheckBox = Place(new CheckBox(), this, 12, 222, 400, StringTable.GetString380());
            this.LinkedSearchCheckBox = Place(new CheckBox(), this, 12, 248, 400, StringTable.GetString381());
            this.StartEditCheckBox = Place(new CheckBox(), this, 12, 274, 400, StringTable.GetString382());

            this.fontSizeLabel = Place(new Label(), this, 12, 306, 200, StringTable.GetString383());
            this.FontSizeUpDown = Place(new NumericUpDown(), this, 220, 304, 80, StringTable.GetString0());
            this.FontSizeUpDown.Minimum = 6;
            this.FontSizeUpDown.Maximum = 72;

            this.okButton = Place(new Button(), this, 236, 342, 84, StringTable.GetString384());
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            this.cancelButton = Place(new Button(), this, 328, 342, 84, StringTable.GetString386());
            this.cancelButton.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(424, 378);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = StringTable.GetString387();
            this.Text = StringTable.GetString388();
            this.ResumeLayout(false);
        }
    }
}
