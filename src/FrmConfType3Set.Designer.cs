namespace ZENVATRA
{
    partial class FrmConfType3Set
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.lbl_ChoiceTitle = new System.Windows.Forms.Label();
            this.lbl_Rank = new System.Windows.Forms.Label();
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Cancel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Cancel.ForeColor = System.Drawing.Color.Black;
            this.btn_Cancel.Location = new System.Drawing.Point(120, 602);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(100, 30);
            this.btn_Cancel.TabIndex = 22;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // lbl_ChoiceTitle
            // 
            this.lbl_ChoiceTitle.AutoSize = true;
            this.lbl_ChoiceTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_ChoiceTitle.Location = new System.Drawing.Point(10, 14);
            this.lbl_ChoiceTitle.Name = "lbl_ChoiceTitle";
            this.lbl_ChoiceTitle.Size = new System.Drawing.Size(185, 13);
            this.lbl_ChoiceTitle.TabIndex = 0;
            this.lbl_ChoiceTitle.Text = "対象地質_調査基準1_調査基準2";
            // 
            // lbl_Rank
            // 
            this.lbl_Rank.AutoSize = true;
            this.lbl_Rank.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_Rank.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Rank.Location = new System.Drawing.Point(10, 45);
            this.lbl_Rank.Name = "lbl_Rank";
            this.lbl_Rank.Size = new System.Drawing.Size(105, 13);
            this.lbl_Rank.TabIndex = 0;
            this.lbl_Rank.Text = "【性能基準ランク 】";
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Confirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Confirm.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Confirm.ForeColor = System.Drawing.Color.Black;
            this.btn_Confirm.Location = new System.Drawing.Point(12, 602);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(100, 30);
            this.btn_Confirm.TabIndex = 21;
            this.btn_Confirm.Text = "確 定";
            this.btn_Confirm.UseVisualStyleBackColor = false;
            // 
            // FrmConfType3Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 641);
            this.Controls.Add(this.btn_Confirm);
            this.Controls.Add(this.lbl_Rank);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.lbl_ChoiceTitle);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmConfType3Set";
            this.Text = "FrmConfType3Set";
            this.Load += new System.EventHandler(this.FrmConfType3Set_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label lbl_ChoiceTitle;
        private System.Windows.Forms.Label lbl_Rank;
        private System.Windows.Forms.Button btn_Confirm;
    }
}
