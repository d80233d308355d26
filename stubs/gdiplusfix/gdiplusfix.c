/*
 * gdiplusfix - stands between Mono's System.Drawing and libgdiplus so that fonts loaded through
 * PrivateFontCollection.AddFontFile can be used.
 *
 * libgdiplus 6.1 gives each private font collection its own empty fontconfig configuration and a
 * Pango font map set to it, then adds each font file to that configuration. Pango 1.50 reads the
 * configuration's font list when the configuration is set (still empty) and keeps it, so the added
 * files never reach the font map: creating a font, its metrics, measuring, DrawString and
 * GraphicsPath.AddString fail with FontFamilyNotFound or draw empty boxes. This wrapper tells the
 * collection's font map that its configuration changed after each font file is added, which is
 * all libgdiplus leaves out. It is linked against libgdiplus, so every other Gdip* call goes
 * straight through.
 *
 * The program builds every path with backslashes. Mono maps them for its own file calls
 * (MONO_IOMAP=all), but the paths it hands to libgdiplus to load or save an image are used as
 * written, so a saved drawing picture or screenshot landed in a file named after the whole path.
 * The wrappers below turn the backslashes of those paths into slashes first.
 *
 * Build: gcc -shared -fPIC -o stubs/gdiplusfix/libgdiplusfix.so stubs/gdiplusfix/gdiplusfix.c
 *            -ldl -Wl,--no-as-needed -l:libgdiplus.so.0 -l:libpangoft2-1.0.so.0
 * Use:   MONO_CONFIG=/path/to/stubs/gdiplusfix/mono.config mono IxneRio.exe
 *        (install.sh writes mono.config: the system's /etc/mono/config with gdiplus mapped here)
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>

/* The start of libgdiplus's GpFontCollection when built with Pango (as Debian builds it) */
typedef struct
{
    void *fontset;
    void *config;
    void *pango_font_map;
} GpFontCollection;

void pango_fc_font_map_config_changed(void *fontmap);

int GdipPrivateAddFontFile(GpFontCollection *fontCollection, const uint16_t *filename)
{
    static int (*real_add)(GpFontCollection *, const uint16_t *) = NULL;
    int status;

    if (real_add == NULL)
    {
        real_add = (int (*)(GpFontCollection *, const uint16_t *))dlsym(RTLD_NEXT, "GdipPrivateAddFontFile");
    }
    status = real_add(fontCollection, filename);
    if (status == 0)
    {
        pango_fc_font_map_config_changed(fontCollection->pango_font_map);
    }
    return status;
}

/* Copies a UTF-16 path with each backslash turned into a slash. */
static const uint16_t *slashed(const uint16_t *path, uint16_t *buffer, size_t size)
{
    size_t i;

    for (i = 0; path[i] != 0 && i < size - 1; i++)
    {
        buffer[i] = path[i] == '\\' ? '/' : path[i];
    }
    buffer[i] = 0;
    return buffer;
}

#define PATH_WRAPPER(name)                                                                     \
    int name(const uint16_t *filename, void **result)                                          \
    {                                                                                          \
        static int (*real)(const uint16_t *, void **) = NULL;                                  \
        uint16_t buffer[4096];                                                                 \
                                                                                               \
        if (real == NULL)                                                                      \
        {                                                                                      \
            real = (int (*)(const uint16_t *, void **))dlsym(RTLD_NEXT, #name);                \
        }                                                                                      \
        return real(slashed(filename, buffer, 4096), result);                                  \
    }

PATH_WRAPPER(GdipLoadImageFromFile)
PATH_WRAPPER(GdipLoadImageFromFileICM)
PATH_WRAPPER(GdipCreateBitmapFromFile)
PATH_WRAPPER(GdipCreateBitmapFromFileICM)

int GdipSaveImageToFile(void *image, const uint16_t *filename, const void *encoder, const void *params)
{
    static int (*real_save)(void *, const uint16_t *, const void *, const void *) = NULL;
    uint16_t buffer[4096];

    if (real_save == NULL)
    {
        real_save = (int (*)(void *, const uint16_t *, const void *, const void *))dlsym(RTLD_NEXT, "GdipSaveImageToFile");
    }
    return real_save(image, slashed(filename, buffer, 4096), encoder, params);
}
