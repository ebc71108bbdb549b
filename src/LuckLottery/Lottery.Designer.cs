namespace LuckLottery
{
    partial class Lottery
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lottery));
            this.timerlottery = new System.Timers.Timer();
            this.btnlottery = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnMusic = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.timerMusic = new System.Timers.Timer();
            this.labelJX = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtZJ = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.timerlottery)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerMusic)).BeginInit();
            this.SuspendLayout();
            // 
            // timerlottery
            // 
            this.timerlottery.Interval = 1D;
            this.timerlottery.SynchronizingObject = this;
            this.timerlottery.Elapsed += new System.Timers.ElapsedEventHandler(this.timerlottery_Elapsed);
            // 
            // btnlottery
            // 
            this.btnlottery.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnlottery.AutoSize = true;
            this.btnlottery.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnlottery.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnlottery.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnlottery.Location = new System.Drawing.Point(421, 17);
            this.btnlottery.Margin = new System.Windows.Forms.Padding(6);
            this.btnlottery.Name = "btnlottery";
            this.btnlottery.Size = new System.Drawing.Size(268, 72);
            this.btnlottery.TabIndex = 1;
            this.btnlottery.Text = "抽   奖";
            this.btnlottery.UseVisualStyleBackColor = true;
            this.btnlottery.Click += new System.EventHandler(this.btnlottery_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnlottery);
            this.panel1.Location = new System.Drawing.Point(0, 593);
            this.panel1.Margin = new System.Windows.Forms.Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1110, 102);
            this.panel1.TabIndex = 2;
            // 
            // btnMusic
            // 
            this.btnMusic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMusic.Location = new System.Drawing.Point(1069, 12);
            this.btnMusic.Name = "btnMusic";
            this.btnMusic.Size = new System.Drawing.Size(29, 18);
            this.btnMusic.TabIndex = 15;
            this.btnMusic.TabStop = false;
            this.btnMusic.Text = "||";
            this.btnMusic.UseVisualStyleBackColor = true;
            this.btnMusic.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new System.Drawing.Font("宋体", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(288, 32);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(268, 72);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.TabStop = false;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // timerMusic
            // 
            this.timerMusic.Interval = 150D;
            this.timerMusic.SynchronizingObject = this;
            this.timerMusic.Elapsed += new System.Timers.ElapsedEventHandler(this.timerMusic_Elapsed);
            // 
            // labelJX
            // 
            this.labelJX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.labelJX.AutoSize = true;
            this.labelJX.Font = new System.Drawing.Font("宋体", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelJX.Location = new System.Drawing.Point(590, 35);
            this.labelJX.Name = "labelJX";
            this.labelJX.Size = new System.Drawing.Size(0, 64);
            this.labelJX.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Font = new System.Drawing.Font("华文中宋", 48F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(-1, 110);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1111, 477);
            this.label2.TabIndex = 18;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // txtZJ
            // 
            this.txtZJ.Location = new System.Drawing.Point(632, 21);
            this.txtZJ.Name = "txtZJ";
            this.txtZJ.Size = new System.Drawing.Size(271, 21);
            this.txtZJ.TabIndex = 19;
            this.txtZJ.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("华文中宋", 48F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(-1, 110);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1111, 477);
            this.label1.TabIndex = 20;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Lottery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1110, 751);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtZJ);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelJX);
            this.Controls.Add(this.btnMusic);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "Lottery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " 通用抽奖程序";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Lottery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Lottery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.timerlottery)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerMusic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Timers.Timer timerlottery;
        private System.Windows.Forms.Button btnlottery;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Timers.Timer timerMusic;
        private System.Windows.Forms.Button btnMusic;
        private System.Windows.Forms.Label labelJX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtZJ;
        private System.Windows.Forms.Label label1;
    }
}
