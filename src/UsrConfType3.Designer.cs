namespace ZENVATRA
{
    partial class UsrConfType3
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナーサポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_SetValue = new System.Windows.Forms.Button();
            this.lbl_Explanation = new System.Windows.Forms.Label();
            this.lbl_Geology = new System.Windows.Forms.Label();
            this.lbl_Survey1 = new System.Windows.Forms.Label();
            this.lbl_Survey2 = new System.Windows.Forms.Label();
            this.pnl_Geology = new System.Windows.Forms.Panel();
            this.pnl_Survey1 = new System.Windows.Forms.Panel();
            this.pnl_Survey2 = new System.Windows.Forms.Panel();
            this.pnl_Main = new System.Windows.Forms.Panel();
            this.pnl_Geology.SuspendLayout();
            this.pnl_Survey1.SuspendLayout();
            this.pnl_Survey2.SuspendLayout();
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
            this.lbl_Explanation.Size = new System.Drawing.Size(580, 30);
            this.lbl_Explanation.TabIndex = 0;
            this.lbl_Explanation.Text = "説明文\r\n";
            // 
            // lbl_Geology
            // 
            this.lbl_Geology.AutoSize = true;
            this.lbl_Geology.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_Geology.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Geology.Location = new System.Drawing.Point(23, 9);
            this.lbl_Geology.Name = "lbl_Geology";
            this.lbl_Geology.Size = new System.Drawing.Size(81, 13);
            this.lbl_Geology.TabIndex = 0;
            this.lbl_Geology.Text = "【 対象地質 】";
            // 
            // lbl_Survey1
            // 
            this.lbl_Survey1.AutoSize = true;
            this.lbl_Survey1.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_Survey1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Survey1.Location = new System.Drawing.Point(23, 9);
            this.lbl_Survey1.Name = "lbl_Survey1";
            this.lbl_Survey1.Size = new System.Drawing.Size(88, 13);
            this.lbl_Survey1.TabIndex = 0;
            this.lbl_Survey1.Text = "【 調査基準1 】";
            // 
            // lbl_Survey2
            // 
            this.lbl_Survey2.AutoSize = true;
            this.lbl_Survey2.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_Survey2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Survey2.Location = new System.Drawing.Point(23, 9);
            this.lbl_Survey2.Name = "lbl_Survey2";
            this.lbl_Survey2.Size = new System.Drawing.Size(84, 13);
            this.lbl_Survey2.TabIndex = 0;
            this.lbl_Survey2.Text = "【調査基準2 】";
            // 
            // pnl_Geology
            // 
            this.pnl_Geology.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnl_Geology.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Geology.Controls.Add(this.lbl_Geology);
            this.pnl_Geology.Location = new System.Drawing.Point(10, 43);
            this.pnl_Geology.Name = "pnl_Geology";
            this.pnl_Geology.Size = new System.Drawing.Size(150, 70);
            this.pnl_Geology.TabIndex = 0;
            // 
            // pnl_Survey1
            // 
            this.pnl_Survey1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnl_Survey1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Survey1.Controls.Add(this.lbl_Survey1);
            this.pnl_Survey1.Location = new System.Drawing.Point(180, 43);
            this.pnl_Survey1.Name = "pnl_Survey1";
            this.pnl_Survey1.Size = new System.Drawing.Size(150, 70);
            this.pnl_Survey1.TabIndex = 0;
            // 
            // pnl_Survey2
            // 
            this.pnl_Survey2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnl_Survey2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Survey2.Controls.Add(this.lbl_Survey2);
            this.pnl_Survey2.Location = new System.Drawing.Point(360, 43);
            this.pnl_Survey2.Name = "pnl_Survey2";
            this.pnl_Survey2.Size = new System.Drawing.Size(150, 70);
            this.pnl_Survey2.TabIndex = 0;
            // 
            // pnl_Main
            // 
            this.pnl_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_Main.AutoScroll = true;
            this.pnl_Main.BackColor = System.Drawing.SystemColors.Control;
            this.pnl_Main.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Main.Controls.Add(this.lbl_Explanation);
            this.pnl_Main.Controls.Add(this.pnl_Survey2);
            this.pnl_Main.Controls.Add(this.btn_SetValue);
            this.pnl_Main.Controls.Add(this.pnl_Geology);
            this.pnl_Main.Controls.Add(this.pnl_Survey1);
            this.pnl_Main.Location = new System.Drawing.Point(2, 2);
            this.pnl_Main.Name = "pnl_Main";
            this.pnl_Main.Size = new System.Drawing.Size(602, 170);
            this.pnl_Main.TabIndex = 0;
            // 
            // UsrConfType3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Main);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "UsrConfType3";
            this.Size = new System.Drawing.Size(604, 174);
            this.pnl_Geology.ResumeLayout(false);
            this.pnl_Geology.PerformLayout();
            this.pnl_Survey1.ResumeLayout(false);
            this.pnl_Survey1.PerformLayout();
            this.pnl_Survey2.ResumeLayout(false);
            this.pnl_Survey2.PerformLayout();
            this.pnl_Main.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_SetValue;
        private System.Windows.Forms.Label lbl_Explanation;
        private System.Windows.Forms.Label lbl_Geology;
        private System.Windows.Forms.Label lbl_Survey1;
        private System.Windows.Forms.Label lbl_Survey2;
        private System.Windows.Forms.Panel pnl_Geology;
        private System.Windows.Forms.Panel pnl_Survey1;
        private System.Windows.Forms.Panel pnl_Survey2;
        private System.Windows.Forms.Panel pnl_Main;
    }
}
