/*
 * Runs each test body on its own STA thread with a WinForms timer. Every 50 ms the timer finds the
 * topmost visible modal form and hands it the oldest step queued by Expect. Steps run through
 * BeginInvoke rather than inside the tick, so a dialog that a step opens gets its own step on a
 * later tick. The first error from the body or from a step is rethrown on the caller's thread
 * after the thread ends. The other helpers find controls by name, press buttons by caption and
 * reach dialog internals by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// テスト用の操作: 画面を STA スレッドで動かし、開いたダイアログを順に Expect の手順へ渡します。
/// </summary>
internal static class Ui
{
	/// <summary>
	/// These fields are static and shared by every test, which is why parallel test runs are
	/// disabled for the assembly. handled keeps every form that has already received a step.
	/// </summary>
	private static readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
	private static readonly List<Form> handled = new List<Form>();
	private static Exception stepError;
	/// <summary>
	/// idleTicks counts consecutive ticks in which a modal dialog waits without a step; it goes
	/// back to 0 when no modal form is open or when a step is handed out.
	/// </summary>
	private static int idleTicks;

	public static void Run(Action body)
	{
		Exception error = null;
		Thread thread = new Thread(delegate ()
		{
			// The timer is created on this thread, so its ticks arrive only while a message loop
			// runs here, such as a modal dialog's loop or DoEvents.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += OnTick;
			timer.Start();
			try
			{
				body();
			}
			catch (Exception ex)
			{
				error = ex;
			}
			timer.Stop();
			// ToList copies the list first, because disposing forms changes Application.OpenForms
			// during the loop.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				form.Dispose();
			}
		});
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		thread.Join();
		steps.Clear();
		// An error from the body takes precedence over a step error, and ExceptionDispatchInfo
		// rethrows it with its original stack trace.
		error = error ?? stepError;
		stepError = null;
		if (error != null)
		{
			ExceptionDispatchInfo.Capture(error).Throw();
		}
	}

	public static void Expect(Action<Form> step)
	{
		steps.Enqueue(step);
	}

	private static void OnTick(object sender, EventArgs e)
	{
		// The last visible modal form in OpenForms is the one on top when dialogs open from within
		// dialogs.
		Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
		if (form == null)
		{
			idleTicks = 0;
			return;
		}
		if (steps.Count == 0 || handled.Contains(form))
		{
			// 手順の無いダイアログと、手順の後も開いたままのダイアログは 5 秒で閉じ、失敗として報告します
			if (++idleTicks > 100)
			{
				// Only the first failure is kept; the message says whether the dialog had already
				// had its step and adds its title and message text.
				stepError = stepError ?? new InvalidOperationException((handled.Contains(form) ? "dialog still open: " : "unexpected dialog: ") + form.Text + " " + MessageOf(form));
				idleTicks = 0;
				form.Close();
			}
			return;
		}
		idleTicks = 0;
		// The form is marked before its step runs, so later ticks never give it a second step.
		handled.Add(form);
		// 手順は Tick の外で動かします (手順の中で開いたダイアログにも Tick が届くように)
		Action<Form> step = steps.Dequeue();
		form.BeginInvoke((MethodInvoker)delegate
		{
			try
			{
				step(form);
			}
			catch (Exception ex)
			{
				// A failing step closes its dialog so the code waiting on it can go on, and Run
				// reports the first failure.
				stepError = stepError ?? ex;
				form.Close();
			}
		});
	}

	/// <summary>前回の実行が残したファイルを消します。</summary>
	public static void Reset()
	{
		string dir = Application.StartupPath;
		// Besides .bin, .ini and .lic files in the startup folder, this deletes files in the
		// parent folder whose names are the startup folder's name followed by 686288359.
		foreach (string file in Directory.GetFiles(dir, "*.bin").Concat(Directory.GetFiles(dir, "*.ini")).Concat(Directory.GetFiles(dir, "*.lic")).Concat(Directory.GetFiles(Path.GetDirectoryName(dir), Path.GetFileName(dir) + "686288359*")))
		{
			File.Delete(file);
		}
	}

	/// <summary>MainForm を Program と同じく作り、表示された試用コードを入力して確認画面を通ります。</summary>
	public static MainForm Start()
	{
		// Two steps are queued in order: PassTrial for the trial dialog, then Close for the dialog
		// after it. DoEvents lets pending messages run before the form is returned.
		Expect(PassTrial);
		Expect(Close);
		MainForm main = new MainForm();
		main.Show();
		Application.DoEvents();
		return main;
	}

	public static void PassTrial(Form dialog)
	{
		Find<TextBox>(dialog, "textBoxRegistrationCode").Text = Find<Label>(dialog, "labelTrialCode").Text;
		Find<Button>(dialog, "buttonOK").PerformClick();
	}

	public static void Close(Form form)
	{
		form.Close();
	}

	public static T Find<T>(Control parent, string name) where T : Control
	{
		// The search covers all descendants; [0] throws when nothing matches, and the cast throws
		// when the first match is of another type.
		return (T)parent.Controls.Find(name, true)[0];
	}

	public static RichTextBox Box(Form form, string name)
	{
		return Find<RichTextBox>(form, name);
	}

	public static ToolStripMenuItem Menu(Form form, string name)
	{
		// Searches the whole menu tree, drop-downs included, and First throws when no menu item
		// has that name.
		return Items(form.MainMenuStrip.Items).OfType<ToolStripMenuItem>().First(item => item.Name == name);
	}

	public static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
	{
		foreach (ToolStripItem item in items)
		{
			yield return item;
			// Only ToolStripMenuItem children are descended into, so items under other drop-down
			// kinds are not listed.
			if (item is ToolStripMenuItem)
			{
				foreach (ToolStripItem child in Items(((ToolStripMenuItem)item).DropDownItems))
				{
					yield return child;
				}
			}
		}
	}

	/// <summary>ボタンの文字列で押します (MessageBoxForm など)。</summary>
	public static void Click(Form form, string text)
	{
		foreach (Button button in All(form).OfType<Button>())
		{
			if (button.Visible && button.Text == text)
			{
				button.PerformClick();
				return;
			}
		}
		throw new InvalidOperationException("no button " + text + " in " + form.Text);
	}

	/// <summary>MessageBox (Mono の画面) が表示している文字列です。</summary>
	public static string MessageOf(Form box)
	{
		// Reads the non-public instance string fields of the box's runtime type by reflection and
		// joins their values with |.
		return string.Join("|", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
	}

	/// <summary>ファイル選択画面 (Mono) にパスを入れて決定します。</summary>
	public static void ChooseFile(Form dialog, string path)
	{
		// 記憶されたフォルダ (~/.mono/mwf_config) が無くなっていても選べるよう、先に個人用フォルダへ移ります
		Raise(All(dialog).First(c => c.Text == "Personal"), "OnClick", EventArgs.Empty);
		// The editable combo box (DropDown style) is the path field, and the button pressed
		// depends on whether the dialog title is "Open".
		All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
		Click(dialog, dialog.Text == "Open" ? "Open" : "Save");
	}

	/// <summary>コントロールのクリックを送ります (PerformClick の無い部品用)。</summary>
	public static void Raise(Control control, string method, EventArgs e)
	{
		// Looks up the non-public Control method with that name whose one parameter is exactly e's
		// type; when none exists, GetMethod returns null and the call throws.
		typeof(Control).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
	}

	/// <summary>右クリックと同じく WM_CONTEXTMENU を送って右クリックメニューを開きます。</summary>
	public static ContextMenuStrip OpenContextMenu(Control control)
	{
		// An lParam of -1 marks a keyboard-opened menu with no mouse position. Calling WndProc
		// directly makes the control open its menu, and its ContextMenuStrip is returned.
		Message message = Message.Create(control.Handle, 0x7B, control.Handle, (IntPtr)(-1));
		control.GetType().GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { message });
		return control.ContextMenuStrip;
	}

	public static IEnumerable<Control> All(Control parent)
	{
		// Yields every descendant depth-first, each control before its children.
		foreach (Control child in parent.Controls)
		{
			yield return child;
			foreach (Control grandChild in All(child))
			{
				yield return grandChild;
			}
		}
	}
}
