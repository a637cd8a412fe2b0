/* Stand-in for Windows' User32.dll DestroyIcon, for running under Mono on Linux. */
/*
 * Built as libUser32.so, which Mono finds for [DllImport("User32.dll")] beside the
 * calling assembly. An icon handle here is a libgdiplus image: the one the Shell32
 * stand-in's ExtractIcon makes (GdipCreateBitmapFromFile) or Mono's Bitmap.GetHicon
 * (GdipCreateHICONFromBitmap). Destroying it disposes that image; nonzero on success.
 */
#include <dlfcn.h>
#include <stddef.h>

#define GDIPLUS_OK 0

typedef int (*DisposeImageFn)(void *image);

int DestroyIcon(void *icon)
{
    static DisposeImageFn dispose_image;

    if (dispose_image == NULL) {
        void *gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);

        if (gdiplus == NULL)
            return 0;
        dispose_image = (DisposeImageFn)dlsym(gdiplus, "GdipDisposeImage");
        if (dispose_image == NULL)
            return 0;
    }
    return icon != NULL && dispose_image(icon) == GDIPLUS_OK;
}
