/*
 * Runs Program.Main, found by reflection because it is private, and checks which windows it shows.
 * A timer waits until a FormCom is open and no message box is. It then records the visible titles
 * and closes every form, which lets Main return, while Ui.Dismissing closes the load warning.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ModbusTest.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainShowsFrmTest1AndRunsTheModBusWindow()
        {
            // Removing the settings file gives the same single warning the window tests expect.
            File.Delete(CommonClass.ComXmlPath);
            var shown = new List<string>();
            var main = typeof(FormCom).Assembly.GetType("ModBusTest.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            using (var timer = new Timer { Interval = 100 })
            {
                // Once the ModBus window has loaded (its warning about COM1 dismissed), note the
                // open windows and close them; closing the ModBus window ends Main.
                timer.Tick += (sender, e) =>
                {
                    var forms = Application.OpenForms.Cast<Form>().ToList();
                    if (!forms.Any(f => f is FormCom) || forms.Any(f => f.GetType().Name == "MessageBoxForm"))
                        return;
                    timer.Stop();
                    shown.AddRange(forms.Where(f => f.Visible).Select(f => f.Text));
                    forms.ForEach(f => f.Close());
                };
                timer.Start();
                Assert.Equal(new[] { "串口名称不能为空！" }, Ui.Dismissing(() => main.Invoke(null, null)));
            }

            // Ordinal order puts ModBus before frmTest1, because 'M' (0x4D) sorts below 'f'
            // (0x66).
            Assert.Equal(new[] { "ModBus", "frmTest1" }, shown.OrderBy(text => text, System.StringComparer.Ordinal));
        }
    }
}
