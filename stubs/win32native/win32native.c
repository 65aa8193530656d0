/* Stand-in for the Windows libraries ole32.dll (StgIsStorageFile) and Shcore.dll
 * (SetProcessDpiAwareness) that TELBEZO.Revit.FileReader and TELBEZO.Revit.FileProperties call
 * through platform invoke; Mono loads it through the dllmaps of their .config files.
 * Build: gcc -shared -fPIC -o stubs/win32native/bin/libwin32native.so stubs/win32native/win32native.c */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define S_OK 0
#define S_FALSE 1
#define E_NOTIMPL ((int32_t)0x80004001)
#define STG_E_FILENOTFOUND ((int32_t)0x80030002)

/* The name comes as UTF-16 (CharSet.Unicode); the file system takes UTF-8. */
static int utf16_to_utf8(const uint16_t *in, char *out, size_t size)
{
    size_t n = 0;
    for (; *in; in++) {
        uint32_t c = *in;
        if (c >= 0xD800 && c < 0xDC00 && in[1] >= 0xDC00 && in[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++in - 0xDC00);
        if (n + 4 >= size) return 0;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | (c >> 6); out[n++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[n++] = 0xE0 | (c >> 12); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xF0 | (c >> 18); out[n++] = 0x80 | ((c >> 12) & 0x3F); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
    return 1;
}

/* S_OK when the file starts with the compound file signature, S_FALSE when it does not. */
int32_t StgIsStorageFile(const uint16_t *name)
{
    static const unsigned char signature[8] = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
    unsigned char head[8];
    char path[4096];
    FILE *f;
    size_t read;

    if (!name || !utf16_to_utf8(name, path, sizeof path) || !(f = fopen(path, "rb")))
        return STG_E_FILENOTFOUND;
    read = fread(head, 1, sizeof head, f);
    fclose(f);
    return (read == sizeof head && memcmp(head, signature, sizeof head) == 0) ? S_OK : S_FALSE;
}

/* X11 has no per-process DPI awareness to set. */
int32_t SetProcessDpiAwareness(int32_t value)
{
    (void)value;
    return E_NOTIMPL;
}
