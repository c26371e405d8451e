/// <summary>
/// バージョン情報画面の表示形式です。
/// </summary>
public enum DisplayMode
{
    IconAndText
}
