/*
 * A TableLayoutPanel subclass that only switches on the protected DoubleBuffered property to
 * reduce flicker when redrawing.
 */
using System.Windows.Forms;

namespace ZENVATRA
{
    //--------------------------------------------
    //  [ダブルバッファリング有効のテーブルレイアウトパネル]
    //--------------------------------------------
    public class UsrTableLayoutPanelDB : TableLayoutPanel
    {
        public UsrTableLayoutPanelDB()
        {
            this.DoubleBuffered = true;
        }
    }
}
