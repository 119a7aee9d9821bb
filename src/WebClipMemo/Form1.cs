/*
 * Edits the memo's pages and text: copying, cutting and dropping text into TextBox1, copying page
 * images, and adding or removing pages in PageTabs. A page's content lives in a picture box, a
 * title label and a note text box that are found on each tab by name, while tab 0 uses the shared
 * ImageBox, TitleLabel and NoteTextBox directly. Pages are shifted by copying content from tab to
 * tab and then adding or removing only the last tab, so tab order never changes. A picture box
 * holds either an in-memory image, with its Tag equal to the GetString0 value, or a file path in
 * its Tag, whose file is read only when that tab is shown. isBusy is true while these methods
 * change the selection themselves.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using System.Linq;
using ClipMemo.Config;
using Resources;

namespace WebClipMemo
{

	public partial class Form1 : Form
	{
		/// <summary>
		/// Removes every tab except index 0, working from the last one backward; with three tabs, i
		/// runs 2 then 1. Each tab is selected so that SelectedTab returns it, and the shared
		/// controls are detached before the tab is removed so they are not carried away with it.
		/// </summary>
		private void ClearExtraTabs()
		{
			int ctrlCount = PageTabs.TabPages.Count;
			isBusy = true;

			if (ctrlCount > 1) {
				int i = ctrlCount - 1;
				TabPage tp;//tabControlのデストロイタブページ
				while (i >= 1) {
					PageTabs.SelectedIndex = i;
					tp = PageTabs.SelectedTab;
					tp.Controls.Remove(ImageBox);
					tp.Controls.Remove(TitleLabel);
					tp.Controls.Remove(ExtensionLabel);
					tp.Controls.Remove(DownloadButton);
					tp.Controls.Remove(PasteImageButton);
					tp.Controls.Remove(NoteTextBox);
					tp.Controls.Remove(PagePanel);
					PageTabs.TabPages.Remove(tp);
					i -= 1;
				}
			}

			isBusy = false;
		}

		private void CopyTextClick(object sender, EventArgs e)
		{
			// With a selection, the user must confirm because the whole text, not only the
			// selection, is copied; Cancel leaves the clipboard untouched.
			if (TextBox1.SelectionLength > 0) {
				string cm = StringTable.GetString23() + Environment.NewLine + StringTable.GetString24();

				DialogResult result = MessageBox.Show(cm, StringTable.GetString25(), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
				if (result == DialogResult.Cancel)
					return;
			}

			if (Clipboard.ContainsText()) {
				Clipboard.Clear();
			}
			// Text equal to the GetString0 value is not placed on the clipboard, which is left
			// cleared instead.
			if (TextBox1.Text != StringTable.GetString0()) {
				Clipboard.SetText(TextBox1.Text);
			}

			TextBox1.SelectionLength = 0;
		}

		/// <summary>
		/// Clears any image or file-drop data on the clipboard and disables copyImageMenuItem, then
		/// places a copy of the current page's image on the clipboard if the page has one.
		/// </summary>
		private void CopyImageClick(object sender, EventArgs e)
		{
			TabPage tp;
			PictureBox pb;
			IDataObject d;

			if (Clipboard.ContainsImage()) {
				Clipboard.Clear();
				copyImageMenuItem.Enabled = false;
			} else {
				// GetDataObject may return null, so an empty DataObject stands in and
				// GetDataPresent is simply false.
				d = Clipboard.GetDataObject() ?? new DataObject();
				if (d.GetDataPresent(DataFormats.FileDrop)) {
					Clipboard.Clear();
					copyImageMenuItem.Enabled = false;
				}
			}

			tp = PageTabs.SelectedTab;
			// The tab titled with GetString26 uses ImageBox directly; other tabs are searched
			// recursively by name, and First throws if no such control exists.
			if (tp.Text == StringTable.GetString26()) {
				pb = ImageBox;
			} else {
				pb = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;
			}

			if (pb.Image == null)
				return;

			Bitmap b = new Bitmap(pb.Image);
			Clipboard.SetImage(b);
			b.Dispose();
		}

		private void CutClick(object sender, EventArgs e)
		{
			CutSelectedText();
			// The tooltip is set only while textAndImageViewButton is disabled.
			if (!textAndImageViewButton.Enabled) {
				confirmButton.ToolTipText = StringTable.GetString14();
			}
		}

		private void RemoveTabClick(object sender, EventArgs e)
		{
			// When paging is confirmed, ConfirmAction may already have rotated the pages, so the
			// tab removed is whichever one is selected after it returns.
			if (!ConfirmAction(ConfirmKind.Normal))
				return;

			RemoveCurrentTab();
			if (!textAndImageViewButton.Enabled) {
				confirmButton.ToolTipText = StringTable.GetString14();
			}
		}

		/// <summary>
		/// Deletes the selected page and keeps its image or path, title and note in the drag fields
		/// and its image on assignImageButton's background. With one tab, the page is only emptied;
		/// on tab 0, the last page's content moves into tab 0; otherwise each later page moves one
		/// tab forward. In both multi-tab cases the last tab is then removed. t is the one-based
		/// position selected at the end.
		/// </summary>
		private void RemoveCurrentTab()
		{
			int n;
			int a;
			TabPage tp;
			PictureBox pb1;
			PictureBox pb2;
			TextBox tb1;
			TextBox tb2;
			Label la1;
			Label la2;
			int t = 0;
			Button ab;

			isBusy = true;
			// insertIndex and insertCount record the position and tab count from before the
			// removal.
			a = PageTabs.SelectedIndex;
			insertIndex = a;
			insertCount = PageTabs.TabPages.Count;

			//タブが1個しかない場合
			if (PageTabs.TabPages.Count == 1) {
				t = 1;
				// An empty single page has nothing to remove, so isBusy is reset before returning.
				if (ImageBox.Image == null) {
					isBusy = false;
					return; //何もしない
				}

				//Undo用に情報をバックアップ
				if (ImageBox.Tag == StringTable.GetString0()) {
					dragImage = ImageBox.Image;
					dragPath = StringTable.GetString0();
				} else {
					dragImage = null;
					dragPath = ImageBox.Tag.ToString();
				}
				dragPageName = NoteTextBox.Text;
				dragPageTitle = TitleLabel.Text;

				//タイトル欄とテキストボックスをクリアーし、イメージをボタンの背景に移す
				NoteTextBox.Text = StringTable.GetString0();
				TitleLabel.Text = StringTable.GetString0();
				assignImageButton.BackgroundImage = ImageBox.Image;
				ImageBox.Image = null;
				ImageBox.Tag = StringTable.GetString0();
				//ここでrefreshしないと画像が一時的に横に広がる
				ImageBox.Refresh();
			} else {
				//最初のタブの場合
				if (a == 0) {
					// Pages A, B, C with A selected become C, B: the last page fills tab 0 instead
					// of every page shifting forward.
					t = 1;

					//とりあえずundo用に情報をバックアップ
					if (ImageBox.Tag == StringTable.GetString0()) {
						dragImage = ImageBox.Image;
						dragPath = StringTable.GetString0();
					} else {
						dragImage = null;
						dragPath = ImageBox.Tag.ToString();
					}
					dragPageName = NoteTextBox.Text;
					dragPageTitle = TitleLabel.Text;
					assignImageButton.BackgroundImage = ImageBox.Image;

					//最後のタブの内容を取得
					PageTabs.SelectedIndex = PageTabs.TabPages.Count - 1;
					tp = PageTabs.SelectedTab;
					tb1 = tp.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
					la2 = tp.Controls.Find(StringTable.GetString28(), true).First() as Label;
					pb2 = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;

					//再構築
					PageTabs.SelectedIndex = 0;
					ImageBox.Image = null;
					// Only an in-memory image is copied; a file-backed page takes just its Tag and
					// is loaded below. Zoom is used when the image is wider or taller than
					// ImageBox, otherwise CenterImage, and this rule is repeated wherever an image
					// is placed.
					if (pb2.Tag == StringTable.GetString0()) {
						if (pb2.Image.Width > ImageBox.Width | pb2.Image.Height > ImageBox.Height) {
							ImageBox.SizeMode = PictureBoxSizeMode.Zoom;
						} else {
							ImageBox.SizeMode = PictureBoxSizeMode.CenterImage;
						}
						ImageBox.Image = pb2.Image;
					}
					ImageBox.Tag = pb2.Tag;
					TitleLabel.Text = la2.Text;
					NoteTextBox.Text = tb1.Text;
					PageTabs.Refresh();
				} else {
					//_selectedIndexがタブコントロールの最後の物の場合
					if (a == PageTabs.TabPages.Count - 1 ) {
						t = a;
					} else {
						t = a + 1;
					}

					//Undo用に情報をバックアップ
					tp = PageTabs.SelectedTab;
					pb1 = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;
					if (pb1.Tag == StringTable.GetString0()) {
						dragImage = pb1.Image;
						dragPath = StringTable.GetString0();
					} else {
						dragImage = null;
						dragPath = pb1.Tag.ToString();
					}
					tb1 = tp.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
					la1 = tp.Controls.Find(StringTable.GetString28(), true).First() as Label;
					dragPageName = tb1.Text;
					dragPageTitle = la1.Text;

					assignImageButton.BackgroundImage = pb1.Image;

					//選択されているタブから後ろのタブに登録されている情報を一つ前のタブに移動
					if (a < PageTabs.TabPages.Count -1) {
						// For four tabs with a = 1, this copies tab 2 into 1 and tab 3 into 2,
						// leaving tab 3 as a duplicate that is removed below.
						for (n = a; n <= PageTabs.TabPages.Count - 2; n++) {
							PageTabs.SelectedIndex = n + 1; //一つ後のタブ
							tp = PageTabs.SelectedTab;
							la2 = tp.Controls.Find(StringTable.GetString28(), true).First() as Label;
							tb2 = tp.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
							pb2 = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;

							PageTabs.SelectedIndex = n;//現在のタブ
							tp = PageTabs.SelectedTab;
							pb1 = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;
							// The old image is cleared first so it does not remain when the
							// following page is file-backed and has no loaded image.
							if (pb1.Image != null) {
								pb1.Image = null;
							}

							if (pb2.Image != null) {
								if (pb2.Image.Width > ImageBox.Width | pb2.Image.Height > ImageBox.Height) {
									pb1.SizeMode = PictureBoxSizeMode.Zoom;
								} else {
									pb1.SizeMode = PictureBoxSizeMode.CenterImage;
								}
								pb1.Image = pb2.Image;
							}
							pb1.Tag = pb2.Tag;
							la1 = tp.Controls.Find(StringTable.GetString28(), true).First() as Label;
							la1.Text = la2.Text;
							tb1 = tp.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
							tb1.Text = tb2.Text;
						}
					}
				}

				//最後のタブを削除
				PageTabs.SelectedIndex = PageTabs.TabPages.Count - 1;
				tp = PageTabs.SelectedTab;
				tp.Controls.Remove(ImageBox);
				tp.Controls.Remove(TitleLabel);
				tp.Controls.Remove(NoteTextBox);
				tp.Controls.Remove(ExtensionLabel);
				tp.Controls.Remove(DownloadButton);
				tp.Controls.Remove(PasteImageButton);
				tp.Controls.Remove(PagePanel);
				PageTabs.TabPages.Remove(tp);

				// The picture box of the tab about to be shown needs loading only when it is
				// file-backed and still has no image.
				PictureBox npb = null;
				if (t == 1) {
					if (ImageBox.Tag == StringTable.GetString0()) {
						npb = null;
					} else if (ImageBox.Image != null) {
						npb = null;
					} else {
						npb = ImageBox;
					}
				} else {
					PageTabs.SelectedIndex = t - 1;
					tp = PageTabs.SelectedTab;
					PictureBox npbTab = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;
					if (npbTab.Tag == StringTable.GetString0()) {
						npb = null;
					} else if (npbTab.Image != null) {
						npb = null;
					} else {
						npb = npbTab;
					}
				}

				//画像がファイルパスで保持されている場合はファイルから読み込む
				if (npb != null) {
					// The file is opened read-only and closed in finally. Any failure leaves the
					// page shown without an image.
					FileStream f = null;
					try {
						f = new FileStream(npb.Tag.ToString(), FileMode.Open, FileAccess.Read);
						LoadedBitmap = (Bitmap)Image.FromStream(f);

						if (LoadedBitmap.Width > ImageBox.Width | LoadedBitmap.Height > ImageBox.Height) {
							npb.SizeMode = PictureBoxSizeMode.Zoom;
						} else {
							npb.SizeMode = PictureBoxSizeMode.CenterImage;
						}
						npb.Image = LoadedBitmap;
						npb.Refresh();
					} catch (Exception) {
						//読めない画像ファイルのページは画像なしで表示する
					} finally {
						if (f != null) {
							f.Close();
						}
					}
				}
			}

			// In the single-tab case t is 1, so this selects tab 0.
			PageTabs.SelectedIndex = t - 1;

			if (!imageViewButton.Enabled)
				confirmButton.Enabled = true;

			assignImageButton.Enabled = true;

			//中身がなくなるのでボタンを押せなくする
			if (PageTabs.TabPages.Count == 1 & ImageBox.Image == null) {
				firstPageButton.Enabled = false;
				lastPageButton.Enabled = false;
				addButton.Visible = true;
				removePageButton.Visible = false;
				applyMenuItem.Enabled = false;
				ab = DownloadButton;
			} else {
				firstPageButton.Enabled = true;
				lastPageButton.Enabled = true;
				removePageButton.Visible = true;
				addButton.Visible = false;
				applyMenuItem.Enabled = true;
				tp = PageTabs.SelectedTab;
				ab = tp.Controls.Find(StringTable.GetString29(), true).First() as Button;
			}

			ab.Focus();
			isBusy = false;
		}

		/// <summary>
		/// The cut text goes to the clipboard, and the text before the cut is kept in undoText.
		/// savedCaret is set to the end of the former selection.
		/// </summary>
		private void CutSelectedText()
		{
			// With no selection, nothing happens, and undoText keeps its previous value.
			if (TextBox1.SelectionLength == 0)
				return;

			undoText = TextBox1.Text;

			savedCaret = TextBox1.SelectionStart + TextBox1.SelectionLength;

			if (Clipboard.ContainsText()) {
				Clipboard.Clear();
			}
			Clipboard.SetText(TextBox1.SelectedText);

			// deleteKeyButton shows a short preview of the cut text and is enabled.
			deleteKeyButton.BackColor = Color.White;
			deleteKeyButton.Text = BuildPreviewText(TextBox1.SelectedText);
			deleteKeyButton.Enabled = true;
			// Assigning to SelectedText replaces only the selection, so the rest of the text stays
			// where it was.
			TextBox1.SelectedText = StringTable.GetString0();

			// Which buttons are shown depends on which view button is disabled, that is, which
			// view is active.
			if (!textViewButton.Enabled) {
				addButton.Visible = true;
				confirmButton.Enabled = true;
			} else if (!textAndImageViewButton.Enabled) {
				if (PageTabs.TabPages.Count == 1 & ImageBox.Image == null) {
					addButton.Visible = true;
				} else {
					removePageButton.Visible = true;
				}
				confirmButton.ToolTipText = StringTable.GetString14();

			}

			cutTextButton.Visible = false;
			//コンテキストメニューの切り取りとコピーを押せなくする
			cutMenuItem.Enabled = false;
			copyMenuItem.Enabled = false;
		}

		/// <summary>
		/// Widths are measured with the encoding named by GetString30: a character that encodes to
		/// one byte counts 1, and any other counts 2. Lines are joined with Environment.NewLine.
		/// </summary>
		private string BuildPreviewText(string s)
		{
			//各行の先頭10バイト分を切り出し、最大5行まで連結する
			string result;
			int i;
			short l;
			string[] r = new string[5];
			int c;
			string l2;
			int o;
			string buf;
			int aa;
			Encoding e = Encoding.GetEncoding(StringTable.GetString30());
			String ff = new String(' ', 6);

			// Each occurrence of the GetString31 string is widened to six spaces before measuring.
			result = s.Replace(StringTable.GetString31(), ff);

			//改行コードを統一する
			result = result.Replace(StringTable.GetString32(), StringTable.GetString33());
			result = result.Replace(StringTable.GetString34(), StringTable.GetString33());

			string[] lines;
			lines = result.Split('\n');
			short line = -1;

			// i > 4 stops after five lines. line counts the lines taken, so only r[0..line] is
			// joined.
			for (i = 0; i <= (lines.Count() - 1); i++) {
				if (i > 4)
					break;

				line += 1;
				l = 0;
				buf = StringTable.GetString0();
				// Characters are appended while the running width l stays at or below 10; the loop
				// stops at the line's end or at exactly 10. Nine single-width characters followed
				// by a double-width one give l = 11, so only the nine are kept. An empty line
				// leaves r[i] null, which joins as empty text.
				for (c = 0, o = lines[i].Length; c <= o - 1; c++) {
					l2 = lines[i].Substring(c, 1);
					if (e.GetByteCount(l2) == 1) {
						aa = 1;
					} else {
						aa = 2;
					}

					l += (short)aa;
					if (l <= 10) {
						buf += l2;
						if (c == o - 1 | l == 10) {
							r[i] = buf;
							break;
						}
					} else {
						r[i] = buf;
						break;
					}
				}
			}

			result = StringTable.GetString0();

			for (i = 0; i <= line; i++) {
				if (i == 0) {
					result = r[0];
				} else {
					result = result + Environment.NewLine + r[i];
				}
			}
			return result;
		}

		/// <summary>
		/// Accepts plain text, or a file drop only when every file has the GetString35 extension
		/// after lowercasing. One mismatch returns and leaves Effect unchanged. While dropDisabled
		/// is set, nothing is accepted.
		/// </summary>
		private void DragEnterText(object sender, DragEventArgs e)
		{
			//クリーンナップ中は何もしない
			if (dropDisabled)
				return;

			Focus();

			if (e.Data.GetDataPresent(DataFormats.Text)) {
				e.Effect = DragDropEffects.Copy;
				return;
			} else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
				string ext;

				//1個でも違うものがあったら処理をしないようにする
				foreach (string fn in filenames) {
					ext = Path.GetExtension(fn).ToLower();
					if (ext != StringTable.GetString35()) { //テキストファイル以外の場合は拒否
						return;
					}
				}

				e.Effect = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// Builds one string from the dropped text or from each dropped file with the GetString35
		/// extension, joining non-empty file contents with a line break in drop order.
		/// UpdatePreview then saves the undo state, and the text is sanitized before it is
		/// inserted.
		/// </summary>
		private void HandleTextDrop(object sender, DragEventArgs e)
		{
			string buf = StringTable.GetString0();
			string s2 = StringTable.GetString0();

			if (e.Data.GetDataPresent(DataFormats.Text)) {
				//テキストエディター等から直接ドロップされたテキスト情報をbuf(テキスト格納用変数)に格納
				buf = (string)e.Data.GetData(DataFormats.UnicodeText);

			} else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
				string ext;

				for (int i = 0; i <= filenames.Length - 1; i++) {
					ext = Path.GetExtension(filenames[i]).ToLower();
					if (ext == StringTable.GetString35()) { //テキストファイル
						Encoding dEnc;
						byte[] bytes = File.ReadAllBytes(filenames[i]);
						// When a BOM is found, its preamble length is skipped: a three-byte
						// preamble means decoding starts at byte 3. Without a BOM,
						// EncodingDetector.Detect picks the encoding from the bytes.
						dEnc = EncodingDetector.DetectBom(bytes); //BOMからエンコードを判定

						if (dEnc != null) {
							//BOMチェック
							int sBom;
							sBom = dEnc.GetPreamble().Length; //Bomチェック
							s2 = dEnc.GetString(bytes, sBom, bytes.Length - sBom);
						} else {
							//エンコードの判別
							Encoding encType;
							encType = EncodingDetector.Detect(bytes);
							s2 = encType.GetString(bytes);
						}

						if (s2 != StringTable.GetString0()) {
							//既にbufに格納されている場合は改行を挟んで連結する
							if (buf == StringTable.GetString0()) {
								buf = s2;
							} else {
								buf = buf + Environment.NewLine + s2;
							}
						}
					}
				}
			} else {
				return;
			}

			if (buf != StringTable.GetString0()) {
				UpdatePreview();
				//拡張文字列の置き換え
				string txt = SanitizeText(buf);
				InsertText(txt);
			}

		}

		/// <summary>
		/// Saves the current text as undoText before an insertion and shows a preview of the
		/// selection, or of the whole text if nothing is selected. Empty text returns at once and
		/// leaves undoText as it was.
		/// </summary>
		private void UpdatePreview()
		{
			if (TextBox1.TextLength == 0)
				return;

			undoText = TextBox1.Text;

			if (TextBox1.SelectionLength != 0) {
				deleteKeyButton.Text = BuildPreviewText(TextBox1.SelectedText);
				cutMenuItem.Enabled = false;
				copyMenuItem.Enabled = false;
			} else {
				deleteKeyButton.Text = BuildPreviewText(TextBox1.Text);
			}

			if (!textViewButton.Enabled) {
				confirmButton.Enabled = true;
			}

			deleteKeyButton.Visible = true;
			deleteKeyButton.Enabled = true;
		}

		/// <summary>
		/// Encodes and then decodes with the GetString30 encoding, so any character that encoding
		/// cannot represent comes back as the GetString36 replacement.
		/// </summary>
		private string SanitizeText(string s)
		{
			//エンコードできない文字は置き換え用の文字列に置き換える

			Encoding pEnc; //テキスト変換用
			EncoderReplacementFallback er = new EncoderReplacementFallback(StringTable.GetString36());
			pEnc = Encoding.GetEncoding(StringTable.GetString30(), er, DecoderFallback.ReplacementFallback);

			byte[] bytes = pEnc.GetBytes(s);
			return pEnc.GetString(bytes);
		}

		/// <summary>
		/// Inserts at the caret. Empty text is replaced outright, a caret at 0 puts txt on a line
		/// before the old text, and a selection is replaced. A caret within the last two characters
		/// first drops one trailing line break and then appends txt on a new line. For example,
		/// with length 10 ending in the two-character GetString32 sequence and the caret at 10, s
		/// shrinks to 8, 10 is not below 8, and the caret ends at 8 + l + NewLine.Length.
		/// </summary>
		private void InsertText(string txt)
		{
			int l = txt.Length;
			string s = TextBox1.Text;
			int sln = s.Length;
			int i = TextBox1.SelectionStart;
			int j = TextBox1.SelectionLength;

			if (sln == 0) {
				TextBox1.Text = txt;
				TextBox1.SelectionStart = l;
			} else if (j == 0) {
				if (i == 0) {
					TextBox1.Text = txt + Environment.NewLine + s;
					TextBox1.SelectionStart = l;
				} else {
					//一番最後の改行コード(CR+LF)を取る
					if (i == sln - 2 | i == sln - 1 | i == sln) {
						if (s.EndsWith(StringTable.GetString32())) {
							s = s.Remove(sln - 2);
							sln = s.Length;
						} else if (s.EndsWith(StringTable.GetString34()) | s.EndsWith(StringTable.GetString33())) {
							s = s.Remove(sln - 1);
							sln = s.Length;
						}
					}
					// sln is the trimmed length here, so a caret that pointed past the removed
					// break appends instead of inserting.
					if (i < sln) {
						TextBox1.Text = s.Substring(0, i) + txt + s.Substring(i);
						TextBox1.SelectionStart = i + l;
					} else {
						TextBox1.Text = s + Environment.NewLine + txt;
						TextBox1.SelectionStart = sln + l + Environment.NewLine.Length;
					}
				}
			} else {
				TextBox1.SelectedText = txt;
				TextBox1.SelectionStart = i + l;
			}

			TextBox1.Focus();
			TextBox1.ScrollToCaret();
		}

		/// <summary>
		/// Accepts a file drop only when every extension is in the list of eight. Enhanced metafile
		/// data without text is accepted and RTF is refused. Text is accepted only with
		/// allowTextFileDrop and when it ends in one of seven image extensions.
		/// </summary>
		private void DragEnterData(object sender, DragEventArgs e)
		{
			//クリーンナップ中は何もしない
			if (dropDisabled)
				return;

			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
				string ext;

				//1個でも違うものがあったら処理をしないようにする - .psd等ゴミが入ってくると困る
				foreach (string fn in filenames) {
					ext = Path.GetExtension(fn).ToLower();
					if (!(ext == StringTable.GetString3() | ext == StringTable.GetString4() | ext == StringTable.GetString37() | ext == StringTable.GetString5() | ext == StringTable.GetString6() | ext == StringTable.GetString7() | ext == StringTable.GetString8() | ext == StringTable.GetString38())) {
						e.Effect = DragDropEffects.None;
						return;
					}
				}
				e.Effect = DragDropEffects.Copy;

			} else if (e.Data.GetDataPresent(DataFormats.EnhancedMetafile) & !e.Data.GetDataPresent(DataFormats.Text)) { //EnhancedMetafile
				e.Effect = DragDropEffects.Copy;
			} else if (e.Data.GetDataPresent(DataFormats.Rtf)) {
				//リッチテキスト形式は受け取らない
				e.Effect = DragDropEffects.None;
			} else if (e.Data.GetDataPresent(DataFormats.Text) & allowTextFileDrop) {
				//画像ファイル名で終わる文字列の場合だけ受け付ける
				string ss = (string)e.Data.GetData(DataFormats.UnicodeText);
				int l = ss.Length;
				int i = ss.LastIndexOf('.');
				int j = l - i;
				//画像のドロップだと画像の名前が文字列として入っているのでその場合を識別するため
				if (l < 5 | j > 5 | j < 4) {
					e.Effect = DragDropEffects.None;
					return;
				}

				string extension = Path.GetExtension(ss);
				extension = extension.ToLower();
				if (extension == StringTable.GetString4() | extension == StringTable.GetString37() | extension == StringTable.GetString5() | extension == StringTable.GetString7() | extension == StringTable.GetString3() | extension == StringTable.GetString8() | extension == StringTable.GetString39()) {
					e.Effect = DragDropEffects.Copy;
				} else {
					e.Effect = DragDropEffects.None;
				}
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Each drop first asks ConfirmAction, which may rotate the pages. File drops go to
		/// AddPageList or LoadFilePages depending on IsExternalPath of the first file. Image and
		/// text drops build one page, named by the incremented TabSequence, and insert it.
		/// </summary>
		private void DropData(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				string[] ff = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (ff.Length != 0) {
					if (!ConfirmAction(ConfirmKind.Compact)) //最初のページか最後のページで実行し、他のタブで実行するとページの移動が起こる
						return;

					if (IsExternalPath(ff[0])) {
						AddPageList(ff, StringTable.GetString0());
					} else {
						LoadFilePages(ff, StringTable.GetString0());
					}
				}
			} else if (e.Data.GetDataPresent(DataFormats.EnhancedMetafile) & !e.Data.GetDataPresent(DataFormats.Text)) {
				//EnhancedMetafile  
				Image fn;
				fn = (Image)e.Data.GetData(DataFormats.Bitmap);

				if (fn != null) {
					if (!ConfirmAction(ConfirmKind.Compact)) //最初のページか最後のページで実行し、他のタブで実行するとページの移動が起こる
						return;
					isBusy = true;
					TabSequence += 1;
					string fn2 = TabSequence.ToString(StringTable.GetString19());
					int p;
					// p is 1 when the only page is empty, so that page is filled. Otherwise it is
					// one past the current tab count.
					if (PageTabs.TabPages.Count == 1 & ImageBox.Image == null) {
						p = 1; //存在するイメージがない
					} else {
						p = PageTabs.TabPages.Count + 1;
					}

					InsertPage(0, p, fn2, fn2, fn, StringTable.GetString0());
					isBusy = false;
				}
			} else if (e.Data.GetDataPresent(DataFormats.Text)) {
				string u = e.Data.GetData(DataFormats.Text).ToString();

				if (u != StringTable.GetString0()) {
					// The dropped text is passed to DownloadImage; a null result adds no page.
					Image pn = DownloadImage(u);
					if (pn != null) {
						if (!ConfirmAction(ConfirmKind.Compact)) //最初のページか最後のページで実行し、他のタブで実行するとページの移動が起こる
							return;
						isBusy = true;
						TabSequence += 1;
						string pn2 = TabSequence.ToString(StringTable.GetString19());
						int q;
						if (PageTabs.TabPages.Count == 1 & ImageBox.Image == null) {
							q = 1; //存在するイメージがない
						} else {
							q = PageTabs.TabPages.Count + 1;
						}

						InsertPage(0, q, pn2, pn2, pn, StringTable.GetString0());
						isBusy = false;
					}
				}
			}

			firstPageButton.Enabled = true;
			lastPageButton.Enabled = true;

			if (!textAndImageViewButton.Enabled) {
				if (TextBox1.SelectionLength > 0) {
					TextBox1.SelectionLength = 0;
					cutTextButton.Visible = false;
				}
			}

			addButton.Visible = false;
			removePageButton.Visible = true;
			applyMenuItem.Enabled = true;
		}

		/// <summary>
		/// Returns true without asking when memoFolder equals the GetString0 value,
		/// askBeforePageMove is false, or there are fewer than two tabs, and returns false for an
		/// unknown kind. After OK, the last page is moved into tab 0 and every other page shifts
		/// one tab later. For pages A, B, C, D with C selected, the result is D, A, B, C with C
		/// still selected at index 3.
		/// </summary>
		private bool ConfirmAction(ConfirmKind kind) //最初のページか最後のページで実行し、他のタブで実行するとページの移動が起こる
		{
			string s;
			string r = StringTable.GetString0();
			int f;
			int z;
			TabPage tp;
			Bitmap ip = null;

			//確認しない設定かタブページが1ページしかない場合
			if (memoFolder == StringTable.GetString0() | askBeforePageMove == false | PageTabs.TabPages.Count < 2) {
				return true;
			} else if (kind == ConfirmKind.Compact) {
				s = StringTable.GetString40();
			} else if (kind == ConfirmKind.Normal) {
				s = StringTable.GetString41();
			} else if (kind == ConfirmKind.Expanded) {
				s = StringTable.GetString42();
			} else {
				return false;
			}

			r = StringTable.GetString43() + s + StringTable.GetString44();
			DialogResult result = MessageBox.Show(this, r, s, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
			if (result == DialogResult.Cancel)
				return false;

			isBusy = true;
			f = PageTabs.SelectedIndex;
			z = PageTabs.TabPages.Count;

			//最後のタブに移動
			PageTabs.SelectedIndex = z - 1;
			tp = PageTabs.SelectedTab;

			//最後のタブの内容を退避
			PictureBox pbb = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;
			string ps = pbb.Tag.ToString();
			if (ps == StringTable.GetString0()) {
				// The last page's in-memory image is copied before the loop overwrites that tab.
				ip = new Bitmap(pbb.Image);
			} else {
				ip = null;
			}
			Label pl = tp.Controls.Find(StringTable.GetString28(), true).First() as Label;
			string pl2 = pl.Text;
			TextBox tb = tp.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
			string s2 = tb.Text;

			//先頭からz-2番目までを一つ後ろに移動
			int i;
			PictureBox pb1;
			Label la1;
			TextBox tb1;
			PictureBox pb2;
			Label la2;
			TextBox tb2;
			// The loop runs from the back so each tab is read before it is overwritten by the one
			// before it.
			for (i = z - 2; i >= 0; i -= 1) {
				PageTabs.SelectedIndex = i;
				if (i == 0) {
					//最初の時は、ImageBoxにtextboxはNoteTextBox
					pb1 = ImageBox;
					la1 = TitleLabel;
					tb1 = NoteTextBox;
				} else {
					tp = PageTabs.SelectedTab;
					pb1 = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;
					la1 = tp.Controls.Find(StringTable.GetString28(), true).First() as Label;
					tb1 = tp.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
				}

				PageTabs.SelectedIndex = i + 1; //一つ後のタブ
				tp = PageTabs.SelectedTab;
				pb2 = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;
				la2 = tp.Controls.Find(StringTable.GetString28(), true).First() as Label;
				tb2 = tp.Controls.Find(StringTable.GetString27(), true).First() as TextBox;
				// A file-backed page moves only its path, and its image is cleared until its tab
				// is shown.
				if (pb1.Tag == StringTable.GetString0()) {
					//タグが空の場合はイメージをそのまま移す
					if (pb1.Image.Width > ImageBox.Width | pb1.Image.Height > ImageBox.Height) {
						pb2.SizeMode = PictureBoxSizeMode.Zoom;
					} else {
						pb2.SizeMode = PictureBoxSizeMode.CenterImage;
					}
					pb2.Image = pb1.Image;
					pb2.Tag = StringTable.GetString0();
				} else {
					pb2.Image = null;
					pb2.Tag = pb1.Tag;
				}
				la2.Text = la1.Text;
				tb2.Text = tb1.Text;
			}

			//先頭のタブに退避した内容を入れる
			PageTabs.SelectedIndex = 0;
			if (ip != null) {
				if (ip.Width > ImageBox.Width | ip.Height > ImageBox.Height) {
					ImageBox.SizeMode = PictureBoxSizeMode.Zoom;
				} else {
					ImageBox.SizeMode = PictureBoxSizeMode.CenterImage;
				}
				ImageBox.Image = ip;
			} else {
				ImageBox.Image = null;
			}
			ImageBox.Tag = ps;
			//ここでrefreshしないと画像が一時的に横に広がる
			ImageBox.Refresh();
			TitleLabel.Text = pl2;
			NoteTextBox.Text = s2;
			// SavedImage and savedPath keep the page that was moved to the front.
			SavedImage = ip;
			savedPath = ps;

			//最後のタブにいた場合は先頭のタブに移動
			if (f == z - 1) {
				PageTabs.SelectedIndex = 0;

				//内容が一つ後ろにずれたので一つ後のタブに移動
			} else {
				PageTabs.SelectedIndex = f + 1;
			}

			//移動先のタブの画像をファイルから読み込む
			PictureBox npb = null;
			if (PageTabs.SelectedIndex == 0) {
				npb = ImageBox;
			} else {
				tp = PageTabs.SelectedTab;
				npb = tp.Controls.Find(StringTable.GetString15(), true).First() as PictureBox;
			}

			// The now-selected page is read from its file when it is file-backed; an unreadable
			// file leaves it without an image.
			if (npb.Tag != StringTable.GetString0()) {
				FileStream f_ = null;
				try {
					//イメージファイルパス先の画像ファイルをFileStreamで開き、Image.FromStreamで読み込む
					string ntag = npb.Tag.ToString();
					f_ = new FileStream(ntag, FileMode.Open, FileAccess.Read);
					LoadedBitmap = (Bitmap)Image.FromStream(f_);

					if (LoadedBitmap.Width > ImageBox.Width | LoadedBitmap.Height > ImageBox.Height) {
						npb.SizeMode = PictureBoxSizeMode.Zoom;
					} else {
						npb.SizeMode = PictureBoxSizeMode.CenterImage;
					}
					npb.Image = LoadedBitmap;
					npb.Refresh();
				} catch (Exception) {
					//読めない画像ファイルのページは画像なしで表示する
				} finally {
					if (f_ != null) {
						f_.Close();
					}
				}
			}

			// Confirmation is asked only once; after this, later calls return true without asking.
			askBeforePageMove = false;
			isBusy = false;
			return true;
		}
	}
}
