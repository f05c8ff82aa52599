//--------------------------------------------
//  Microsoft.VisualBasic の代替（スタブ）
//  Debian の Mono には Microsoft.VisualBasic.dll が無く、NuGet の Microsoft.VisualBasic
//  パッケージにも Strings.StrConv が無いため、本プログラムが呼ぶ
//  Strings.StrConv(値, VbStrConv.Narrow, 0)（全角→半角変換）だけを実装する。
//--------------------------------------------
using System.Text;

namespace Microsoft.VisualBasic
{
    //  文字列変換の種類（本プログラムが使うのは Narrow のみ）
    public enum VbStrConv
    {
        Narrow = 8,
    }

    public sealed class Strings
    {
        //  全角カタカナ・記号（半角カタカナ U+FF61～U+FF9F の並び順）
        private const string WIDE_KANA = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
        //  濁音とその清音
        private const string WIDE_VOICED = "ガギグゲゴザジズゼゾダヂヅデドバビブベボヴ";
        private const string WIDE_VOICED_BASE = "カキクケコサシスセソタチツテトハヒフヘホウ";
        //  半濁音とその清音
        private const string WIDE_SEMI_VOICED = "パピプペポ";
        private const string WIDE_SEMI_VOICED_BASE = "ハヒフヘホ";

        private Strings()
        {
        }

        //--------------------------------------------
        //  [文字列変換]
        //  Narrow：全角英数記号・全角スペース・全角カタカナを半角にする
        //--------------------------------------------
        public static string StrConv(string str, VbStrConv Conversion, int LocaleID = 0)
        {
            // This stub never reads Conversion or LocaleID, so every call does only the narrow
            // conversion. Microsoft.VisualBasic's StrConv applies whichever VbStrConv values are
            // passed, such as Uppercase.
            if (str == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                int idx;
                if (c >= '\uFF01' && c <= '\uFF5E')
                {
                    //  全角英数記号
                    sb.Append((char)(c - 0xFEE0));
                }
                else if (c == '\u3000')
                {
                    //  全角スペース
                    sb.Append(' ');
                }
                else if ((idx = WIDE_VOICED.IndexOf(c)) >= 0)
                {
                    //  濁音は清音＋濁点（ﾞ）
                    sb.Append((char)(0xFF61 + WIDE_KANA.IndexOf(WIDE_VOICED_BASE[idx]))).Append('\uFF9E');
                }
                else if ((idx = WIDE_SEMI_VOICED.IndexOf(c)) >= 0)
                {
                    //  半濁音は清音＋半濁点（ﾟ）
                    sb.Append((char)(0xFF61 + WIDE_KANA.IndexOf(WIDE_SEMI_VOICED_BASE[idx]))).Append('\uFF9F');
                }
                else if ((idx = WIDE_KANA.IndexOf(c)) >= 0)
                {
                    //  カタカナ・記号
                    sb.Append((char)(0xFF61 + idx));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
