/*
 * A panel for the type-4 setting that follows the same click, dialog and status pattern as the
 * type-1 control. It takes no project info. Its dialog also receives the explanation text, and
 * nothing resizes it after the designer's 602×122.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVATRA;

public class UsrConfType4 : UserControl
{
    private ClsConfType4InDef inDef;

    private ClsConfType4ConfValue confValue;

    private ClsConfStatus confStatus;

    private IContainer components;

    private Button btn_SetValue;

    private Label lbl_Explanation;

    private Panel pnl_Main;

    public UsrConfType4(string explanation, ClsConfType4InDef inDef, ClsConfType4ConfValue confValue, ClsConfStatus confStatus)
    {
        InitializeComponent();
        lbl_Explanation.Text = explanation;
        this.inDef = inDef;
        this.confValue = confValue;
        this.confStatus = confStatus;
        btn_SetValue.Click += new EventHandler(Btn_SetValue_Click);
    }

    private void Btn_SetValue_Click(object sender, EventArgs e)
    {
        FrmConfType4Set frmConfType4Set = new FrmConfType4Set();
        frmConfType4Set.InDef = inDef;
        frmConfType4Set.ConfValue = confValue;
        // This passes the text the constructor copied into the label, not the designer placeholder
        // that InitializeComponent set first.
        frmConfType4Set.Explanation = lbl_Explanation.Text;
        if (frmConfType4Set.ShowDialog() == DialogResult.OK)
        {
            // Only OK records the type as configured. Any other dialog result leaves the status as
            // it was.
            confStatus.ConfFlag = true;
            confStatus.ConfType = ClsComLib.ConfType.Type4;
        }
        // Modal forms are not disposed automatically on close, so the dialog is disposed here.
        frmConfType4Set.Dispose();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        btn_SetValue = new Button();
        lbl_Explanation = new Label();
        pnl_Main = new Panel();
        pnl_Main.SuspendLayout();
        this.SuspendLayout();
        btn_SetValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btn_SetValue.BackColor = SystemColors.Control;
        btn_SetValue.FlatStyle = FlatStyle.System;
        btn_SetValue.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
        btn_SetValue.ForeColor = Color.Black;
        btn_SetValue.Location = new Point(10, 77);
        btn_SetValue.Name = "btn_SetValue";
        btn_SetValue.Size = new Size(100, 30);
        btn_SetValue.TabIndex = 21;
        btn_SetValue.Text = "設定";
        btn_SetValue.UseVisualStyleBackColor = false;
        lbl_Explanation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lbl_Explanation.BackColor = SystemColors.Control;
        lbl_Explanation.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
        lbl_Explanation.Location = new Point(10, 10);
        lbl_Explanation.Name = "lbl_Explanation";
        lbl_Explanation.Size = new Size(580, 30);
        lbl_Explanation.TabIndex = 0;
        lbl_Explanation.Text = "説明文\r\n";
        pnl_Main.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        pnl_Main.AutoScroll = true;
        pnl_Main.BackColor = SystemColors.Control;
        pnl_Main.BorderStyle = BorderStyle.FixedSingle;
        pnl_Main.Controls.Add(btn_SetValue);
        pnl_Main.Controls.Add(lbl_Explanation);
        pnl_Main.Location = new Point(1, 1);
        pnl_Main.Name = "pnl_Main";
        pnl_Main.Size = new Size(600, 120);
        pnl_Main.TabIndex = 0;
        this.AutoScaleDimensions = new SizeF(7f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(pnl_Main);
        this.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
        this.Name = "UsrConfType4";
        this.Size = new Size(602, 122);
        pnl_Main.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
