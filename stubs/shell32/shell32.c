/* Stand-in for Windows' Shell32.dll ExtractIcon, for running under Mono on Linux. */
/*
 * Built as libShell32.so, which Mono finds for [DllImport("Shell32.dll")] beside the
 * calling assembly. Mono passes the C# string as UTF-8. Only .ico files are read, and
 * only their icon at index 0 is served; any other index gives 0, as for a file without
 * an icon there. The handle returned is a libgdiplus bitmap (GdipCreateBitmapFromFile),
 * which Mono's Icon.FromHandle accepts.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define GDIPLUS_OK 0
#define GDIPLUS_NOT_INITIALIZED 18

typedef struct {
    uint32_t GdiplusVersion;
    void *DebugEventCallback;
    int SuppressBackgroundThread;
    int SuppressExternalCodecs;
} GdiplusStartupInput;

typedef struct {
    void *NotificationHook;
    void *NotificationUnhook;
} GdiplusStartupOutput;

typedef int (*CreateBitmapFromFileFn)(const uint16_t *file, void **bitmap);
typedef int (*StartupFn)(uintptr_t *token, const GdiplusStartupInput *input,
                         GdiplusStartupOutput *output);

/* Converts UTF-8 to a NUL-terminated UTF-16 string (malloc'd); NULL on bad input. */
static uint16_t *utf8_to_utf16(const char *s)
{
    size_t len = strlen(s);
    uint16_t *out = malloc((len + 1) * sizeof(uint16_t));
    const unsigned char *p = (const unsigned char *)s;
    size_t n = 0;

    if (out == NULL)
        return NULL;
    while (*p) {
        uint32_t cp;
        int extra, i;

        if (*p < 0x80) { cp = *p; extra = 0; }
        else if ((*p & 0xE0) == 0xC0) { cp = *p & 0x1F; extra = 1; }
        else if ((*p & 0xF0) == 0xE0) { cp = *p & 0x0F; extra = 2; }
        else if ((*p & 0xF8) == 0xF0) { cp = *p & 0x07; extra = 3; }
        else goto bad;
        p++;
        for (i = 0; i < extra; i++, p++) {
            if ((*p & 0xC0) != 0x80)
                goto bad;
            cp = (cp << 6) | (*p & 0x3F);
        }
        if (cp >= 0x10000) {
            if (cp > 0x10FFFF)
                goto bad;
            cp -= 0x10000;
            out[n++] = (uint16_t)(0xD800 | (cp >> 10));
            out[n++] = (uint16_t)(0xDC00 | (cp & 0x3FF));
        } else {
            out[n++] = (uint16_t)cp;
        }
    }
    out[n] = 0;
    return out;
bad:
    free(out);
    return NULL;
}

/* True when the file starts with an ICONDIR: reserved 0, type 1 (icon), count >= 1. */
static int is_ico_file(const char *file)
{
    unsigned char h[6];
    FILE *f = fopen(file, "rb");
    size_t got;

    if (f == NULL)
        return 0;
    got = fread(h, 1, sizeof h, f);
    fclose(f);
    return got == sizeof h && h[0] == 0 && h[1] == 0 && h[2] == 1 && h[3] == 0
        && (h[4] | h[5]) != 0;
}

void *ExtractIcon(void *hinst, const char *file, int index)
{
    static void *gdiplus;
    static CreateBitmapFromFileFn create_bitmap;
    static StartupFn startup;
    static int started;
    void *bitmap = NULL;
    uint16_t *wfile;
    int status;

    (void)hinst;
    if (file == NULL || index != 0 || !is_ico_file(file))
        return NULL;
    if (gdiplus == NULL) {
        gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
        if (gdiplus == NULL)
            return NULL;
        create_bitmap = (CreateBitmapFromFileFn)dlsym(gdiplus, "GdipCreateBitmapFromFile");
        startup = (StartupFn)dlsym(gdiplus, "GdiplusStartup");
    }
    if (create_bitmap == NULL)
        return NULL;
    wfile = utf8_to_utf16(file);
    if (wfile == NULL)
        return NULL;
    status = create_bitmap(wfile, &bitmap);
    if (status == GDIPLUS_NOT_INITIALIZED && !started && startup != NULL) {
        GdiplusStartupInput input = { 1, NULL, 0, 0 };
        GdiplusStartupOutput output;
        uintptr_t token;

        started = 1;
        if (startup(&token, &input, &output) == GDIPLUS_OK)
            status = create_bitmap(wfile, &bitmap);
    }
    free(wfile);
    return status == GDIPLUS_OK ? bitmap : NULL;
}
