namespace Telnolia.AutoPack
{
    partial class UCInterface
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
            this.components = new System.ComponentModel.Container();
            this.labInfo = new System.Windows.Forms.Label();
            this.panelComplete = new System.Windows.Forms.Panel();
            this.btnStart = new System.Windows.Forms.Button();
            this.labRate = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.pbRate = new System.Windows.Forms.ProgressBar();
            this.panelInstall = new System.Windows.Forms.Panel();
            this.linkAgreement = new System.Windows.Forms.LinkLabel();
            this.ckbEstablish = new System.Windows.Forms.CheckBox();
            this.ckbAccept = new System.Windows.Forms.CheckBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnInstall = new System.Windows.Forms.Button();
            this.rbExecute = new System.Windows.Forms.RadioButton();
            this.rbControl = new System.Windows.Forms.RadioButton();
            this.labVersion = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnClose = new System.Windows.Forms.Button();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.labName = new System.Windows.Forms.Label();
            this.picBack = new System.Windows.Forms.PictureBox();
            this.panelPassbar = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelComplete.SuspendLayout();
            this.panelInstall.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).BeginInit();
            this.panelPassbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labInfo.Location = new System.Drawing.Point(3, 19);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(622, 50);
            this.labInfo.TabIndex = 7;
            this.labInfo.Text = "安装成功";
            this.labInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelComplete
            // 
            this.panelComplete.Controls.Add(this.btnStart);
            this.panelComplete.Controls.Add(this.labInfo);
            this.panelComplete.Location = new System.Drawing.Point(46, 3);
            this.panelComplete.Name = "panelComplete";
            this.panelComplete.Size = new System.Drawing.Size(628, 139);
            this.panelComplete.TabIndex = 12;
            this.panelComplete.Visible = false;
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.Transparent;
            this.btnStart.BackgroundImage = global::Telnolia.AutoPack.Properties.Resources.常规;
            this.btnStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnStart.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnStart.FlatAppearance.BorderSize = 0;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.Location = new System.Drawing.Point(192, 80);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(245, 35);
            this.btnStart.TabIndex = 10;
            this.btnStart.Text = "立即打开";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.btnStart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnStart_MouseDown);
            this.btnStart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnStart_MouseUp);
            // 
            // labRate
            // 
            this.labRate.AutoSize = true;
            this.labRate.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labRate.Location = new System.Drawing.Point(611, 3);
            this.labRate.Name = "labRate";
            this.labRate.Size = new System.Drawing.Size(13, 17);
            this.labRate.TabIndex = 7;
            this.labRate.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(277, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 20);
            this.label5.TabIndex = 7;
            this.label5.Text = "正在安装...";
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labMessage.Location = new System.Drawing.Point(3, 3);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(68, 17);
            this.labMessage.TabIndex = 7;
            this.labMessage.Text = "进度显示：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(34, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "安装位置:";
            // 
            // txtPath
            // 
            this.txtPath.BackColor = System.Drawing.Color.White;
            this.txtPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPath.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPath.Location = new System.Drawing.Point(142, 14);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(430, 29);
            this.txtPath.TabIndex = 1;
            this.txtPath.Text = "C:\\Program Files (x86)\\lordadex";
            // 
            // pbRate
            // 
            this.pbRate.Location = new System.Drawing.Point(3, 21);
            this.pbRate.Name = "pbRate";
            this.pbRate.Size = new System.Drawing.Size(634, 16);
            this.pbRate.TabIndex = 6;
            // 
            // panelInstall
            // 
            this.panelInstall.Controls.Add(this.linkAgreement);
            this.panelInstall.Controls.Add(this.ckbEstablish);
            this.panelInstall.Controls.Add(this.ckbAccept);
            this.panelInstall.Controls.Add(this.label1);
            this.panelInstall.Controls.Add(this.btnBrowse);
            this.panelInstall.Controls.Add(this.txtPath);
            this.panelInstall.Controls.Add(this.btnInstall);
            this.panelInstall.Location = new System.Drawing.Point(17, 18);
            this.panelInstall.Name = "panelInstall";
            this.panelInstall.Size = new System.Drawing.Size(686, 127);
            this.panelInstall.TabIndex = 3;
            // 
            // linkAgreement
            // 
            this.linkAgreement.AutoSize = true;
            this.linkAgreement.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkAgreement.Location = new System.Drawing.Point(228, 107);
            this.linkAgreement.Name = "linkAgreement";
            this.linkAgreement.Size = new System.Drawing.Size(56, 17);
            this.linkAgreement.TabIndex = 4;
            this.linkAgreement.TabStop = true;
            this.linkAgreement.Text = "用户协议";
            // 
            // ckbEstablish
            // 
            this.ckbEstablish.AutoSize = true;
            this.ckbEstablish.Checked = true;
            this.ckbEstablish.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbEstablish.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbEstablish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ckbEstablish.Location = new System.Drawing.Point(6, 105);
            this.ckbEstablish.Name = "ckbEstablish";
            this.ckbEstablish.Size = new System.Drawing.Size(123, 21);
            this.ckbEstablish.TabIndex = 3;
            this.ckbEstablish.Text = "创建桌面快捷方式";
            this.ckbEstablish.UseVisualStyleBackColor = true;
            // 
            // ckbAccept
            // 
            this.ckbAccept.AutoSize = true;
            this.ckbAccept.Checked = true;
            this.ckbAccept.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAccept.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAccept.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ckbAccept.Location = new System.Drawing.Point(138, 105);
            this.ckbAccept.Name = "ckbAccept";
            this.ckbAccept.Size = new System.Drawing.Size(87, 21);
            this.ckbAccept.TabIndex = 3;
            this.ckbAccept.Text = "阅读并接受";
            this.ckbAccept.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.BackgroundImage = global::Telnolia.AutoPack.Properties.Resources.Folder;
            this.btnBrowse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBrowse.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.Location = new System.Drawing.Point(586, 16);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 25);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnInstall
            // 
            this.btnInstall.BackColor = System.Drawing.Color.Transparent;
            this.btnInstall.BackgroundImage = global::Telnolia.AutoPack.Properties.Resources.常规;
            this.btnInstall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnInstall.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnInstall.FlatAppearance.BorderSize = 0;
            this.btnInstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInstall.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInstall.ForeColor = System.Drawing.Color.White;
            this.btnInstall.Location = new System.Drawing.Point(220, 58);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(245, 35);
            this.btnInstall.TabIndex = 2;
            this.btnInstall.Text = "立即安装";
            this.btnInstall.UseVisualStyleBackColor = false;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            this.btnInstall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnInstall_MouseDown);
            this.btnInstall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnInstall_MouseUp);
            // 
            // rbExecute
            // 
            this.rbExecute.AutoSize = true;
            this.rbExecute.BackColor = System.Drawing.Color.Transparent;
            this.rbExecute.Checked = true;
            this.rbExecute.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbExecute.Location = new System.Drawing.Point(271, 254);
            this.rbExecute.Name = "rbExecute";
            this.rbExecute.Size = new System.Drawing.Size(87, 29);
            this.rbExecute.TabIndex = 5;
            this.rbExecute.TabStop = true;
            this.rbExecute.Text = "执行端";
            this.rbExecute.UseVisualStyleBackColor = false;
            this.rbExecute.CheckedChanged += new System.EventHandler(this.rbExecute_CheckedChanged);
            // 
            // rbControl
            // 
            this.rbControl.AutoSize = true;
            this.rbControl.BackColor = System.Drawing.Color.Transparent;
            this.rbControl.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbControl.Location = new System.Drawing.Point(372, 254);
            this.rbControl.Name = "rbControl";
            this.rbControl.Size = new System.Drawing.Size(87, 29);
            this.rbControl.TabIndex = 5;
            this.rbControl.Text = "控制端";
            this.rbControl.UseVisualStyleBackColor = false;
            this.rbControl.CheckedChanged += new System.EventHandler(this.rbControl_CheckedChanged);
            // 
            // labVersion
            // 
            this.labVersion.AutoSize = true;
            this.labVersion.BackColor = System.Drawing.Color.Transparent;
            this.labVersion.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labVersion.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labVersion.Location = new System.Drawing.Point(289, 213);
            this.labVersion.Name = "labVersion";
            this.labVersion.Size = new System.Drawing.Size(138, 28);
            this.labVersion.TabIndex = 0;
            this.labVersion.Text = "版本：1.0.0.1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainer1.Panel1.Controls.Add(this.rbExecute);
            this.splitContainer1.Panel1.Controls.Add(this.btnClose);
            this.splitContainer1.Panel1.Controls.Add(this.rbControl);
            this.splitContainer1.Panel1.Controls.Add(this.picIcon);
            this.splitContainer1.Panel1.Controls.Add(this.labName);
            this.splitContainer1.Panel1.Controls.Add(this.labVersion);
            this.splitContainer1.Panel1.Controls.Add(this.picBack);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.panelInstall);
            this.splitContainer1.Panel2.Controls.Add(this.panelComplete);
            this.splitContainer1.Panel2.Controls.Add(this.panelPassbar);
            this.splitContainer1.Size = new System.Drawing.Size(720, 450);
            this.splitContainer1.SplitterDistance = 301;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 7;
            // 
            // btnClose
            // 
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(686, -2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(35, 35);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "×";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            // 
            // picIcon
            // 
            this.picIcon.Image = global::Telnolia.AutoPack.Properties.Resources.icon;
            this.picIcon.Location = new System.Drawing.Point(302, 31);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(115, 115);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 5;
            this.picIcon.TabStop = false;
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.BackColor = System.Drawing.Color.Transparent;
            this.labName.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labName.ForeColor = System.Drawing.Color.Black;
            this.labName.Location = new System.Drawing.Point(273, 160);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(173, 41);
            this.labName.TabIndex = 0;
            this.labName.Text = "初 妆 助 手";
            this.labName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picBack
            // 
            this.picBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBack.Image = global::Telnolia.AutoPack.Properties.Resources.back;
            this.picBack.Location = new System.Drawing.Point(0, 0);
            this.picBack.Name = "picBack";
            this.picBack.Size = new System.Drawing.Size(720, 301);
            this.picBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBack.TabIndex = 4;
            this.picBack.TabStop = false;
            this.picBack.Click += new System.EventHandler(this.picBack_Click);
            this.picBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBack_MouseDown);
            this.picBack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBack_MouseMove);
            // 
            // panelPassbar
            // 
            this.panelPassbar.Controls.Add(this.pbRate);
            this.panelPassbar.Controls.Add(this.labRate);
            this.panelPassbar.Controls.Add(this.label5);
            this.panelPassbar.Controls.Add(this.labMessage);
            this.panelPassbar.Location = new System.Drawing.Point(39, 26);
            this.panelPassbar.Name = "panelPassbar";
            this.panelPassbar.Size = new System.Drawing.Size(641, 80);
            this.panelPassbar.TabIndex = 9;
            this.panelPassbar.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UCInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UCInterface";
            this.Size = new System.Drawing.Size(720, 450);
            this.Load += new System.EventHandler(this.UCInterface_Load);
            this.panelComplete.ResumeLayout(false);
            this.panelInstall.ResumeLayout(false);
            this.panelInstall.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).EndInit();
            this.panelPassbar.ResumeLayout(false);
            this.panelPassbar.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Panel panelComplete;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label labRate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.ProgressBar pbRate;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Panel panelInstall;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.PictureBox picBack;
        private System.Windows.Forms.Panel panelPassbar;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Label labVersion;
        public System.Windows.Forms.Label labName;
        public System.Windows.Forms.PictureBox picIcon;
        public System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.LinkLabel linkAgreement;
        private System.Windows.Forms.CheckBox ckbAccept;
        private System.Windows.Forms.CheckBox ckbEstablish;
        public System.Windows.Forms.RadioButton rbExecute;
        public System.Windows.Forms.RadioButton rbControl;
    }
}
