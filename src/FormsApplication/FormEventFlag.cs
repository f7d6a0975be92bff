namespace FormsApplication
{
    /// <summary>
    /// フォームのイベント処理を一時的に止めるフラグ
    /// </summary>
    public class FormEventFlag
    {
        /// <summary>
        /// サイズ変更イベントを処理しない
        /// </summary>
        public bool SizeChange_Disabled { get; set; }

        /// <summary>
        /// OSDボタンのクリックを処理しない（ボタン配置の編集中）
        /// </summary>
        public bool OsdButtonClick_Disabled { get; set; }
    }
}
