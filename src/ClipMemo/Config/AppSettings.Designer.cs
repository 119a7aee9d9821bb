namespace ClipMemo.Config
{
    /// <summary>
    /// AppSettings クラス
    /// アプリケーションの設定クラス
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class AppSettings : global::System.Configuration.ApplicationSettingsBase
    {

        #region メソッド
        /// <summary>
        /// 同期されたインスタンスを返します
        /// </summary>
        /// <returns>設定インスタンス</returns>
        public static AppSettings Instance()
        {
            return defaultInstance;
        }
        #endregion

        #region フィールド
        // プロパティ初期化
        private static AppSettings defaultInstance = ((AppSettings)(global::System.Configuration.SettingsBase.Synchronized(new AppSettings())));

        #endregion
    }
}
