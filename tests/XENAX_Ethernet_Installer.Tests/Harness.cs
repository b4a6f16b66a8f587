using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using XENAX_Ethernet_Installer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XENAX_Ethernet_Installer.Tests
{
    /// <summary>
    /// One Windows Forms thread for the whole run. A timer on it answers modal windows: message
    /// boxes are recorded and closed, other dialogs go to the handler a test registered.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Hidden form whose Invoke runs work on the UI thread; it stays null until first use.
        /// </summary>
        static Form invoker;
        /// <summary>
        /// Texts of the message boxes the timer has closed, collected until TakeMessages; it is
        /// also the lock that makes sure only one UI thread gets started.
        /// </summary>
        static readonly List<string> messages = new List<string>();
        /// <summary>
        /// One pending handler per form type; each is removed when used, so one registration
        /// answers one dialog.
        /// </summary>
        static readonly Dictionary<Type, Action<Form>> dialogs = new Dictionary<Type, Action<Form>>();
        /// <summary>
        /// Forms already passed to a handler, so a dialog that is still visible on later ticks is
        /// not handed on again.
        /// </summary>
        static readonly HashSet<Form> handled = new HashSet<Form>();

        /// <summary>
        /// Started on first use, not in a static constructor: the UI thread uses this class's
        /// fields, which would wait for that constructor.
        /// </summary>
        static Form Invoker
        {
            get
            {
                // Two threads on first use cannot both call Start, because the check and Start run
                // under the same lock.
                lock (messages)
                {
                    if (invoker == null) Start();
                }
                return invoker;
            }
        }

        static void Start()
        {
            Form created = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                created = new Form { ShowInTaskbar = false };
                // Reading Handle creates the window on this thread; Invoke from other threads
                // needs that handle and then runs work here.
                IntPtr handle = created.Handle;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => AnswerModals();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            // Windows Forms needs a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // Invoke calls made before Application.Run are queued and run once the loop starts.
            ready.WaitOne();
            invoker = created;
        }

        static void AnswerModals()
        {
            // Works on a copy, because closing a form changes OpenForms while the loop is going
            // through it.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Message boxes are found by their form class name, and their text is read from a
                // private field of that form.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    lock (messages) messages.Add((string)Reflect.Get(form, "msgbox_text"));
                    form.Close();
                }
                else if (dialogs.ContainsKey(form.GetType()) && form.Visible && !handled.Contains(form))
                {
                    handled.Add(form);
                    Action<Form> handler = dialogs[form.GetType()];
                    dialogs.Remove(form.GetType());
                    // The handler is posted to the message queue rather than run inside the tick,
                    // so a handler that opens its own modal does not stall this tick.
                    form.BeginInvoke((MethodInvoker)(() => handler(form)));
                }
            }
        }

        public static T Run<T>(Func<T> work)
        {
            // Invoke blocks the caller until the work has finished on the UI thread and passes the
            // work's exception back to it; if the caller is already on that thread, the work runs
            // directly.
            return (T)Invoker.Invoke(work);
        }

        public static void Run(Action work)
        {
            Invoker.Invoke(work);
        }

        /// <summary>
        /// The next dialog of this type that opens is handed to the handler on the UI thread.
        /// </summary>
        public static void OnDialog<T>(Action<T> handler) where T : Form
        {
            OnDialog(typeof(T), form => handler((T)form));
        }

        public static void OnDialog(Type type, Action<Form> handler)
        {
            // Written on the UI thread, because that is where the timer reads the dictionary;
            // registering a type again replaces its pending handler.
            Run(() => dialogs[type] = handler);
        }

        /// <summary>
        /// Runs work on a worker and fails when it has not ended within the time.
        /// </summary>
        public static void Within(int seconds, Action work)
        {
            // On timeout the task keeps running; if the work throws, Wait throws an
            // AggregateException.
            System.Threading.Tasks.Task task = System.Threading.Tasks.Task.Run(work);
            Assert.True(task.Wait(seconds * 1000), "did not end within " + seconds + " s");
        }

        public static List<string> TakeMessages()
        {
            lock (messages)
            {
                // The copy and the clear happen under one lock, so a text the timer adds in
                // between is not lost.
                List<string> taken = messages.ToList();
                messages.Clear();
                return taken;
            }
        }

        public static void WaitUntil(Func<bool> condition, int seconds = 30, Func<string> describe = null)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked on the UI thread about every 100 ms; with seconds 30, the
            // first check after 30 s have passed fails the test.
            while (!Run(condition))
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting " + (describe == null ? "" : describe()));
                Thread.Sleep(100);
            }
        }
    }

    static class Reflect
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Get(object target, string name)
        {
            // Goes up through the base types, because GetField does not return private fields
            // declared on a base class; at each level a field is tried before a property.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, All);
                if (field != null) return field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, All);
                if (property != null) return property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static void Set(object target, string name, object value)
        {
            // Unlike Get, this looks only at the runtime type and not at its base classes.
            target.GetType().GetField(name, All).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().InvokeMember(name, BindingFlags.InvokeMethod | All, null, target, args);
            }
            catch (TargetInvocationException e)
            {
                // Throws the handler's own exception again with its stack kept, so tests see it
                // instead of TargetInvocationException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    /// <summary>
    /// The main window of the installer, shown on the UI thread, with its handlers called as the
    /// controls call them.
    /// </summary>
    class App : IDisposable
    {
        public readonly XENAX_Ethernet_Installer_App Form;

        public App()
        {
            // Created and shown on the UI thread, so the window and its controls belong to that
            // thread.
            Form = Ui.Run(() =>
            {
                XENAX_Ethernet_Installer_App form = new XENAX_Ethernet_Installer_App();
                form.Show();
                return form;
            });
        }

        public T Get<T>(string name)
        {
            return Ui.Run(() => (T)Reflect.Get(Form, name));
        }

        public object Call(string name, params object[] args)
        {
            return Ui.Run(() => Reflect.Call(Form, name, args));
        }

        public void Click(string handler)
        {
            // Calls the handler the way a control does, with the form as sender and empty event
            // arguments.
            Call(handler, Form, EventArgs.Empty);
        }

        public List<XenaxData> Rows
        {
            // The list is copied on the UI thread, so callers can go through it without holding up
            // that thread.
            get { return Ui.Run(() => ((IEnumerable<XenaxData>)Reflect.Get(Form, "listXenax")).ToList()); }
        }

        public XenaxData Row(string ip)
        {
            // Single throws when no row, or more than one row, has the address.
            return Rows.Single(r => r.IpAddress == ip);
        }

        public DataGridView Grid
        {
            get { return Get<DataGridView>("dataGridView"); }
        }

        public string Log
        {
            get { return Ui.Run(() => ((RichTextBox)Reflect.Get(Form, "richTextBoxErrorDetail")).Text); }
        }

        public bool Idle
        {
            // An enabled search button is taken to mean that no operation is running.
            get { return Ui.Run(() => ((Button)Reflect.Get(Form, "btn_SearchXENAX")).Enabled); }
        }

        public void Search()
        {
            Click("btn_SearchXENAX_Click");
            // Waits for both the searchFinish flag and the button being enabled again.
            Ui.WaitUntil(() => (bool)Reflect.Get(Form, "searchFinish") && Idle);
        }

        /// <summary>
        /// Ticks exactly the rows with these addresses.
        /// </summary>
        public void Select(params string[] ips)
        {
            // Every row is set, so rows not named are unticked; the nested Ui.Run runs directly
            // because it is already on the UI thread.
            Ui.Run(() => { foreach (XenaxData row in Rows) row.Select = ips.Contains(row.IpAddress); });
        }

        public void EnterRow(string ip)
        {
            // Uses the first grid row bound to the address and throws if there is none, then
            // raises RowEnter for column 0 of that row.
            int index = Ui.Run(() => Grid.Rows.Cast<DataGridViewRow>().First(r => ((XenaxData)r.DataBoundItem).IpAddress == ip).Index);
            Call("dataGridView_RowEnter", Grid, new DataGridViewCellEventArgs(0, index));
        }

        public List<string> Tree
        {
            get
            {
                return Ui.Run(() =>
                {
                    List<string> lines = new List<string>();
                    Action<TreeNodeCollection> walk = null;
                    // Depth first, so each node's text comes before its children's.
                    walk = nodes => { foreach (TreeNode node in nodes) { lines.Add(node.Text); walk(node.Nodes); } };
                    walk(((TreeView)Reflect.Get(Form, "treeView")).Nodes);
                    return lines;
                });
            }
        }

        public void Dispose()
        {
            Ui.Run(() => Form.Dispose());
            // Drops leftover message texts so the next test starts with none.
            Ui.TakeMessages();
        }
    }

    /// <summary>
    /// A fresh controller stand-in in the lab's controller namespace, playing the given lines.
    /// The test runs in the program's namespace (tests/run.sh).
    /// </summary>
    class StandIn : IDisposable
    {
        /// <summary>
        /// Five levels up from the test output directory.
        /// </summary>
        static readonly string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        readonly Process process;
        readonly List<string> output = new List<string>();

        /// <param name="controllers">controller lines; null plays stubs/controllers.txt</param>
        public StandIn(string controllers = null)
        {
            Stop();
            string file = Path.Combine(root, "stubs/controllers.txt");
            if (controllers != null)
            {
                file = Path.GetTempFileName();
                File.WriteAllText(file, controllers);
            }
            ProcessStartInfo info = new ProcessStartInfo("ip", "netns exec xenax-ctl mono " +
                Path.Combine(root, "stubs/ControllerStandIn/bin/Release/net48/ControllerStandIn.exe") + " " + file + " veth-ctl");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            // The handler is attached before reading starts; lines come in on another thread, so
            // they are added under the lock.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.BeginOutputReadLine();
            Stopwatch watch = Stopwatch.StartNew();
            while (!Log.Contains("stand-in:"))
            {
                Assert.True(watch.Elapsed.TotalSeconds < 20, "stand-in did not start");
                Thread.Sleep(100);
            }
        }

        public string Log
        {
            get { lock (output) return String.Join("\n", output); }
        }

        public void WaitFor(string text, int seconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!Log.Contains(text))
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "stand-in never printed: " + text + "\n" + Log);
                Thread.Sleep(100);
            }
        }

        static void Stop()
        {
            // Kills every process in the namespace (xargs -r skips kill when there are none),
            // waits 0.3 s, then removes the global addresses from veth-ctl.
            Process.Start(new ProcessStartInfo("sh", "-c \"ip netns pids xenax-ctl | xargs -r kill -9; sleep 0.3; ip -n xenax-ctl addr flush dev veth-ctl scope global\"") { UseShellExecute = false }).WaitForExit();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
