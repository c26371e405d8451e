/// <summary>
/// 代替 (stand-in): 元のプログラムは一部の文字列を番号の裏に隠しています。この版はそれを
/// 復号せず、番号をそのまま文字列として返すだけです。
/// </summary>
public static class StringLookup
{
    public static string nt(int id)
    {
        return id.ToString();
    }
}
