using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VideoConverterTool.Options;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VideoConverterTool.Tests
{
    /// <summary>
    /// Tests run one at a time because they share static state: IsReg, _currentRow,
    /// CheckForIllegalCrossThreadCalls and AutoInstall.
    /// </summary>
    public class FrmMainTests
    {
        internal static T Field<T>(object target, string name)
        {
            // Reads instance non-public fields only. A misspelt name makes GetField return null,
            // which throws NullReferenceException on GetValue.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        internal static object Call(object target, string name, params object[] args)
        {
            // An exception thrown by the method arrives wrapped in TargetInvocationException. An
            // overloaded name throws AmbiguousMatchException.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        // Without a WinForms context on the test thread: no message loop runs there, so the
        // completions of the form's web reports would wait, and with them their connections.
        internal static FrmMain NewForm()
        {
            // AutoInstall is static and stays false for every later form as well.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            return new FrmMain();
        }

        [Fact]
        public void MainWindowShowsTitleFormatsAndOutputFolder()
        {
            using (var form = NewForm())
            {
                Assert.Equal("视频转MP4工具V8.8.1", form.Text);
                var cbExtension = Field<ComboBox>(form, "cbExtension");
                // Show raises Load, and the combo's items and selection are checked only after it.
                form.Show();
                Assert.Equal(MainFormOptions.Extensions.Count, cbExtension.Items.Count);
                Assert.Equal("mp4", cbExtension.SelectedValue);
                Assert.Contains("3gp", MainFormOptions.Extensions.Values);
                Assert.Equal(@"C:\Videos\", Field<TextBox>(form, "tbOutputPath").Text);
            }
        }

        [Fact]
        public void RowHeaderShowsTheRowNumber()
        {
            using (var form = NewForm())
            using (var bitmap = new Bitmap(200, 30))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                var dgvList = Field<DataGridView>(form, "dgvList");
                graphics.Clear(Color.White);
                var bounds = new Rectangle(0, 0, 200, 30);
                // The row index is 0, so the header must draw at least some non-white pixels
                // within RowHeadersWidth.
                var args = new DataGridViewRowPostPaintEventArgs(dgvList, graphics, bounds, bounds, 0,
                    DataGridViewElementStates.Visible, null, dgvList.RowHeadersDefaultCellStyle, true, true);
                Call(form, "dgvList_RowPostPaint", dgvList, args);
                var drawn = Enumerable.Range(0, dgvList.RowHeadersWidth)
                    .SelectMany(x => Enumerable.Range(0, 30).Select(y => bitmap.GetPixel(x, y)))
                    .Count(c => c.ToArgb() != Color.White.ToArgb());
                Assert.True(drawn > 0);
            }
        }
    }
}
