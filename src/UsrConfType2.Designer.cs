namespace ZENVATRA {
    partial class UsrConfType2 {
        /// <summary>
        ///     必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent() {
            this.btn_SetValue = new System.Windows.Forms.Button();
            this.lbl_Explanation = new System.Windows.Forms.Label();
            this.pnl_level2 = new System.Windows.Forms.Panel();
            this.pnl_level1 = new System.Windows.Forms.Panel();
            this.pnl_Main = new System.Windows.Forms.Panel();
            this.pnl_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_SetValue
            // 
            this.btn_SetValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_SetValue.BackColor = System.Drawing.SystemColors.Control;
            this.btn_SetValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_SetValue.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_SetValue.ForeColor = System.Drawing.Color.Black;
            this.btn_SetValue.Location = new System.Drawing.Point(10, 127);
            this.btn_SetValue.Name = "btn_SetValue";
            this.btn_SetValue.Size = new System.Drawing.Size(100, 30);
            this.btn_SetValue.TabIndex = 21;
            this.btn_SetValue.Text = "設定";
            this.btn_SetValue.UseVisualStyleBackColor = false;
            // 
            // lbl_Explanation
            // 
            this.lbl_Explanation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Explanation.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_Explanation.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Explanation.Location = new System.Drawing.Point(10, 10);
            this.lbl_Explanation.Name = "lbl_Explanation";
            this.lbl_Explanation.Size = new System.Drawing.Size(583, 30);
            this.lbl_Explanation.TabIndex = 0;
            this.lbl_Explanation.Text = "説明文\r\n";
            // 
            // pnl_level2
            // 
            this.pnl_level2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnl_level2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_level2.Location = new System.Drawing.Point(180, 43);
            this.pnl_level2.Name = "pnl_level2";
            this.pnl_level2.Size = new System.Drawing.Size(150, 70);
            this.pnl_level2.TabIndex = 0;
            // 
            // pnl_level1
            // 
            this.pnl_level1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnl_level1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_level1.Location = new System.Drawing.Point(10, 43);
            this.pnl_level1.Name = "pnl_level1";
            this.pnl_level1.Size = new System.Drawing.Size(150, 70);
            this.pnl_level1.TabIndex = 0;
            // 
            // pnl_Main
            // 
            this.pnl_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_Main.AutoScroll = true;
            this.pnl_Main.BackColor = System.Drawing.SystemColors.Control;
            this.pnl_Main.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Main.Controls.Add(this.lbl_Explanation);
            this.pnl_Main.Controls.Add(this.pnl_level2);
            this.pnl_Main.Controls.Add(this.pnl_level1);
            this.pnl_Main.Controls.Add(this.btn_SetValue);
            this.pnl_Main.Location = new System.Drawing.Point(2, 2);
            this.pnl_Main.Name = "pnl_Main";
            this.pnl_Main.Size = new System.Drawing.Size(600, 170);
            this.pnl_Main.TabIndex = 0;
            // 
            // UsrConfType2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnl_Main);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "UsrConfType2";
            this.Size = new System.Drawing.Size(604, 174);
            this.pnl_Main.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_SetValue;
        private System.Windows.Forms.Label lbl_Explanation;
        private System.Windows.Forms.Panel pnl_level2;
        private System.Windows.Forms.Panel pnl_level1;
        private System.Windows.Forms.Panel pnl_Main;
    }
}
