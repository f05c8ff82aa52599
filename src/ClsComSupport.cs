namespace ZENVATRA
{
    //--------------------------------------------
    //  [共通定数（入力支援）]
    //--------------------------------------------
    public class ClsComSupport
    {
        //  キー文字コード（Enter）
        public const char NUM0xD = (char)0x0D;
        //  キー文字コード（Esc）
        public const char NUM0x1B = (char)0x1B;
        //  数値 0（IndexOf の検出判定用）
        public const int DEC_VAL_0 = 0;
    }
}
