namespace ZENVATRA
{
    partial class FrmConfType1Set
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Level1_1 = new System.Windows.Forms.Label();
            this.cmb_Level1_1 = new System.Windows.Forms.ComboBox();
            this.cmb_Level1_2 = new System.Windows.Forms.ComboBox();
            this.lbl_Level1_2 = new System.Windows.Forms.Label();
            this.dgv_List = new System.Windows.Forms.DataGridView();
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Update = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_List)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Level1_1
            // 
            this.lbl_Level1_1.AutoSize = true;
            this.lbl_Level1_1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_Level1_1.Location = new System.Drawing.Point(10, 14);
            this.lbl_Level1_1.Name = "lbl_Level1_1";
            this.lbl_Level1_1.Size = new System.Drawing.Size(51, 13);
            this.lbl_Level1_1.TabIndex = 0;
            this.lbl_Level1_1.Text = "階層1_1";
            // 
            // cmb_Level1_1
            // 
            this.cmb_Level1_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Level1_1.FormattingEnabled = true;
            this.cmb_Level1_1.ItemHeight = 13;
            this.cmb_Level1_1.Location = new System.Drawing.Point(90, 10);
            this.cmb_Level1_1.Margin = new System.Windows.Forms.Padding(13, 13, 3, 3);
            this.cmb_Level1_1.Name = "cmb_Level1_1";
            this.cmb_Level1_1.Size = new System.Drawing.Size(120, 21);
            this.cmb_Level1_1.TabIndex = 1;
            // 
            // cmb_Level1_2
            // 
            this.cmb_Level1_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Level1_2.FormattingEnabled = true;
            this.cmb_Level1_2.Location = new System.Drawing.Point(90, 37);
            this.cmb_Level1_2.Name = "cmb_Level1_2";
            this.cmb_Level1_2.Size = new System.Drawing.Size(120, 21);
            this.cmb_Level1_2.TabIndex = 2;
            // 
            // lbl_Level1_2
            // 
            this.lbl_Level1_2.AutoSize = true;
            this.lbl_Level1_2.Location = new System.Drawing.Point(10, 41);
            this.lbl_Level1_2.Name = "lbl_Level1_2";
            this.lbl_Level1_2.Size = new System.Drawing.Size(51, 13);
            this.lbl_Level1_2.TabIndex = 0;
            this.lbl_Level1_2.Text = "階層1_2";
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
            this.dgv_List.Size = new System.Drawing.Size(765, 420);
            this.dgv_List.TabIndex = 3;
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Confirm.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Confirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Confirm.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Confirm.ForeColor = System.Drawing.Color.Black;
            this.btn_Confirm.Location = new System.Drawing.Point(10, 500);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(100, 30);
            this.btn_Confirm.TabIndex = 21;
            this.btn_Confirm.Text = "確 定";
            this.btn_Confirm.UseVisualStyleBackColor = false;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Cancel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Cancel.ForeColor = System.Drawing.Color.Black;
            this.btn_Cancel.Location = new System.Drawing.Point(120, 500);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(100, 30);
            this.btn_Cancel.TabIndex = 22;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // btn_Update
            // 
            this.btn_Update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Update.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Update.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Update.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Update.ForeColor = System.Drawing.Color.Black;
            this.btn_Update.Location = new System.Drawing.Point(260, 500);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(100, 30);
            this.btn_Update.TabIndex = 23;
            this.btn_Update.Text = "更 新";
            this.btn_Update.UseVisualStyleBackColor = false;
            // 
            // FrmConfType1Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(789, 541);
            this.Controls.Add(this.btn_Update);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Confirm);
            this.Controls.Add(this.dgv_List);
            this.Controls.Add(this.cmb_Level1_2);
            this.Controls.Add(this.lbl_Level1_2);
            this.Controls.Add(this.cmb_Level1_1);
            this.Controls.Add(this.lbl_Level1_1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmConfType1Set";
            this.Text = "FrmConfType1Set";
            this.Load += new System.EventHandler(this.FrmConfType1Set_Load);
            this.Shown += new System.EventHandler(this.FrmConfType1Set_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_List)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbl_Level1_1;
        private System.Windows.Forms.ComboBox cmb_Level1_1;
        private System.Windows.Forms.ComboBox cmb_Level1_2;
        private System.Windows.Forms.Label lbl_Level1_2;
        private System.Windows.Forms.DataGridView dgv_List;
        private System.Windows.Forms.Button btn_Confirm;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Update;
    }
}
