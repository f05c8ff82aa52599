/*
 * IfcGuid.dll の代替（スタブ）
 * 本プログラムの ClsComLib.getString64FromGuid が DllImport する IfcGuid.dll は
 * 入手できないため、その関数だけを実装する共有ライブラリ（libIfcGuid.so）。
 * GUID（Data1, Data2, Data3, Data4[8] の順の128ビット）を IFC の22文字の
 * base64 圧縮形式（先頭1文字が上位2ビット、以降1文字6ビット）に変換し、
 * 呼び出し側のバッファに NUL 終端で書き込む。
 */
#include <stdint.h>

typedef struct
{
    uint32_t Data1;
    uint16_t Data2;
    uint16_t Data3;
    uint8_t Data4[8];
} IFC_GUID;

static const char IFC_CHARS[] = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

void getString64FromGuid(const IFC_GUID *guid, char *s64)
{
    uint8_t bytes[16];
    int i;

    /* 128ビットを上位から並べる */
    bytes[0] = (uint8_t)(guid->Data1 >> 24);
    bytes[1] = (uint8_t)(guid->Data1 >> 16);
    bytes[2] = (uint8_t)(guid->Data1 >> 8);
    bytes[3] = (uint8_t)guid->Data1;
    bytes[4] = (uint8_t)(guid->Data2 >> 8);
    bytes[5] = (uint8_t)guid->Data2;
    bytes[6] = (uint8_t)(guid->Data3 >> 8);
    bytes[7] = (uint8_t)guid->Data3;
    for (i = 0; i < 8; i++)
    {
        bytes[8 + i] = guid->Data4[i];
    }

    /* 先頭は上位2ビット、以降は6ビットずつ */
    s64[0] = IFC_CHARS[bytes[0] >> 6];
    for (i = 1; i < 22; i++)
    {
        int bit = 2 + (i - 1) * 6;
        int value = 0;
        int b;
        for (b = 0; b < 6; b++, bit++)
        {
            value = (value << 1) | ((bytes[bit / 8] >> (7 - bit % 8)) & 1);
        }
        s64[i] = IFC_CHARS[value];
    }
    s64[22] = '\0';
}
