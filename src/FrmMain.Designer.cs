namespace ZENVATRA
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
            this.pnl_Main = new System.Windows.Forms.Panel();
            this.btn_End = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.pnl_Scroll = new System.Windows.Forms.Panel();
            this.chk_Back = new System.Windows.Forms.CheckBox();
            this.sts_Bar = new System.Windows.Forms.StatusStrip();
            this.sts_Mess = new System.Windows.Forms.ToolStripStatusLabel();
            this.btn_New = new System.Windows.Forms.Button();
            this.btn_Open = new System.Windows.Forms.Button();
            this.sts_Ver = new System.Windows.Forms.ToolStripStatusLabel();
            this.sts_Bar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Main
            // 
            this.pnl_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_Main.BackColor = System.Drawing.SystemColors.Control;
            this.pnl_Main.Location = new System.Drawing.Point(12, 11);
            this.pnl_Main.Name = "pnl_Main";
            this.pnl_Main.Size = new System.Drawing.Size(695, 630);
            this.pnl_Main.TabIndex = 0;
            // 
            // btn_End
            // 
            this.btn_End.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_End.BackColor = System.Drawing.SystemColors.Control;
            this.btn_End.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_End.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_End.ForeColor = System.Drawing.Color.Black;
            this.btn_End.Location = new System.Drawing.Point(340, 652);
            this.btn_End.Name = "btn_End";
            this.btn_End.Size = new System.Drawing.Size(100, 30);
            this.btn_End.TabIndex = 4;
            this.btn_End.Text = "終 了";
            this.btn_End.UseVisualStyleBackColor = false;
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Save.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Save.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Save.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Save.ForeColor = System.Drawing.Color.Black;
            this.btn_Save.Location = new System.Drawing.Point(230, 652);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(100, 30);
            this.btn_Save.TabIndex = 3;
            this.btn_Save.Text = "登 録";
            this.btn_Save.UseVisualStyleBackColor = false;
            // 
            // pnl_Scroll
            // 
            this.pnl_Scroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_Scroll.AutoScroll = true;
            this.pnl_Scroll.BackColor = System.Drawing.SystemColors.Control;
            this.pnl_Scroll.Location = new System.Drawing.Point(706, 11);
            this.pnl_Scroll.Name = "pnl_Scroll";
            this.pnl_Scroll.Size = new System.Drawing.Size(20, 630);
            this.pnl_Scroll.TabIndex = 0;
            // 
            // chk_Back
            // 
            this.chk_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chk_Back.AutoSize = true;
            this.chk_Back.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chk_Back.Location = new System.Drawing.Point(455, 660);
            this.chk_Back.Name = "chk_Back";
            this.chk_Back.Size = new System.Drawing.Size(261, 17);
            this.chk_Back.TabIndex = 5;
            this.chk_Back.Text = "登録時、既存ファイルのバックアップを作成する";
            this.chk_Back.UseVisualStyleBackColor = true;
            // 
            // sts_Bar
            // 
            this.sts_Bar.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sts_Bar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.sts_Bar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sts_Mess,
            this.sts_Ver});
            this.sts_Bar.Location = new System.Drawing.Point(0, 692);
            this.sts_Bar.Name = "sts_Bar";
            this.sts_Bar.Size = new System.Drawing.Size(734, 24);
            this.sts_Bar.TabIndex = 4;
            this.sts_Bar.Text = "statusStrip1";
            // 
            // sts_Mess
            // 
            this.sts_Mess.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sts_Mess.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.sts_Mess.Name = "sts_Mess";
            this.sts_Mess.Size = new System.Drawing.Size(518, 19);
            this.sts_Mess.Spring = true;
            this.sts_Mess.Tag = "";
            this.sts_Mess.Text = "メッセージ";
            this.sts_Mess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_New
            // 
            this.btn_New.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_New.BackColor = System.Drawing.SystemColors.Control;
            this.btn_New.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_New.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_New.ForeColor = System.Drawing.Color.Black;
            this.btn_New.Location = new System.Drawing.Point(10, 652);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(100, 30);
            this.btn_New.TabIndex = 1;
            this.btn_New.Text = "新規作成";
            this.btn_New.UseVisualStyleBackColor = false;
            // 
            // btn_Open
            // 
            this.btn_Open.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Open.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Open.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Open.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Open.ForeColor = System.Drawing.Color.Black;
            this.btn_Open.Location = new System.Drawing.Point(120, 652);
            this.btn_Open.Name = "btn_Open";
            this.btn_Open.Size = new System.Drawing.Size(100, 30);
            this.btn_Open.TabIndex = 2;
            this.btn_Open.Text = "開 く";
            this.btn_Open.UseVisualStyleBackColor = false;
            // 
            // sts_Ver
            // 
            this.sts_Ver.AutoSize = false;
            this.sts_Ver.BackColor = System.Drawing.SystemColors.Control;
            this.sts_Ver.Margin = new System.Windows.Forms.Padding(0, 3, 5, 2);
            this.sts_Ver.Name = "sts_Ver";
            this.sts_Ver.Size = new System.Drawing.Size(160, 17);
            this.sts_Ver.Text = "バージョン";
            this.sts_Ver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 716);
            this.Controls.Add(this.btn_Open);
            this.Controls.Add(this.btn_New);
            this.Controls.Add(this.sts_Bar);
            this.Controls.Add(this.chk_Back);
            this.Controls.Add(this.pnl_Scroll);
            this.Controls.Add(this.btn_End);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.pnl_Main);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmMain";
            this.Text = "FrmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.sts_Bar.ResumeLayout(false);
            this.sts_Bar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel pnl_Main;
        private System.Windows.Forms.Button btn_End;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.Panel pnl_Scroll;
        private System.Windows.Forms.CheckBox chk_Back;
        private System.Windows.Forms.StatusStrip sts_Bar;
        private System.Windows.Forms.ToolStripStatusLabel sts_Mess;
        private System.Windows.Forms.Button btn_New;
        private System.Windows.Forms.Button btn_Open;
        private System.Windows.Forms.ToolStripStatusLabel sts_Ver;
    }
}
