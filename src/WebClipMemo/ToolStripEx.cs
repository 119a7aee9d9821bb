namespace WebClipMemo
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// ToolStrip クラスで Form をクリックする前に操作できる機能を追加したのクラス
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        /// <summary>
        /// マウスによるアクティブ化メッセージ定数 (WM_MOUSEACTIVATE)
        /// </summary>
        private const uint WmMouseActivate = 0x21u;   // アクティブ化付随用メッセージ

        /// <summary>
        /// アクティブ化 MA_ACTIVATE
        /// </summary>
        private const uint MaActivate = 0x01u;   // アクティブ化付随用

        /// <summary>
        /// アクティブ化 MA_ACTIVATEANDEAT
        /// </summary>
        private const uint MaActivateAndEat = 0x02u;   // アクティブ化付随用

        /// <summary>
        /// ToolStrip をクリックすると Form がクリックされていない状態にする機能の設定プロパティ
        /// </summary>
        public bool ClickThrough
        {
            // The flag is true by default. WndProc reads it on each WM_MOUSEACTIVATE, after base
            // processing has chosen a result. Changing it takes effect from the next click.
            get
            {
                return this.clickThrough;  // クリックスルー設定フラグ
            }

            // When false, the base result is kept, so a click on an inactive window may only
            // activate it and be discarded. When true, a MA_ACTIVATEANDEAT result is replaced with
            // MA_ACTIVATE, so the same click also reaches the toolbar button.
            set
            {
                this.clickThrough = value; // クリックスルー設定フラグ
            }
        }

        /// <summary>
        /// クリックスルー設定フラグ
        /// </summary>
        private bool clickThrough = true; // クリックスルー設定フラグ
        
        /// <summary>
        /// メッセージ処理
        /// </summary>
        /// <param name="m">The Windows Message to process.</param>
        protected override void WndProc(ref Message m)
        {
            // メッセージ実行
            base.WndProc(ref m);

            // マウスによるアクティブ化でクリックが破棄される場合
            if (this.clickThrough == true
                && m.Msg == WmMouseActivate
                && m.Result == (IntPtr)MaActivateAndEat)
            {
                // クリックを破棄せずにアクティブ化する
                m.Result = (IntPtr)MaActivate;
            }
        }
    }
}
