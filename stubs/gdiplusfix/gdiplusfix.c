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
 * The program pairs the font file it adds j-th with the collection's family j (LoadAppFonts,
 * one file per family). libgdiplus lists a private collection's families in fontconfig's order,
 * not in the order the files were added, so the chosen font was drawn in another family. The
 * wrappers note the family of each file added (as fontconfig names it first, which is the name
 * libgdiplus gives) and hand out the family list in the order of the files.
 *
 * The program builds every path with backslashes. Mono maps them for its own file calls
 * (MONO_IOMAP=all), but the paths it hands to libgdiplus to load or save an image are used as
 * written, so a saved drawing picture or screenshot landed in a file named after the whole path.
 * The wrappers below turn the backslashes of those paths into slashes first.
 *
 * The program draws many button captions with StringFormat.GenericTypographic, whose flags
 * include LineLimit, into a layout rectangle shorter than one line of the font (the top strip of
 * the button). GDI+ on Windows, which the code was written for, still lays out and draws the
 * first line there; libgdiplus 6.1 lays out no line at all and draws nothing, so those captions
 * were blank. When a string with LineLimit is drawn into a rectangle that may be shorter than a
 * line (under twice the font's height) and libgdiplus measures no line filled in it, the
 * GdipDrawString wrapper draws it with a copy of the format without LineLimit: the line is then
 * laid out where it would be in a taller rectangle, as Windows draws it (the captions are one
 * line; a longer string would show all its lines). Every other string is drawn as asked.
 *
 * Build: gcc -shared -fPIC -o stubs/gdiplusfix/libgdiplusfix.so stubs/gdiplusfix/gdiplusfix.c
 *            -ldl -Wl,--no-as-needed -l:libgdiplus.so.0 -l:libpangoft2-1.0.so.0 -l:libfontconfig.so.1
 *            -l:libglib-2.0.so.0
 * Use:   MONO_CONFIG=/path/to/stubs/gdiplusfix/mono.config mono IxneRio.exe
 *        (install.sh writes mono.config: the system's /etc/mono/config with gdiplus mapped here)
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

/* The start of libgdiplus's GpFontCollection when built with Pango (as Debian builds it) */
typedef struct
{
    void *fontset;
    void *config;
    void *pango_font_map;
} GpFontCollection;

void pango_fc_font_map_config_changed(void *fontmap);
static void note_added_family(GpFontCollection *fontCollection, const uint16_t *filename);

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
        note_added_family(fontCollection, filename);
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

/* libgdiplus's RectF and the StringFormat flag that keeps lines within the layout rectangle */
typedef struct
{
    float X;
    float Y;
    float Width;
    float Height;
} RectF;

#define StringFormatFlagsLineLimit 0x00002000

int GdipGetStringFormatFlags(void *format, int *flags);
int GdipSetStringFormatFlags(void *format, int flags);
int GdipCloneStringFormat(void *format, void **newFormat);
int GdipDeleteStringFormat(void *format);
int GdipGetFontHeight(void *font, void *graphics, float *height);
int GdipMeasureString(void *graphics, const uint16_t *string, int length, void *font, const RectF *layoutRect,
                      void *format, RectF *boundingBox, int *codepointsFitted, int *linesFilled);

/* Whether a LineLimit format leaves no line of the string in the layout rectangle. */
static int no_line_fits(void *graphics, const uint16_t *string, int length, void *font, const RectF *layoutRect,
                        void *format)
{
    int flags = 0;
    float fontHeight = 0;
    RectF boundingBox;
    int codepointsFitted = 0;
    int linesFilled = 0;

    if (format == NULL || layoutRect == NULL || string == NULL || length == 0 || layoutRect->Height <= 0)
    {
        return 0;
    }
    if (GdipGetStringFormatFlags(format, &flags) != 0 || (flags & StringFormatFlagsLineLimit) == 0)
    {
        return 0;
    }
    if (GdipGetFontHeight(font, graphics, &fontHeight) != 0 || layoutRect->Height >= 2 * fontHeight)
    {
        return 0;
    }
    if (GdipMeasureString(graphics, string, length, font, layoutRect, format, &boundingBox, &codepointsFitted,
                          &linesFilled) != 0)
    {
        return 0;
    }
    return linesFilled == 0;
}

int GdipDrawString(void *graphics, const uint16_t *string, int length, void *font, const RectF *layoutRect,
                   void *format, void *brush)
{
    static int (*real_draw)(void *, const uint16_t *, int, void *, const RectF *, void *, void *) = NULL;
    void *unlimited = NULL;
    int flags = 0;
    int status;

    if (real_draw == NULL)
    {
        real_draw = (int (*)(void *, const uint16_t *, int, void *, const RectF *, void *, void *))dlsym(RTLD_NEXT, "GdipDrawString");
    }
    if (!no_line_fits(graphics, string, length, font, layoutRect, format) ||
        GdipCloneStringFormat(format, &unlimited) != 0)
    {
        return real_draw(graphics, string, length, font, layoutRect, format, brush);
    }
    GdipGetStringFormatFlags(unlimited, &flags);
    GdipSetStringFormatFlags(unlimited, flags & ~StringFormatFlagsLineLimit);
    status = real_draw(graphics, string, length, font, layoutRect, unlimited, brush);
    GdipDeleteStringFormat(unlimited);
    return status;
}

/* fontconfig, which libgdiplus builds its font collections with, and glib's UTF-16 conversion */
typedef struct _FcPattern FcPattern;
FcPattern *FcFreeTypeQuery(const unsigned char *file, int id, void *blanks, int *count);
int FcPatternGetString(const FcPattern *pattern, const char *object, int n, unsigned char **s);
void FcPatternDestroy(FcPattern *pattern);
char *g_utf16_to_utf8(const uint16_t *str, long len, long *items_read, long *items_written, void **error);
void g_free(void *mem);

int GdipGetFamilyName(const void *family, uint16_t name[32], unsigned short language);

/* The family of each font file added to a private collection, in the order the files were added */
#define ADDED_COLLECTIONS 8
#define ADDED_FILES 256
#define FAMILY_NAME_SIZE 128

static struct
{
    GpFontCollection *collection;
    int count;
    char family[ADDED_FILES][FAMILY_NAME_SIZE];
} added[ADDED_COLLECTIONS];

int GdipNewPrivateFontCollection(GpFontCollection **fontCollection)
{
    static int (*real_new)(GpFontCollection **) = NULL;
    int status;
    int i;

    if (real_new == NULL)
    {
        real_new = (int (*)(GpFontCollection **))dlsym(RTLD_NEXT, "GdipNewPrivateFontCollection");
    }
    status = real_new(fontCollection);
    for (i = 0; status == 0 && i < ADDED_COLLECTIONS; i++)
    {
        /* A new collection may have the address of a deleted one */
        if (added[i].collection == *fontCollection)
        {
            added[i].collection = NULL;
        }
    }
    return status;
}

/* The slot of the collection's notes, or -1 */
static int added_slot(GpFontCollection *fontCollection)
{
    int i;

    for (i = 0; fontCollection != NULL && i < ADDED_COLLECTIONS; i++)
    {
        if (added[i].collection == fontCollection)
        {
            return i;
        }
    }
    return -1;
}

/* Notes the family of a font file added to the collection (as fontconfig names it first). */
static void note_added_family(GpFontCollection *fontCollection, const uint16_t *filename)
{
    unsigned char *family = NULL;
    FcPattern *pattern;
    char *path;
    int count = 0;
    int slot = added_slot(fontCollection);

    if (slot < 0)
    {
        for (slot = 0; slot < ADDED_COLLECTIONS && added[slot].collection != NULL; slot++)
        {
        }
        if (slot == ADDED_COLLECTIONS)
        {
            return;
        }
        added[slot].collection = fontCollection;
        added[slot].count = 0;
    }
    if (added[slot].count >= ADDED_FILES)
    {
        return;
    }
    path = g_utf16_to_utf8(filename, -1, NULL, NULL, NULL);
    pattern = path == NULL ? NULL : FcFreeTypeQuery((const unsigned char *)path, 0, NULL, &count);
    g_free(path);
    if (pattern == NULL)
    {
        return;
    }
    if (FcPatternGetString(pattern, "family", 0, &family) == 0)
    {
        snprintf(added[slot].family[added[slot].count], FAMILY_NAME_SIZE, "%s", (const char *)family);
        added[slot].count++;
    }
    FcPatternDestroy(pattern);
}

/* Where a family's first file stands among the files added to the collection (count if none). */
static int added_rank(int slot, const void *family)
{
    uint16_t name[32];
    char *utf8;
    int rank = 0;

    if (GdipGetFamilyName(family, name, 0) != 0 || (utf8 = g_utf16_to_utf8(name, -1, NULL, NULL, NULL)) == NULL)
    {
        return added[slot].count;
    }
    while (rank < added[slot].count && strcmp(added[slot].family[rank], utf8) != 0)
    {
        rank++;
    }
    g_free(utf8);
    return rank;
}

int GdipGetFontCollectionFamilyList(GpFontCollection *fontCollection, int numSought, void *gpfamilies[], int *numFound)
{
    static int (*real_list)(GpFontCollection *, int, void *[], int *) = NULL;
    void *family;
    int rank;
    int status;
    int slot = added_slot(fontCollection);
    int i;
    int j;

    if (real_list == NULL)
    {
        real_list = (int (*)(GpFontCollection *, int, void *[], int *))dlsym(RTLD_NEXT, "GdipGetFontCollectionFamilyList");
    }
    status = real_list(fontCollection, numSought, gpfamilies, numFound);
    if (status != 0 || slot < 0 || *numFound <= 1)
    {
        return status;
    }
    /* Families in the order their files were added (a stable insertion sort on ranks found once) */
    {
        int ranks[*numFound];

        for (i = 0; i < *numFound; i++)
        {
            family = gpfamilies[i];
            rank = added_rank(slot, family);
            for (j = i; j > 0 && ranks[j - 1] > rank; j--)
            {
                gpfamilies[j] = gpfamilies[j - 1];
                ranks[j] = ranks[j - 1];
            }
            gpfamilies[j] = family;
            ranks[j] = rank;
        }
    }
    return status;
}
