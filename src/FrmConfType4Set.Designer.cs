namespace ZENVATRA
{
    partial class FrmConfType4Set
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のすべてのリソースをクリーンアップします。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_DelCol = new System.Windows.Forms.Button();
            this.btn_AddCol = new System.Windows.Forms.Button();
            this.lbl_DataCount = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.dgv_List = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_Explanation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_List)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_DelCol
            // 
            this.btn_DelCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_DelCol.BackColor = System.Drawing.SystemColors.Control;
            this.btn_DelCol.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_DelCol.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_DelCol.ForeColor = System.Drawing.Color.Black;
            this.btn_DelCol.Location = new System.Drawing.Point(350, 619);
            this.btn_DelCol.Name = "btn_DelCol";
            this.btn_DelCol.Size = new System.Drawing.Size(100, 30);
            this.btn_DelCol.TabIndex = 24;
            this.btn_DelCol.Text = "列削除";
            this.btn_DelCol.UseVisualStyleBackColor = false;
            // 
            // btn_AddCol
            // 
            this.btn_AddCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_AddCol.BackColor = System.Drawing.SystemColors.Control;
            this.btn_AddCol.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_AddCol.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_AddCol.ForeColor = System.Drawing.Color.Black;
            this.btn_AddCol.Location = new System.Drawing.Point(240, 619);
            this.btn_AddCol.Name = "btn_AddCol";
            this.btn_AddCol.Size = new System.Drawing.Size(100, 30);
            this.btn_AddCol.TabIndex = 23;
            this.btn_AddCol.Text = "列追加";
            this.btn_AddCol.UseVisualStyleBackColor = false;
            // 
            // lbl_DataCount
            // 
            this.lbl_DataCount.AutoSize = true;
            this.lbl_DataCount.Location = new System.Drawing.Point(87, 41);
            this.lbl_DataCount.Name = "lbl_DataCount";
            this.lbl_DataCount.Size = new System.Drawing.Size(51, 13);
            this.lbl_DataCount.TabIndex = 0;
            this.lbl_DataCount.Text = "データ数";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(67, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "：";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Cancel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Cancel.ForeColor = System.Drawing.Color.Black;
            this.btn_Cancel.Location = new System.Drawing.Point(120, 619);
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
            this.btn_Confirm.Location = new System.Drawing.Point(10, 619);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(100, 30);
            this.btn_Confirm.TabIndex = 21;
            this.btn_Confirm.Text = "確 定";
            this.btn_Confirm.UseVisualStyleBackColor = false;
            // 
            // dgv_List
            // 
            this.dgv_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_List.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_List.Location = new System.Drawing.Point(10, 68);
            this.dgv_List.Name = "dgv_List";
            this.dgv_List.RowTemplate.Height = 21;
            this.dgv_List.Size = new System.Drawing.Size(660, 540);
            this.dgv_List.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "データ数";
            // 
            // lbl_Explanation
            // 
            this.lbl_Explanation.AutoSize = true;
            this.lbl_Explanation.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Explanation.Location = new System.Drawing.Point(10, 14);
            this.lbl_Explanation.Name = "lbl_Explanation";
            this.lbl_Explanation.Size = new System.Drawing.Size(46, 13);
            this.lbl_Explanation.TabIndex = 0;
            this.lbl_Explanation.Text = "説明文";
            // 
            // FrmConfType4Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 661);
            this.Controls.Add(this.btn_DelCol);
            this.Controls.Add(this.btn_AddCol);
            this.Controls.Add(this.lbl_DataCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Confirm);
            this.Controls.Add(this.dgv_List);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_Explanation);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmConfType4Set";
            this.Text = "FrmConfType4Set";
            this.Load += new System.EventHandler(this.FrmConfType4Set_Load);
            this.Shown += new System.EventHandler(this.FrmConfType4Set_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_List)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btn_DelCol;
        private System.Windows.Forms.Button btn_AddCol;
        private System.Windows.Forms.Label lbl_DataCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Confirm;
        private System.Windows.Forms.DataGridView dgv_List;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Explanation;
    }
}
