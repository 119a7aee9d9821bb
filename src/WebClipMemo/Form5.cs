/*
 * Builds a fixed help page made entirely of Label controls. Some show text; others show an Image
 * loaded from the form's resource file through ComponentResourceManager. Resource keys, control
 * names, texts and the font family all come from the string table. Two plain white labels act as
 * background blocks. They are added to Controls last, and WinForms keeps the first-added control
 * at the front of the z-order, so every text and icon label is drawn above them. At design scale
 * the content reaches y 1161 (the lower block at 692 plus its 469 height), while the client area
 * is 1033 high, so AutoScroll supplies a vertical scrollbar. The minimum and maximum widths are
 * both 452, so only the height can be resized, between 47 and 1080.
 */
namespace WebClipMemo
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Form5 クラス
    /// WebClipMemo の説明表示ダイアログクラスです
    /// </summary>
    public class Form5 : Form
    {
        /// <summary>
        /// フッターラベル。
        /// </summary>
        internal System.Windows.Forms.Label FooterLabel;

        /// <summary>
        /// ツールバー説明ラベル。
        /// </summary>
        internal System.Windows.Forms.Label ToolbarHintLabel;

        /// <summary>
        /// 保存場所ラベル。
        /// </summary>
        internal System.Windows.Forms.Label SavePlaceLabel;

        /// <summary>
        /// クリップアイコン。
        /// </summary>
        internal System.Windows.Forms.Label ClipIcon;

        /// <summary>
        /// ショートカットラベル。
        /// </summary>
        internal System.Windows.Forms.Label ShortcutLabel;

        /// <summary>
        /// ビューア説明ラベル。
        /// </summary>
        internal System.Windows.Forms.Label ViewerHintLabel;

        /// <summary>
        /// プレビュー画像。
        /// </summary>
        internal System.Windows.Forms.Label PreviewPicture;

        /// <summary>
        /// プレビュー見出しラベル。
        /// </summary>
        internal System.Windows.Forms.Label PreviewCaptionLabel;

        /// <summary>
        /// 先頭アイコン。
        /// </summary>
        internal System.Windows.Forms.Label FirstIcon;

        /// <summary>
        /// 内容パネル。
        /// </summary>
        internal System.Windows.Forms.Label ContentPanel;

        /// <summary>
        /// ヘッダーパネル。
        /// </summary>
        internal System.Windows.Forms.Label HeaderPanel;

        /// <summary>
        /// インストール補足ラベル。
        /// </summary>
        private System.Windows.Forms.Label InstallNoteLabel;

        /// <summary>
        /// インストールアイコン (3)。
        /// </summary>
        private System.Windows.Forms.Label InstallIcon3;

        /// <summary>
        /// インストールアイコン (1)。
        /// </summary>
        private System.Windows.Forms.Label InstallIcon1;

        /// <summary>
        /// インストールアイコン (2)。
        /// </summary>
        private System.Windows.Forms.Label InstallIcon2;

        /// <summary>
        /// インストールラベル。
        /// </summary>
        private System.Windows.Forms.Label InstallLabel;

        /// <summary>
        /// 新規メモ説明ラベル。
        /// </summary>
        private System.Windows.Forms.Label NewMemoLabel;

        /// <summary>
        /// バナー画像。
        /// </summary>
        internal System.Windows.Forms.Label BannerPicture;

        /// <summary>
        /// ロゴ画像。
        /// </summary>
        private System.Windows.Forms.Label LogoPicture;

        /// <summary>
        /// 説明ラベル。
        /// </summary>
        private System.Windows.Forms.Label DescriptionLabel;

        /// <summary>
        /// タイトルラベル。
        /// </summary>
        private System.Windows.Forms.Label TitleLabel;

        /// <summary>
        /// サブタイトルラベル。
        /// </summary>
        internal System.Windows.Forms.Label SubtitleLabel;

        /// <summary>
        /// 見出しラベル (1)。
        /// </summary>
        private System.Windows.Forms.Label SectionOneLabel;

        /// <summary>
        /// 見出しラベル (2)。
        /// </summary>
        private System.Windows.Forms.Label SectionTwoLabel;

        /// <summary>
        /// 手順ラベル (1)。
        /// </summary>
        internal System.Windows.Forms.Label StepOneLabel;

        /// <summary>
        /// 手順ラベル (2)。
        /// </summary>
        internal System.Windows.Forms.Label StepTwoLabel;

        /// <summary>
        /// フッター説明ラベル。
        /// </summary>
        internal System.Windows.Forms.Label FooterHintLabel;

        /// <summary>
        /// パスラベル。
        /// </summary>
        internal System.Windows.Forms.Label PathLabel;

        /// <summary>
        /// ファイル形式ラベル。
        /// </summary>
        private System.Windows.Forms.Label FileFormatLabel;

        /// <summary>
        /// フレームワークアイコン。
        /// </summary>
        private System.Windows.Forms.Label FrameworkIcon;

        /// <summary>
        /// パスアイコン。
        /// </summary>
        internal System.Windows.Forms.Label PathIcon;

        /// <summary>
        /// 機能説明ラベル。
        /// </summary>
        private System.Windows.Forms.Label FeatureLabel;

        /// <summary>
        /// サポートラベル。
        /// </summary>
        private System.Windows.Forms.Label SupportLabel;

        /// <summary>
        /// ファイルアイコン。
        /// </summary>
        private System.Windows.Forms.Label FileIcon;

        /// <summary>
        /// 破棄使用可能なリソースを何らかの形で使用しています。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Form5 クラスのコンストラクタです
        /// </summary>
        public Form5()
        {
            // Every label field stays null until InitializeComponent creates it, so this call must
            // come before the form is shown or its internal labels are read.
            this.InitializeComponent(); // フォーム初期化
        }

        #region プライベートメソッド 
        
        /// <summary>
        /// コードでフォームの定義を初期化しています
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form5)); // リソースマネージャ設定
            this.FooterLabel = new System.Windows.Forms.Label();
            this.ToolbarHintLabel = new System.Windows.Forms.Label();
            this.SavePlaceLabel = new System.Windows.Forms.Label();
            this.ClipIcon = new System.Windows.Forms.Label();
            this.ShortcutLabel = new System.Windows.Forms.Label();
            this.ViewerHintLabel = new System.Windows.Forms.Label();
            this.PreviewPicture = new System.Windows.Forms.Label();
            this.PreviewCaptionLabel = new System.Windows.Forms.Label();
            this.FirstIcon = new System.Windows.Forms.Label();
            this.ContentPanel = new System.Windows.Forms.Label();
            this.HeaderPanel = new System.Windows.Forms.Label();
            this.InstallNoteLabel = new System.Windows.Forms.Label();
            this.InstallIcon3 = new System.Windows.Forms.Label();
            this.InstallIcon1 = new System.Windows.Forms.Label();
            this.InstallIcon2 = new System.Windows.Forms.Label();
            this.InstallLabel = new System.Windows.Forms.Label();
            this.NewMemoLabel = new System.Windows.Forms.Label();
            this.BannerPicture = new System.Windows.Forms.Label();
            this.LogoPicture = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.SubtitleLabel = new System.Windows.Forms.Label();
            this.SectionOneLabel = new System.Windows.Forms.Label();
            this.SectionTwoLabel = new System.Windows.Forms.Label();
            this.StepOneLabel = new System.Windows.Forms.Label();
            this.StepTwoLabel = new System.Windows.Forms.Label();
            this.FooterHintLabel = new System.Windows.Forms.Label();
            this.PathLabel = new System.Windows.Forms.Label();
            this.FileFormatLabel = new System.Windows.Forms.Label();
            this.FrameworkIcon = new System.Windows.Forms.Label();
            this.PathIcon = new System.Windows.Forms.Label();
            this.FeatureLabel = new System.Windows.Forms.Label();
            this.SupportLabel = new System.Windows.Forms.Label();
            this.FileIcon = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // FooterLabel
            // 
            this.FooterLabel.AutoSize = true;
            this.FooterLabel.BackColor = System.Drawing.Color.White;
            this.FooterLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FooterLabel.Location = new System.Drawing.Point(29, 1001);
            this.FooterLabel.Name = Resources.StringTable.GetString282();
            this.FooterLabel.Size = new System.Drawing.Size(323, 15);
            this.FooterLabel.TabIndex = 29;
            this.FooterLabel.Text = Resources.StringTable.GetString417();
            // 
            // ToolbarHintLabel
            // 
            this.ToolbarHintLabel.AutoSize = true;
            this.ToolbarHintLabel.BackColor = System.Drawing.Color.White;
            this.ToolbarHintLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ToolbarHintLabel.Location = new System.Drawing.Point(109, 845);
            this.ToolbarHintLabel.Name = Resources.StringTable.GetString289();
            this.ToolbarHintLabel.Size = new System.Drawing.Size(302, 45);
            this.ToolbarHintLabel.TabIndex = 28;
            this.ToolbarHintLabel.Text = Resources.StringTable.GetString418();
            // 
            // SavePlaceLabel
            // 
            this.SavePlaceLabel.AutoSize = true;
            this.SavePlaceLabel.BackColor = System.Drawing.Color.White;
            this.SavePlaceLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SavePlaceLabel.Location = new System.Drawing.Point(9, 751);
            this.SavePlaceLabel.Name = Resources.StringTable.GetString267();
            this.SavePlaceLabel.Size = new System.Drawing.Size(135, 30);
            this.SavePlaceLabel.TabIndex = 27;
            this.SavePlaceLabel.Text = Resources.StringTable.GetString419();
            // 
            // ClipIcon
            // 
            this.ClipIcon.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString296())));
            this.ClipIcon.Location = new System.Drawing.Point(12, 705);
            this.ClipIcon.Name = Resources.StringTable.GetString297();
            this.ClipIcon.Size = new System.Drawing.Size(32, 32);
            this.ClipIcon.TabIndex = 26;
            // 
            // ShortcutLabel
            // 
            this.ShortcutLabel.AutoSize = true;
            this.ShortcutLabel.BackColor = System.Drawing.Color.White;
            this.ShortcutLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ShortcutLabel.Location = new System.Drawing.Point(12, 187);
            this.ShortcutLabel.Name = Resources.StringTable.GetString276();
            this.ShortcutLabel.Size = new System.Drawing.Size(382, 45);
            this.ShortcutLabel.TabIndex = 24;
            this.ShortcutLabel.Text = Resources.StringTable.GetString420();
            // 
            // ViewerHintLabel
            // 
            this.ViewerHintLabel.AutoSize = true;
            this.ViewerHintLabel.BackColor = System.Drawing.Color.White;
            this.ViewerHintLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ViewerHintLabel.Location = new System.Drawing.Point(185, 269);
            this.ViewerHintLabel.Name = Resources.StringTable.GetString375();
            this.ViewerHintLabel.Size = new System.Drawing.Size(216, 105);
            this.ViewerHintLabel.TabIndex = 22;
            this.ViewerHintLabel.Text = Resources.StringTable.GetString421();
            // 
            // PreviewPicture
            // 
            this.PreviewPicture.BackColor = System.Drawing.Color.White;
            this.PreviewPicture.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString270())));
            this.PreviewPicture.Location = new System.Drawing.Point(9, 269);
            this.PreviewPicture.Name = Resources.StringTable.GetString271();
            this.PreviewPicture.Size = new System.Drawing.Size(170, 123);
            this.PreviewPicture.TabIndex = 20;
            // 
            // PreviewCaptionLabel
            // 
            this.PreviewCaptionLabel.AutoSize = true;
            this.PreviewCaptionLabel.BackColor = System.Drawing.Color.White;
            this.PreviewCaptionLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PreviewCaptionLabel.Location = new System.Drawing.Point(12, 246);
            this.PreviewCaptionLabel.Name = Resources.StringTable.GetString274();
            this.PreviewCaptionLabel.Size = new System.Drawing.Size(154, 15);
            this.PreviewCaptionLabel.TabIndex = 19;
            this.PreviewCaptionLabel.Text = Resources.StringTable.GetString422();
            // 
            // FirstIcon
            // 
            this.FirstIcon.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString292())));
            this.FirstIcon.Location = new System.Drawing.Point(12, 142);
            this.FirstIcon.Name = Resources.StringTable.GetString293();
            this.FirstIcon.Size = new System.Drawing.Size(32, 32);
            this.FirstIcon.TabIndex = 18;
            // 
            // ContentPanel
            // 
            this.ContentPanel.BackColor = System.Drawing.Color.White;
            this.ContentPanel.Location = new System.Drawing.Point(0, 692);
            this.ContentPanel.Name = Resources.StringTable.GetString273();
            this.ContentPanel.Size = new System.Drawing.Size(411, 469);
            this.ContentPanel.TabIndex = 17;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.HeaderPanel.Location = new System.Drawing.Point(0, -3);
            this.HeaderPanel.Name = Resources.StringTable.GetString373();
            this.HeaderPanel.Size = new System.Drawing.Size(411, 678);
            this.HeaderPanel.TabIndex = 25;
            // 
            // InstallNoteLabel
            // 
            this.InstallNoteLabel.AutoSize = true;
            this.InstallNoteLabel.BackColor = System.Drawing.Color.White;
            this.InstallNoteLabel.Location = new System.Drawing.Point(9, 618);
            this.InstallNoteLabel.Name = Resources.StringTable.GetString394();
            this.InstallNoteLabel.Size = new System.Drawing.Size(392, 45);
            this.InstallNoteLabel.TabIndex = 31;
            this.InstallNoteLabel.Text = Resources.StringTable.GetString423();
            // 
            // InstallIcon3
            // 
            this.InstallIcon3.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString424())));
            this.InstallIcon3.Location = new System.Drawing.Point(347, 583);
            this.InstallIcon3.Name = Resources.StringTable.GetString425();
            this.InstallIcon3.Size = new System.Drawing.Size(36, 36);
            this.InstallIcon3.TabIndex = 32;
            // 
            // InstallIcon1
            // 
            this.InstallIcon1.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString278())));
            this.InstallIcon1.Location = new System.Drawing.Point(256, 583);
            this.InstallIcon1.Name = Resources.StringTable.GetString279();
            this.InstallIcon1.Size = new System.Drawing.Size(37, 35);
            this.InstallIcon1.TabIndex = 33;
            // 
            // InstallIcon2
            // 
            this.InstallIcon2.BackColor = System.Drawing.Color.White;
            this.InstallIcon2.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString426())));
            this.InstallIcon2.Location = new System.Drawing.Point(299, 577);
            this.InstallIcon2.Name = Resources.StringTable.GetString392();
            this.InstallIcon2.Size = new System.Drawing.Size(42, 41);
            this.InstallIcon2.TabIndex = 34;
            // 
            // InstallLabel
            // 
            this.InstallLabel.AutoSize = true;
            this.InstallLabel.BackColor = System.Drawing.Color.White;
            this.InstallLabel.Location = new System.Drawing.Point(9, 583);
            this.InstallLabel.Name = Resources.StringTable.GetString390();
            this.InstallLabel.Size = new System.Drawing.Size(180, 15);
            this.InstallLabel.TabIndex = 35;
            this.InstallLabel.Text = Resources.StringTable.GetString427();
            // 
            // NewMemoLabel
            // 
            this.NewMemoLabel.AutoSize = true;
            this.NewMemoLabel.BackColor = System.Drawing.Color.White;
            this.NewMemoLabel.Location = new System.Drawing.Point(302, 414);
            this.NewMemoLabel.Name = Resources.StringTable.GetString402();
            this.NewMemoLabel.Size = new System.Drawing.Size(98, 135);
            this.NewMemoLabel.TabIndex = 36;
            this.NewMemoLabel.Text = Resources.StringTable.GetString428();
            // 
            // BannerPicture
            // 
            this.BannerPicture.BackColor = System.Drawing.Color.White;
            this.BannerPicture.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString429())));
            this.BannerPicture.Location = new System.Drawing.Point(7, 404);
            this.BannerPicture.Name = Resources.StringTable.GetString430();
            this.BannerPicture.Size = new System.Drawing.Size(289, 164);
            this.BannerPicture.TabIndex = 37;
            // 
            // LogoPicture
            // 
            this.LogoPicture.BackColor = System.Drawing.Color.White;
            this.LogoPicture.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString431())));
            this.LogoPicture.Location = new System.Drawing.Point(12, 58);
            this.LogoPicture.Name = Resources.StringTable.GetString432();
            this.LogoPicture.Size = new System.Drawing.Size(80, 66);
            this.LogoPicture.TabIndex = 38;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.BackColor = System.Drawing.Color.White;
            this.DescriptionLabel.Location = new System.Drawing.Point(104, 63);
            this.DescriptionLabel.Name = Resources.StringTable.GetString433();
            this.DescriptionLabel.Size = new System.Drawing.Size(296, 56);
            this.DescriptionLabel.TabIndex = 39;
            this.DescriptionLabel.Text = Resources.StringTable.GetString434();
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.BackColor = System.Drawing.Color.White;
            this.TitleLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TitleLabel.Location = new System.Drawing.Point(-1, 9);
            this.TitleLabel.Name = Resources.StringTable.GetString435();
            this.TitleLabel.Size = new System.Drawing.Size(109, 20);
            this.TitleLabel.TabIndex = 40;
            this.TitleLabel.Text = Resources.StringTable.GetString436();
            // 
            // SubtitleLabel
            // 
            this.SubtitleLabel.AutoSize = true;
            this.SubtitleLabel.BackColor = System.Drawing.Color.White;
            this.SubtitleLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SubtitleLabel.Location = new System.Drawing.Point(12, 38);
            this.SubtitleLabel.Name = Resources.StringTable.GetString437();
            this.SubtitleLabel.Size = new System.Drawing.Size(229, 15);
            this.SubtitleLabel.TabIndex = 41;
            this.SubtitleLabel.Text = Resources.StringTable.GetString438();
            // 
            // SectionOneLabel
            // 
            this.SectionOneLabel.BackColor = System.Drawing.Color.White;
            this.SectionOneLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SectionOneLabel.Location = new System.Drawing.Point(55, 148);
            this.SectionOneLabel.Name = Resources.StringTable.GetString439();
            this.SectionOneLabel.Size = new System.Drawing.Size(113, 23);
            this.SectionOneLabel.TabIndex = 43;
            this.SectionOneLabel.Text = Resources.StringTable.GetString215();
            // 
            // SectionTwoLabel
            // 
            this.SectionTwoLabel.BackColor = System.Drawing.Color.White;
            this.SectionTwoLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SectionTwoLabel.Location = new System.Drawing.Point(52, 710);
            this.SectionTwoLabel.Name = Resources.StringTable.GetString440();
            this.SectionTwoLabel.Size = new System.Drawing.Size(56, 23);
            this.SectionTwoLabel.TabIndex = 44;
            this.SectionTwoLabel.Text = Resources.StringTable.GetString221();
            // 
            // StepOneLabel
            // 
            this.StepOneLabel.BackColor = System.Drawing.Color.White;
            this.StepOneLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StepOneLabel.Location = new System.Drawing.Point(12, 820);
            this.StepOneLabel.Name = Resources.StringTable.GetString441();
            this.StepOneLabel.Size = new System.Drawing.Size(281, 25);
            this.StepOneLabel.TabIndex = 45;
            this.StepOneLabel.Text = Resources.StringTable.GetString442();
            // 
            // StepTwoLabel
            // 
            this.StepTwoLabel.BackColor = System.Drawing.Color.White;
            this.StepTwoLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StepTwoLabel.Location = new System.Drawing.Point(12, 910);
            this.StepTwoLabel.Name = Resources.StringTable.GetString443();
            this.StepTwoLabel.Size = new System.Drawing.Size(263, 14);
            this.StepTwoLabel.TabIndex = 46;
            this.StepTwoLabel.Text = Resources.StringTable.GetString444();
            // 
            // FooterHintLabel
            // 
            this.FooterHintLabel.BackColor = System.Drawing.Color.White;
            this.FooterHintLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FooterHintLabel.Location = new System.Drawing.Point(12, 977);
            this.FooterHintLabel.Name = Resources.StringTable.GetString445();
            this.FooterHintLabel.Size = new System.Drawing.Size(209, 15);
            this.FooterHintLabel.TabIndex = 47;
            this.FooterHintLabel.Text = Resources.StringTable.GetString446();
            // 
            // PathLabel
            // 
            this.PathLabel.BackColor = System.Drawing.Color.White;
            this.PathLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PathLabel.Location = new System.Drawing.Point(12, 1037);
            this.PathLabel.Name = Resources.StringTable.GetString447();
            this.PathLabel.Size = new System.Drawing.Size(76, 15);
            this.PathLabel.TabIndex = 48;
            this.PathLabel.Text = Resources.StringTable.GetString448();
            // 
            // FileFormatLabel
            // 
            this.FileFormatLabel.AutoSize = true;
            this.FileFormatLabel.BackColor = System.Drawing.Color.White;
            this.FileFormatLabel.Location = new System.Drawing.Point(139, 775);
            this.FileFormatLabel.Name = Resources.StringTable.GetString449();
            this.FileFormatLabel.Size = new System.Drawing.Size(272, 30);
            this.FileFormatLabel.TabIndex = 49;
            this.FileFormatLabel.Text = Resources.StringTable.GetString450();
            // 
            // FrameworkIcon
            // 
            this.FrameworkIcon.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString451())));
            this.FrameworkIcon.Location = new System.Drawing.Point(12, 845);
            this.FrameworkIcon.Name = Resources.StringTable.GetString452();
            this.FrameworkIcon.Size = new System.Drawing.Size(36, 36);
            this.FrameworkIcon.TabIndex = 50;
            // 
            // PathIcon
            // 
            this.PathIcon.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString453())));
            this.PathIcon.Location = new System.Drawing.Point(56, 845);
            this.PathIcon.Name = Resources.StringTable.GetString454();
            this.PathIcon.Size = new System.Drawing.Size(32, 32);
            this.PathIcon.TabIndex = 51;
            // 
            // FeatureLabel
            // 
            this.FeatureLabel.AutoSize = true;
            this.FeatureLabel.BackColor = System.Drawing.Color.White;
            this.FeatureLabel.Location = new System.Drawing.Point(25, 935);
            this.FeatureLabel.Name = Resources.StringTable.GetString455();
            this.FeatureLabel.Size = new System.Drawing.Size(372, 30);
            this.FeatureLabel.TabIndex = 52;
            this.FeatureLabel.Text = Resources.StringTable.GetString456();
            // 
            // SupportLabel
            // 
            this.SupportLabel.AutoSize = true;
            this.SupportLabel.BackColor = System.Drawing.Color.White;
            this.SupportLabel.Location = new System.Drawing.Point(24, 1060);
            this.SupportLabel.Name = Resources.StringTable.GetString457();
            this.SupportLabel.Size = new System.Drawing.Size(355, 75);
            this.SupportLabel.TabIndex = 53;
            this.SupportLabel.Text = Resources.StringTable.GetString458();
            // 
            // FileIcon
            // 
            this.FileIcon.Image = ((System.Drawing.Image)(resources.GetObject(Resources.StringTable.GetString459())));
            this.FileIcon.Location = new System.Drawing.Point(12, 771);
            this.FileIcon.Name = Resources.StringTable.GetString460();
            this.FileIcon.Size = new System.Drawing.Size(113, 39);
            this.FileIcon.TabIndex = 54;
            // 
            // Form5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(434, 1033);
            this.Controls.Add(this.FileIcon);
            this.Controls.Add(this.SupportLabel);
            this.Controls.Add(this.FeatureLabel);
            this.Controls.Add(this.PathIcon);
            this.Controls.Add(this.FrameworkIcon);
            this.Controls.Add(this.FileFormatLabel);
            this.Controls.Add(this.PathLabel);
            this.Controls.Add(this.FooterHintLabel);
            this.Controls.Add(this.StepTwoLabel);
            this.Controls.Add(this.StepOneLabel);
            this.Controls.Add(this.SectionTwoLabel);
            this.Controls.Add(this.SectionOneLabel);
            this.Controls.Add(this.ToolbarHintLabel);
            this.Controls.Add(this.InstallLabel);
            this.Controls.Add(this.FooterLabel);
            this.Controls.Add(this.SavePlaceLabel);
            this.Controls.Add(this.ClipIcon);
            this.Controls.Add(this.SubtitleLabel);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.LogoPicture);
            this.Controls.Add(this.BannerPicture);
            this.Controls.Add(this.NewMemoLabel);
            this.Controls.Add(this.InstallIcon2);
            this.Controls.Add(this.InstallIcon1);
            this.Controls.Add(this.InstallIcon3);
            this.Controls.Add(this.InstallNoteLabel);
            this.Controls.Add(this.ShortcutLabel);
            this.Controls.Add(this.ViewerHintLabel);
            this.Controls.Add(this.PreviewPicture);
            this.Controls.Add(this.PreviewCaptionLabel);
            this.Controls.Add(this.FirstIcon);
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font(Resources.StringTable.GetString137(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximumSize = new System.Drawing.Size(452, 1080);
            this.MinimumSize = new System.Drawing.Size(452, 47);
            this.Name = Resources.StringTable.GetString461();
            this.Tag = Resources.StringTable.GetString462();
            this.Text = Resources.StringTable.GetString463();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose (disposing true) and only if
            // one exists; during finalization, managed objects are left alone.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Runs in both cases. When disposing is true, the base Form also disposes its child
            // controls, including the labels holding resource images.
            base.Dispose(disposing);
        }
    }
}
