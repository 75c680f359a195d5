/*
 * Converts user-chosen video files one at a time by running ffmpeg.exe for each, and shows each
 * file's size, progress and status in a grid bound to a BindingList of LocalFile. The start button
 * launches a background thread that walks the grid rows. For each row, ConvertVideo stores the row
 * in the static _currentRow, BuildParameters turns that row plus the chosen format and folder into
 * an ffmpeg command line, and OnDataReceived parses ffmpeg's error-stream lines to update the same
 * row. Cell updates from worker threads go through Invoke. The start button's Enabled state
 * doubles as the flag that limits row removal while a batch runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Common.Models;
using Common.Utils;
using VideoConverterTool.Options;

namespace VideoConverterTool
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Length in whole seconds of the file now being converted, taken from its Duration line;
        /// progress is only computed while it is above zero.
        /// </summary>
        private static int _currentVideoTotalSecond;
        /// <summary>
        /// Row of the conversion in progress, shared by ConvertVideo, BuildParameters and
        /// OnDataReceived. The batch loop converts one row at a time, so there is only one current
        /// row.
        /// </summary>
        private static DataGridViewRow _currentRow;
        /// <summary>
        /// Backing list for dgvList; adding or removing items here adds or removes grid rows, so
        /// row index and list index stay equal.
        /// </summary>
        private BindingList<LocalFile> filelist;
        public static FrmMain frmMain;
        public FrmMain()
        {
            InitializeComponent();
            InitFormData();
            frmMain = this;
            filelist = new BindingList<LocalFile>();
            WebApi.PostInfoLog("FrmMain", 1, (int)EnmErrorLogSoftType.Converter);
        }

        /// <summary>
        /// For unregistered machines the server's trial check must return "0" to continue. Any
        /// other reply is shown as a warning and the registration dialog opens instead of
        /// converting.
        /// </summary>
        private void btnStartConvert_Click(object sender, EventArgs e)
        {
            if (!MachineInfo.IsReg)
            {
                string trynumresult = WebApi.CheckTryNum(1);
                if (trynumresult != "0")
                {
                    MessageBox.Show(trynumresult, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ShowRegForm();
                    return;
                }
            }
            // Runs the batch off the UI thread because each conversion blocks in WaitForExit;
            // background status lets the thread end with the app.
            Thread thd = new Thread(RunCompressProcess) { IsBackground = true };
            thd.Start();
            WebApi.PostInfoLog("FrmMain-btnStartCompress_Click", 1, (int)EnmErrorLogSoftType.Converter);
        }

        private void RunCompressProcess()
        {
            // Disabling the button both blocks a second batch and tells dgvList_CellClick that a
            // batch is running.
            Invoke(new Action(() => btnStartConvert.Enabled = false));
            CreateOutputPathIfNotExist();
            // By index, so that removing a waiting row during the batch doesn't end it.
            for (int i = 0; i < dgvList.Rows.Count; i++)
            {
                ConvertVideo(dgvList.Rows[i]);
            }
            Invoke(new Action(() => btnStartConvert.Enabled = true));
        }

        private void ConvertVideo(DataGridViewRow dgr)
        {
            // Rows already marked completed are skipped, so pressing start again only converts
            // rows that are waiting or that failed.
            if (dgr.Cells["ConvertStatus"].Value != (object)"已完成")
            {
                _currentRow = dgr;
                Invoke(new Action(() => _currentRow.Cells["ConvertStatus"].Value = "正在转换"));

                // Must run after _currentRow is set, since BuildParameters reads the input path
                // from that row.
                string CMDParam = BuildParameters();
                Process VideoProcess = new Process
                {
                    StartInfo =
                    {
                        FileName = "ffmpeg.exe",
                        Arguments = CMDParam,
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        RedirectStandardError = true
                    }
                };
                // ffmpeg writes its Duration and progress lines to standard error, so only that
                // stream is redirected and read asynchronously.
                VideoProcess.ErrorDataReceived += OnDataReceived;
                VideoProcess.Start();
                VideoProcess.BeginErrorReadLine();
                VideoProcess.WaitForExit(); 
                VideoProcess.Close();
                VideoProcess.Dispose();  
                // ConvertedSize starts as "-" when a file is added and changes only when a
                // progress line is parsed. If it is still "-" after ffmpeg exits, the row is
                // marked failed.
                if (_currentRow.Cells["ConvertedSize"].Value.ToString() == "-")
                {
                    Invoke(new Action(() => _currentRow.Cells["ConvertStatus"].Value = "转换失败"));
                }
                else
                {
                    Invoke(new Action(() =>
                    {
                        _currentRow.Cells["ConvertProcess"].Value = "100%";
                        _currentRow.Cells["ConvertStatus"].Value = "已完成";
                    }));
                }
                 
                WebApi.PostInfoLog($"FrmMain-Compress-{CMDParam}"+ $"-{_currentRow.Cells["OriginalSize"].Value}" + $"-{_currentRow.Cells["ConvertedSize"].Value}" + $"-{_currentRow.Cells["ConvertStatus"].Value}", 1, (int)EnmErrorLogSoftType.Converter);
            }
        }

        /// <summary>
        /// Runs on a thread other than the UI thread for each error-stream line, so cell writes are
        /// marshalled with Invoke.
        /// </summary>
        private void OnDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
            {
                try
                {
                    // Takes the 8 characters after the marker, so "Duration: 00:01:53.76" yields
                    // "00:01:53" (113 seconds) and the fraction is dropped.
                    if (e.Data.IndexOf("Duration: ") > 0)
                    {
                        //Duration: 00:01:53.76, start: 0.000000, bitrate: 2669 kb/s  

                        string duration = e.Data.Substring(e.Data.IndexOf("Duration: ") + "Duration: ".Length, "00:00:00".Length);
                        _currentVideoTotalSecond = GetVideoSecond(duration);

                    }
                    // Example: time=00:00:59 against 113 total seconds gives 59/113 ≈ 0.5221,
                    // shown as "52.21%".
                    if (e.Data.IndexOf("time=") > 0 && _currentVideoTotalSecond > 0)
                    {
                        //time=00:00:59.33 bitrate=2045.3kbits/s   

                        string timeConverted = e.Data.Substring(e.Data.IndexOf("time=") + "time=".Length, "00:00:00".Length);
                        double percent = (double)GetVideoSecond(timeConverted) / _currentVideoTotalSecond;
                        // Reads the 8 characters after "size=" as a kilobyte count and converts it
                        // to bytes. For example, "    2048" becomes 2048 × 1024 = 2097152, which
                        // FileHelper.CountSize then formats for display.
                        long oSize = Convert.ToInt64(e.Data.Substring(e.Data.IndexOf("size=") + "size=".Length, 8)) * 1024;
                        Invoke(new Action(() =>
                        {
                            _currentRow.Cells["ConvertedSize"].Value = FileHelper.CountSize(oSize);
                            _currentRow.Cells["ConvertProcess"].Value = $"{(percent * 100):0.00}%";
                        }));
                    }
                }
                catch (Exception)
                {
                    // A line whose duration, time or size is not a number, such as "N/A", is
                    // skipped.
                }
            }
        }

        /// <summary>
        /// Builds the ffmpeg argument string for _currentRow. The output is the output folder, plus
        /// the input's base name, plus the selected extension. For example, D:\a\clip.avi with
        /// value "mp4" becomes C:\Videos\clip.mp4. -y overwrites an existing output.
        /// </summary>
        private string BuildParameters()
        {
            try
            {
                string strInput = _currentRow.Cells["LocalPath"].Value.ToString();
                // SelectedValue is the Value member of the chosen MainFormOptions.Extensions
                // entry, bound in InitFormData.
                string ext = $".{cbExtension.SelectedValue}";
                // Plain concatenation, so tbOutputPath.Text must end with a backslash;
                // btnChangeOutputPath_Click ensures that.
                string strOutput = $"{tbOutputPath.Text}{Path.GetFileNameWithoutExtension(strInput)}{ext}";
                string waterMarkStr = "";
                // Unregistered machines get a drawtext video filter that overlays a notice on the
                // output.
                if (!MachineInfo.IsReg)
                {
                    waterMarkStr = "-vf  \"drawtext = fontfile = simhei.ttf: text = '视频转MP4工具未注册，注册联系QQ：12345678，官网：videotool.example':x = 1:y = 10:fontsize = 22:fontcolor = yellow:shadowy = 2\"";
                }
                // 3gp output is scaled to 352x288, with mono audio at 8000 Hz and an audio bitrate
                // of 12.2k.
                if (ext == ".3gp")
                {
                    return $"-i \"{strInput}\" -s 352x288 -ab 12.2k -ac 1 -ar 8000 {waterMarkStr} -y  \"{strOutput}\"";
                }
                return $"-i \"{strInput}\"  {waterMarkStr} -y  \"{strOutput}\"";
            }
            catch (Exception e)
            {
                e.ToString();
                throw;
            }
        }
        private void CreateOutputPathIfNotExist()
        {
            if (!Directory.Exists(tbOutputPath.Text))
            {
                Directory.CreateDirectory(tbOutputPath.Text);
            }
        }
        /// <summary>
        /// Pins the display order of the designer columns after binding, keeping the remove button
        /// column last.
        /// </summary>
        private void SetDgvListColumnsIndex()
        {
            dgvList.Columns["LocalPath"].DisplayIndex = 0;
            dgvList.Columns["FileName"].DisplayIndex = 1;
            dgvList.Columns["OriginalSize"].DisplayIndex = 2;
            dgvList.Columns["ConvertedSize"].DisplayIndex = 3;
            dgvList.Columns["ConvertProcess"].DisplayIndex = 4;
            dgvList.Columns["ConvertStatus"].DisplayIndex = 5;
            dgvList.Columns["DeleteRow"].DisplayIndex = 6;
        }
        
        /// <summary>
        /// Each chosen file enters as waiting, with "-" for converted size and progress;
        /// ConvertVideo relies on that "-". The grid is rebound even when the dialog is cancelled.
        /// </summary>
        private void AddFilesToDgvList()
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Multiselect = true;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                foreach (var fileName in fd.FileNames)
                {
                    LocalFile f = new LocalFile
                    {
                        LocalPath = fileName,
                        FileName = Path.GetFileName(fileName),
                        OriginalSize = FileHelper.GetFileFormatSize(fileName),
                        ConvertProcess = "-",
                        ConvertedSize = "-",
                        ConvertStatus = "待转换"
                    };
                    filelist.Add(f);
                }
            }
            dgvList.DataSource = filelist;
            WebApi.PostInfoLog($"FrmMain-AddFilesToDgvList-{filelist.Count}", 1, (int)EnmErrorLogSoftType.Converter);
        }
        /// <summary>
        /// The combo box shows each extension entry's Key and yields its Value, which
        /// BuildParameters uses as the file extension.
        /// </summary>
        private void InitFormData()
        {
            this.Text = string.Format("视频转MP4工具V{0}", MachineInfo.Version);
            var bs = new BindingSource();
            bs.DataSource = MainFormOptions.Extensions;
            cbExtension.DataSource = bs;
            cbExtension.DisplayMember = "Key";
            cbExtension.ValueMember = "Value";
        }

        private void btnChangeOutputPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowDialog();
            if (string.IsNullOrEmpty(dlg.SelectedPath))
                return;
            // Appends a trailing backslash when missing, so "D:\Out" becomes "D:\Out\" and
            // BuildParameters can concatenate the file name directly.
            tbOutputPath.Text = dlg.SelectedPath.Substring(dlg.SelectedPath.Length - 1, 1) != @"\" ?
                string.Format("{0}\\", dlg.SelectedPath) : dlg.SelectedPath;
            WebApi.PostInfoLog($"btnChangeOutputPath_Click{dlg.SelectedPath}", 1, (int)EnmErrorLogSoftType.Converter);
        }

        private void btnOpenOutputPath_Click(object sender, EventArgs e)
        {
            try
            {
                // Starting a folder path through the shell opens it; a missing folder throws and
                // is reported in the catch.
                System.Diagnostics.Process.Start(tbOutputPath.Text);
                WebApi.PostInfoLog($"btnChangeOutputPath_Click{tbOutputPath.Text}", 1, (int)EnmErrorLogSoftType.Converter);
            }
            catch (Exception ex)
            {
                MessageBox.Show("找不到文件夹");
                WebApi.PostErrorLog("FrmMain-btnOpenOutputPath_Click", ex.ToString(), 1, (int)EnmErrorLogSoftType.Compressor);
            }
        }

        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            AddFilesToDgvList();
            SetDgvListColumnsIndex();
            WebApi.PostInfoLog("FrmMain-btnAddFiles_Click", 1, (int)EnmErrorLogSoftType.Converter);
        }
        /// <summary>
        /// Sums hours, minutes and whole seconds from an "hh:mm:ss" string. For example, "00:01:53"
        /// gives 0 + 60 + 53 = 113. A part that does not parse throws to the caller, which is
        /// OnDataReceived's catch during conversion.
        /// </summary>
        private int GetVideoSecond(string duration)
        {
            int totalSecond = 0;
            try
            {
                string[] strs = duration.Split(':');
                if (strs[0].CompareTo("0") > 0)
                {
                    totalSecond += int.Parse(strs[0]) * 60 * 60;
                }
                if (strs[1].CompareTo("0") > 0)
                {
                    totalSecond += int.Parse(strs[1]) * 60;
                }
                if (strs[2].CompareTo("0") > 0)
                {
                    totalSecond += int.Parse(strs[2]);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
            return totalSecond;
        }

        /// <summary>
        /// Kills running ffmpeg processes, then Environment.Exit ends the process, which also stops
        /// the background batch thread.
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                WebApi.PostInfoLog("FrmMain-FrmMain_FormClosed", 1, (int)EnmErrorLogSoftType.Converter);
                KillProcess("ffmpeg");
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                WebApi.PostErrorLog("FrmMain_FormClosed", ex.ToString(), 1, (int)EnmErrorLogSoftType.Compressor);
            }
        }
        /// <summary>
        /// Process.ProcessName has no ".exe", so "ffmpeg" matches ffmpeg.exe. Every process with
        /// that name on the machine is killed.
        /// </summary>
        private void KillProcess(string processName)
        {
            foreach (Process p in Process.GetProcesses())
            {
                if (p.ProcessName == processName)
                {
                    p.Kill();
                }
            }
        }

        /// <summary>
        /// Registration is checked on a background thread after the form appears, so the network
        /// call doesn't delay showing it.
        /// </summary>
        public void FrmMain_Shown(object sender, EventArgs e)
        {
            Thread thd = new Thread(ChangeToReged) { IsBackground = true };
            thd.Start();
        }

        private static void ShowRegForm()
        {
            try
            {
                FrmReg frmReg = new FrmReg();
                frmReg.StartPosition = FormStartPosition.CenterScreen;
                frmReg.ShowDialog();
            }
            catch (Exception ex)
            {
                WebApi.PostErrorLog("ShowRegForm", ex.ToString(), 1, (int)EnmErrorLogSoftType.Compressor);
            }
        }
        /// <summary>
        /// Sets MachineInfo.IsReg, which btnStartConvert_Click and BuildParameters read later, and
        /// then updates the title and the registration link on the UI thread.
        /// </summary>
        public void ChangeToReged()
        {
            try
            {
                MachineInfo.MachineCode = MachineCodeHelper.GetMachineCode();
                MachineInfo.IsReg = WebApi.CheckReg(1, (int)EnmErrorLogSoftType.Compressor);
                if (MachineInfo.IsReg)
                {
                    Invoke(new Action(() =>
                    {
                        this.Text += "-已注册";
                        lbUnreg.Visible = false;
                    }));
                }
                else
                {
                    Invoke(new Action(() => lbUnreg.Visible = true));
                }
            }
            catch (Exception ex)
            {
                WebApi.PostErrorLog("ChangeToReged", ex.ToString(), 1, (int)EnmErrorLogSoftType.Compressor);
            }
        }

        private void lbSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkHanders.OpenURL("http://www.videotool.example");
            WebApi.PostInfoLog("FrmMain-lbSite_LinkClicked", 1, (int)EnmErrorLogSoftType.Converter);
        }

        private void pbqq_Click(object sender, EventArgs e)
        {
            LinkHanders.StartQQTalk();
            WebApi.PostInfoLog("FrmMain-pbqq_Click", 1, (int)EnmErrorLogSoftType.Converter);
        }

        private void lbUnreg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowRegForm();
            WebApi.PostInfoLog("FrmMain-lbUnreg_LinkClicked", 1, (int)EnmErrorLogSoftType.Converter);
        }

        /// <summary>
        /// Header clicks have index -1 and are ignored.
        /// </summary>
        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }
            string name = dgvList.Columns[e.ColumnIndex].Name;
            if (name == "DeleteRow")
            {
                // With no batch running any row may be removed. During a batch only waiting rows
                // may go, so the row being converted keeps its place.
                if (btnStartConvert.Enabled)
                {
                    filelist.RemoveAt(e.RowIndex);
                }
                else
                {
                    if (dgvList.Rows[e.RowIndex].Cells["ConvertStatus"].Value.ToString() == "待转换")
                    {
                        filelist.RemoveAt(e.RowIndex);
                    }
                    else
                    {
                        MessageBox.Show("转换过程中只能移除待转换文件！");
                    }
                }
                WebApi.PostInfoLog("FrmMain-dgvList_CellClick-DeleteRow", 1, (int)EnmErrorLogSoftType.Converter);
            }
        }

        /// <summary>
        /// Draws the 1-based row number right-aligned in the row header. The header width is
        /// reduced by 4 so the text does not touch the edge.
        /// </summary>
        private void dgvList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
                dgvList.RowHeadersWidth - 4, e.RowBounds.Height);

            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                dgvList.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvList.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
    }
}
