namespace ZENVATRA
{
    partial class FrmConfType5Set
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.lbl_Explanation = new System.Windows.Forms.Label();
            this.tab_ValuePageFrm = new System.Windows.Forms.TabControl();
            this.tab_ValuePage = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btn_DelSheet = new System.Windows.Forms.Button();
            this.btn_AddSheet = new System.Windows.Forms.Button();
            this.pnl_LegendFrm = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tab_ValuePageFrm.SuspendLayout();
            this.pnl_LegendFrm.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Cancel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Cancel.ForeColor = System.Drawing.Color.Black;
            this.btn_Cancel.Location = new System.Drawing.Point(120, 769);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(100, 30);
            this.btn_Cancel.TabIndex = 22;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Confirm.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Confirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Confirm.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Confirm.ForeColor = System.Drawing.Color.Black;
            this.btn_Confirm.Location = new System.Drawing.Point(10, 769);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(100, 30);
            this.btn_Confirm.TabIndex = 21;
            this.btn_Confirm.Text = "確 定";
            this.btn_Confirm.UseVisualStyleBackColor = false;
            // 
            // lbl_Explanation
            // 
            this.lbl_Explanation.AutoSize = true;
            this.lbl_Explanation.Location = new System.Drawing.Point(10, 14);
            this.lbl_Explanation.Name = "lbl_Explanation";
            this.lbl_Explanation.Size = new System.Drawing.Size(46, 13);
            this.lbl_Explanation.TabIndex = 0;
            this.lbl_Explanation.Text = "説明文";
            // 
            // tab_ValuePageFrm
            // 
            this.tab_ValuePageFrm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tab_ValuePageFrm.Controls.Add(this.tab_ValuePage);
            this.tab_ValuePageFrm.Controls.Add(this.tabPage2);
            this.tab_ValuePageFrm.Location = new System.Drawing.Point(10, 40);
            this.tab_ValuePageFrm.Name = "tab_ValuePageFrm";
            this.tab_ValuePageFrm.SelectedIndex = 0;
            this.tab_ValuePageFrm.Size = new System.Drawing.Size(710, 720);
            this.tab_ValuePageFrm.TabIndex = 23;
            // 
            // tab_ValuePage
            // 
            this.tab_ValuePage.AutoScroll = true;
            this.tab_ValuePage.Location = new System.Drawing.Point(4, 23);
            this.tab_ValuePage.Name = "tab_ValuePage";
            this.tab_ValuePage.Padding = new System.Windows.Forms.Padding(3);
            this.tab_ValuePage.Size = new System.Drawing.Size(702, 693);
            this.tab_ValuePage.TabIndex = 0;
            this.tab_ValuePage.Text = "tabPage1";
            this.tab_ValuePage.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(702, 693);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btn_DelSheet
            // 
            this.btn_DelSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_DelSheet.BackColor = System.Drawing.SystemColors.Control;
            this.btn_DelSheet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_DelSheet.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_DelSheet.ForeColor = System.Drawing.Color.Black;
            this.btn_DelSheet.Location = new System.Drawing.Point(349, 769);
            this.btn_DelSheet.Name = "btn_DelSheet";
            this.btn_DelSheet.Size = new System.Drawing.Size(100, 30);
            this.btn_DelSheet.TabIndex = 26;
            this.btn_DelSheet.Text = "シート削除";
            this.btn_DelSheet.UseVisualStyleBackColor = false;
            // 
            // btn_AddSheet
            // 
            this.btn_AddSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_AddSheet.BackColor = System.Drawing.SystemColors.Control;
            this.btn_AddSheet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_AddSheet.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_AddSheet.ForeColor = System.Drawing.Color.Black;
            this.btn_AddSheet.Location = new System.Drawing.Point(240, 769);
            this.btn_AddSheet.Name = "btn_AddSheet";
            this.btn_AddSheet.Size = new System.Drawing.Size(100, 30);
            this.btn_AddSheet.TabIndex = 25;
            this.btn_AddSheet.Text = "シート追加";
            this.btn_AddSheet.UseVisualStyleBackColor = false;
            // 
            // pnl_LegendFrm
            // 
            this.pnl_LegendFrm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnl_LegendFrm.AutoScroll = true;
            this.pnl_LegendFrm.Controls.Add(this.label1);
            this.pnl_LegendFrm.Location = new System.Drawing.Point(720, 63);
            this.pnl_LegendFrm.Name = "pnl_LegendFrm";
            this.pnl_LegendFrm.Size = new System.Drawing.Size(360, 693);
            this.pnl_LegendFrm.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "【モデル記録シートの解説】";
            // 
            // FrmConfType5Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 811);
            this.Controls.Add(this.pnl_LegendFrm);
            this.Controls.Add(this.btn_DelSheet);
            this.Controls.Add(this.btn_AddSheet);
            this.Controls.Add(this.tab_ValuePageFrm);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Confirm);
            this.Controls.Add(this.lbl_Explanation);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmConfType5Set";
            this.Text = "FrmConfType5Set";
            this.Load += new System.EventHandler(this.FrmConfType5Set_Load);
            this.Shown += new System.EventHandler(this.FrmConfType5Set_Shown);
            this.tab_ValuePageFrm.ResumeLayout(false);
            this.pnl_LegendFrm.ResumeLayout(false);
            this.pnl_LegendFrm.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Confirm;
        private System.Windows.Forms.Label lbl_Explanation;
        private System.Windows.Forms.TabControl tab_ValuePageFrm;
        private System.Windows.Forms.TabPage tab_ValuePage;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btn_DelSheet;
        private System.Windows.Forms.Button btn_AddSheet;
        private System.Windows.Forms.Panel pnl_LegendFrm;
        private System.Windows.Forms.Label label1;
    }
}
