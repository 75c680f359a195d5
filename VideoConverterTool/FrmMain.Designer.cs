namespace VideoConverterTool
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.label3 = new System.Windows.Forms.Label();
            this.cbExtension = new System.Windows.Forms.ComboBox();
            this.btnAddFiles = new System.Windows.Forms.Button();
            this.btnStartConvert = new System.Windows.Forms.Button();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.LocalPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OriginalSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConvertedSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConvertProcess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConvertStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeleteRow = new System.Windows.Forms.DataGridViewButtonColumn();
            this.label14 = new System.Windows.Forms.Label();
            this.tbOutputPath = new System.Windows.Forms.TextBox();
            this.btnChangeOutputPath = new System.Windows.Forms.Button();
            this.btnOpenOutputPath = new System.Windows.Forms.Button();
            this.lbSite = new System.Windows.Forms.LinkLabel();
            this.lbUnreg = new System.Windows.Forms.LinkLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.pbqq = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbqq)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "转换后格式：";
            // 
            // cbExtension
            // 
            this.cbExtension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExtension.FormattingEnabled = true;
            this.cbExtension.Location = new System.Drawing.Point(100, 12);
            this.cbExtension.Name = "cbExtension";
            this.cbExtension.Size = new System.Drawing.Size(80, 20);
            this.cbExtension.TabIndex = 4;
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Location = new System.Drawing.Point(683, 11);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Size = new System.Drawing.Size(86, 23);
            this.btnAddFiles.TabIndex = 6;
            this.btnAddFiles.Text = "添加文件...";
            this.btnAddFiles.UseVisualStyleBackColor = true;
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // btnStartConvert
            // 
            this.btnStartConvert.Location = new System.Drawing.Point(775, 11);
            this.btnStartConvert.Name = "btnStartConvert";
            this.btnStartConvert.Size = new System.Drawing.Size(86, 23);
            this.btnStartConvert.TabIndex = 6;
            this.btnStartConvert.Text = "开始转换";
            this.btnStartConvert.UseVisualStyleBackColor = true;
            this.btnStartConvert.Click += new System.EventHandler(this.btnStartConvert_Click);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LocalPath,
            this.FileName,
            this.OriginalSize,
            this.ConvertedSize,
            this.ConvertProcess,
            this.ConvertStatus,
            this.DeleteRow});
            this.dgvList.Location = new System.Drawing.Point(13, 40);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.Size = new System.Drawing.Size(846, 459);
            this.dgvList.TabIndex = 7;
            this.dgvList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellClick);
            this.dgvList.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvList_RowPostPaint);
            // 
            // LocalPath
            // 
            this.LocalPath.DataPropertyName = "LocalPath";
            this.LocalPath.HeaderText = "文件路径";
            this.LocalPath.Name = "LocalPath";
            this.LocalPath.ReadOnly = true;
            this.LocalPath.Visible = false;
            // 
            // FileName
            // 
            this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FileName.DataPropertyName = "FileName";
            this.FileName.FillWeight = 523.8578F;
            this.FileName.HeaderText = "文件名";
            this.FileName.MinimumWidth = 380;
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 380;
            // 
            // OriginalSize
            // 
            this.OriginalSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.OriginalSize.DataPropertyName = "OriginalSize";
            this.OriginalSize.FillWeight = 15.22843F;
            this.OriginalSize.HeaderText = "转换前大小";
            this.OriginalSize.Name = "OriginalSize";
            this.OriginalSize.ReadOnly = true;
            this.OriginalSize.Width = 90;
            // 
            // ConvertedSize
            // 
            this.ConvertedSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ConvertedSize.DataPropertyName = "ConvertedSize";
            this.ConvertedSize.FillWeight = 15.22843F;
            this.ConvertedSize.HeaderText = "转换后大小";
            this.ConvertedSize.Name = "ConvertedSize";
            this.ConvertedSize.ReadOnly = true;
            this.ConvertedSize.Width = 90;
            // 
            // ConvertProcess
            // 
            this.ConvertProcess.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ConvertProcess.DataPropertyName = "ConvertProcess";
            this.ConvertProcess.FillWeight = 15.22843F;
            this.ConvertProcess.HeaderText = "转换进度";
            this.ConvertProcess.Name = "ConvertProcess";
            this.ConvertProcess.ReadOnly = true;
            this.ConvertProcess.Width = 78;
            // 
            // ConvertStatus
            // 
            this.ConvertStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ConvertStatus.DataPropertyName = "ConvertStatus";
            this.ConvertStatus.FillWeight = 15.22843F;
            this.ConvertStatus.HeaderText = "转换状态";
            this.ConvertStatus.Name = "ConvertStatus";
            this.ConvertStatus.ReadOnly = true;
            this.ConvertStatus.Width = 78;
            // 
            // DeleteRow
            // 
            this.DeleteRow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DeleteRow.FillWeight = 15.22843F;
            this.DeleteRow.HeaderText = "操作";
            this.DeleteRow.MinimumWidth = 90;
            this.DeleteRow.Name = "DeleteRow";
            this.DeleteRow.ReadOnly = true;
            this.DeleteRow.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DeleteRow.Text = "移除文件";
            this.DeleteRow.UseColumnTextForButtonValue = true;
            this.DeleteRow.Width = 90;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(186, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "保存至：";
            // 
            // tbOutputPath
            // 
            this.tbOutputPath.Location = new System.Drawing.Point(245, 12);
            this.tbOutputPath.Name = "tbOutputPath";
            this.tbOutputPath.ReadOnly = true;
            this.tbOutputPath.Size = new System.Drawing.Size(229, 21);
            this.tbOutputPath.TabIndex = 2;
            this.tbOutputPath.Text = "C:\\Videos\\";
            // 
            // btnChangeOutputPath
            // 
            this.btnChangeOutputPath.Location = new System.Drawing.Point(480, 11);
            this.btnChangeOutputPath.Name = "btnChangeOutputPath";
            this.btnChangeOutputPath.Size = new System.Drawing.Size(105, 23);
            this.btnChangeOutputPath.TabIndex = 9;
            this.btnChangeOutputPath.Text = "改变保存目录...";
            this.btnChangeOutputPath.UseVisualStyleBackColor = true;
            this.btnChangeOutputPath.Click += new System.EventHandler(this.btnChangeOutputPath_Click);
            // 
            // btnOpenOutputPath
            // 
            this.btnOpenOutputPath.Location = new System.Drawing.Point(591, 11);
            this.btnOpenOutputPath.Name = "btnOpenOutputPath";
            this.btnOpenOutputPath.Size = new System.Drawing.Size(86, 23);
            this.btnOpenOutputPath.TabIndex = 9;
            this.btnOpenOutputPath.Text = "打开保存目录";
            this.btnOpenOutputPath.UseVisualStyleBackColor = true;
            this.btnOpenOutputPath.Click += new System.EventHandler(this.btnOpenOutputPath_Click);
            // 
            // lbSite
            // 
            this.lbSite.AutoSize = true;
            this.lbSite.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSite.LinkColor = System.Drawing.Color.Green;
            this.lbSite.Location = new System.Drawing.Point(819, 512);
            this.lbSite.Name = "lbSite";
            this.lbSite.Size = new System.Drawing.Size(35, 14);
            this.lbSite.TabIndex = 18;
            this.lbSite.TabStop = true;
            this.lbSite.Text = "官网";
            this.lbSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSite_LinkClicked);
            // 
            // lbUnreg
            // 
            this.lbUnreg.AutoSize = true;
            this.lbUnreg.Font = new System.Drawing.Font("宋体", 10F);
            this.lbUnreg.LinkColor = System.Drawing.Color.Green;
            this.lbUnreg.Location = new System.Drawing.Point(776, 512);
            this.lbUnreg.Name = "lbUnreg";
            this.lbUnreg.Size = new System.Drawing.Size(35, 14);
            this.lbUnreg.TabIndex = 17;
            this.lbUnreg.TabStop = true;
            this.lbUnreg.Text = "注册";
            this.lbUnreg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbUnreg_LinkClicked);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("宋体", 10F);
            this.label15.Location = new System.Drawing.Point(10, 512);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(140, 14);
            this.label15.TabIndex = 19;
            this.label15.Text = "作者QQ：12345678 ";
            // 
            // pbqq
            // 
            this.pbqq.Image = ((System.Drawing.Image)(resources.GetObject("pbqq.Image")));
            this.pbqq.InitialImage = ((System.Drawing.Image)(resources.GetObject("pbqq.InitialImage")));
            this.pbqq.Location = new System.Drawing.Point(156, 505);
            this.pbqq.Name = "pbqq";
            this.pbqq.Size = new System.Drawing.Size(71, 26);
            this.pbqq.TabIndex = 21;
            this.pbqq.TabStop = false;
            this.pbqq.Click += new System.EventHandler(this.pbqq_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 535);
            this.Controls.Add(this.pbqq);
            this.Controls.Add(this.btnOpenOutputPath);
            this.Controls.Add(this.btnChangeOutputPath);
            this.Controls.Add(this.btnStartConvert);
            this.Controls.Add(this.btnAddFiles);
            this.Controls.Add(this.cbExtension);
            this.Controls.Add(this.tbOutputPath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.lbSite);
            this.Controls.Add(this.lbUnreg);
            this.Controls.Add(this.dgvList);
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "视频转MP4工具";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbqq)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbExtension;
        private System.Windows.Forms.Button btnAddFiles;
        private System.Windows.Forms.Button btnStartConvert;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbOutputPath;
        private System.Windows.Forms.Button btnChangeOutputPath;
        private System.Windows.Forms.Button btnOpenOutputPath;
        private System.Windows.Forms.LinkLabel lbSite;
        private System.Windows.Forms.LinkLabel lbUnreg;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocalPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn OriginalSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConvertedSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConvertProcess;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConvertStatus;
        private System.Windows.Forms.DataGridViewButtonColumn DeleteRow;
        private System.Windows.Forms.PictureBox pbqq;
    }
}
