/*
 * Shows a registration dialog that displays this machine's code and a price fetched online, then
 * checks a typed registration code through WebApi. A successful check sets the shared
 * MachineInfo.IsReg flag, refreshes the main form through its static instance and closes the
 * dialog, while the trial button only closes it. The constructor runs InitializeComponent, which
 * builds the controls and wires their handlers before Load fires. Most handlers then post an info
 * log.
 */
namespace VideoConverterTool
{
    using Common.Models;
    using Common.Utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmReg : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose only disposes the
        /// base form.
        /// </summary>
        private IContainer components;
        private Label label2;
        private TextBox tbSn;
        private Button btnReg;
        private Button btnTrial;
        private Label lbPrice;
        private Label label4;
        /// <summary>
        /// This box is read-only and gets the machine code on load, so the user can copy it but not
        /// edit it.
        /// </summary>
        private TextBox tbCode;
        private PictureBox pbzfb;
        private PictureBox pbwx;
        private Label label1;
        private Label label3;
        private PictureBox pbqqOnline;

        public FrmReg()
        {
            this.InitializeComponent();
        }

        private void btnReg_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty code is rejected before any online call. Otherwise the result of
                // WebApi.DoReg is assigned to MachineInfo.IsReg inside the condition, so a
                // rejected code also leaves IsReg false.
                if (string.IsNullOrEmpty(this.tbSn.Text))
                {
                    MessageBox.Show("请输入注册码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (MachineInfo.IsReg = WebApi.DoReg(this.tbSn.Text, "doreg", 1, 0x2a9))
                {
                    MessageBox.Show("注册成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The main form's Shown handler is re-run with null sender and args so it
                    // picks up the registered state. That handler must tolerate both being null.
                    FrmMain.frmMain.FrmMain_Shown(null, null);
                    base.Close();
                }
                else
                {
                    MessageBox.Show("注册码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // This is skipped when an exception is thrown; only the error log is posted then.
                WebApi.PostInfoLog("FrmReg-btnReg_Click", 1, (int)EnmErrorLogSoftType.Converter);
            }
            catch (Exception exception)
            {
                WebApi.PostErrorLog("FrmReg-btnReg_Click", exception.ToString(), 1, (int)EnmErrorLogSoftType.Compressor);
            }
        }

        private void btnTrial_Click(object sender, EventArgs e)
        {
            base.Close();
            // Close does not end this method, so the log is still posted after the form closes.
            WebApi.PostInfoLog("FrmReg-btnTrial_Click", 1, (int)EnmErrorLogSoftType.Converter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmReg_Load(object sender, EventArgs e)
        {
            this.tbCode.Text = MachineInfo.MachineCode;
            // GetPrice runs synchronously inside Load, so the form appears only after it returns,
            // and its result replaces the placeholder price text.
            this.lbPrice.Text = WebApi.GetPrice();
            // With the default WaitOnLoad of false, both images load in the background and the
            // form shows without waiting for them.
            this.pbzfb.ImageLocation = "http://zentarel.example/pic/vzfb.jpg";
            this.pbwx.ImageLocation = "http://zentarel.example/pic/vwx.jpg";
            WebApi.PostInfoLog("FrmReg-FrmReg_Load", 1, (int)EnmErrorLogSoftType.Converter);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmReg));
            this.label2 = new Label();
            this.tbSn = new TextBox();
            this.btnReg = new Button();
            this.btnTrial = new Button();
            this.lbPrice = new Label();
            this.label4 = new Label();
            this.tbCode = new TextBox();
            this.pbzfb = new PictureBox();
            this.pbwx = new PictureBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.pbqqOnline = new PictureBox();
            ((ISupportInitialize) this.pbzfb).BeginInit();
            ((ISupportInitialize) this.pbwx).BeginInit();
            ((ISupportInitialize) this.pbqqOnline).BeginInit();
            base.SuspendLayout();
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 0x30);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x35, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "注册码：";
            this.tbSn.Location = new Point(0x44, 0x2d);
            this.tbSn.Name = "tbSn";
            this.tbSn.Size = new Size(0x133, 0x15);
            this.tbSn.TabIndex = 3;
            this.btnReg.Location = new Point(0x17d, 0x2d);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new Size(0x4b, 0x17);
            this.btnReg.TabIndex = 4;
            this.btnReg.Text = "确定注册";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new EventHandler(this.btnReg_Click);
            this.btnTrial.Location = new Point(0x1ce, 0x2d);
            this.btnTrial.Name = "btnTrial";
            this.btnTrial.Size = new Size(0x4b, 0x17);
            this.btnTrial.TabIndex = 5;
            this.btnTrial.Text = "先试用";
            this.btnTrial.UseVisualStyleBackColor = true;
            this.btnTrial.Click += new EventHandler(this.btnTrial_Click);
            this.lbPrice.AutoSize = true;
            this.lbPrice.Font = new Font("宋体", 10f);
            this.lbPrice.ForeColor = Color.Red;
            this.lbPrice.Location = new Point(12, 0x48);
            this.lbPrice.Name = "lbPrice";
            this.lbPrice.Size = new Size(0xa1, 14);
            this.lbPrice.TabIndex = 6;
            this.lbPrice.Text = "注册码最新优惠价：元！";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 0x12);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x35, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "机器码：";
            this.tbCode.Location = new Point(0x44, 15);
            this.tbCode.Name = "tbCode";
            this.tbCode.ReadOnly = true;
            this.tbCode.Size = new Size(0x1d5, 0x15);
            this.tbCode.TabIndex = 8;
            this.pbzfb.Location = new Point(15, 0x9b);
            this.pbzfb.Name = "pbzfb";
            this.pbzfb.Size = new Size(0xc8, 0x109);
            this.pbzfb.TabIndex = 9;
            this.pbzfb.TabStop = false;
            this.pbwx.Location = new Point(0x14d, 0x9b);
            this.pbwx.Name = "pbwx";
            this.pbwx.Size = new Size(0xc8, 0x109);
            this.pbwx.TabIndex = 10;
            this.pbwx.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10f);
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(12, 0x60);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x1ab, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "扫码支付后自动注册，注册后无水印，并且不限制次数、功能使用！";
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 10f);
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(12, 0x7a);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x1c7, 14);
            this.label3.TabIndex = 6;
            this.label3.Text = "同一个用户购买可以支持三台机器使用！有问题联系在线QQ：1234567890";
            this.pbqqOnline.Image = (Image) manager.GetObject("pbqqOnline.Image");
            this.pbqqOnline.InitialImage = (Image) manager.GetObject("pbqqOnline.InitialImage");
            this.pbqqOnline.Location = new Point(0x1d9, 0x73);
            this.pbqqOnline.Name = "pbqqOnline";
            this.pbqqOnline.Size = new Size(0x47, 0x1a);
            this.pbqqOnline.TabIndex = 0x16;
            this.pbqqOnline.TabStop = false;
            this.pbqqOnline.Click += new EventHandler(this.pbqqOnline_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x225, 0x1b4);
            base.Controls.Add(this.pbqqOnline);
            base.Controls.Add(this.pbwx);
            base.Controls.Add(this.pbzfb);
            base.Controls.Add(this.tbCode);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.lbPrice);
            base.Controls.Add(this.btnTrial);
            base.Controls.Add(this.btnReg);
            base.Controls.Add(this.tbSn);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label2);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmReg";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "注册";
            base.Load += new EventHandler(this.FrmReg_Load);
            ((ISupportInitialize) this.pbzfb).EndInit();
            ((ISupportInitialize) this.pbwx).EndInit();
            ((ISupportInitialize) this.pbqqOnline).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void pbqqOnline_Click(object sender, EventArgs e)
        {
            // Unlike btnReg_Click, this has no try/catch, so an exception from StartQQTalk also
            // skips the log below.
            LinkHanders.StartQQTalk();
            WebApi.PostInfoLog("FrmReg-pbqqOnline_Click", 1, (int)EnmErrorLogSoftType.Converter);
        }
    }
}
