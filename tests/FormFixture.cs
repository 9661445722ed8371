using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Xunit;

// The editor keeps its state in Global's statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FrameEditorTool.Tests
{
    /// <summary>
    /// One MainForm for the whole run, started as Program.Main starts it. ModelSkin keeps a file
    /// open for the life of the process, so a second form can't be made.
    /// </summary>
    public class FormFixture
    {
        static MainForm form;
        static Vector3 startPosition;
        static Exception thrown;

        public FormFixture()
        {
            if (form != null)
                return;
            // An exception in a handler or a paint fails the test that pumps it.
            Application.ThreadException += (sender, e) => thrown = e.Exception;
            Global.moCapManager = new MoCapManager();
            form = new MainForm();
            form.Show();
            Application.DoEvents();
            startPosition = Global.camera.CameraPosition;
        }

        public MainForm Form => form;

        /// <summary>Where ModelSkin.Initialize put the camera.</summary>
        public Vector3 StartPosition => startPosition;

        public T Field<T>(string name) => Get<T>(form, name);

        public static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        /// <summary>
        /// Answers the next file dialog as a user would: types the path as the file name and
        /// presses Open. The dialog opens in an empty folder: Mono's dialog makes thumbnails of the
        /// images in its folder, ModelSkin's img.jpg among them, on a thread that holds a lock while
        /// it Invokes the UI thread, and pressing Open waits on that lock, so it would wait for good.
        /// </summary>
        public static void AnswerFileDialog(string path)
        {
            string emptyFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FrameEditorTool.Tests")).FullName;
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", emptyFolder });
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "DialogForm");
                if (dialog == null)
                    return;
                timer.Dispose();
                Controls<ComboBox>(dialog).First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = path;
                Controls<Button>(dialog).First(b => b.Text == "Open").PerformClick();
            };
            timer.Start();
        }

        public static IEnumerable<T> Controls<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T grandChild in Controls<T>(child))
                    yield return grandChild;
            }
        }

        /// <summary>Lets the form handle its messages, its 50 ms timer included, for a while.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
                Application.DoEvents();
            Exception exception = thrown;
            thrown = null;
            if (exception != null)
                throw exception;
        }
    }

    [CollectionDefinition("Form")]
    public class FormCollection : ICollectionFixture<FormFixture>
    {
    }
}
