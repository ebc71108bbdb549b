namespace LuckLottery
{
    partial class Set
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
            this.labelTZCode = new System.Windows.Forms.Label();
            this.txtTZCode = new System.Windows.Forms.TextBox();
            this.labelCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnReg = new System.Windows.Forms.Button();
            this.dgvSet = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTZCode
            // 
            this.labelTZCode.AutoSize = true;
            this.labelTZCode.Location = new System.Drawing.Point(12, 15);
            this.labelTZCode.Name = "labelTZCode";
            this.labelTZCode.Size = new System.Drawing.Size(53, 12);
            this.labelTZCode.TabIndex = 0;
            this.labelTZCode.Text = "机器码：";
            // 
            // txtTZCode
            // 
            this.txtTZCode.Location = new System.Drawing.Point(71, 12);
            this.txtTZCode.Name = "txtTZCode";
            this.txtTZCode.ReadOnly = true;
            this.txtTZCode.Size = new System.Drawing.Size(300, 21);
            this.txtTZCode.TabIndex = 1;
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.Location = new System.Drawing.Point(12, 42);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(53, 12);
            this.labelCode.TabIndex = 2;
            this.labelCode.Text = "注册码：";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(71, 39);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(300, 21);
            this.txtCode.TabIndex = 3;
            // 
            // btnReg
            // 
            this.btnReg.Location = new System.Drawing.Point(380, 37);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(75, 23);
            this.btnReg.TabIndex = 4;
            this.btnReg.Text = "注 册";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // dgvSet
            // 
            this.dgvSet.AllowUserToAddRows = false;
            this.dgvSet.AllowUserToDeleteRows = false;
            this.dgvSet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSet.Location = new System.Drawing.Point(12, 72);
            this.dgvSet.Name = "dgvSet";
            this.dgvSet.RowHeadersVisible = false;
            this.dgvSet.Size = new System.Drawing.Size(443, 200);
            this.dgvSet.TabIndex = 5;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(380, 281);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保 存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 316);
            this.Controls.Add(this.labelTZCode);
            this.Controls.Add(this.txtTZCode);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnReg);
            this.Controls.Add(this.dgvSet);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Set";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "注册与设置";
            this.Load += new System.EventHandler(this.Set_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTZCode;
        private System.Windows.Forms.TextBox txtTZCode;
        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Button btnReg;
        private System.Windows.Forms.DataGridView dgvSet;
        private System.Windows.Forms.Button btnSave;
    }
}
