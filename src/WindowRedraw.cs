/*
 * Static helpers that pause and resume painting of a form or control through user32.
 * LockWindowUpdate receives the form's handle to lock and IntPtr.Zero to unlock. The
 * Suspend/Resume pairs send message 11 with wParam false and then true. Each unlock or resume ends
 * with Refresh so the window repaints anything that changed in the meantime.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class WindowRedraw
{
    private WindowRedraw()
    {
    }

    [DllImport("user32.dll", EntryPoint="LockWindowUpdate")] 
    static extern bool LockWindowUpdate(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Ansi)]    
    static extern bool SendMessage(IntPtr hWnd,
       int Msg, bool wParam, IntPtr lParam);

    public static void LockFormUpdate(Form form)
    {
        LockWindowUpdate(form.Handle);
    }

    public static void UnlockFormUpdate(Form form)
    {
        // Windows allows only one locked window at a time, so passing zero unlocks whichever
        // window is locked, which may not be this form.
        LockWindowUpdate(IntPtr.Zero);
        form.Refresh();
    }

    public static void SuspendFormDrawing(Form parent)
    {
        SendMessage(parent.Handle, 11, false, IntPtr.Zero);
    }

    public static void SuspendControlDrawing(Control ctrl)
    {
        SendMessage(ctrl.Handle, 11, false, IntPtr.Zero);
    }

    public static void ResumeFormDrawing(Form parent)
    {
        SendMessage(parent.Handle, 11, true, IntPtr.Zero);
        parent.Refresh();
    }

    public static void ResumeControlDrawing(Control ctrl)
    {
        SendMessage(ctrl.Handle, 11, true, IntPtr.Zero);
        ctrl.Refresh();
    }
}
