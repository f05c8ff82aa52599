namespace ZENVATRA
{
    partial class FrmConfType7Set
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.lbl_Explanation = new System.Windows.Forms.Label();
            this.pnl_InputListDataFrm = new System.Windows.Forms.Panel();
            this.pnl_InputListHeaderFrm = new System.Windows.Forms.Panel();
            this.lbl_VerifyPerson = new System.Windows.Forms.Label();
            this.lbl_VerifyPersonDate = new System.Windows.Forms.Label();
            this.pnl_VerifyPerson = new System.Windows.Forms.Panel();
            this.pnl_InputListDataFrm.SuspendLayout();
            this.pnl_VerifyPerson.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Cancel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Cancel.ForeColor = System.Drawing.Color.Black;
            this.btn_Cancel.Location = new System.Drawing.Point(120, 749);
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
            this.btn_Confirm.Location = new System.Drawing.Point(10, 749);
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
            this.lbl_Explanation.TabIndex = 18;
            this.lbl_Explanation.Text = "説明文";
            // 
            // pnl_InputListDataFrm
            // 
            this.pnl_InputListDataFrm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_InputListDataFrm.AutoScroll = true;
            this.pnl_InputListDataFrm.Controls.Add(this.pnl_InputListHeaderFrm);
            this.pnl_InputListDataFrm.Location = new System.Drawing.Point(15, 65);
            this.pnl_InputListDataFrm.Name = "pnl_InputListDataFrm";
            this.pnl_InputListDataFrm.Size = new System.Drawing.Size(650, 670);
            this.pnl_InputListDataFrm.TabIndex = 0;
            // 
            // pnl_InputListHeaderFrm
            // 
            this.pnl_InputListHeaderFrm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_InputListHeaderFrm.Location = new System.Drawing.Point(0, 62);
            this.pnl_InputListHeaderFrm.Name = "pnl_InputListHeaderFrm";
            this.pnl_InputListHeaderFrm.Size = new System.Drawing.Size(650, 73);
            this.pnl_InputListHeaderFrm.TabIndex = 1;
            this.pnl_InputListHeaderFrm.Visible = false;
            // 
            // lbl_VerifyPerson
            // 
            this.lbl_VerifyPerson.AutoSize = true;
            this.lbl_VerifyPerson.ForeColor = System.Drawing.Color.Red;
            this.lbl_VerifyPerson.Location = new System.Drawing.Point(5, 6);
            this.lbl_VerifyPerson.Name = "lbl_VerifyPerson";
            this.lbl_VerifyPerson.Size = new System.Drawing.Size(59, 13);
            this.lbl_VerifyPerson.TabIndex = 0;
            this.lbl_VerifyPerson.Text = "照査担当";
            // 
            // lbl_VerifyPersonDate
            // 
            this.lbl_VerifyPersonDate.AutoSize = true;
            this.lbl_VerifyPersonDate.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_VerifyPersonDate.ForeColor = System.Drawing.Color.Red;
            this.lbl_VerifyPersonDate.Location = new System.Drawing.Point(270, 6);
            this.lbl_VerifyPersonDate.Name = "lbl_VerifyPersonDate";
            this.lbl_VerifyPersonDate.Size = new System.Drawing.Size(85, 13);
            this.lbl_VerifyPersonDate.TabIndex = 0;
            this.lbl_VerifyPersonDate.Text = "照査担当日付";
            // 
            // pnl_VerifyPerson
            // 
            this.pnl_VerifyPerson.Controls.Add(this.lbl_VerifyPerson);
            this.pnl_VerifyPerson.Controls.Add(this.lbl_VerifyPersonDate);
            this.pnl_VerifyPerson.Location = new System.Drawing.Point(15, 35);
            this.pnl_VerifyPerson.Name = "pnl_VerifyPerson";
            this.pnl_VerifyPerson.Size = new System.Drawing.Size(650, 26);
            this.pnl_VerifyPerson.TabIndex = 0;
            // 
            // FrmConfType7Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 791);
            this.Controls.Add(this.pnl_VerifyPerson);
            this.Controls.Add(this.pnl_InputListDataFrm);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Confirm);
            this.Controls.Add(this.lbl_Explanation);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "FrmConfType7Set";
            this.Text = "FrmConfType7Set";
            this.Load += new System.EventHandler(this.FrmConfType7Set_Load);
            this.Shown += new System.EventHandler(this.FrmConfType7Set_Shown);
            this.pnl_InputListDataFrm.ResumeLayout(false);
            this.pnl_VerifyPerson.ResumeLayout(false);
            this.pnl_VerifyPerson.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Confirm;
        private System.Windows.Forms.Label lbl_Explanation;
        private System.Windows.Forms.Panel pnl_InputListDataFrm;
        private System.Windows.Forms.Label lbl_VerifyPerson;
        private System.Windows.Forms.Label lbl_VerifyPersonDate;
        private System.Windows.Forms.Panel pnl_VerifyPerson;
        private System.Windows.Forms.Panel pnl_InputListHeaderFrm;
    }
}
