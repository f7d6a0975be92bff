using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One window system, one thread: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FormsApplication.Tests
{
    /// <summary>
    /// Shared helpers: run code on one UI thread, start MainForm as Program.Main does, pump its messages,
    /// answer modal dialogs and reach the form's private members.
    /// </summary>
    public static class TestUtil
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private static readonly List<System.Windows.Forms.Timer> answers = new List<System.Windows.Forms.Timer>();

        static TestUtil()
        {
            var th = new Thread(() => { foreach (var a in queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }

        /// <summary>Runs the action on the UI thread and waits for it; its exception fails the test.</summary>
        public static void Ui(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally
                    {
                        // an answer that no form took ends with its test, not taking the next test's form
                        answers.ForEach(t => t.Dispose());
                        answers.Clear();
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>
        /// Starts MainForm as Program.Main does: constructed, shown, Load and Shown run.
        /// fresh empties the settings folder first (HOME must point at a temporary folder).
        /// </summary>
        public static MainForm Start(bool fresh = true)
        {
            if (fresh)
            {
                var dir = ConstC.AppDataPath;
                Assert.StartsWith(Path.GetTempPath(), dir);
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
            var form = new MainForm();
            form.Show();
            Pump();
            return form;
        }

        /// <summary>Closes the form as File > Exit does and lets the closing handlers run.</summary>
        public static void Exit(MainForm form)
        {
            form.Close();
            Pump();
            form.Dispose();
        }

        /// <summary>Opens a file, folder or archive as the command line and the open dialogs do.</summary>
        public static void Open(MainForm form, string path)
        {
            Call(form, "GetFilesListAndLoadImage", path, null);
            Pump();
        }

        /// <summary>Processes window messages for a while.</summary>
        public static void Pump(int ms = 150)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (DateTime.Now < end);
        }

        /// <summary>
        /// Acts on the next modal form of type T that opens (e.g. sets its controls and clicks OK).
        /// Call before the code that shows it.
        /// </summary>
        public static void Answer<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            answers.Add(timer);
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible && (which == null || which(d)));
                if (f == null)
                    return;
                timer.Stop();
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        public static object Call(object target, string name, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            var method = type.GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static T Get<T>(object target, string name)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, All);
                if (field != null)
                    return (T)field.GetValue(target);
                var prop = type.GetProperty(name, All);
                if (prop != null)
                    return (T)prop.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "viewer-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Writes a PNG of one colour and returns its path.</summary>
        public static string MakeImage(string dir, string name, int width, int height, Color color)
        {
            var path = Path.Combine(dir, name);
            using (var bmp = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bmp))
                    g.Clear(color);
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }
    }
}
