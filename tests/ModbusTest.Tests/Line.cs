using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// The forms and CommonClass keep their ports in static fields, and DelayMs pumps window messages.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModbusTest.Tests
{
    /// <summary>
    /// A virtual serial line (socat's pseudo-terminal pair): the program opens ProgramEnd as its
    /// port, and the device stand-in or the test itself holds the other end.
    /// </summary>
    sealed class Line : IDisposable
    {
        readonly List<Process> processes = new List<Process>();
        readonly string deviceEnd = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
        FileStream fromProgram, toProgram;

        public readonly string ProgramEnd;

        public Line(string programEnd)
        {
            ProgramEnd = Path.GetFullPath(programEnd);
            File.Delete(ProgramEnd);
            Start("socat", "pty,raw,echo=0,link=" + ProgramEnd + " pty,raw,echo=0,link=" + deviceEnd);
            for (int i = 0; i < 100 && !(File.Exists(ProgramEnd) && File.Exists(deviceEnd)); i++)
                Thread.Sleep(50);
        }

        /// <summary>
        /// Starts the device stand-in on the line with these register-file lines.
        /// </summary>
        public Line WithDevice(params string[] registerFile)
        {
            File.WriteAllLines(deviceEnd + ".txt", registerFile);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModbusDevice.exe");
            Start("mono", "\"" + exe + "\" " + deviceEnd + " " + deviceEnd + ".txt").StandardOutput.ReadLine();
            return this;
        }

        /// <summary>
        /// Reads a request of the given length on the device end in the background, then writes
        /// the reply there; the task gives the request.
        /// </summary>
        public Task<byte[]> Answer(int length, params byte[] reply)
        {
            // Two streams: Mono's FileStream writes its read buffer back out on a line that it
            // both reads and writes.
            fromProgram = fromProgram ?? new FileStream(deviceEnd, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            toProgram = toProgram ?? new FileStream(deviceEnd, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            return Task.Run(() =>
            {
                var request = new byte[length];
                for (int n = 0, got = 1; n < length && got > 0; n += got)
                    got = fromProgram.Read(request, n, length - n);
                toProgram.Write(reply, 0, reply.Length);
                toProgram.Flush();
                return request;
            });
        }

        Process Start(string file, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            processes.Add(process);
            return process;
        }

        public void Dispose()
        {
            foreach (var process in processes)
            {
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit();
            }
            fromProgram?.Dispose();
            toProgram?.Dispose();
            File.Delete(ProgramEnd);
            File.Delete(deviceEnd);
            File.Delete(deviceEnd + ".txt");
        }
    }

    static class Ui
    {
        /// <summary>
        /// Runs the action, closing each message box that it opens, and gives their texts.
        /// </summary>
        public static List<string> Dismissing(Action action)
        {
            var texts = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public static T Find<T>(this Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Press(this Form form, string button)
        {
            form.Find<Button>(button).PerformClick();
        }
    }
}
