using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common.Models;
using Xunit;

namespace VideoConverterTool.Tests
{
    public class ConversionTests : IDisposable
    {
        private readonly FrmMain form;
        private readonly DataGridView dgvList;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ConversionTests()
        {
            // As under .NET's debugger: a control touched off its own thread throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            form = FrmMainTests.NewForm();
            form.Show();
            dgvList = FrmMainTests.Field<DataGridView>(form, "dgvList");
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // IsReg and CheckForIllegalCrossThreadCalls are static, so both are reset before the
            // next test runs.
            MachineInfo.IsReg = false;
            Control.CheckForIllegalCrossThreadCalls = false;
            form.Dispose();
            Directory.Delete(folder, true);
            // Under Linux, CreateOutputPathIfNotExist takes the trailing backslash as part of the name.
            if (Directory.Exists(folder + "\\"))
            {
                Directory.Delete(folder + "\\");
            }
        }

        // Puts a file into the list the way AddFilesToDgvList does after its file dialog.
        private DataGridViewRow Queue(string path, string status = "待转换")
        {
            // Adds to the form's own bound list, so the new row shows the same data the form works
            // on.
            var filelist = FrmMainTests.Field<BindingList<LocalFile>>(form, "filelist");
            filelist.Add(new LocalFile
            {
                LocalPath = path,
                FileName = Path.GetFileName(path),
                OriginalSize = Common.Utils.FileHelper.GetFileFormatSize(path),
                ConvertProcess = "-",
                ConvertedSize = "-",
                ConvertStatus = status
            });
            dgvList.DataSource = filelist;
            // The row just added is always the last one.
            return dgvList.Rows[dgvList.Rows.Count - 1];
        }

        private string Touch()
        {
            // The file is empty and has no extension, so its size reads "0.00 B" and it is not a
            // video.
            var path = Path.Combine(folder, Guid.NewGuid().ToString("N"));
            File.WriteAllText(path, "");
            return path;
        }

        private static void SetCurrentRow(DataGridViewRow row)
        {
            // _currentRow is static, so it is set with a null target.
            typeof(FrmMain).GetField("_currentRow", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, row);
        }

        private void Receive(string line)
        {
            // DataReceivedEventArgs has no public constructor, so the line is passed to its
            // non-public one.
            var args = (DataReceivedEventArgs)Activator.CreateInstance(typeof(DataReceivedEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { line }, null);
            FrmMainTests.Call(form, "OnDataReceived", null, args);
        }

        // Runs action on a thread of its own, as the program's worker threads do, while this thread
        // pumps the messages it invokes and then calls whilePumping. Gives back what action threw.
        private static Exception OnWorkerThread(Action action, Action whilePumping = null)
        {
            Exception error = null;
            var worker = new System.Threading.Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
            });
            worker.Start();
            // The worker's Invoke calls wait for this thread. Without DoEvents in this loop, both
            // threads would block forever.
            while (!worker.Join(20))
            {
                Application.DoEvents();
                whilePumping?.Invoke();
            }
            return error;
        }

