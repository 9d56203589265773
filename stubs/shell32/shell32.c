/* Stand-in for Windows' Shell32.dll SHGetFileInfo (built into libshell32.so, mapped by the dllmap
   in src/App.config). The HICON is a libgdiplus bitmap, which GdipCreateBitmapFromHICON accepts:
   a square in the file type's colour. */
#include <ctype.h>
#include <string.h>

typedef struct { void *hIcon; int iIcon; unsigned dwAttributes; } SHFILEINFO;
int GdipCreateBitmapFromScan0(int, int, int, int, void *, void **);
int GdipGetImageGraphicsContext(void *, void **);
int GdipGraphicsClear(void *, unsigned);
int GdipDeleteGraphics(void *);

#define SHGFI_SMALLICON 0x1
#define SHGFI_ICON 0x100

static const unsigned colours[] = { 0xFF2B579A, 0xFF217346, 0xFFD24726, 0xFFB7472A,
    0xFF6B2FA0, 0xFF0F7B8C, 0xFF8A6D1F, 0xFF5C5C5C };

int SHGetFileInfo(const char *path, unsigned attributes, SHFILEINFO *info, unsigned size, unsigned flags)
{
    const char *dot = path ? strrchr(path, '.') : NULL;
    const char *ext = dot ? dot + 1 : "";
    unsigned hash = 0;
    int s = flags & SHGFI_SMALLICON ? 16 : 32;
    void *bmp, *g;

    if (!(flags & SHGFI_ICON) || GdipCreateBitmapFromScan0(s, s, 0, 0x26200A, NULL, &bmp))
        return 0;
    for (; *ext; ext++)
        hash = hash * 31 + tolower((unsigned char)*ext);
    GdipGetImageGraphicsContext(bmp, &g);
    GdipGraphicsClear(g, colours[hash % 8]);
    GdipDeleteGraphics(g);
    info->hIcon = bmp;
    return 1;
}
