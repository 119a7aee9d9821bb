/*
 * Sets up, lays out and switches the views of the memo window, which is split into a text box and
 * picture pages. Load reads the INI settings into static fields and then either starts in
 * read-only explanation mode or opens one of three views; closing asks before discarding changes
 * and writes the settings back. Every view button goes through SetView, which shows the matching
 * toolbar items and then forces AdjustLayout by changing formHeight, because AdjustLayout returns
 * early while Height equals formHeight. AdjustLayout places the toolbars, name panel and
 * SplitContainer1, and FitPages then sizes the tabs and picture box. Paste and the download button
 * wrap clipboard data in DragEventArgs, so they use the same handlers as a drop.
 */
using ClipMemo.Config;
using Resources;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebClipMemo
{
    public partial class Form1 : Form
    {
        // 最小フォーム高さ (テキスト表示、ツールバー有り)
        private const int FormT_Hmin = 180;
        // 最小フォーム高さ (両方表示: ツールバー有り/項目有り、ツールバー有り/項目無し、ツールバー無し/項目有り、両方無し)
        private const int FormTP2_Hmin = 263;
        private const int FormTPH_Hmin = 235;
        private const int FormTPT_Hmin = 238;
        private const int FormTP0_Hmin = 210;
        // SplitContainer1 の上端 (ツールバー有り、無し)
        private const int ToolStrip_H1 = 94;
        /// <summary>
        /// The difference 94 - 69 = 25 is what MinimumFormHeight subtracts from FormT_Hmin when the
        /// toolbar is hidden, so the text view then needs at least 155.
        /// </summary>
        private const int ToolStrip_H2 = 69;
        // Panel2 の最小高さ (項目有り、無し)
        private const int Panel2MinSizeL = 84;
        /// <summary>
        /// Form1_Load applies this smaller minimum when the page name controls are hidden, so the
        /// picture area can shrink further.
        /// </summary>
        private const int Panel2MinSizeS = 56;
        // 項目欄がある時のピクチャボックス上端
        private const int PictureBox_T1 = 31;

        // 設定値 (INI ファイル)
        private static int formHeight;
        /// <summary>
        /// These statics hold the initial settings until loading replaces them. Form4 writes them
        /// back through the static properties below.
        /// </summary>
        private static int textFontSize = 8;
        private static string rootFolder = StringTable.GetString0();
        private static string defaultFormat = StringTable.GetString385();
        private static bool showToolbar = true;
        private static bool pageControlsVisible = true;
        private static bool allowTextFileDrop = true;
        private static bool startEdit;
        private static string viewerMode = StringTable.GetString364();

        /// <summary>
        /// While true, selecting a page does not load its image.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Set when a page name box changes; read only by the close check.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// Mirrors explanation mode. SetView clears it by leaving that mode.
        /// </summary>
        private bool dropDisabled;
        private bool askBeforePageMove;
        /// <summary>
        /// Set around code that sets SplitterDistance, so that FitPages does not store the clamped
        /// value as the user's choice.
        /// </summary>
        private bool suppressSplitterEvent;
        private Bitmap LoadedBitmap;
        private int TabSequence;
        private string currentFormat;
        private string memoFolder = StringTable.GetString0();
        private string appVersion;
        private string pendingDeletion = StringTable.GetString0();
        private int lastSelectionStart;
        /// <summary>
        /// SetView resets this to None on every view change.
        /// </summary>
        private DisplayState pendingAction = DisplayState.None;
        /// <summary>
        /// Snapshot of the memo as opened or saved. Together with savedTabCount, savedPath and
        /// SavedImage, the close handler compares it with the current state.
        /// </summary>
        private string savedText = StringTable.GetString0();
        /// <summary>
        /// DelLine stores the text before the deletion here, and its caret in savedCaret, so the
        /// deletion can be undone.
        /// </summary>
        private string undoText = StringTable.GetString0();
        private int savedCaret;
        private string savedPath = StringTable.GetString0();
        private Image SavedImage;
        private int savedTabCount = 1;
        private Image dragImage;
        private string dragPath = StringTable.GetString0();
        private string dragPageName = StringTable.GetString0();
        private string dragPageTitle = StringTable.GetString0();
        private int insertIndex;
        private int insertCount;
        private int toolStripHeight = ToolStrip_H1;
        /// <summary>
        /// The user's preferred splitter position. AdjustLayout clamps it for display but does not
        /// overwrite it, so the position comes back when the window grows again.
        /// </summary>
        private int splitterDistance = 325;
        /// <summary>
        /// Top of the picture box in a page: 31 when the page name controls are shown, otherwise 3.
        /// </summary>
        private int pictureTop = PictureBox_T1;
        private Form2 fileNameHint;
        private Form5 saveHint;
        /// <summary>
        /// The text box that was clicked last. Null means TextBox1, as MenuTextBox shows.
        /// </summary>
        private TextBox menuTextBox;

        /// <summary>
        /// Static so that the settings dialog and saving can reach them without a window instance.
        /// FormHeight and the others share the fields above.
        /// </summary>
        public static int FormLeft { get; set; }
        public static int FormTop { get; set; }
        public static int FormWidth { get; set; }
        /// <summary>
        /// The same field that AdjustLayout uses to detect a height change, so writing it decides
        /// whether the next layout pass runs.
        /// </summary>
        public static int FormHeight { get { return formHeight; } set { formHeight = value; } }
        public static int FontSize { get { return textFontSize; } set { textFontSize = value; } }
        public static string SavePlace { get { return rootFolder; } set { rootFolder = value; } }
        public static string PicImageFormat { get { return defaultFormat; } set { defaultFormat = value; } }
        public static bool ToolbarDisp { get { return showToolbar; } set { showToolbar = value; } }
        public static bool PicturenameDisp { get { return pageControlsVisible; } set { pageControlsVisible = value; } }
        public static bool LinkedSearch { get { return allowTextFileDrop; } set { allowTextFileDrop = value; } }
        public static bool StartEdit { get { return startEdit; } set { startEdit = value; } }
        public static string StartViewer { get { return viewerMode; } set { viewerMode = value; } }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        public Form1()
        {
            InitializeComponent();
            // HandleKeyDown はフォームで受ける
            KeyPreview = true;
            // 処理中ボタンは保存でファイルを移動する間だけ表示する
            busyButton.Visible = false;
            // Mono の TextBox が持つ既定の ContextMenu は ContextMenuStrip より優先されるので外す
            TextBox1.ContextMenu = fileNameBox.ContextMenu = NoteTextBox.ContextMenu = null;
        }

        /// <summary>
        /// Settings load first because every later step reads the static fields they fill.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            IniFile.ResolveIniPath();
            IniFile.LoadSettings();
            // INI に位置とサイズがある時だけ使う
            if (FormWidth > 0 && FormHeight > 0)
            {
                // A saved width or height of zero keeps the designer's bounds.
                Bounds = new Rectangle(FormLeft, FormTop, FormWidth, FormHeight);
            }
            // Only the size changes; the text box's font family is kept.
            TextBox1.Font = new Font(TextBox1.Font.FontFamily, textFontSize);
            toolStripHeight = showToolbar ? ToolStrip_H1 : ToolStrip_H2;
            pictureTop = pageControlsVisible ? PictureBox_T1 : 3;
            // Without page controls Panel2 may shrink to 56 instead of 84.
            SplitContainer1.Panel2MinSize = pageControlsVisible ? Panel2MinSizeL : Panel2MinSizeS;
            PagePanel.Visible = pageControlsVisible;
            ShowVersion();
            // 戻す文字もページもまだない
            deleteKeyButton.Enabled = assignImageButton.Enabled = confirmButton.Enabled = false;

            // 編集モードで起動しない時は解説モード
            SetExplanationMode(!startEdit);
            if (!startEdit)
            {
                // Making formHeight differ from Height keeps AdjustLayout from returning early.
                // For example, Height 400 and formHeight 400 becomes 401, so the layout runs and
                // then sets formHeight back to 400.
                formHeight += 1;
                AdjustLayout(null, null);
            }
            else if (viewerMode == StringTable.GetString1())
            {
                // viewerMode holds one of the tokens Form4 writes. Any value other than the first
                // two opens the combined view.
                ShowTextView(null, null);
            }
            else if (viewerMode == StringTable.GetString2())
            {
                ShowImageView(null, null);
            }
            else
            {
                ShowTextAndImageView(null, null);
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 開いた時・保存した時から変更があれば確認する
            bool changed = isDirty || TextBox1.Text != savedText || PageTabs.TabPages.Count != savedTabCount
                || ImageBox.Tag.ToString() != savedPath || (savedPath == StringTable.GetString0() && ImageBox.Image != SavedImage);
            // The image reference comparison counts only when savedPath is the empty token,
            // meaning the image has no file; otherwise the Tag path decides. ImageBox.Tag has to
            // be set, because ToString is called on it.
            if (changed)
            {
                DialogResult answer = MessageBox.Show(this, StringTable.GetString16(), StringTable.GetString17(), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (answer == DialogResult.Cancel)
                {
                    // Cancelling keeps the form open and also skips saving the settings.
                    e.Cancel = true;
                    return;
                }
            }
            // Records the current bounds before saving, so the latest position is stored even when
            // no ResizeEnd was raised, as after maximising.
            Form1_ResizeEnd(sender, e);
            IniFile.SaveSettings();
        }

        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            // When the window is minimised or maximised, RestoreBounds gives the normal-state
            // rectangle, so that rectangle is what gets saved.
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            FormLeft = bounds.Left;
            FormTop = bounds.Top;
            FormWidth = bounds.Width;
            formHeight = bounds.Height;
        }

        // 解説モード (読み取り専用、ドロップ不可) の切り替え
        private void SetExplanationMode(bool on)
        {
            // on = true makes each edit box read-only, disables the buttons that add content and
            // turns off drops. false reverses each of these. The grey backgrounds mark read-only
            // mode.
            dropDisabled = on;
            TextBox1.ReadOnly = on;
            TextBox1.TabStop = !on;
            fileNameBox.ReadOnly = on;
            fileNameBox.BackColor = on ? Color.WhiteSmoke : Color.White;
            checkNameButton.Enabled = !on;
            DownloadButton.Enabled = !on;
            PasteImageButton.Enabled = !on;
            NoteTextBox.ReadOnly = on;
            NoteTextBox.BackColor = fileNameBox.BackColor;
            TextBox1.AllowDrop = !on;
            ImageBox.AllowDrop = !on;
            SplitContainer1.Panel1.BackColor = on ? Color.WhiteSmoke : Color.Gray;
            TabPage1.BackColor = SplitContainer1.Panel1.BackColor;
        }

        private void ShowTextView(object sender, EventArgs e)
        {
            SetView(textViewButton);
        }

        private void ShowImageView(object sender, EventArgs e)
        {
            SetView(imageViewButton);
        }

        private void ShowTextAndImageView(object sender, EventArgs e)
        {
            SetView(textAndImageViewButton);
        }

        // 押された表示ボタンを無効にし、その表示の画面とツールバーにする
        private void SetView(ToolStripButton pressed)
        {
            // Choosing any view leaves explanation mode.
            if (dropDisabled)
            {
                SetExplanationMode(false);
            }
            textViewButton.Enabled = pressed != textViewButton;
            imageViewButton.Enabled = pressed != imageViewButton;
            textAndImageViewButton.Enabled = pressed != textAndImageViewButton;
            // Image view gives text false and image true, text view the reverse, and the combined
            // view both true. The panel that is not shown is collapsed.
            bool text = pressed != imageViewButton;
            bool image = pressed != textViewButton;
            SplitContainer1.Panel2Collapsed = !image;
            SplitContainer1.Panel1Collapsed = !text;

            deleteKeyButton.Visible = text;
            btnDelLine.Visible = text;
            btnCopyText.Visible = text;
            assignImageButton.Visible = image;
            firstPageButton.Visible = image;
            lastPageButton.Visible = image;
            btnCopyImage.Visible = image;
            // Cut shows only when text is selected. Remove page is hidden when only one empty page
            // is left. Add takes the slot when neither is shown; for example, a single empty page
            // with no selection shows only Add.
            cutTextButton.Visible = text && TextBox1.SelectionLength > 0;
            removePageButton.Visible = image && !cutTextButton.Visible && !(PageTabs.TabPages.Count == 1 && ImageBox.Image == null);
            addButton.Visible = !cutTextButton.Visible && !removePageButton.Visible;

            // 両方表示では戻す対象を選んでから確定する
            pendingAction = DisplayState.None;
            // In text view confirm follows deleteKeyButton, so it is enabled only while there is
            // text to restore. In image view it follows assignImageButton. In the combined view it
            // starts disabled.
            confirmButton.Enabled = !textViewButton.Enabled ? deleteKeyButton.Enabled : !imageViewButton.Enabled && assignImageButton.Enabled;
            confirmButton.ToolTipText = !textAndImageViewButton.Enabled ? StringTable.GetString14() : StringTable.GetString13();

            // Forces AdjustLayout to run, because collapsing a panel changes the minimum height.
            formHeight += 1;
            AdjustLayout(null, null);
        }

        // 表示中の画面の最小フォーム高さ
        private int MinimumFormHeight()
        {
            // A disabled view button marks the current view. The text view needs 180, or 155
            // without the toolbar. The image view needs 230 whatever the toolbar setting. The
            // combined view needs 263, 235, 238 or 210, depending on the toolbar and the page
            // controls.
            if (!textViewButton.Enabled)
            {
                return showToolbar ? FormT_Hmin : FormT_Hmin - (ToolStrip_H1 - ToolStrip_H2);
            }
            if (!imageViewButton.Enabled)
            {
                return 230;
            }
            if (showToolbar)
            {
                return pageControlsVisible ? FormTP2_Hmin : FormTPH_Hmin;
            }
            return pageControlsVisible ? FormTPT_Hmin : FormTP0_Hmin;
        }

        private void AdjustLayout(object sender, EventArgs e)
        {
            // 高さが変わっていなければ何もしない
            if (Height == formHeight)
            {
                return;
            }
            // A window smaller than the current view's minimum is grown to it. This can also raise
            // the height above the value saved in the INI file.
            int minHeight = MinimumFormHeight();
            if (Height < minHeight)
            {
                Height = minHeight;
            }
            // Recording the height makes a repeated call with the same height return at once.
            formHeight = Height;

            // ツールバーを隠す時はツールバーの容器ごと上にずらし、下のバーを詰める
            // (Mono の ToolStripPanel は隠したツールバーの行を詰めないので、コマンドバーはその行の下に置き、
            // パネルの高さも行に合わせたままにする)
            ToolStrip1.Visible = showToolbar;
            ToolStrip2.Top = ToolStrip1.Height;
            ToolStripContainer1.TopToolStripPanel.AutoSize = showToolbar;
            ToolStripContainer1.Dock = DockStyle.None;
            ToolStripContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // When hidden, the container moves up by the height of the first toolbar, so that row
            // is off-screen. For a 25-pixel toolbar the container's top is -25.
            ToolStripContainer1.SetBounds(0, showToolbar ? 0 : -ToolStrip1.Height, ClientSize.Width, ToolStrip1.Height + ToolStrip2.Height);
            fileNamePanel.Top = ToolStripContainer1.Bottom;
            // The bottom of the name panel becomes the top of the split area.
            toolStripHeight = fileNamePanel.Bottom;
            // Math.Max keeps the height at least 1 when the client area is shorter than the
            // toolbars.
            SplitContainer1.SetBounds(0, toolStripHeight, ClientSize.Width, Math.Max(ClientSize.Height - toolStripHeight, 1));

            // 分割位置は保持している値を、Panel2 の最小高さを守れる範囲で使う
            if (!SplitContainer1.Panel1Collapsed && !SplitContainer1.Panel2Collapsed)
            {
                // The largest distance that still leaves Panel2 its minimum. For example, height
                // 300, Panel2MinSize 84 and splitter width 4 give 212, so a stored 325 is shown as
                // 212.
                int maxDistance = SplitContainer1.Height - SplitContainer1.Panel2MinSize - SplitContainer1.SplitterWidth;
                suppressSplitterEvent = true;
                SplitContainer1.SplitterDistance = Math.Max(SplitContainer1.Panel1MinSize, Math.Min(splitterDistance, maxDistance));
                suppressSplitterEvent = false;
            }
            TextBox1.SetBounds(3, 3, SplitContainer1.Panel1.ClientSize.Width - 6, SplitContainer1.Panel1.ClientSize.Height - 6);
            // A null sender makes FitPages resize only and leave splitterDistance unchanged.
            FitPages(null, null);
        }

        // 分割位置の移動・タブの変化: 分割位置を覚え、ページを Panel2 に合わせる
        private void FitPages(object sender, EventArgs e)
        {
            // Only a user move of the splitter is recorded. Programmatic moves are marked by
            // suppressSplitterEvent, and other callers pass a different sender.
            if (!suppressSplitterEvent && sender == SplitContainer1)
            {
                splitterDistance = SplitContainer1.SplitterDistance;
            }
            PageTabs.SetBounds(0, 0, SplitContainer1.Panel2.ClientSize.Width, SplitContainer1.Panel2.ClientSize.Height);
            // The picture keeps 3-pixel margins and sits below the page name controls. Its height
            // never drops below 1.
            ImageBox.SetBounds(3, pictureTop, TabPage1.ClientSize.Width - 6, Math.Max(TabPage1.ClientSize.Height - pictureTop - 3, 1));
        }

        // メモのテキストまたは画像を貼り付ける (ドロップと同じ処理)
        private void Paste(object sender, EventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data == null)
            {
                return;
            }
            if (data.GetDataPresent(DataFormats.FileDrop))
            {
                // The file list is rewrapped as a string array, the form the drop handlers read
                // FileDrop in.
                data = new DataObject(DataFormats.FileDrop, Clipboard.GetFileDropList().Cast<string>().ToArray());
            }
            else if (data.GetDataPresent(DataFormats.Bitmap))
            {
                // ドロップされたビットマップとして扱う
                data = new DataObject(DataFormats.EnhancedMetafile, Clipboard.GetImage());
                // The clipboard image is stored under both formats, so a handler that checks
                // either one finds it.
                data.SetData(DataFormats.Bitmap, data.GetData(DataFormats.EnhancedMetafile));
            }
            // Allowed effect Copy and current effect None: the DragEnter handlers set Effect to
            // Copy to accept the data.
            var drop = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            // The text handler is tried first. The data handler sees the clipboard only when the
            // text handler refuses it.
            DragEnterText(sender, drop);
            if (drop.Effect == DragDropEffects.Copy)
            {
                HandleTextDrop(sender, drop);
                return;
            }
            DragEnterData(sender, drop);
            if (drop.Effect == DragDropEffects.Copy)
            {
                DropData(sender, drop);
            }
        }

        private void PasteImageButton_Click(object sender, EventArgs e)
        {
            Paste(sender, e);
        }

        // クリップボードの URL の画像をページにする
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            if (!Clipboard.ContainsText())
            {
                return;
            }
            var data = new DataObject(DataFormats.Text, Clipboard.GetText());
            // The effect is preset to Copy and DragEnterData is skipped, so the clipboard text
            // always reaches DropData.
            DropData(sender, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        // cmsText を開いたテキストボックス (右クリックされたボックス)
        private TextBox MenuTextBox()
        {
            // Falls back to TextBox1 before any other box has been clicked.
            return menuTextBox ?? TextBox1;
        }

        private void CutMenuItem_Click(object sender, EventArgs e)
        {
            if (MenuTextBox() == TextBox1)
            {
                // TextBox1 goes through CutSelectedText rather than the control's own Cut. Other
                // boxes use Cut.
                CutSelectedText();
            }
            else
            {
                MenuTextBox().Cut();
            }
        }

        private void CopyMenuItem_Click(object sender, EventArgs e)
        {
            MenuTextBox().Copy();
        }

        private void PasteTextMenuItem_Click(object sender, EventArgs e)
        {
            if (MenuTextBox() == TextBox1)
            {
                // Pasting into the memo text takes the Paste path, which also accepts files and
                // images.
                Paste(sender, e);
            }
            else
            {
                MenuTextBox().Paste();
            }
        }

        private void fileNameBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Shared by the page name boxes through picTextBox_MouseUp. Cut and Copy are enabled
            // only when the clicked box has a selection.
            menuTextBox = (TextBox)sender;
            bool selected = ((TextBox)sender).SelectionLength > 0;
            cutMenuItem.Enabled = selected;
            copyMenuItem.Enabled = selected;
        }

        private void picTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            fileNameBox_MouseUp(sender, e);
        }

        private void TextBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button makes TextBox1 the menu target. Only a right click refreshes the
            // paste buttons.
            menuTextBox = TextBox1;
            if (e.Button == MouseButtons.Right)
            {
                UpdatePasteButtons();
            }
        }

        private void fileNameBox_MouseHover(object sender, EventArgs e)
        {
            textBox_MouseHover(sender, e);
        }

        private void textBox_MouseHover(object sender, EventArgs e)
        {
            // The tooltip shows the whole text, including any part the box is too narrow to show.
            ToolTip1.SetToolTip((Control)sender, ((TextBox)sender).Text);
        }

        // キャレットの行を削除する (切り取りと同じく確定ボタンで戻せる)
        private void DelLine(object sender, EventArgs e)
        {
            string text = TextBox1.Text;
            int caret = TextBox1.SelectionStart;
            // Empty text or a read-only box makes this a no-op.
            if (text.Length == 0 || TextBox1.ReadOnly)
            {
                return;
            }
            // Finds the line around the caret, including its newline. For "ab\ncd\nef" with the
            // caret at 4, LastIndexOf from 3 finds 2, so start is 3. IndexOf from 4 finds 5, so
            // end is 6, and "cd\n" is removed. On the last line with no newline, end is Length.
            int start = caret == 0 ? 0 : text.LastIndexOf('\n', caret - 1) + 1;
            int end = text.IndexOf('\n', caret);
            end = end < 0 ? text.Length : end + 1;

            // The whole text and caret are saved before the removal, so the confirm button can
            // restore them.
            undoText = text;
            savedCaret = caret;
            deleteKeyButton.BackColor = Color.White;
            deleteKeyButton.Text = BuildPreviewText(text.Substring(start, end - start));
            deleteKeyButton.Enabled = true;
            TextBox1.Text = text.Remove(start, end - start);
            TextBox1.SelectionStart = start;
            // In text view confirm becomes usable at once. In the combined view only its tooltip
            // changes and it stays as it is.
            if (!textViewButton.Enabled)
            {
                confirmButton.Enabled = true;
            }
            else if (!textAndImageViewButton.Enabled)
            {
                confirmButton.ToolTipText = StringTable.GetString14();
            }
        }

        private void PageTop(object sender, EventArgs e)
        {
            PageTabs.SelectedIndex = 0;
        }

        private void PageBottom(object sender, EventArgs e)
        {
            PageTabs.SelectedIndex = PageTabs.TabPages.Count - 1;
        }

        // 選択されたページのコントロールを名前で探す
        private T SelectedPageControl<T>(string name) where T : Control
        {
            // Find searches nested controls. First throws if no control has that name, and as T
            // gives null if the type differs.
            return PageTabs.SelectedTab.Controls.Find(name, true).First() as T;
        }

        // ファイルパスだけを持つページの画像を読み込む
        private void PageTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pages can hold just a file path in the picture box's Tag. The image is read on the
            // first selection and kept afterwards.
            if (isBusy)
            {
                return;
            }
            PictureBox pb = SelectedPageControl<PictureBox>(StringTable.GetString15());
            // Skips pages already loaded and pages whose Tag is the empty token.
            if (pb.Image != null || (string)pb.Tag == StringTable.GetString0())
            {
                return;
            }
            FileStream fs = null;
            try
            {
                fs = new FileStream(pb.Tag.ToString(), FileMode.Open, FileAccess.Read);
                // The stream is closed in finally. That is why the picture below gets a copy of
                // the bitmap: an image from FromStream needs its stream to stay open.
                LoadedBitmap = (Bitmap)Image.FromStream(fs);
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or a file that is not an image, leaves the
                // page without a picture and shows no message.
                return;
            }
            finally
            {
                fs?.Close();
            }
            // Sizes are compared with the first page's ImageBox. An 800x600 image against a
            // 400x300 box is zoomed to fit; a smaller image is centred at its own size.
            if (LoadedBitmap.Width > ImageBox.Width || LoadedBitmap.Height > ImageBox.Height)
            {
                pb.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                pb.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            pb.Image = new Bitmap(LoadedBitmap);
        }

        private void Boxes_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                UpdatePasteButtons();
                // Opens the picture menu at the click point of the box that was clicked.
                cmsPic.Show((Control)sender, e.Location);
            }
        }

        // クリップボードのテキストを選択ページの項目名にする
        private void PasteTextToPageName(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                // Does nothing when the clipboard holds no text.
                SelectedPageControl<TextBox>(StringTable.GetString27()).Text = Clipboard.GetText();
            }
        }

        private void PictureTextBox_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;
        }

        // 選択ページのタイトルに項目名を入れる
        private void InsertTextToMemoBox()
        {
            // Copies the page name box into the page title label; both are found by name on the
            // selected page.
            SelectedPageControl<Label>(StringTable.GetString28()).Text = SelectedPageControl<TextBox>(StringTable.GetString27()).Text;
        }

        private bool HasContent()
        {
            // Counts as content if there is text, an image, an image path, or more than one page.
            return TextBox1.TextLength != 0 || ImageBox.Image != null || (string)ImageBox.Tag != StringTable.GetString0() || PageTabs.TabPages.Count > 1;
        }

        // 画像形式名から拡張子
        private string GetFormatExtension(string formatName)
        {
            // Four format names map to their extensions. Any other name, including null, gets the
            // fifth extension.
            if (formatName == StringTable.GetString9())
            {
                return StringTable.GetString3();
            }
            if (formatName == StringTable.GetString10())
            {
                return StringTable.GetString7();
            }
            if (formatName == StringTable.GetString11())
            {
                return StringTable.GetString4();
            }
            if (formatName == StringTable.GetString12())
            {
                return StringTable.GetString8();
            }
            return StringTable.GetString5();
        }

        // 設定画面で選ばれた形式を開いているメモの形式にする
        internal void SetMemoFormat(string formatName)
        {
            // Only a memo that already has a format takes the new one. While currentFormat is
            // null, the call does nothing.
            if (currentFormat != null)
            {
                currentFormat = formatName;
            }
        }
    }
}
