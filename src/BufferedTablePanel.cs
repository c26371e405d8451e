/*
 * A TableLayoutPanel that paints through an off-screen buffer, with all painting done in WM_PAINT,
 * to reduce flicker.
 */
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// ダブルバッファを有効にしたテーブルレイアウトパネルです。
/// </summary>
[DesignTimeVisible(true)]
[ToolboxItem(true)]
public sealed class BufferedTablePanel : TableLayoutPanel
{
	public BufferedTablePanel()
	{
		this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
	}
}
