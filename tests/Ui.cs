// Test helper: runs test bodies on one UI thread and answers the modal windows the project opens,
// as a user would (a WinForms timer on that thread finds each new modal form and hands it to a step).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Ui
    {
        static Thread thread;
        static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();
        static readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
        static readonly HashSet<Form> known = new HashSet<Form>();
        static System.Windows.Forms.Timer timer;

        /// <summary>Title and message of every modal window answered since the last Run began.</summary>
        public static readonly List<string> Seen = new List<string>();

        /// <summary>Runs body on the UI thread; a step left unused or an exception fails the test.</summary>
        public static void Run(Action body)
        {
            if (thread == null)
            {
                thread = new Thread(() => { foreach (var a in work.GetConsumingEnumerable()) a(); });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
            Exception error = null;
            using (var done = new ManualResetEvent(false))
            {
                work.Add(() =>
                {
                    try
                    {
                        Seen.Clear(); steps.Clear(); known.Clear();
                        foreach (Form f in Application.OpenForms) known.Add(f);
                        if (timer == null) { timer = new System.Windows.Forms.Timer { Interval = 50 }; timer.Tick += Tick; timer.Start(); }
                        body();
                        if (steps.Count > 0) throw new Exception(steps.Count + " modal window(s) expected but not shown");
                    }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                if (!done.WaitOne(TimeSpan.FromMinutes(2))) throw new TimeoutException("UI thread hung");
            }
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>Queues steps for the next modal windows, one step each, in order.</summary>
        public static void OnModal(params Action<Form>[] next) { foreach (var s in next) steps.Enqueue(s); }

        /// <summary>A step that closes the window with the given result (a message box's OK, Yes, No ...).</summary>
        public static Action<Form> Close(DialogResult result = DialogResult.OK) { return f => { f.DialogResult = result; f.Close(); }; }

        /// <summary>Pumps messages for a while (lets timers and layout run).</summary>
        public static void Pump(int ms = 100)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
        }

        /// <summary>Clicks the menu or toolbar entry with this text (ampersands ignored), as a user would.</summary>
        public static void Click(Control root, string text)
        {
            ToolStripItem item = Items(root).FirstOrDefault(i => i.Text.Replace("&", "") == text.Replace("&", ""));
            if (item == null) throw new Exception("no entry " + text);
            item.PerformClick();
        }

        /// <summary>Clicks the first shown menu entry or toolbar button of the command with this key
        /// (a split button's own part, never a sub-menu's parent).</summary>
        public static void Command(Control root, string key)
        {
            ToolStripItem item = Items(root).OrderBy(i => i is ToolStripMenuItem ? 0 : 1).FirstOrDefault(i =>
                i.Available && i.Tag is Janus.Windows.UI.CommandBars.UICommand && ((Janus.Windows.UI.CommandBars.UICommand)i.Tag).Key == key
                && (i is ToolStripSplitButton || !(i is ToolStripDropDownItem && ((ToolStripDropDownItem)i).HasDropDownItems)));
            if (item == null) throw new Exception("no entry " + key);
            if (item is ToolStripSplitButton) ((ToolStripSplitButton)item).PerformButtonClick();
            else item.PerformClick();
        }

        /// <summary>Raises a control's event (OnDoubleClick, OnMouseDown ...) as the control itself does.</summary>
        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>Every menu and toolbar entry under root, sub-menus included.</summary>
        public static IEnumerable<ToolStripItem> Items(Control root)
        {
            var strips = new List<ToolStrip>();
            Collect(root, strips);
            var todo = new Stack<ToolStripItem>(strips.SelectMany(s => s.Items.Cast<ToolStripItem>()));
            while (todo.Count > 0)
            {
                var i = todo.Pop();
                yield return i;
                var d = i as ToolStripDropDownItem;
                if (d != null) foreach (ToolStripItem c in d.DropDownItems) todo.Push(c);
            }
        }

        static void Collect(Control c, List<ToolStrip> strips)
        {
            if (c is ToolStrip) strips.Add((ToolStrip)c);
            foreach (Control child in c.Controls) Collect(child, strips);
        }

        static void Tick(object sender, EventArgs e)
        {
            known.RemoveWhere(f => !f.Visible);
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (known.Contains(f) || !f.Visible || !f.Modal) continue;
                known.Add(f);
                Form shown = f;
                shown.FormClosed += delegate { shown.Owner = null; };
                Seen.Add(f.Text + "|" + MessageOf(f));
                if (steps.Count == 0) { f.Close(); Seen.Add("unexpected"); continue; }
                Action<Form> step = steps.Dequeue();
                f.BeginInvoke((Action)(() => step(f)));
            }
        }

        /// <summary>The text a message box shows (Mono keeps it in a private field), else the form's labels.</summary>
        public static string MessageOf(Form f)
        {
            foreach (var fi in f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                if (fi.FieldType == typeof(string) && fi.Name.IndexOf("text", StringComparison.OrdinalIgnoreCase) >= 0)
                    return (string)fi.GetValue(f);
            return string.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text));
        }
    }
}