        [Fact]
        public void ConvertsVideosAndMarksOtherFilesFailed()
        {
            var video = Path.Combine(folder, "clip.avi");
            // Reading stderr to the end before WaitForExit keeps a full pipe from stalling ffmpeg.
            // The result is a 2-second 160x120 clip at 10 fps.
            var ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", $"-f lavfi -i testsrc=duration=2:size=160x120:rate=10 -y \"{video}\"") { UseShellExecute = false, RedirectStandardError = true });
            ffmpeg.StandardError.ReadToEnd();
            ffmpeg.WaitForExit();
            var text = Path.Combine(folder, "notes.txt");
            File.WriteAllText(text, "not a video");
            var videoRow = Queue(video);
            var textRow = Queue(text);
            // This third row is removed mid-batch by the pumping callback below.
            Queue(Touch());
            // The output path ends with a backslash, as the form's default folder does.
            FrmMainTests.Field<TextBox>(form, "tbOutputPath").Text = folder + "\\";

            // As btnStartConvert_Click does behind the trial check. The last row, still waiting, is
            // removed once the batch has begun.
            Assert.Null(OnWorkerThread(() => FrmMainTests.Call(form, "RunCompressProcess"), () =>
            {
                // The removal happens once, as soon as the video has left "待转换" while three rows
                // remain.
                if (dgvList.Rows.Count == 3 && (string)videoRow.Cells["ConvertStatus"].Value != "待转换")
                {
                    ClickRemove(2);
                }
            }));

            Assert.Equal("已完成", videoRow.Cells["ConvertStatus"].Value);
            Assert.Equal("100%", videoRow.Cells["ConvertProcess"].Value);
            Assert.NotEqual("-", videoRow.Cells["ConvertedSize"].Value);
            Assert.True(File.Exists(Path.Combine(folder, "clip.mp4")));
            Assert.Equal("转换失败", textRow.Cells["ConvertStatus"].Value);
            // Only the video and text rows remain after the removal.
            Assert.Equal(2, dgvList.Rows.Count);
        }

        [Fact]
        public void ProgressLinesGivePercentAndSize()
        {
            SetCurrentRow(Queue(Touch()));
            // ffmpeg's output reaches OnDataReceived on a thread-pool thread.
            Assert.Null(OnWorkerThread(() =>
            {
                // Lines with N/A for duration or time must neither throw nor change the row.
                Receive("  Duration: N/A, start: 0.000000, bitrate: N/A");
                // The duration is 100 s and the reported time is 50 s, giving "50.00%". 1024 kB
                // becomes 1048576 bytes, shown as "1.00 M".
                Receive("  Duration: 00:01:40.00, start: 0.000000, bitrate: 2669 kb/s");
                Receive("frame=    0 fps=0.0 q=0.0 size=       0kB time=N/A bitrate=N/A speed=N/A");
                Receive("frame=  100 fps=0.0 q=-1.0 size=    1024kB time=00:00:50.00 bitrate=1000.0kbits/s");
            }));
            Assert.Equal("50.00%", dgvList.Rows[0].Cells["ConvertProcess"].Value);
            Assert.Equal("1.00 M", dgvList.Rows[0].Cells["ConvertedSize"].Value);
        }

        [Fact]
        public void ParametersCarryWatermarkOnlyWhenUnregisteredAnd3gpSettings()
        {
            SetCurrentRow(Queue(Touch()));
            MachineInfo.IsReg = false;
            Assert.Contains("drawtext", (string)FrmMainTests.Call(form, "BuildParameters"));
            MachineInfo.IsReg = true;
            Assert.DoesNotContain("drawtext", (string)FrmMainTests.Call(form, "BuildParameters"));
            // Choosing 3gp adds fixed frame size and audio settings and makes the output end in
            // .3gp.
            FrmMainTests.Field<ComboBox>(form, "cbExtension").SelectedValue = "3gp";
            var parameters = (string)FrmMainTests.Call(form, "BuildParameters");
            Assert.Contains("-s 352x288 -ab 12.2k -ac 1 -ar 8000", parameters);
            Assert.EndsWith(".3gp\"", parameters);
        }

        private void ClickRemove(int row)
        {
            var column = dgvList.Columns["DeleteRow"].Index;
            FrmMainTests.Call(form, "dgvList_CellClick", dgvList, new DataGridViewCellEventArgs(column, row));
        }

        [Fact]
        public void RemoveTakesAnyRowWhenIdleAndOnlyWaitingRowsDuringABatch()
        {
            Queue(Touch(), "已完成");
            Queue(Touch());
            // While the start button is enabled, even a finished row is removed.
            ClickRemove(0);
            Assert.Equal("待转换", dgvList.Rows[0].Cells["ConvertStatus"].Value);
            // A disabled start button is how the form marks a running batch. A waiting row can
            // still be removed then.
            FrmMainTests.Field<Button>(form, "btnStartConvert").Enabled = false;
            ClickRemove(0);
            Assert.Equal(0, dgvList.Rows.Count);
        }

        [Fact]
        public void ClosingEndsRunningFfmpeg()
        {
            var ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg.exe", $"-re -f lavfi -i testsrc=duration=60 -y \"{folder}\\long.mp4\"") { UseShellExecute = false, RedirectStandardError = true });
            // Waiting for a first line of output ensures ffmpeg is running before it is killed.
            // -re keeps the 60-second input going for about that long.
            ffmpeg.StandardError.ReadLine();
            FrmMainTests.Call(form, "KillProcess", "ffmpeg");
            // The 10-second bound makes a failed kill show up as a failure rather than a
            // minute-long wait.
            Assert.True(ffmpeg.WaitForExit(10000));
        }
    }
}
