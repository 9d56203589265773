/* Stand-in for Windows' Shell32.dll SHGetFileInfo (built into libshell32.so, mapped by the dllmap
   in src/App.config). The HICON is a libgdiplus bitmap, which GdipCreateBitmapFromHICON accepts:
   a page with a band in the file type's colour and its extension. */
#include <ctype.h>
#include <string.h>

typedef struct { float x, y, w, h; } RectF;
typedef struct { void *hIcon; int iIcon; unsigned dwAttributes; } SHFILEINFO;
int GdipCreateBitmapFromScan0(int, int, int, int, void *, void **);
int GdipGetImageGraphicsContext(void *, void **);
int GdipCreateSolidFill(unsigned, void **);
int GdipSetSolidFillColor(void *, unsigned);
int GdipCreatePen1(unsigned, float, int, void **);
int GdipFillPolygonI(void *, void *, const int *, int, int);
int GdipDrawPolygonI(void *, void *, const int *, int);
int GdipFillRectangleI(void *, void *, int, int, int, int);
int GdipGetGenericFontFamilySansSerif(void **);
int GdipCreateFont(void *, float, int, int, void **);
int GdipCreateStringFormat(int, int, void **);
int GdipSetStringFormatAlign(void *, int);
int GdipSetStringFormatLineAlign(void *, int);
int GdipDrawString(void *, const unsigned short *, int, void *, const RectF *, void *, void *);
int GdipDeleteBrush(void *);
int GdipDeletePen(void *);
int GdipDeleteFont(void *);
int GdipDeleteStringFormat(void *);
int GdipDeleteGraphics(void *);

#define SHGFI_SMALLICON 0x1
#define SHGFI_ICON 0x100

static const unsigned colours[] = { 0xFF2B579A, 0xFF217346, 0xFFD24726, 0xFFB7472A,
    0xFF6B2FA0, 0xFF0F7B8C, 0xFF8A6D1F, 0xFF5C5C5C };

int SHGetFileInfo(const char *path, unsigned attributes, SHFILEINFO *info, unsigned size, unsigned flags)
{
    const char *dot = path ? strrchr(path, '.') : NULL;
    const char *ext = dot ? dot + 1 : "";
    unsigned short text[5];
    unsigned hash = 0;
    int n = 0, s = flags & SHGFI_SMALLICON ? 16 : 32;
    void *bmp, *g, *brush, *pen, *family, *font, *format;
    int page[] = { 2 * s / 32, s / 32, 20 * s / 32, s / 32, 29 * s / 32, 10 * s / 32,
        29 * s / 32, 31 * s / 32, 2 * s / 32, 31 * s / 32 };
    RectF band = { 0, 15 * s / 32, s, 11 * s / 32 };

    if (!(flags & SHGFI_ICON) || GdipCreateBitmapFromScan0(s, s, 0, 0x26200A, NULL, &bmp))
        return 0;
    for (; ext[n]; n++)
        hash = hash * 31 + tolower((unsigned char)ext[n]);
    for (n = 0; n < 4 && isalnum((unsigned char)ext[n]); n++)
        text[n] = toupper((unsigned char)ext[n]);
    GdipGetImageGraphicsContext(bmp, &g);
    GdipCreateSolidFill(0xFFFFFFFF, &brush);
    GdipFillPolygonI(g, brush, page, 5, 0);
    GdipCreatePen1(0xFF808080, 1, 2, &pen);
    GdipDrawPolygonI(g, pen, page, 5);
    GdipSetSolidFillColor(brush, colours[hash % 8]);
    GdipFillRectangleI(g, brush, 0, (int)band.y, s, (int)band.h);
    GdipSetSolidFillColor(brush, 0xFFFFFFFF);
    GdipGetGenericFontFamilySansSerif(&family);
    GdipCreateFont(family, band.h * 0.7f, 1, 2, &font);
    GdipCreateStringFormat(0, 0, &format);
    GdipSetStringFormatAlign(format, 1);
    GdipSetStringFormatLineAlign(format, 1);
    GdipDrawString(g, text, n, font, &band, format, brush);
    GdipDeleteStringFormat(format);
    GdipDeleteFont(font);
    GdipDeletePen(pen);
    GdipDeleteBrush(brush);
    GdipDeleteGraphics(g);
    info->hIcon = bmp;
    info->iIcon = hash % 8;
    return 1;
}
