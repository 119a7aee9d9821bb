/*
 * Keeps a memo as a row of tab pages. The first page (ImageBox, TitleLabel, NoteTextBox) is the
 * working slot, and every later tab is built by cloning its controls. AddPageList and
 * LoadFilePages fill the first page from image files, and InsertPage places a held page at a
 * chosen index by shifting later pages right. Pages are later searched by control Name, so each
 * clone helper copies Name. Delete runs, ApplyChanges and the add/remove modes share
 * pendingDeletion, undoText, savedCaret and pendingAction, and SaveFile walks every tab to collect
 * notes and image paths for SaveMemo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Resources;

namespace WebClipMemo
{
    public partial class Form1 : Form
    {
        //---------------------------------------------------------------------------------------
        // メソッド
        //---------------------------------------------------------------------------------------
        private void AddPageList(string[] pictures, string memoFileName)
        {
            // Adds one page per non-null file name, storing only the path in each. Before a file
            // goes onto the first page, any existing first-page content is copied into a new tab
            // at the end. At the end, only the last file in the list is actually decoded and shown
            // in ImageBox.
            int num;
            int indexOfDirectChild;

            PictureBox newPictureBox;
            TabPage tabPage;
            Panel panel1;
            TextBox textBox;
            Label label1;
            Label label2;
            Button button1;
            Button button2;
            FileStream fs1 = null;
            // The incoming array may contain null slots. Counting the non-null entries first sizes
            // the compact list built below.
            int allPicturesCnt = pictures.Length;
            int picturesCnt = 0;
            for (num = 0; num < allPicturesCnt; num++)
            {
                if (pictures[num] != null)
                {
                    picturesCnt++;
                }
            }
            
            // ドラッグ&ドロップされたファイル名をリストアップ
            string[] picturesList = new string[picturesCnt];
            // Starting at -1 lets the increment before each store put the first name at index 0.
            indexOfDirectChild = -1;
            for (num = 0; num < allPicturesCnt; num++)
            {
                if (pictures[num] != null)
                {
                    indexOfDirectChild++;
                    picturesList[indexOfDirectChild] = pictures[num];
                }
            }

            if (picturesCnt > 1)
            {
                // After sorting, when memoFileName differs from StringTable.GetString0(), the
                // first name is rotated to the end. For example, a, b, c becomes b, c, a.
                Array.Sort(picturesList);
                if (memoFileName != StringTable.GetString0())
                {
                    string s1;

                    s1 = picturesList[0];
                    for (num = 1; num < picturesCnt; num++)
                    {
                        // リストの１番目の項目を最後にもってくる
                        picturesList[num - 1] = picturesList[num];
                    }
                    picturesList[picturesCnt - 1] = s1;
                }
            }

            // The new tab's caption continues from the current tab count. With 3 tabs, the next
            // one added is labelled 4.
            int numTabPages = PageTabs.TabPages.Count;
            for (num = 0; num < picturesCnt; num++)
            {
                // Every page is built from, and written back to, the first tab's controls, so that
                // tab is selected before each step.
                PageTabs.SelectedIndex = 0;
                // The first page counts as occupied when it shows an image or its Tag holds
                // something other than StringTable.GetString0(). Only then is its content moved
                // aside into a new tab.
                if (ImageBox.Image != null || ImageBox.Tag != StringTable.GetString0())
                {
                    SuspendLayout();

                    // ピクチャデータありの場合はTabPageを追加
                    numTabPages++;

                    tabPage = new TabPage();
                    tabPage.Text = numTabPages.ToString();
                    tabPage.BackColor = Color.Gray;

                    PageTabs.TabPages.Add(tabPage);


                    // tabPage1の設定
                    newPictureBox = new PictureBox();
                    // ClonePictureBox copies Tag as well. The image itself is copied only when the
                    // Tag equals StringTable.GetString0(), so a page backed by a file path carries
                    // just the path.
                    ClonePictureBox(ImageBox, ref newPictureBox);
                    if (newPictureBox.Tag == StringTable.GetString0())
                    {
                        // pictureにロードされていない画像をコピー
                        newPictureBox.Image = ImageBox.Image;
                    }
                    // Each cloned control gets the same handlers as the first-page template, so
                    // every page reacts to clicks and edits the same way.
                    newPictureBox.MouseUp += Boxes_MouseUp;
                    tabPage.Controls.Add(newPictureBox);

                    label1 = new Label();
                    CloneLabelBasic(TitleLabel, ref label1);
                    label1.Text = TitleLabel.Text;
                    tabPage.Controls.Add(label1);

                    textBox = new TextBox();
                    CloneTextBox(NoteTextBox, ref textBox);
                    textBox.Text = NoteTextBox.Text;
                    textBox.MouseUp += picTextBox_MouseUp;
                    textBox.MouseHover += textBox_MouseHover;
                    textBox.TextChanged += PictureTextBox_TextChanged;
                    tabPage.Controls.Add(textBox);

                    label2 = new Label();
                    CloneLabelStyled(ExtensionLabel, ref label2);
                    tabPage.Controls.Add(label2);

                    button1 = new Button();
                    CloneButton(DownloadButton, ref button1);
                    button2 = new Button();
                    CloneButton(PasteImageButton, ref button2);
                    button1.Click += DownloadButton_Click;
                    button2.Click += PasteImageButton_Click;
                    tabPage.Controls.Add(button1);
                    tabPage.Controls.Add(button2);

                    panel1 = new Panel();
                    ClonePanel(PagePanel, ref panel1);
                    tabPage.Controls.Add(panel1);

                    // The layout pass suspended above is resumed without forcing an immediate
                    // layout; the new tab's controls are only laid out later.
                    ResumeLayout(false);
                }

                // ドラッグ&ドロップされたファイル名をピクチャボックスに記録する
                ImageBox.Image = null;
                // The first page now holds only this file's path with no image. Earlier files in
                // the loop are pushed into tabs on the next pass, and only the final one is loaded
                // below.
                ImageBox.Tag = picturesList[num];
                if (memoFileName == StringTable.GetString0())
                {
                    // 項目名をセット
                    TabSequence = TabSequence + 1;
                    // TabSequence keeps counting across calls and is formatted with
                    // StringTable.GetString19(). A third dropped file in a session gets sequence 3
                    // in that format.
                    NoteTextBox.Text = TabSequence.ToString(StringTable.GetString19());
                }
                else
                {
                    // 項目をファイル名から作る
                    var s2 = Path.GetFileNameWithoutExtension(picturesList[num]);
                    // Replace acts on every occurrence, not only a prefix. With memoFileName
                    // "memo" and file memo_03.png, the text "memo_" is replaced by
                    // StringTable.GetString0().
                    NoteTextBox.Text = s2.Replace(memoFileName + '_', StringTable.GetString0());
                }
                TitleLabel.Text = NoteTextBox.Text;
                // Moves the caret in the note box to its start.
                NoteTextBox.SelectionStart = 0;
            }
            // After the loop, num equals picturesCnt, so picturesList[num - 1] is the last name.
            // With no non-null names, the index is -1 and throws inside the try, so the method
            // returns without touching the image.
            try
            {
                // ドラッグ＆ドロップされた画像を読み込む
                fs1 = new FileStream(picturesList[num - 1], FileMode.Open, FileAccess.Read);
                LoadedBitmap = (Bitmap)Image.FromStream(fs1);
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // The stream is closed on every path, including when decoding fails.
                fs1?.Close();
            }

            //ピクチャボックスに表示
            if (LoadedBitmap.Width > ImageBox.Width || LoadedBitmap.Height > ImageBox.Height)
            {
                // Zoom is used when either side is larger than the box, otherwise the image is
                // centred. An 800x600 image in a 640x480 box zooms, while a 300x200 image is
                // centred.
                ImageBox.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                ImageBox.SizeMode = PictureBoxSizeMode.CenterImage;
            }

            // A new Bitmap copy is shown instead of LoadedBitmap itself. GDI+ images decoded from
            // a stream keep depending on that stream, which has already been closed.
            ImageBox.Image = new Bitmap(LoadedBitmap);
            ImageBox.Refresh();
        }

        /// <summary>
        /// Returns true only for a non-null name that differs from StringTable.GetString0() and
        /// does not begin with the user's LocalApplicationData folder. The prefix test ignores case
        /// under the current culture, so a path on another drive counts as external.
        /// </summary>
        private bool IsExternalPath(string filename)
        {
            bool isOuter = false;
            if (filename != null && filename != StringTable.GetString0())
            {
                string appDataLocalPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                if (!filename.StartsWith(appDataLocalPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    isOuter = true;
                }
            }
            return isOuter;
        }

        private Image DownloadImage(string url)
        {
            Image image = null;
            Stream stream = null;

            // The previous cursor is saved so the finally block can restore it whether the
            // download succeeds or fails.
            Cursor CurOld = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            var w1 = new WebClient();

            try
            {
                // Image.FromStream is called with embedded colour management and image-data
                // validation both turned off. Any network or decoding error falls into the catch
                // and returns null.
                stream = w1.OpenRead(url);
                image = Image.FromStream(stream, false, false);
            }
            catch (Exception)
            {
                return image;
            }
            finally
            {
                Cursor.Current = CurOld;
                stream?.Close();
            }

            return image;
        }

        /// <summary>
        /// Decodes each listed file into memory one at a time. Any existing first-page content is
        /// pushed into a new trailing tab before the next image is placed on the first page. Unlike
        /// AddPageList, every page's image is held in memory rather than as a path.
        /// </summary>
        private void LoadFilePages(string[] pictures, string memoFileName)
        {
            int num;
            int indexOfDirectChild;

            PictureBox newPictureBox;
            TabPage tabPage;
            Panel panel1;
            TextBox textBox;
            Label label1;
            Label label2;
            Button button1;
            Button button2;
            int allPicturesCnt = pictures.Length;
            int picturesCnt = 0;
            for (num = 0; num < allPicturesCnt; num++)
            {
                if (pictures[num] != null)
                {
                    picturesCnt = picturesCnt + 1;
                }
            }
            
            //ドラッグ&ドロップされたファイル名をリストアップ
            string[] picturesList = new string[picturesCnt];
            indexOfDirectChild = -1;
            for (num = 0; num < allPicturesCnt; num++)
            {
                if (pictures[num] != null)
                {
                    indexOfDirectChild = indexOfDirectChild + 1;
                    picturesList[indexOfDirectChild] = pictures[num];
                }
            }

            if (picturesCnt > 1)
            {
                Array.Sort(picturesList);
                if (memoFileName != StringTable.GetString0())
                {
                    string s1;

                    s1 = picturesList[0];
                    for (num = 1; num < picturesCnt; num++)
                    {
                        // リストの１番目の項目を最後にもってくる
                        picturesList[num - 1] = picturesList[num];
                    }
                    picturesList[picturesCnt - 1] = s1;
                }
            }

            int numTabPages = PageTabs.TabPages.Count;

            for(num = 0; num < picturesCnt; num++)
            {
                // Each file gets its own stream variable, so the finally block closes exactly the
                // stream opened in this pass.
                FileStream fs1 = null;
                try
                {
                    // ドラッグ＆ドロップされた画像を読み込む
                    fs1 = new FileStream(picturesList[num], FileMode.Open, FileAccess.Read);
                    LoadedBitmap = (Bitmap)Image.FromStream(fs1);
                }
                catch (Exception)
                {
                    // The first unreadable file stops the whole loop. The files after it are not
                    // loaded, and pages already built are kept.
                    break;
                }
                finally
                {
                    fs1?.Close();
                }

                if (LoadedBitmap == null) continue;
                // 読み込み画像を１枚ずつTabPage1にロードしていく
                PageTabs.SelectedIndex = 0;
                // Only an existing image triggers the push into a new tab. A first page holding
                // just a path is overwritten here, whereas AddPageList also checks the Tag.
                if (ImageBox.Image != null)
                {
                    SuspendLayout();

                    // ピクチャデータありの場合はTabPageを追加
                    numTabPages++;

                    tabPage = new TabPage();
                    tabPage.Text = numTabPages.ToString();
                    tabPage.BackColor = Color.Gray;

                    PageTabs.TabPages.Add(tabPage);


                    // tabPage1の設定
                    newPictureBox = new PictureBox();
                    // The clone takes ImageBox's Tag. That Tag was set to StringTable.GetString0()
                    // in the previous pass, so the test below copies the in-memory image.
                    ClonePictureBox(ImageBox, ref newPictureBox);
                    if (newPictureBox.Tag == StringTable.GetString0())
                    {
                        // pictureにロードされていない画像をコピー
                        newPictureBox.Image = ImageBox.Image;
                    }
                    newPictureBox.MouseUp += Boxes_MouseUp;
                    tabPage.Controls.Add(newPictureBox);

                    label1 = new Label();
                    CloneLabelBasic(TitleLabel, ref label1);
                    label1.Text = TitleLabel.Text;
                    tabPage.Controls.Add(label1);

                    textBox = new TextBox();
                    CloneTextBox(NoteTextBox, ref textBox);
                    textBox.Text = NoteTextBox.Text;
                    textBox.MouseUp += picTextBox_MouseUp;
                    textBox.MouseHover += textBox_MouseHover;
                    textBox.TextChanged += PictureTextBox_TextChanged;
                    tabPage.Controls.Add(textBox);

                    label2 = new Label();
                    CloneLabelStyled(ExtensionLabel, ref label2);
                    tabPage.Controls.Add(label2);

                    button1 = new Button();
                    CloneButton(DownloadButton, ref button1);
                    button2 = new Button();
                    CloneButton(PasteImageButton, ref button2);
                    button1.Click += DownloadButton_Click;
                    button2.Click += PasteImageButton_Click;
                    tabPage.Controls.Add(button1);
                    tabPage.Controls.Add(button2);

                    panel1 = new Panel();
                    ClonePanel(PagePanel, ref panel1);
                    tabPage.Controls.Add(panel1);

                    ResumeLayout(false);
                }
                    
                //ピクチャボックスに表示
                if (LoadedBitmap.Width > ImageBox.Width || LoadedBitmap.Height > ImageBox.Height)
                {
                    ImageBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else
                {
                    ImageBox.SizeMode = PictureBoxSizeMode.CenterImage;
                }

                ImageBox.Image = new Bitmap(LoadedBitmap);
                // A Tag equal to StringTable.GetString0() marks the page as an in-memory image
                // with no file behind it. SaveFile and InsertPage both rely on this marker.
                ImageBox.Tag = StringTable.GetString0();
                // The shown image is an independent copy, so the decoded bitmap can be released at
                // once.
                LoadedBitmap.Dispose();
                ImageBox.Refresh();

                // The note and title are set after the image so the next pass can copy all three
                // into a new tab together.
                if (memoFileName == StringTable.GetString0())
                {
                    // メモファイル名が無ければピクチャボックスの名前は"1"から順に入れていく
                    TabSequence = TabSequence + 1;
                    NoteTextBox.Text = TabSequence.ToString(StringTable.GetString19());
                }
                else
                {
                    // ファイル名から作る
                    var s2 = Path.GetFileNameWithoutExtension(picturesList[num]);
                    NoteTextBox.Text = s2.Replace(memoFileName + '_', StringTable.GetString0());
                }
                TitleLabel.Text = NoteTextBox.Text;
                NoteTextBox.SelectionStart = 0;
            }
        }

        /// <summary>
        /// Copies only the position, size, colour, sizing and visibility of a title label. Name is
        /// copied too, because later lookups through Controls.Find match on it. Text is left for
        /// the caller to set.
        /// </summary>
        private void CloneLabelBasic(Label src, ref Label dest)
        {
            dest.Name = src.Name;
            dest.AutoSize = src.AutoSize;
            dest.BackColor = src.BackColor;
            dest.Location = src.Location;
            dest.Size = src.Size;
            dest.Visible = src.Visible;
        }

        /// <summary>
        /// Unlike CloneLabelBasic, this takes the text, font and alignment from the template. Its
        /// visibility follows pageControlsVisible rather than the template's own Visible value.
        /// </summary>
        private void CloneLabelStyled(Label src, ref Label dest)
        {
            dest.Name = src.Name;
            dest.Anchor = src.Anchor;
            dest.BackColor = src.BackColor;
            dest.Font = src.Font;
            dest.Location = src.Location;
            dest.Size = src.Size;
            dest.Text = src.Text;
            dest.TextAlign = src.TextAlign;
            if (pageControlsVisible)
            {
                dest.Visible = true;
            }
            else
            {
                dest.Visible = false;
            }
        }

        /// <summary>
        /// Shares the template's Image object instead of copying it. Visibility follows
        /// pageControlsVisible, so new pages match the current toolbar setting.
        /// </summary>
        private void CloneButton(Button src, ref Button dest)
        {
            dest.Name = src.Name;
            dest.BackColor = src.BackColor;
            dest.Image = src.Image;
            dest.Location = src.Location;
            dest.Size = src.Size;
            dest.Text = src.Text;
            dest.TextAlign = src.TextAlign;
            if (pageControlsVisible)
            {
                dest.Visible = true;
            }
            else
            {
                dest.Visible = false;
            }
        }

        /// <summary>
        /// Copies Tag, so a cloned box starts with the template's file path or marker value. The
        /// image and visibility are not copied here.
        /// </summary>
        private void ClonePictureBox(PictureBox src, ref PictureBox dest)
        {
            dest.Name = src.Name;
            dest.Anchor = src.Anchor;
            dest.BackColor = src.BackColor;
            dest.BorderStyle = src.BorderStyle;
            dest.Location = src.Location;
            dest.Size = src.Size;
            dest.SizeMode = src.SizeMode;
            dest.Tag = src.Tag;
        }

        /// <summary>
        /// Copies Name, anchoring, colour and bounds. Visibility is taken from pageControlsVisible.
        /// </summary>
        private void ClonePanel(Panel src, ref Panel dest)
        {
            dest.Name = src.Name;
            dest.Anchor = src.Anchor;
            dest.BackColor = src.BackColor;
            dest.Location = src.Location;
            dest.Size = src.Size;
            if (pageControlsVisible)
            {
                dest.Visible = true;
            }
            else
            {
                dest.Visible = false;
            }
        }

        /// <summary>
        /// Shares both context menus with the template and copies Name so the note box can be found
        /// later. Text is set by the caller.
        /// </summary>
        private void CloneTextBox(TextBox src, ref TextBox dest)
        {
            dest.Name = src.Name;
            dest.Anchor = src.Anchor;
            dest.BorderStyle = src.BorderStyle;
            dest.ContextMenuStrip = src.ContextMenuStrip;
            dest.ContextMenu = src.ContextMenu;
            dest.Location = src.Location;
            dest.Size = src.Size;
            if (pageControlsVisible)
            {
                dest.Visible = true;
            }
            else
            {
                dest.Visible = false;
            }
        }

        /// <summary>
        /// Updates the toolbar buttons and menu items to match whether TextBox1 currently has a
        /// selection.
        /// </summary>
        private void RefreshToolbarOnMouse(object sender, MouseEventArgs e)
        {
            // In read-only mode any selection is dropped and no buttons change.
            if (TextBox1.ReadOnly)
            {
                if (TextBox1.SelectionLength > 0)
                {
                    TextBox1.SelectionLength = 0;
                }
                return;
            }

            // 文字列の選択状態でボタンとメニューの状態を変える
            if (TextBox1.SelectionLength == 0)
            {
                // A disabled view button marks the active view. In text view the add button shows;
                // in text-and-image view a blank single page shows add, while anything else shows
                // remove.
                if (!textViewButton.Enabled)
                {
                    addButton.Visible = true;
                }
                else if (!textAndImageViewButton.Enabled)
                {
                    if (PageTabs.TabPages.Count == 1 && ImageBox.Image == null)
                    {
                        addButton.Visible = true;
                    }
                    else
                    {
                        removePageButton.Visible = true;
                    }
                }
                cutTextButton.Visible = false;

                cutMenuItem.Enabled = false;
                copyMenuItem.Enabled = false;
            }
            else
            {
                // With a selection, the cut button is offered and cut and copy are enabled. The
                // add button is hidden so it does not compete with them.
                cutTextButton.Visible = true;

                if(!textAndImageViewButton.Enabled)
                {
                    removePageButton.Visible = false;
                }
                addButton.Visible = false;

                cutMenuItem.Enabled = true;
                copyMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Handles Escape and Delete only when drops are enabled, TextBox1 has focus and either the
        /// text view or the text-and-image view is active.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (dropDisabled)
            {
                return;
            }

            if (TextBox1.Focused)
            {
                if (!textViewButton.Enabled || !textAndImageViewButton.Enabled)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Escape:
                            // Escape only matters with a selection. It clears the selection, hides
                            // cut, and brings back add or remove using the same rule as
                            // RefreshToolbarOnMouse.
                            if (TextBox1.SelectionLength > 0)
                            {
                                TextBox1.SelectionLength = 0;
                                cutTextButton.Visible = false;
                                if (!textAndImageViewButton.Enabled)
                                {
                                    if (PageTabs.TabPages.Count == 1 && ImageBox.Image == null)
                                    {
                                        addButton.Visible = true;
                                    }
                                    else
                                    {
                                        removePageButton.Visible = true;
                                    }
                                }
                                else
                                {
                                    addButton.Visible = true;
                                }
                            }
                            break;
                        case Keys.Delete:
                            {
                                // With the caret at the end of the text there is no character to
                                // delete, so nothing is recorded.
                                if (TextBox1.SelectionStart == TextBox1.TextLength)
                                {
                                    return;
                                }
                                if(TextBox1.SelectionLength > 0)
                                {
                                    // A selection is cut as a whole instead of being added to the
                                    // pending run.
                                    CutSelectedText();
                                    return;
                                }

                                string w;
                                // Consecutive Deletes at the same caret build one pending
                                // deletion. A new run starts when there is none yet or the caret
                                // has moved. The text is snapshotted in undoText at the start of
                                // a run so ApplyChanges can restore it.
                                if (pendingDeletion == StringTable.GetString0() || TextBox1.SelectionStart != lastSelectionStart)
                                {
                                    lastSelectionStart = TextBox1.SelectionStart;
                                    savedCaret = lastSelectionStart;
                                    // The key is not marked handled, so the text box still deletes
                                    // the character and later ones shift under the caret. With
                                    // "abcdef" and caret 2, the first Delete records "c" and the
                                    // second records "d", giving "cd".
                                    w = TextBox1.Text.Substring(lastSelectionStart, 1);
                                    pendingDeletion = w;
                                    deleteKeyButton.BackColor = Color.White;
                                    deleteKeyButton.Text = BuildPreviewText(pendingDeletion);
                                    undoText = TextBox1.Text;
                                }
                                else
                                {
                                    w = TextBox1.Text.Substring(lastSelectionStart, 1);
                                    pendingDeletion = pendingDeletion + w;
                                    deleteKeyButton.BackColor = Color.White;
                                    deleteKeyButton.Text = BuildPreviewText(pendingDeletion);
                                }
                                // The preview button and, in the text view, the confirm button are
                                // enabled so the deleted run can be taken back.
                                deleteKeyButton.Enabled = true;
                                if (!textViewButton.Enabled)
                                {
                                    confirmButton.Enabled = true;
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Any key that produces a character ends the current Delete run. Delete itself raises no
        /// KeyPress, so a run survives repeated Deletes.
        /// </summary>
        private void ResetPendingKeys(object sender, KeyPressEventArgs e)
        {
            pendingDeletion = StringTable.GetString0();
        }

        private void ShowVersion()
        {
            var asm = Assembly.GetExecutingAssembly();
            var ver = asm.GetName().Version;
            appVersion = ver.ToString();
            versionLabel.Text = StringTable.GetString45() + appVersion;
        }

        private void HandleDragOver(object sender, DragEventArgs e)
        {
            if (dropDisabled)
            {
                return;
            }

            // In the image view or the text-and-image view, dragging over the form jumps to the
            // first tab, which is where dropped files are placed.
            if (!imageViewButton.Enabled || !textAndImageViewButton.Enabled)
            {
                PageTabs.SelectedIndex = 0;
            }
        }

        private void ApplyChanges(object sender, EventArgs e)
        {
            // && binds before ||, so in the text view the text restore runs whatever pendingAction
            // is. Otherwise it needs the text-and-image view and TextOnly.
            if (!textViewButton.Enabled || !textAndImageViewButton.Enabled && pendingAction == DisplayState.TextOnly)
            {
                // Restoring text needs TextBox1 focused. The snapshot taken at the start of the
                // Delete run is put back, and the caret returns to where that run began.
                if (TextBox1.Focused)
                {
                    TextBox1.Text = undoText;
                    TextBox1.SelectionStart = savedCaret;
                    savedCaret = 0;
                    TextBox1.ScrollToCaret();
                    // Both view checks can apply. Each one clears any selection and shows add, or
                    // shows remove when the text-and-image view already has an image.
                    if (!textViewButton.Enabled)
                    {
                        if (TextBox1.SelectionLength > 0)
                        {
                            TextBox1.SelectionLength = 0;
                            cutTextButton.Visible = false;
                        }
                        addButton.Visible = true;
                    }
                    if (!textAndImageViewButton.Enabled)
                    {
                        if (TextBox1.SelectionLength > 0)
                        {
                            TextBox1.SelectionLength = 0;
                            cutTextButton.Visible = false;
                        }
                        if(ImageBox.Image != null)
                        {
                            removePageButton.Visible = true;
                        }
                        else
                        {
                            addButton.Visible = true;
                        }
                    }

                    if (undoText != StringTable.GetString0())
                    {
                        undoText = StringTable.GetString0();
                    }
                    // Clears the Delete-run state and the preview button so the next Delete starts
                    // a new run.
                    pendingDeletion = StringTable.GetString0();
                    deleteKeyButton.Text = StringTable.GetString0();
                    deleteKeyButton.BackColor = Color.Transparent;
                    deleteKeyButton.Enabled = false;
                    confirmButton.Enabled = false;
                }
                else
                {
                    // Without focus, the method stops here. This also skips the page insert below
                    // and leaves pendingAction unchanged.
                    MessageBox.Show(StringTable.GetString46(), StringTable.GetString13(), MessageBoxButtons.OK);
                    return;
                }
            }

            // The same precedence applies: the image view alone is enough to insert the held
            // page.
            if (!imageViewButton.Enabled || !textAndImageViewButton.Enabled && pendingAction == DisplayState.ImageOnly)
            {
                // A held page needs either an in-memory image or a path different from
                // StringTable.GetString0().
                if (dragImage != null || dragPath != StringTable.GetString0())
                {
                    // 保持している画像と項目を指定位置のTabPageに挿入
                    isBusy = true;
                    // isBusy stays raised while InsertPage switches tabs, and is lowered once the
                    // button updates are done.
                    InsertPage(insertIndex, insertCount, dragPageName, dragPageTitle, dragImage, dragPath);
                    insertIndex = 0;
                    insertCount = 0;
                    dragPageName = StringTable.GetString0();
                    dragImage = null;
                    dragPath = StringTable.GetString0();
                    // The assign button's background is reset from previewImageBox, and the held
                    // index, count, name, image and path are cleared. dragPageTitle is not cleared
                    // here.
                    assignImageButton.BackgroundImage = previewImageBox.Image;

                    // 変更操作の保存ができるように
                    firstPageButton.Enabled = true;
                    lastPageButton.Enabled = true;
                    if (ImageBox.Image != null)
                    {
                        if (!imageViewButton.Enabled)
                        {
                            addButton.Visible = false;
                        }
                        else if (!textAndImageViewButton.Enabled)
                        {
                            if (TextBox1.SelectionLength > 0)
                            {
                                TextBox1.SelectionLength = 0;
                                cutTextButton.Visible = false;
                            }
                            else
                            {
                                addButton.Visible = false;
                            }
                        }
                        removePageButton.Visible = true;
                    }

                    assignImageButton.Enabled = false;
                    confirmButton.Enabled = false;

                    applyMenuItem.Enabled = true;
                    isBusy = false;
                }
            }
            // Whatever branch ran, the pending mode set by SetRemoveMode or SetAddMode is consumed
            // here.
            pendingAction = DisplayState.None;
            if(textAndImageViewButton.Enabled == false)
            {
                confirmButton.ToolTipText = StringTable.GetString14();
            }
        }

        private void SetRemoveMode(object sender, EventArgs e)
        {
            // Sets the mode ApplyChanges reads to restore text in the text-and-image view, and
            // enables the confirm button.
            pendingAction = DisplayState.TextOnly;
            confirmButton.Enabled = true;
            confirmButton.ToolTipText = StringTable.GetString13();
        }

        private void SetAddMode(object sender, EventArgs e)
        {
            // Sets the mode ApplyChanges reads to insert the held page in the text-and-image view.
            pendingAction = DisplayState.ImageOnly;
            confirmButton.Enabled = true;
            confirmButton.ToolTipText = StringTable.GetString13();
        }

        private void InsertPage(int pageIndex, int pageNumber, string picTextBoxText, string picNumberLabelText, Image backgroundImage, string picturePath)
        {
            // Places one page with its title, note, and either an image file or an in-memory image
            // at a computed tab index. A blank single first page is filled directly. Otherwise a
            // tab is appended, pages are shifted right, and the target is overwritten.
            FileStream fs1 = null;
            Image picture = null;
            // The single blank page is filled directly. A path is tried before backgroundImage,
            // and nothing changes when neither yields an image or the file cannot be read.
            if (PageTabs.TabPages.Count == 1 && ImageBox.Image == null)
            {
                // １枚目の画像と絵に対応する項目を１つ目のTabPageに張り付ける
                TitleLabel.Text = picNumberLabelText;
                NoteTextBox.Text = picTextBoxText;
                if (picturePath != StringTable.GetString0())
                {
                    try
                    {
                        // 画像ファイルを読み込む
                        fs1 = new FileStream(picturePath, FileMode.Open, FileAccess.Read);
                        LoadedBitmap = (Bitmap)Image.FromStream(fs1);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    finally
                    {
                        fs1?.Close();
                    }
                    picture = LoadedBitmap;
                }
                else if (backgroundImage != null)
                {
                    // 保持している画像を使う
                    picture = backgroundImage;
                }

                if (picture == null)
                {
                    return;
                }
                
                if (picture.Width > ImageBox.Width || picture.Height > ImageBox.Height)
                {
                    ImageBox.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else
                {
                    ImageBox.SizeMode = PictureBoxSizeMode.CenterImage;
                }

                ImageBox.Image = picture;
                // The Tag receives picturePath even when the image came from backgroundImage. In
                // that case picturePath equals StringTable.GetString0(), which marks an in-memory
                // page.
                ImageBox.Tag = picturePath;

                return;
            }

            // Picks the target index. pageIndex wins when it is non-zero. Otherwise pageNumber is
            // used, unless it is larger than the tab count, in which case the target is 0.
            int numTabPages = PageTabs.TabPages.Count;
            int targetIndex;
            // Example with 3 tabs and pageIndex 0: pageNumber 2 gives target 2, pageNumber 3 gives
            // target 3 (the new tab), and pageNumber 5 gives target 0. A non-zero pageIndex is
            // used as it is.
            if (pageIndex == 0)
            {
                if (numTabPages < pageNumber)
                {
                    // TabPageの数を超えていたら 0 に設定
                    targetIndex = pageIndex;
                }
                else
                {
                    targetIndex = pageNumber;
                }
            }
            else
            {
                targetIndex = pageIndex;
            }

            // Layout is suspended while the new tab and its controls are built.
            SuspendLayout();

            // 現在タブを１つ目に強制的に戻す
            PageTabs.SelectedIndex = 0;

            TabPage tabPage;
            tabPage = new TabPage();

            // TabPageを追加
            numTabPages++;
            // newTabIndex is the 0-based index of the tab appended below, which is always
            // the last one.
            int newTabIndex = numTabPages - 1;
            // The caption is the new count, so a fourth tab shows 4.
            tabPage.Text = numTabPages.ToString();
            tabPage.BackColor = Color.Gray;

            PageTabs.TabPages.Add(tabPage);


            // tabPage1の設定
            var newPictureBox = new PictureBox();
            ClonePictureBox(ImageBox, ref newPictureBox);
            newPictureBox.MouseUp += Boxes_MouseUp;
            tabPage.Controls.Add(newPictureBox);

            var newPicNumberLabel = new Label();
            CloneLabelBasic(TitleLabel, ref newPicNumberLabel);
            tabPage.Controls.Add(newPicNumberLabel);

            var newPicTextBox = new TextBox();
            CloneTextBox(NoteTextBox, ref newPicTextBox);
            newPicTextBox.MouseUp += picTextBox_MouseUp;
            newPicTextBox.MouseHover += textBox_MouseHover;
            newPicTextBox.TextChanged += PictureTextBox_TextChanged;
            tabPage.Controls.Add(newPicTextBox);

            var newPicTextLabel = new Label();
            CloneLabelStyled(ExtensionLabel, ref newPicTextLabel);
            tabPage.Controls.Add(newPicTextLabel);

            var newDownloadButton = new Button();
            CloneButton(DownloadButton, ref newDownloadButton);

            var newPasteImageButton = new Button();
            CloneButton(PasteImageButton, ref newPasteImageButton);

            newDownloadButton.Click += DownloadButton_Click;
            newPasteImageButton.Click += PasteImageButton_Click;
            tabPage.Controls.Add(newDownloadButton);
            tabPage.Controls.Add(newPasteImageButton);

            var newTabPage1 = new Panel();
            ClonePanel(PagePanel, ref newTabPage1);
            tabPage.Controls.Add(newTabPage1);
            ResumeLayout(false);

            PictureBox newCurrentPictureBox;
            Image pict;
            string pictPath, pictTextboxText, pictLabelText;
            // Target 0 means the first page will be overwritten, so its content moves to the new
            // last tab. Pages 1 to n-1 keep their places.
            if (targetIndex == 0)
            {
                // 絵、絵に対応する項目を新しいTabPageに入れる
                pict = ImageBox.Image;
                // For a path-backed first page, only the path is moved; the new box's image stays
                // unset. An in-memory image is moved along with it.
                pictPath = ImageBox.Tag.ToString();
                pictTextboxText = NoteTextBox.Text;
                pictLabelText = TitleLabel.Text;

                // Controls are found through SelectedTab, so the tab is selected before each
                // lookup. GetString28, GetString27 and GetString15 are the copied Names of the
                // title label, the note box and the picture box.
                PageTabs.SelectedIndex = newTabIndex;
                TabPage nowTabPage = PageTabs.SelectedTab;
                var currentPictLabel = nowTabPage.Controls.Find(StringTable.GetString28(), true).First() as Label;
                var currentPictTextbox = nowTabPage.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
                newCurrentPictureBox = nowTabPage.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;

                // Pictureboxに絵を表示
                if (pictPath == StringTable.GetString0())
                {
                    if (pict.Width > ImageBox.Width || pict.Height > ImageBox.Height)
                    {
                        newCurrentPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                    }
                    else
                    {
                        newCurrentPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                    }
                    newCurrentPictureBox.Image = pict;
                }

                newCurrentPictureBox.Tag = pictPath;

                // 項目名を指定
                currentPictLabel.Text = pictLabelText;
                currentPictTextbox.Text = pictTextboxText;
            }
            else if (targetIndex < newTabIndex)
            {
                // 挿入位置より後ろのページの内容を一つずつ後ろへずらす
                for (int counter = newTabIndex; counter > targetIndex; counter--)
                {
                    // 対象TabPageに移動
                    PageTabs.SelectedIndex = counter - 1;
                    // Works from the back so each page is read before it is overwritten. With 4
                    // old tabs and target 2, counter 4 copies tab 3 into tab 4, then counter 3
                    // copies tab 2 into tab 3.
                    TabPage backTabPage = PageTabs.SelectedTab;

                    newCurrentPictureBox = backTabPage.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;

                    pict = newCurrentPictureBox.Image;
                    pictPath = newCurrentPictureBox.Tag.ToString();

                    var backCurrentPictTextBox = backTabPage.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
                    pictTextboxText = backCurrentPictTextBox.Text;

                    var backCurrentPictLabel = backTabPage.Controls.Find(StringTable.GetString28(), true).First() as Label;
                    pictLabelText = backCurrentPictLabel.Text;

                    // 対象TabPageに、一つ前のTabの情報を移動する
                    PageTabs.SelectedIndex = counter;
                    TabPage nowTabPage = PageTabs.SelectedTab;
                    var nowCurrentPictLabel = nowTabPage.Controls.Find(StringTable.GetString28(), true).First() as Label;
                    var nowCurrentPictTextbox = nowTabPage.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
                    newCurrentPictureBox = nowTabPage.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;

                    // Pictureboxに絵を表示
                    if (pictPath == StringTable.GetString0())
                    {
                        if (pict.Width > ImageBox.Width || pict.Height > ImageBox.Height)
                        {
                            newCurrentPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                        }
                        else
                        {
                            newCurrentPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                        }
                        newCurrentPictureBox.Image = pict;
                    }
                    else
                    {
                        // ファイルのあるページは表示する時に読み込む
                        newCurrentPictureBox.Image = null;
                    }
                    // Path-backed pages move only their path, and their image is cleared.
                    // In-memory pages take the image and recompute the size mode.
                    newCurrentPictureBox.Tag = pictPath;

                    // 項目名を入れる
                    nowCurrentPictLabel.Text = pictLabelText;
                    nowCurrentPictTextbox.Text = pictTextboxText;
                }
            }

            // 挿入位置のTabPageに、挿入する内容を入れる
            PageTabs.SelectedIndex = targetIndex;
            // The selection ends on the target tab, which now receives the inserted page.
            TabPage currentTabPage = PageTabs.SelectedTab;
            var currCurrentPictLabel = currentTabPage.Controls.Find(StringTable.GetString28(), true).First() as Label;
            var currCurrentPictTextbox = currentTabPage.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
            newCurrentPictureBox = currentTabPage.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;

            if (picturePath != StringTable.GetString0())
            {
                try
                {
                    // 画像ファイルを読み込む
                    fs1 = new FileStream(picturePath, FileMode.Open, FileAccess.Read);
                    LoadedBitmap = (Bitmap)Image.FromStream(fs1);
                }
                catch (Exception)
                {
                    // 読めないファイルのページもファイルパスと項目名で戻す
                    newCurrentPictureBox.Image = null;
                    // An unreadable file still becomes a page with its path, title and note but no
                    // image, and the method stops here.
                    newCurrentPictureBox.Tag = picturePath;
                    currCurrentPictLabel.Text = picNumberLabelText;
                    currCurrentPictTextbox.Text = picTextBoxText;
                    return;
                }
                finally
                {
                    fs1?.Close();
                }
                picture = LoadedBitmap;
            }
            else
            {
                if (backgroundImage != null)
                {
                    // 保持している画像を使う
                    picture = backgroundImage;
                }
            }

            // With no path and no backgroundImage, the target tab keeps the content copied into it
            // by the shift.
            if (picture == null)
            {
                return;
            }

            //ピクチャボックスに表示
            if (picture.Width > ImageBox.Width || picture.Height > ImageBox.Height)
            {
                newCurrentPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                newCurrentPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            newCurrentPictureBox.Image = picture;
            // As on the first page, a Tag equal to StringTable.GetString0() marks the page as held
            // in memory.
            newCurrentPictureBox.Tag = picturePath;

            currCurrentPictLabel.Text = picNumberLabelText;
            currCurrentPictTextbox.Text = picTextBoxText;
        }

        private void SaveFile(object sender, EventArgs e)
        {
            // A memo with one page, no image and no text is refused with an error before any file
            // name is checked.
            if (PageTabs.TabPages.Count == 1 && ImageBox.Image == null && TextBox1.TextLength == 0)
            {
                string errMsg1 = StringTable.GetString47() + Environment.NewLine + StringTable.GetString48();
                MessageBox.Show(errMsg1, StringTable.GetString49(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            string execFilePath;
            // ChkFileNameChar returns a changed name when the entered one contains characters it
            // rejects. Any difference stops the save.
            string execFileName = ChkFileNameChar(fileNameBox.Text);
            if (execFileName != fileNameBox.Text)
            {
                execFilePath = StringTable.GetString50();
                MessageBox.Show(execFilePath, StringTable.GetString49(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The three lists stay parallel, with one entry per tab in tab order.
            var memoText = new List<string>();          // 各TabPageのTextBox内容
            var picturePath = new List<int>();          // 画像をファイルから読まないTabPageのIndex番号、それ以外は -1
            var pictPaths = new List<string>();         // 各TabPageの画像ファイルのパス

            if (PageTabs.TabPages.Count > 1 || ImageBox.Image != null)
            {
                // The current tab is remembered because collecting the pages selects each tab in
                // turn.
                int selectedIndexSave = PageTabs.SelectedIndex;
                // 各TabPageを巡回する間、プログレスダイアログを表示する
                var progressDialogBox = new ProgressDialog();
				progressDialogBox.LabelText = StringTable.GetString51() + Environment.NewLine + StringTable.GetString52();
                // Centres the dialog on the form. A form at x=100 with width 800 and a dialog of
                // width 300 gives 100 + 250 = 350.
                progressDialogBox.Left = this.Left + (this.Width - progressDialogBox.Width) / 2;
                progressDialogBox.Top = this.Top + (this.Height - progressDialogBox.Height) / 2;
                progressDialogBox.Show(this);
                progressDialogBox.Refresh();

                isBusy = true;
                PageTabs.SelectedIndex = 0;

                memoText.Add(NoteTextBox.Text);
                // The first page records index 0 for an in-memory image, or -1 plus its path when
                // a file backs it.
                if (ImageBox.Tag == StringTable.GetString0())
                {
                    // 画像ファイルのパスが無い
                    picturePath.Add(0);
                    pictPaths.Add(StringTable.GetString0());
                }
                else
                {
                    // 画像ファイルのパスがある
                    picturePath.Add(-1);
                    pictPaths.Add(ImageBox.Tag.ToString());
                }

                if (PageTabs.TabPages.Count > 1)
                {
                    // ２つ目以降のTabPageの内容を集める
                    for (int counter = 1; counter < PageTabs.TabPages.Count; counter++)
                    {
                        PageTabs.SelectedIndex = counter;
                        // InsertTextToMemoBox is called on each page after the tab is selected and
                        // before that page's note is read.
                        InsertTextToMemoBox();
                        TabPage currentTabPage = PageTabs.SelectedTab;
                        var currentPicTextBox = currentTabPage.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
                        var currentPicBox = currentTabPage.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;

                        memoText.Add(currentPicTextBox.Text);
                        // Example with 3 tabs where tabs 0 and 2 hold a.png and c.png and tab 1
                        // holds an in-memory image: picturePath becomes -1, 1, -1 and pictPaths
                        // becomes a.png, the marker, c.png.
                        if (currentPicBox.Tag == StringTable.GetString0())
                        {
                            // 画像ファイルのパスが無い
                            picturePath.Add(counter);
                            pictPaths.Add(StringTable.GetString0());
                        }
                        else
                        {
                            // 画像ファイルのパスがある
                            picturePath.Add(-1);
                            pictPaths.Add(currentPicBox.Tag.ToString());
                        }
                    }
                }

                isBusy = false;
                // SanitizePageNames returns a message. Any result other than
                // StringTable.GetString0() means a page name cannot be used in a file name, and
                // the save is cancelled.
                execFilePath = SanitizePageNames(memoText);
                progressDialogBox.Dispose();

                // タブページ表示順番をもとに戻す
                PageTabs.SelectedIndex = selectedIndexSave;

                // 保存時のファイル名に使用できない文字列コードが使われているか
                if (execFilePath != StringTable.GetString0())
                {
                    MessageBox.Show(execFilePath + Environment.NewLine + StringTable.GetString53(), StringTable.GetString49(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    memoText.Clear();
                    picturePath.Clear();
                    pictPaths.Clear();
                    return;
                }
                if (pictPaths.Count > 0)
                {
                    bool nonExistFile = false;
                    execFilePath = StringTable.GetString54();
                    for (int i = 0; i < pictPaths.Count; i++)
                    {
                        // Only real paths are checked. Every path that no longer exists is listed
                        // in one prompt, and Cancel aborts the save.
                        if (pictPaths[i] == StringTable.GetString0() || File.Exists(pictPaths[i])) continue;
                        nonExistFile = true;
                        execFilePath = execFilePath + Environment.NewLine + pictPaths[i];
                    }

                    // 見つからない画像ファイルがある場合、保存を続けるかどうか
                    if (nonExistFile)
                    {
                        execFilePath = execFilePath + Environment.NewLine + StringTable.GetString55();
                        DialogResult dr = MessageBox.Show(execFilePath, StringTable.GetString49(),
                                                          MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (dr == DialogResult.Cancel)
                        {
                            memoText.Clear();
                            picturePath.Clear();
                            pictPaths.Clear();
                            return;
                        }
                    }
                }
            }

            // When only the single text page exists, all three lists stay empty and SaveMemo
            // receives them empty. A returned message other than StringTable.GetString0() is shown
            // to the user.
            execFilePath = SaveMemo(memoText, picturePath, pictPaths);
            if (execFilePath != StringTable.GetString0())
            {
                // 保存結果を表示
                MessageBox.Show(this, execFilePath, StringTable.GetString49(), MessageBoxButtons.OK);
            }

            memoText.Clear();
            picturePath.Clear();
            pictPaths.Clear();

            // 保存時点の内容を記録
            savedText = TextBox1.Text;
            // The saved state is recorded for later comparison. A path-backed first page stores
            // only its path, while an in-memory one keeps a reference to the shown image.
            savedPath = ImageBox.Tag.ToString();      // 保存内容
            if (savedPath != StringTable.GetString0())
            {
                SavedImage = null;
            }
            else
            {
                SavedImage = ImageBox.Image;              // 保存内容
            }
            // Stores the tab count at save time and clears isDirty.
            savedTabCount = PageTabs.TabPages.Count;
            isDirty = false;
        }
    }
}
