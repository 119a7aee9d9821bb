/*
 * Saves the memo text and its page images into a folder the user picks, reads a saved memo and its
 * images back, checks page and file names, and applies option changes from the settings dialog.
 * SaveMemo writes the text, then hands image output to SavePageImages. SavePageImages re-encodes
 * file-backed pages through SaveBitmapFile and in-memory tab images through SaveImageObject, all
 * in one format taken from currentFormat or defaultFormat. OpenMemoFile finds images beside a memo
 * with the same name pattern SaveMemo uses, requires them to share one extension, and sets
 * currentFormat from it. Fields such as memoFolder, rootFolder, currentFormat, isBusy and the
 * saved* backups are shared across these methods, and several methods switch
 * PageTabs.SelectedIndex and restore it afterwards.
 */
using ClipMemo.Config;
using Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WebClipMemo
{
    public partial class Form1 : Form
    {
        //フォルダを選択する
        private string SaveMemo(List<string> pageNames, List<int> tabIndexes, List<string> sourcePaths)
        {
            // Returns the result text to show, or the StringTable.GetString0 value when the folder
            // dialog is cancelled or writing the memo text fails; pageNames, tabIndexes and
            // sourcePaths are passed through to SavePageImages unchanged.
            string initialFolder;
            string folder = StringTable.GetString0();

            string memoName, memoPath, writePath;
            bool replacing = false;

            // Counts the shell delete calls made on the old memo and its old images; each call
            // adds one whatever its outcome, and the total is reported at the end.
            int recycledCount = 0; //ファイル移動数

            //実行結果格納
            string resultText;
            //例外処理
            string errorMessage, deletePath;

            // Stays zero when no images are written, which selects the no-images line of the
            // result text.
            int savedImageCount = 0;
            string tempName = StringTable.GetString0();

            int entryCount = 0;

            folderDialog.RootFolder = Environment.SpecialFolder.Desktop;

            folderDialog.Description = StringTable.GetString56();
            // The dialog opens at the last memo folder while it still exists, otherwise at
            // rootFolder.
            if (memoFolder != null && Directory.Exists(memoFolder))
            {
                initialFolder = memoFolder;
            }
            else
            {
                initialFolder = rootFolder;
            }

            folderDialog.SelectedPath = initialFolder;

            // Only an OK result continues; any other result returns before the cursor or the
            // progress dialog are touched.
            DialogResult result = FolderDialogHelper.ShowDialog(folderDialog, null);

            if (result == DialogResult.OK)
            {
                folder = folderDialog.SelectedPath;
            }
            else
            {
                return StringTable.GetString0();
            }

            // The previous cursor is kept so that both the error path and the normal end can
            // restore it.
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            ProgressDialog progress = new ProgressDialog();
            progress.LabelText = StringTable.GetString57() + Environment.NewLine + StringTable.GetString58();
            // Centers the progress dialog over this form: with the form at Left 100 and Width 800
            // and a dialog 300 wide, Left becomes 100 + (800 - 300) / 2 = 350.
            progress.Left = this.Left + (this.Width - progress.Width) / 2;
            progress.Top = this.Top + (this.Height - progress.Height) / 2;
            // Refresh paints the dialog at once, because the writing below runs synchronously on
            // this thread before control returns to the message loop.
            progress.Show(this);
            progress.Refresh();

            // When the name box matches the GetString0 value, a default name is used and written
            // back into the box, so the box and the saved file show the same name.
            if (fileNameBox.Text == StringTable.GetString0())
            {
                memoName = StringTable.GetString59();
                fileNameBox.Text = memoName;
            }
            else
            {
                memoName = fileNameBox.Text;
            }

            // memoPath is the final location. When a file is already there, the new text first
            // goes to a separate path built with GetString61, so the old memo is only sent away
            // after the new one has been written.
            memoPath = folder + StringTable.GetString60() + memoName + StringTable.GetString35();

            if (File.Exists(memoPath))
            {
                writePath = folder + StringTable.GetString61() + memoName + StringTable.GetString35();
                replacing = true;
            }
            else
            {
                writePath = memoPath;
            }

            string memoText;
            // An empty text box is written as the GetString62 value; OpenMemoFile turns that same
            // value back into the GetString0 value on load.
            if (TextBox1.TextLength != 0)
            {
                memoText = TextBox1.Text;
            }
            else
            {
                memoText = StringTable.GetString62();
            }

            try
            {
                // Any exception here or in the replace steps below shows an error, restores the
                // cursor, closes the progress dialog and returns the GetString0 value, so no image
                // work is attempted.
                File.WriteAllText(writePath, memoText, Encoding.GetEncoding(StringTable.GetString63()));

                if (replacing == true)
                {
                    // The old memo at memoPath goes through SHFileOperation before the newly
                    // written file is moved onto its name. File.Move throws when a file still
                    // exists at memoPath, and that exception is handled by the catch below.
                    SHFILEOPSTRUCT operation = new SHFILEOPSTRUCT();
                    operation.wFunc = 3;
                    operation.fFlags = 0x50;
                    // pFrom takes a path list ended by null characters, so two are appended after
                    // the path.
                    deletePath = memoPath + '\0' + '\0';
                    operation.pFrom = deletePath + StringTable.GetString64();
                    SHFileOperation(ref operation);
                    recycledCount += 1;
                    File.Move(writePath, memoPath);
                }
                // resultText starts with the saved memo path; the image count and shell count
                // lines are appended after the image step.
                resultText = StringTable.GetString65() + memoPath + StringTable.GetString66() + Environment.NewLine + StringTable.GetString67();

            }
            catch (Exception ex)
            {
                errorMessage = StringTable.GetString68() + Environment.NewLine + StringTable.GetString69() + ex.Message;
                MessageBox.Show(this, errorMessage, StringTable.GetString49(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = previousCursor;
                progress.Dispose();
                return StringTable.GetString0();
            }

            // Replacing a memo also replaces its images. New images are written under a temporary
            // name first, then the old files matching the memo's name pattern are sent to the
            // shell one by one, and then the temporary files are renamed to the memo's name.
            if (replacing == true)
            {
                // There are images to save only when there is more than one tab or the main
                // ImageBox holds an image; the same test guards the rename step below, so both
                // steps agree.
                if (PageTabs.TabPages.Count > 1 || ImageBox.Image != null)
                {
                    tempName = StringTable.GetString70() + memoName;
                    // The returned count includes only the images that saved without error.
                    savedImageCount = SavePageImages(tempName, folder, pageNames, tabIndexes, sourcePaths);
                }

                string baseName = Path.GetFileNameWithoutExtension(memoPath);
                string pattern = baseName + StringTable.GetString71();
                // The search covers folder only, with baseName plus the GetString71 pattern, which
                // is the same pattern OpenMemoFile uses to find a memo's images.
                string[] oldFiles = Directory.GetFileSystemEntries(folder, pattern);
                entryCount = oldFiles.Count();
                if (entryCount != 0)
                {
                    // While the deletions run, btnSave is swapped for busyButton and swapped back
                    // afterwards; ToolStrip2.Refresh repaints the strip once the buttons are
                    // restored.
                    btnSave.Visible = false;
                    busyButton.Visible = true;
                    busyButton.Enabled = true;

                    SHFILEOPSTRUCT deleteOperation = new SHFILEOPSTRUCT();
                    deleteOperation.wFunc = 3;
                    deleteOperation.fFlags = 0x50;
                    // Each matched entry gets its own SHFileOperation call, reusing one structure,
                    // and each call adds one to recycledCount.
                    for (int i = 0; i < entryCount; i++)
                    {
                        deletePath = oldFiles[i] + '\0' + '\0';
                        deleteOperation.pFrom = deletePath + StringTable.GetString64();
                        SHFileOperation(ref deleteOperation);
                        recycledCount += 1;
                    }
                    busyButton.Visible = false;
                    btnSave.Visible = true;
                    btnSave.Enabled = true;
                    ToolStrip2.Refresh();
                }

                if (PageTabs.TabPages.Count > 1 || ImageBox.Image != null)
                {
                    pattern = tempName + StringTable.GetString71();
                    // The search pattern starts with tempName, the name SavePageImages was just
                    // given, so the files found are the ones written under the temporary name.
                    string[] tempFiles = Directory.GetFileSystemEntries(folder, pattern);
                    entryCount = tempFiles.Count();
                    for (int j = 0; j < entryCount; j++)
                    {
                        // Removing the prefix text from the start of the file name gives the final
                        // image name next to the memo.
                        string newPath = folder + StringTable.GetString60() + Path.GetFileName(tempFiles[j]).Substring(StringTable.GetString70().Length);
                        File.Move(tempFiles[j], newPath);
                    }
                }
            }
            else
            {
                if (PageTabs.TabPages.Count > 1 || ImageBox.Image != null)
                {
                    // Without an earlier memo of this name, the images are written straight under
                    // memoName, with no temporary step and nothing sent to the shell.
                    savedImageCount = SavePageImages(memoName, folder, pageNames, tabIndexes, sourcePaths);
                }
            }

            // The result gets one line for the image count and, when anything was sent to the
            // shell, one more line with recycledCount.
            if (savedImageCount == 0)
            {
                resultText = resultText + Environment.NewLine + StringTable.GetString72();
            }
            else
            {
                resultText = resultText + Environment.NewLine + StringTable.GetString73() + savedImageCount.ToString() + StringTable.GetString74();
            }

            if (recycledCount > 0)
            {
                resultText = resultText + Environment.NewLine + StringTable.GetString75() + recycledCount.ToString() + StringTable.GetString76();
            }

            Cursor.Current = previousCursor;
            progress.Dispose();
            return resultText;
        }

        //WEBページをファイルに保存
        private int SavePageImages(string memoName, string folder, List<string> pageNames, List<int> tabIndexes, List<string> sourcePaths)
        {
            //ファイル形式を選択
            string formatName;
            // currentFormat takes priority; defaultFormat is used while currentFormat is null.
            if (currentFormat == null)
            {
                formatName = defaultFormat;
            }
            else
            {
                formatName = currentFormat;
            }

            // The same extension goes on every file written below, next to the ImageFormat picked
            // from the same format name.
            string extension = GetFormatExtension(formatName);

            System.Drawing.Imaging.ImageFormat imageFormat;
            // Four format names map to Bmp, Gif, Jpeg and Tiff; any other name, including an
            // unknown one, is saved as Png.
            if (formatName == StringTable.GetString9())
            {
                imageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
            }
            else if (formatName == StringTable.GetString10())
            {
                imageFormat = System.Drawing.Imaging.ImageFormat.Gif;
            }
            else if (formatName == StringTable.GetString11())
            {
                imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
            }
            else if (formatName == StringTable.GetString12())
            {
                imageFormat = System.Drawing.Imaging.ImageFormat.Tiff;
            }
            else
            {
                imageFormat = System.Drawing.Imaging.ImageFormat.Png;
            }

            //ブラウザページをファイル出力
            int savedCount = 0; //ファイルの戻り値
            int i;
            // First pass: each page backed by an existing source file is re-encoded into the
            // chosen format. pageNames is read with the same index here and in the tab loop below,
            // so it needs at least as many items as sourcePaths and as tabIndexes.
            for (i = 0; i < sourcePaths.Count; i++)
            {
                if (sourcePaths[i] != StringTable.GetString0() && File.Exists(sourcePaths[i]))
                {
                    // A position i that has a source path and also a tab index above -1 is written
                    // twice to this same file name, and the second write, from the tab image, is
                    // the one left on disk.
                    string fileName = folder + StringTable.GetString60() + memoName + StringTable.GetString77() + pageNames[i] + extension;
                    if (SaveBitmapFile(sourcePaths[i], fileName, imageFormat, i)) { savedCount += 1; }
                }
            }

            //イメージページをファイル出力
            int selectedIndex = PageTabs.SelectedIndex;
            // isBusy stays true while this loop switches PageTabs.SelectedIndex, so code that
            // checks isBusy sees these selection changes as part of the save.
            isBusy = true;
            for (i = 0; i < tabIndexes.Count; i++)
            {
                // A tab index of -1 or lower means this position has no tab image to save.
                if (tabIndexes[i] > -1)
                {
                    string fileName = folder + StringTable.GetString60() + memoName + StringTable.GetString77() + pageNames[i] + extension;
                    // The tab is selected before its image is read. Tab 0 keeps its image in
                    // ImageBox; the other tabs carry a PictureBox found by the GetString15 control
                    // name.
                    PageTabs.SelectedIndex = tabIndexes[i];
                    if (PageTabs.SelectedIndex == 0)
                    {
                        if (SaveImageObject(ImageBox.Image, fileName, imageFormat, i)) { savedCount += 1; }
                    }
                    else
                    {
                        TabPage tab = PageTabs.SelectedTab;
                        // Find is called with searchAllChildren set to true, so the PictureBox may
                        // sit anywhere under the tab; the first match is used.
                        PictureBox pictureBox = tab.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;
                        if (SaveImageObject(pictureBox.Image, fileName, imageFormat, i)) { savedCount += 1; }
                    }
                }
            }
            isBusy = false;
            // Restoring selectedIndex puts the user back on the tab they had before the save.
            PageTabs.SelectedIndex = selectedIndex;

            return savedCount;
        }

        //ファイルに保存（ブラウザ保存機能含む）
        private bool SaveBitmapFile(string sourcePath, string destPath, System.Drawing.Imaging.ImageFormat format, int index)
        {
            //実際にファイルに出力----①
            try
            {
                // The source file is loaded as a new Bitmap and saved in the requested format, so
                // any readable image type comes out re-encoded. The using block disposes the
                // bitmap, releasing the source file, whether Save succeeds or throws.
                using (Bitmap bitmap1 = new Bitmap(sourcePath))
                {
                    bitmap1.Save(destPath, format);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported per page with a 1-based position (index 0 shows as 1) and
                // return false, so SavePageImages does not count them.
                string message = (index + 1).ToString() + StringTable.GetString78() + Environment.NewLine + StringTable.GetString69() + ex.Message;
                MessageBox.Show(message, StringTable.GetString49(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        //ファイルに保存（イメージ保存機能含む）
        private bool SaveImageObject(System.Drawing.Image image, string destPath, System.Drawing.Imaging.ImageFormat format, int index)
        {
            //実際にファイルに出力----②
            if (image == null)
            {
                // A null image is reported like a failed save and never reaches Save, so a tab
                // without a picture gives false instead of an exception.
                string message = (index + 1).ToString() + StringTable.GetString79();
                MessageBox.Show(message, StringTable.GetString49(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                // The image stays owned by its control; this method only saves it and does not
                // dispose it.
                image.Save(destPath, format);
                return true;
            }
            catch (Exception ex)
            {
                string message = (index + 1).ToString() + StringTable.GetString78() + Environment.NewLine + StringTable.GetString69() + ex.Message;
                MessageBox.Show(message, StringTable.GetString49(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// ファイル保存でのファイル名チェック
        /// </summary>
        private string SanitizePageNames(List<string> names)
        {
            // Cleans the list in place and returns a message describing what was found, or the
            // GetString0 value when there was nothing to report. Afterwards, names that were blank
            // after trimming, invalid or repeated all hold the GetString0 value in the caller's
            // list.
            int i, j;
            int emptyCount = 0;

            string name, cleaned;
            string invalidPages = StringTable.GetString0();
            bool duplicated;
            string emptyMessage = StringTable.GetString0();
            string duplicateMessage = StringTable.GetString0();
            string result = StringTable.GetString0();
            string duplicateNames = StringTable.GetString0();

            for (i = 0; i < names.Count; i++)
            {
                // Each name is trimmed, and the trimmed form is written back into the list even
                // when nothing else changes.
                name = names[i].Trim();
                if (name == StringTable.GetString0())
                {
                    emptyCount++;
                }
                else
                {
                    // A name that ChkFileNameChar would alter is not repaired. Its 1-based
                    // position goes into invalidPages and the name is cleared. Example: if the
                    // second and fourth names are altered, invalidPages becomes "2", then "2" +
                    // GetString80 + "4".
                    cleaned = ChkFileNameChar(name);
                    if (cleaned != name)
                    {
                        if (invalidPages == StringTable.GetString0())
                        {
                            invalidPages = (i + 1).ToString();
                        }
                        else
                        {
                            invalidPages += StringTable.GetString80() + (i + 1).ToString();
                        }
                        name = StringTable.GetString0();
                    }
                }
                names[i] = name;
            }

            // Duplicate check, ignoring case: for each remaining name, every later equal name is
            // cleared, so the first occurrence survives. duplicated is false only before the first
            // match, so each name is listed once however many copies follow. Example: "Top",
            // "top", "TOP" keeps "Top", clears the other two and lists "Top" once.
            if (names.Count > 1)
            {
                for (i = 0; i < names.Count - 1; i++)
                {
                    duplicated = false;
                    // Names already cleared, whether as invalid or as a later duplicate, are
                    // skipped as the left side of a comparison.
                    if (names[i] != StringTable.GetString0())
                    {
                        for (j = i + 1; j < names.Count; j++)
                        {
                            if (string.Compare(names[i], names[j], true) == 0)
                            {
                                if (duplicated == false)
                                {
                                    if (duplicateNames == StringTable.GetString0())
                                    {
                                        duplicateNames = names[i];
                                    }
                                    else
                                    {
                                        duplicateNames += StringTable.GetString80() + names[i];
                                    }
                                }
                                duplicated = true;
                                names[j] = StringTable.GetString0();
                            }
                        }
                    }
                }
            }

            // emptyCount covers only the names that were blank after trimming; names cleared as
            // invalid or duplicate are reported on their own lines instead.
            if (emptyCount != 0)
            {
                emptyMessage = StringTable.GetString81() + emptyCount.ToString() + StringTable.GetString82();
            }

            if (duplicateNames != StringTable.GetString0())
            {
                duplicateMessage = StringTable.GetString83() + duplicateNames + StringTable.GetString84();
            }

            // Message order is the empty-name line, the duplicate line, then the invalid-position
            // line, joined with new lines and leaving out any that are unset.
            if (emptyMessage != StringTable.GetString0())
            {
                if (duplicateMessage != StringTable.GetString0())
                {
                    result = emptyMessage + Environment.NewLine + duplicateMessage;
                }
                else
                {
                    result = emptyMessage;
                }
            }
            else
            {
                if (duplicateMessage != StringTable.GetString0())
                {
                    result = duplicateMessage;
                }
            }

            if (invalidPages != StringTable.GetString0())
            {
                if (result != StringTable.GetString0())
                {
                    result += Environment.NewLine + StringTable.GetString85() + invalidPages + StringTable.GetString86();
                }
                else
                {
                    result = StringTable.GetString85() + invalidPages + StringTable.GetString86();
                }
            }

            return result;
        }

        //オプション設定
        private void OpenSettings(object sender, EventArgs e)
        {
            // Copies the current options into a new Form4 and shows it modally. Afterwards the
            // fields are compared with copies taken before the dialog, so only what changed during
            // ShowDialog is applied.
            Form4 settings = new Form4();
            PageTabs.SelectedIndex = 0;

            // A viewerMode that matches neither GetString1 nor GetString2 checks the third radio
            // button.
            if (viewerMode == StringTable.GetString1())
            {
                settings.ViewerFirstRadio.Checked = true;
            }
            else if (viewerMode == StringTable.GetString2())
            {
                settings.ViewerSecondRadio.Checked = true;
            }
            else
            {
                settings.ViewerThirdRadio.Checked = true;
            }

            //ルートフォルダ
            if (rootFolder == StringTable.GetString0())
            {
                // An unset rootFolder shows the desktop directory in the box; rootFolder itself is
                // not changed here.
                settings.SavePathBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            else
            {
                settings.SavePathBox.Text = rootFolder;
            }
            settings.SavePathBox.SelectionStart = 0;

            //保存ファイル形式
            string oldFormat;
            // The format radios use the same fallback as SavePageImages: currentFormat, else
            // defaultFormat. The GetString12 format pairs with the fifth radio, and any unmatched
            // name checks the fourth, which matches the name SavePageImages saves as Png.
            if (currentFormat != null)
            {
                oldFormat = currentFormat;
            }
            else
            {
                oldFormat = defaultFormat;
            }

            if (oldFormat == StringTable.GetString9())
            {
                settings.FormatFirstRadio.Checked = true;
            }
            else if (oldFormat == StringTable.GetString10())
            {
                settings.FormatSecondRadio.Checked = true;
            }
            else if (oldFormat == StringTable.GetString11())
            {
                settings.FormatThirdRadio.Checked = true;
            }
            else if (oldFormat == StringTable.GetString12())
            {
                settings.FormatFifthRadio.Checked = true;
            }
            else
            {
                settings.FormatFourthRadio.Checked = true;
            }

            // oldToolbar and oldPageControls keep the values from before the dialog, so the layout
            // code below runs only when they changed.
            bool oldToolbar = showToolbar;
            if (showToolbar == true)
            {
                settings.ToolbarCheckBox.CheckState = CheckState.Checked;
            }
            else
            {
                settings.ToolbarCheckBox.CheckState = CheckState.Unchecked;
            }

            bool oldPageControls = pageControlsVisible;
            if (pageControlsVisible == true)
            {
                settings.PicturenameCheckBox.CheckState = CheckState.Checked;
            }
            else
            {
                settings.PicturenameCheckBox.CheckState = CheckState.Unchecked;
            }

            if (allowTextFileDrop == true)
            {
                settings.LinkedSearchCheckBox.CheckState = CheckState.Checked;
            }
            else
            {
                settings.LinkedSearchCheckBox.CheckState = CheckState.Unchecked;
            }

            if (startEdit == true)
            {
                settings.StartEditCheckBox.CheckState = CheckState.Checked;
            }
            else
            {
                settings.StartEditCheckBox.CheckState = CheckState.Unchecked;
            }

            //TextBoxフォント
            int oldFontSize = textFontSize;
            // The NumericUpDown is given textFontSize directly, so textFontSize has to lie within
            // the control's Minimum and Maximum or the assignment throws.
            settings.FontSizeUpDown.Value = textFontSize;

            settings.ShowDialog(this);
            settings.Dispose();

            // The format check uses the same currentFormat-else-defaultFormat choice made before
            // the dialog, so UpdateTabLabels runs only when the effective format changed.
            if (currentFormat != null)
            {
                if (currentFormat != oldFormat)
                {
                    UpdateTabLabels(currentFormat);
                }
            }
            else
            {
                if (defaultFormat != oldFormat)
                {
                    UpdateTabLabels(defaultFormat);
                }
            }

            // Toolbar changes are applied first and page-control changes second, and each ends
            // with its own AdjustLayout call.
            if (showToolbar != oldToolbar || pageControlsVisible != oldPageControls)
            {
                if (showToolbar != oldToolbar)
                {
                    if (showToolbar == true)
                    {
                        // When the toolbar is turned on, the minimum form height depends on which
                        // view is shown. The form is only made taller here, never shorter.
                        if (textViewButton.Enabled == false)
                        {
                            if (Height < FormT_Hmin)
                            {
                                Height = FormT_Hmin;
                                formHeight = FormT_Hmin;
                            }
                        }
                        else if (imageViewButton.Enabled == false)
                        {
                            if (Height < 230)
                            {
                                Height = 230;
                                formHeight = 230;
                            }
                        }
                        else
                        {
                            // showToolbar is true in this branch, so minHeight is FormTP2_Hmin
                            // when page controls are shown and FormTPH_Hmin when they are not. A
                            // Height equal to the minimum is assigned again as well.
                            int minHeight;
                            if (showToolbar == true)
                            {
                                if (pageControlsVisible == true)
                                {
                                    minHeight = FormTP2_Hmin;
                                }
                                else
                                {
                                    minHeight = FormTPH_Hmin;
                                }
                            }
                            else
                            {
                                if (pageControlsVisible == true)
                                {
                                    minHeight = FormTPT_Hmin;
                                }
                                else
                                {
                                    minHeight = FormTP0_Hmin;
                                }
                            }
                            if (Height <= minHeight)
                            {
                                Height = minHeight;
                                formHeight = minHeight;
                            }
                        }
                        toolStripHeight = ToolStrip_H1;
                        // The split area has to fit: 51 + toolStripHeight + splitterDistance +
                        // pictureTop + 58 is the height needed, and when formHeight is smaller the
                        // splitter is pulled up by the difference. Example: toolStripHeight 25,
                        // pictureTop 3 and splitterDistance 200 need 337; with formHeight 300,
                        // splitterDistance becomes 300 - (51 + 25 + 3 + 58) = 163.
                        int requiredHeight = 51 + toolStripHeight + splitterDistance + pictureTop + 58;
                        if (formHeight < requiredHeight)
                        {
                            splitterDistance = formHeight - (51 + toolStripHeight + pictureTop + 58);
                            // suppressSplitterEvent is raised around the assignment, so code that
                            // checks it can tell this SplitterDistance change came from here.
                            suppressSplitterEvent = true;
                            SplitContainer1.SplitterDistance = splitterDistance;
                            suppressSplitterEvent = false;
                        }
                        // With the toolbar on, ToolStrip1 sits at the top, ToolStrip2 under it and
                        // fileNamePanel under both.
                        ToolStrip1.Top = 0;
                        ToolStrip1.Visible = true;
                        ToolStrip2.Top = ToolStrip1.Height;
                        fileNamePanel.Top = ToolStrip1.Height + ToolStrip2.Height;
                    }
                    else
                    {
                        // Turning the toolbar off changes only the strip positions and
                        // toolStripHeight; the form height is not raised in this branch.
                        toolStripHeight = ToolStrip_H2;
                        ToolStrip1.Visible = false;
                        ToolStrip2.Top = 0;
                        fileNamePanel.Top = ToolStrip2.Height;
                    }
                    formHeight += 1;
                    AdjustLayout(null, null);
                }

                if (pageControlsVisible != oldPageControls)
                {
                    // Showing or hiding the page controls changes the layout only outside the
                    // text view.
                    if (textViewButton.Enabled == true)
                    {
                        if (pageControlsVisible == true)
                        {
                            if (imageViewButton.Enabled == false)
                            {
                                if (Height < 230)
                                {
                                    Height = 230;
                                    formHeight = 230;
                                }
                            }
                            else if (textAndImageViewButton.Enabled == false)
                            {
                                // pageControlsVisible is true here, so minHeight2 is FormTP2_Hmin
                                // with the toolbar and FormTPT_Hmin without it.
                                int minHeight2;
                                if (showToolbar == true)
                                {
                                    if (pageControlsVisible == true)
                                    {
                                        minHeight2 = FormTP2_Hmin;
                                    }
                                    else
                                    {
                                        minHeight2 = FormTPH_Hmin;
                                    }
                                }
                                else
                                {
                                    if (pageControlsVisible == true)
                                    {
                                        minHeight2 = FormTPT_Hmin;
                                    }
                                    else
                                    {
                                        minHeight2 = FormTP0_Hmin;
                                    }
                                }
                                if (Height <= minHeight2)
                                {
                                    Height = minHeight2;
                                    formHeight = minHeight2;
                                }
                            }
                            // Showing the page controls uses Panel2MinSizeL and PictureBox_T1 as
                            // pictureTop, then applies the same splitter limit as the toolbar
                            // branch; hiding them uses Panel2MinSizeS and a pictureTop of 3.
                            SplitContainer1.Panel2MinSize = Panel2MinSizeL;
                            pictureTop = PictureBox_T1;
                            int requiredHeight2 = 51 + toolStripHeight + splitterDistance + pictureTop + 58;
                            if (formHeight < requiredHeight2)
                            {
                                splitterDistance = formHeight - (51 + toolStripHeight + pictureTop + 58);
                                SplitContainer1.SplitterDistance = splitterDistance;
                            }
                            PagePanel.Visible = true;
                            DownloadButton.Visible = true;
                            PasteImageButton.Visible = true;
                            NoteTextBox.Visible = true;
                            ExtensionLabel.Visible = true;
                            PagePanel.Visible = true;
                        }
                        else
                        {
                            SplitContainer1.Panel2MinSize = Panel2MinSizeS;
                            pictureTop = 3;
                            PagePanel.Visible = false;
                            DownloadButton.Visible = false;
                            PasteImageButton.Visible = false;
                            NoteTextBox.Visible = false;
                            ExtensionLabel.Visible = false;
                            PagePanel.Visible = false;
                        }
                        formHeight += 1;
                        AdjustLayout(null, null);
                    }
                }
            }

            //テキストボックスフォントサイズ
            if (textFontSize != oldFontSize)
            {
                // Only the size changes: the family of the current font is kept, and the Font
                // constructor applies its default style and unit.
                TextBox1.Font = new Font(TextBox1.Font.FontFamily, textFontSize);
            }
        }

        //ファイルフォーマットを更新
        private void UpdateTabLabels(string formatName)
        {
            TabPage tab;
            Label label = new Label();

            // Sets the extension text on ExtensionLabel and on the GetString87 label of every tab
            // after the first, then restores the original tab selection.
            string extension = GetFormatExtension(formatName);
            int selectedIndex = PageTabs.SelectedIndex;
            PageTabs.SelectedIndex = 0;
            ExtensionLabel.Text = extension;
            int tabCount = PageTabs.TabPages.Count;
            if (tabCount > 1)
            {
                // Each tab is selected before its label is searched, and Find looks through all
                // controls nested under the tab.
                for (int i = 1; i < tabCount; i++)
                {
                    PageTabs.SelectedIndex = i;
                    tab = PageTabs.SelectedTab;
                    label = tab.Controls.Find(StringTable.GetString87(), true).First() as Label;
                    label.Text = extension;
                }
            }
            PageTabs.SelectedIndex = selectedIndex;
        }

        //画像ファイル名に使用できない文字を削除
        public static string ChkFileNameChar(string fileName)
        {
            // ファイル名に使用できない文字
            char[] invalidChars = Path.GetInvalidFileNameChars();

            // 配列を結合して正規表現パターンを作る
            string invalidText = new string(invalidChars);
            // All characters from Path.GetInvalidFileNameChars are escaped, so none acts as a
            // regex metacharacter, and placed into the GetString88 format. Every match in fileName
            // is then replaced by the GetString0 value.
            string pattern = string.Format(StringTable.GetString88(), Regex.Escape(invalidText));

            // 変換する
            string result = Regex.Replace(fileName, pattern, StringTable.GetString0());
            // ValidateFileName compares lengths with the input and SanitizePageNames compares the
            // strings, so either one detects a change made here.
            return result;
        }

        // ファイル名の利用禁止文字チェック
        private void ValidateFileName(object sender, EventArgs e)
        {
            // If cleaning changes the length, the user can accept the cleaned name or cancel;
            // cancelling returns before the length check.
            string name = fileNameBox.Text;
            string cleaned = ChkFileNameChar(name);

            string message;
            DialogResult answer;
            if (cleaned.Length != name.Length)
            {
                message = StringTable.GetString89();
                answer = MessageBox.Show(message, StringTable.GetString90(), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (answer == DialogResult.OK)
                {
                    fileNameBox.Text = cleaned;
                }
                else
                {
                    return;
                }
            }

            // The length check uses rootFolder, not the folder later picked in SaveMemo. Example:
            // a 40-character rootFolder and a 200-character name give 240 plus the lengths of the
            // GetString60 and GetString35 texts, which is over 247 once those two add up to more
            // than 7.
            int pathLength = rootFolder.Length + StringTable.GetString60().Length + cleaned.Length + StringTable.GetString35().Length;
            if (pathLength > 247)
            {
                message = StringTable.GetString91() + pathLength.ToString() + StringTable.GetString92() + Environment.NewLine + StringTable.GetString93();
                MessageBox.Show(message, StringTable.GetString90(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                message = StringTable.GetString94();
                MessageBox.Show(message, StringTable.GetString90(), MessageBoxButtons.OK);
            }
        }

        // ファイル名の解説
        private void ShowFileNameHint(object sender, EventArgs e)
        {
            // Keeps a single hint window: a new Form2 is created only when none exists or the old
            // one was disposed; while one is open, this handler returns without touching it.
            if (fileNameHint == null || fileNameHint.IsDisposed)
            {
                fileNameHint = new Form2();
            }
            else
            {
                return;
            }

            // The window is made no taller than the primary screen; on a 768-pixel screen, a
            // 900-pixel window gets a Height of 768.
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            if (screenHeight < fileNameHint.Height)
            {
                fileNameHint.Height = screenHeight;
            }

            // Show with this form as owner keeps the window modeless, so the main form stays
            // usable while it is open.
            fileNameHint.Show(this);
        }

        // 上下に並べて保存の解説
        private void ShowSaveHint(object sender, EventArgs e)
        {
            // Follows the same single-window rule as ShowFileNameHint, with Form5 held in
            // saveHint.
            if (saveHint == null || saveHint.IsDisposed)
            {
                saveHint = new Form5();
            }
            else
            {
                return;
            }

            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            if (screenHeight < saveHint.Height)
            {
                saveHint.Height = screenHeight;
            }

            saveHint.Show(this);
        }

        //ファイル読み込み
        private void OpenMemoFile(object sender, EventArgs e)
        {
            string filePath;
            string folder, memoName;
            int entryCount;
            // displayState stays Empty unless the loaded text or image path sets it below; Empty
            // calls no view method.
            DisplayState displayState = DisplayState.Empty;

            // Webメモを消去していい？
            if (!(dropDisabled == true || this.HasContent() == false))
            {
                // The discard question is skipped when dropDisabled is true or HasContent reports
                // nothing to lose; Cancel leaves everything as it was.
                string question = StringTable.GetString95() + Environment.NewLine + StringTable.GetString21();
                DialogResult answer = MessageBox.Show(question, StringTable.GetString96(), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (answer == DialogResult.Cancel)
                {
                    return;
                }
            }

            // 初期フォルダを設定
            if (memoFolder != null && Directory.Exists(memoFolder))
            {
                // The initial folder is memoFolder if it still exists, then rootFolder if it
                // exists, then the desktop directory.
                openFileDialog.InitialDirectory = memoFolder;
            }
            else if (Directory.Exists(rootFolder))
            {
                openFileDialog.InitialDirectory = rootFolder;
            }
            else
            {
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                openFileDialog.InitialDirectory = desktop;
            }

            // ファインダ設定
            openFileDialog.Filter = StringTable.GetString97();
            openFileDialog.FileName = StringTable.GetString0();
            openFileDialog.Title = StringTable.GetString98();
            // FilterIndex 1 selects the first filter in the GetString97 list, and FileName is
            // reset so no earlier choice is preselected.
            openFileDialog.FilterIndex = 1;

            // ダイアログ表示
            DialogResult result;
            string extension;
            // The dialog opens again after an error message until the chosen file's lower-cased
            // extension equals GetString35 or the user cancels, which returns without any change.
            while (true)
            {
                result = openFileDialog.ShowDialog();
                if (result != DialogResult.OK)
                {
                    return;
                }

                // メモファイル以外選択False
                filePath = openFileDialog.FileName;
                extension = Path.GetExtension(filePath).ToLower();
                if (extension == StringTable.GetString35())
                {
                    // while 終了
                    break;
                }

                MessageBox.Show(StringTable.GetString99(), StringTable.GetString96(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // メモファイル読み込み
            StreamReader reader = new StreamReader(filePath, Encoding.GetEncoding(StringTable.GetString100()));
            // The text is read with the GetString100 encoding, while SaveMemo writes with
            // GetString63. The GetString62 value, which SaveMemo writes for an empty text box,
            // becomes the GetString0 value again.
            string memoText = reader.ReadToEnd();
            reader.Close();
            if (memoText == StringTable.GetString62())
            {
                memoText = StringTable.GetString0();
            }

            // 同名のファイルが存在するかを検索
            folder = Path.GetDirectoryName(filePath);
            memoName = Path.GetFileNameWithoutExtension(filePath);
            // Images are found with the memo name plus the GetString71 pattern in the memo's
            // folder, which is the pattern SaveMemo uses when replacing old images.
            string pattern = memoName + StringTable.GetString71();
            string[] entries = Directory.GetFileSystemEntries(folder, pattern);
            entryCount = entries.Length;
            // This check runs before anything on the form is cleared, so a memo with no text and
            // no images leaves the current content untouched.
            if (memoText == StringTable.GetString0() && entryCount == 0)
            {
                // メモも画像ファイルもない
                string message = StringTable.GetString101();
                MessageBox.Show(message, StringTable.GetString102(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Webメモを消去
            if (TextBox1.TextLength != 0)
            {
                TextBox1.Text = StringTable.GetString0();
            }

            // ブラウザページを消去
            if (ImageBox.Image != null || ImageBox.Tag != StringTable.GetString0())
            {
                ImageBox.Image = null;
                ImageBox.Tag = StringTable.GetString0();
                ImageBox.Refresh();
            }

            // In explanation mode the form leaves it through SetExplanationMode(false) instead of
            // the field-by-field reset below. That reset clears the title, note, tab sequence,
            // name box, undo and drag state, the delete key and menu items, and the extra tabs.
            if (dropDisabled == true)
            {
                // 解説モード終了
                SetExplanationMode(false);
            }
            else
            {
                TitleLabel.Text = StringTable.GetString0();
                NoteTextBox.Text = StringTable.GetString0();
                TabSequence = 0;
                fileNameBox.Text = StringTable.GetString0();
                undoText = StringTable.GetString0();
                insertIndex = 0;
                insertCount = 0;
                dragImage = null;
                dragPath = StringTable.GetString0();
                dragPageName = StringTable.GetString0();
                deleteKeyButton.Text = StringTable.GetString0();
                deleteKeyButton.BackColor = Color.Transparent;
                deleteKeyButton.Enabled = false;
                assignImageButton.BackgroundImage = previewImageBox.Image;
                pendingDeletion = StringTable.GetString0();
                pasteTextMenuItem.Enabled = false;
                applyMenuItem.Enabled = false;
                ClearExtraTabs();

                // ExtensionLabel shows the GetString5 text until the image format of the loaded
                // memo replaces it below.
                ExtensionLabel.Text = StringTable.GetString5();
            }

            // memoFolder is updated before the format checks, so even a load rejected below makes
            // the next dialogs start in this folder.
            memoFolder = folder;

            // A memo without images resets currentFormat to defaultFormat.
            if (entryCount == 0)
            {
                currentFormat = defaultFormat;
            }
            else
            {
                string[] extensions = new string[entryCount];

                bool foundFirst = false;
                bool foundSecond = false;
                bool foundThird = false;
                bool foundFourth = false;
                bool foundFifth = false;
                bool foundOther = false;
                int formatCount = 0;

                //拡張子の確認
                for (int i = 0; i < entryCount; i++)
                {
                    // Each entry's lower-cased extension sets one of five known flags or
                    // foundOther. GetString6, which UpdatePasteButtons accepts as an image
                    // extension, is not one of the five and counts as other here.
                    extensions[i] = Path.GetExtension(entries[i]).ToLower();

                    if (extensions[i] == StringTable.GetString3())
                    {
                        foundFirst = true;
                    }
                    else if (extensions[i] == StringTable.GetString7())
                    {
                        foundSecond = true;
                    }
                    else if (extensions[i] == StringTable.GetString4())
                    {
                        foundThird = true;
                    }
                    else if (extensions[i] == StringTable.GetString5())
                    {
                        foundFourth = true;
                    }
                    else if (extensions[i] == StringTable.GetString8())
                    {
                        foundFifth = true;
                    }
                    else
                    {
                        foundOther = true;
                    }
                }

                // formatName joins one text per set flag in a fixed order and then drops its final
                // character; formatCount counts the flags that are set.
                string formatName = StringTable.GetString0();
                if (foundFirst == true)
                {
                    formatCount += 1;
                    formatName += StringTable.GetString103();
                }

                if (foundSecond == true)
                {
                    formatCount += 1;
                    formatName += StringTable.GetString104();
                }

                if (foundThird == true)
                {
                    formatCount += 1;
                    formatName += StringTable.GetString105();
                }

                if (foundFourth == true)
                {
                    formatCount += 1;
                    formatName += StringTable.GetString106();
                }

                if (foundFifth == true)
                {
                    formatCount += 1;
                    formatName += StringTable.GetString107();
                }

                if (foundOther == true)
                {
                    formatCount += 1;
                    formatName += StringTable.GetString108();
                }

                formatName = formatName.Substring(0, formatName.Length - 1);

                // Loading stops with an error when the images use more than one format, or when
                // the single format name equals GetString109. By then the current memo has already
                // been cleared and memoFolder updated.
                if (formatCount > 1 || formatName == StringTable.GetString109())
                {
                    string message;
                    if (formatCount > 1)
                    {
                        message = StringTable.GetString110() + formatName + StringTable.GetString111() + Environment.NewLine + StringTable.GetString112();
                    }
                    else
                    {
                        message = StringTable.GetString113() + Environment.NewLine + StringTable.GetString114();
                    }

                    MessageBox.Show(message, StringTable.GetString102(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                currentFormat = formatName;

                // Only entries whose extension equals GetFormatExtension(currentFormat) are packed
                // from the front of imageFiles. The slots after lastIndex stay null, and
                // NextFileNumber skips them when counting.
                string imageExtension = GetFormatExtension(currentFormat);
                ExtensionLabel.Text = imageExtension;
                string[] imageFiles = new string[entryCount];
                string fileExtension;
                int lastIndex = -1;

                for (int i = 0; i < entryCount; i++)
                {
                    fileExtension = Path.GetExtension(entries[i]).ToLower();
                    if (fileExtension == imageExtension)
                    {
                        lastIndex += 1;
                        imageFiles[lastIndex] = entries[i];
                    }
                }
                // imageFiles has entryCount slots, so this branch runs whenever images were found;
                // TabSequence is set from NextFileNumber before AddPageList runs with isBusy
                // raised.
                if (imageFiles.Length > 0)
                {
                    TabSequence = NextFileNumber(imageFiles, memoName);
                    isBusy = true;
                    AddPageList(imageFiles, memoName);
                    isBusy = false;
                    applyMenuItem.Enabled = true;
                }
            }

            fileNameBox.Text = memoName;
            TextBox1.Text = memoText;

            //復元用にバックアップ
            savedText = TextBox1.Text;
            // The backup fields record the state just loaded: savedText, the ImageBox.Tag path
            // and, only when that path equals the GetString0 value, the ImageBox.Image itself.
            // savedTabCount and a false isDirty mark this as the unchanged state.
            savedPath = ImageBox.Tag.ToString();
            if (savedPath != StringTable.GetString0())
            {
                SavedImage = null;
            }
            else
            {
                SavedImage = ImageBox.Image;
            }
            savedTabCount = PageTabs.TabPages.Count;
            isDirty = false;
            // Only a memo loaded with more than one tab asks, once, before its pages move.
            if (savedTabCount > 1)
            {
                askBeforePageMove = true;
            }
            else
            {
                askBeforePageMove = false;
            }

            // The caret goes to the end of the loaded text.
            TextBox1.SelectionStart = TextBox1.TextLength;

            UpdatePasteButtons();

            // No text and no path stays Empty and calls no view. Text only shows the text view and
            // returns. A path only shows the image view, and text and a path show the combined
            // view; both of those move focus to DownloadButton.
            if (savedText == StringTable.GetString0())
            {
                if (savedPath != StringTable.GetString0())
                {
                    displayState = DisplayState.Image;
                }
            }
            else
            {
                if (savedPath == StringTable.GetString0())
                {
                    displayState = DisplayState.Text;
                }
                else
                {
                    displayState = DisplayState.TextAndImage;
                }
            }

            if (displayState == DisplayState.Text)
            {
                this.ShowTextView(null, null);
                return;
            }

            if (displayState == DisplayState.Image)
            {
                this.ShowImageView(null, null);
                DownloadButton.Focus();
            }
            else
            {
                if (displayState == DisplayState.TextAndImage)
                {
                    this.ShowTextAndImageView(null, null);
                    DownloadButton.Focus();
                }
            }
        }

        //貼付ボタンのチェック
        private void UpdatePasteButtons()
        {
            // A null clipboard object is replaced by an empty DataObject, so the checks below find
            // nothing and disable both items.
            IDataObject data = Clipboard.GetDataObject() ?? new DataObject();

            if (data.GetDataPresent(DataFormats.Text))
            {
                pasteTextMenuItem.Enabled = true;
            }
            else
            {
                pasteTextMenuItem.Enabled = false;
            }

            if (data.GetDataPresent(DataFormats.Bitmap))
            {
                copyImageMenuItem.Enabled = true;
            }
            else
            {
                copyImageMenuItem.Enabled = false;
            }

            string[] files;
            string extension;
            // Only the first file of a file list is inspected. For one of six image extensions,
            // the file is opened for reading and closed at once. If it opens, copyImageMenuItem is
            // enabled; if not, the method returns and keeps the state set by the Bitmap check.
            if (data.GetDataPresent(DataFormats.FileDrop))
            {
                files = Clipboard.GetFileDropList().Cast<string>().ToArray();

                if (files.Length != 0)
                {
                    extension = Path.GetExtension(files[0]).ToLower();
                    if (extension == StringTable.GetString3() || extension == StringTable.GetString4() || extension == StringTable.GetString5() || extension == StringTable.GetString6() || extension == StringTable.GetString7() || extension == StringTable.GetString8())
                    {
                        FileStream stream = null;
                        try
                        {
                            stream = new FileStream(files[0], FileMode.Open, FileAccess.Read);
                        }
                        catch
                        {
                            return;
                        }
                        finally
                        {
                            if (stream != null)
                            {
                                stream.Close();
                            }
                        }

                        copyImageMenuItem.Enabled = true;
                        return;
                    }

                    // A memo file in the list enables text pasting even when the clipboard holds
                    // no text.
                    if (extension == StringTable.GetString35())
                    {
                        pasteTextMenuItem.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// ファイル読込時の読込ファイル最大処理数をチェック
        /// </summary>
        private int NextFileNumber(string[] files, string memoName)
        {
            // Returns the tab sequence number for the loaded images: the count of non-null
            // entries, or the highest three-digit number found in the names when that is larger
            // and at most 900.
            int count = files.Length;

            string baseName, suffix, numberText;
            int number;
            int maxNumber = 0;
            int fileCount = 0;

            for (int i = 0; i < count; i++)
            {
                if (files[i] != null)
                {
                    fileCount += 1;
                    baseName = Path.GetFileNameWithoutExtension(files[i]);
                    // Every occurrence of memoName followed by '_' in the base name is replaced by
                    // the GetString0 value. From a result of at least five characters, the
                    // characters at positions 1 to 3 are parsed. Example: "p012a" gives "012",
                    // which is 12; a shorter result or non-digits add nothing.
                    suffix = baseName.Replace(memoName + '_', StringTable.GetString0());
                    if (suffix.Length >= 5)
                    {
                        numberText = suffix.Substring(1, 3);
                        if (int.TryParse(numberText, out number))
                        {
                            if (number > maxNumber)
                            {
                                maxNumber = number;
                            }
                        }
                    }
                }
            }

            // Example: three files with a highest number of 12 return 12; a highest of 2 returns
            // 3; a highest of 950 is over 900 and returns 3.
            if (maxNumber > fileCount && maxNumber <= 900)
            {
                return maxNumber;
            }
            return fileCount;
        }
    }
}
