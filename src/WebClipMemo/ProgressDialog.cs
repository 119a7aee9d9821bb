/*
 * Shows a borderless steel-blue box holding one white message label. Setting LabelText changes the
 * message and recentres the label. StartPosition is Manual, so the caller places the window.
 */
namespace WebClipMemo
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// ProgressDialog クラス
    /// Web ページxml解析プログレスダイアログ表示クラスです
    /// </summary>
    public class ProgressDialog : Form
    {
        /// <summary>
        /// 破棄使用可能なリソースを何らかの形で使用しています。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// メッセージ表示ラベル。
        /// </summary>
        private System.Windows.Forms.Label messageLabel;

        /// <summary>
        /// ProgressDialog クラスのコンストラクタです
        /// </summary>
        public ProgressDialog()
        {
            this.InitializeComponent();   // フォーム初期化
        }

        #region プロパティメソッド
        /// <summary>
        /// ログ表示Text読み書き
        /// </summary>
        public string LabelText
        {
            // getアクセサ
            get
            {
                return this.messageLabel.Text;
            }

            // setアクセサ
            set
            {
                this.messageLabel.Text = value;
                // This must follow the text assignment: the AutoSize label has its new size only
                // after its Text changes, and that size drives the centring.
                this.SetLabelPosition(this.messageLabel.Size);
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 表示位置初期化
        /// </summary>
        /// <param name="labelSize">ラベルサイズ</param>
        private void SetLabelPosition(Size labelSize)
        {
            // ラベルの描画位置を決定
            Point point = new Point(0, 0);

            // The label is centred horizontally, then shifted 20 pixels right. At design size,
            // with width 124 and label width 85, (124 - 85) / 2 is 19 after integer division, so X
            // = 39.
            point.X = (this.Width - labelSize.Width) / 2 + 20;
            // Vertical centring only: (84 - 40) / 2 gives Y = 22. With no border, Height equals
            // the client height.
            point.Y = (this.Height - labelSize.Height) / 2;

            this.messageLabel.Location = point;
        }

        /// <summary>
        /// コードでフォームの定義を初期化しています
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Font = new System.Drawing.Font(Resources.StringTable.GetString490(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.messageLabel.ForeColor = System.Drawing.Color.White;
            this.messageLabel.Location = new System.Drawing.Point(27, 24);
            this.messageLabel.Name = Resources.StringTable.GetString491();
            this.messageLabel.Size = new System.Drawing.Size(85, 40);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = Resources.StringTable.GetString492();

            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(124, 84);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = Resources.StringTable.GetString493();
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = Resources.StringTable.GetString493();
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
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
