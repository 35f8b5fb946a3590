using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives modal windows from a timer, as a person would, and closes whatever is left.</summary>
static class Driver
{
    /// <summary>Shows the dialog and, from another thread, has it run one step every 150 ms; once
    /// the steps are done every open window is closed with Abort, so no test is left waiting.</summary>
    public static DialogResult ShowDriven(Form dialog, params Action[] steps)
    {
        Exception failure = null;
        List<Action> all = steps.Select(step => (Action)delegate
        {
            try { if (failure == null) step(); }
            catch (Exception e) { failure = e; }
        }).ToList();
        all.Add(delegate
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                form.DialogResult = DialogResult.Abort;
        });
        dialog.Shown += delegate
        {
            new Thread(() =>
            {
                foreach (Action step in all)
                {
                    Thread.Sleep(150);
                    try { dialog.BeginInvoke(step); }
                    catch (InvalidOperationException) { return; }
                }
            }) { IsBackground = true }.Start();
        };
        DialogResult result = dialog.ShowDialog();
        if (failure != null)
            throw new Exception("A step failed", failure);
        return result;
    }

    public static T Find<T>(Control parent) where T : Control
    {
        return Find<T>(parent, c => true);
    }

    public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
    {
        foreach (Control child in parent.Controls)
        {
            T found = child as T;
            if (found != null && match(found))
                return found;
            found = Find(child, match);
            if (found != null)
                return found;
        }
        return null;
    }

    public static Button Button(Control parent, string text)
    {
        return Find<Button>(parent, b => b.Text == text);
    }

    /// <summary>Calls a protected member of a control, as the window system would.</summary>
    public static void Call(Control control, string method, params object[] args)
    {
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
    }

    /// <summary>Sends WM_HELP, the message F1 gives the focused control.</summary>
    public static void PressF1(Control control)
    {
        Call(control, "WndProc", Message.Create(control.Handle, 0x53, IntPtr.Zero, IntPtr.Zero));
    }

    /// <summary>Puts stubs/hh.exe on the path with a new log, and returns the log's path.</summary>
    public static string NewHelpLog()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs", "hh.exe")))
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "stubs") + Path.PathSeparator + path);
        string log = Path.GetTempFileName();
        File.Delete(log);
        Environment.SetEnvironmentVariable("HH_LOG", log);
        return log;
    }

    /// <summary>The lines the help viewer logged, once there are as many as expected.</summary>
    public static string[] HelpCalls(string log, int expected)
    {
        for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < expected); i++)
            Thread.Sleep(100);
        return File.ReadAllLines(log);
    }
}
