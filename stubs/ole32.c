/* Stand-in for Windows COM's CoCreateInstance (ole32) and the two registered native DirectShow
 * filters, the cropping filter and the digit probe filter, which can't be had here. Each filter is
 * a reference-counted COM object whose vtable follows ICutScene / IDigitProbe slot by slot.
 * Built into libole32.so, which Mono finds through LD_LIBRARY_PATH for the [ComImport] classes. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IBaseFilter = {0x56A86895, 0x0AD4, 0x11CE, {0xB0, 0x3A, 0x00, 0x20, 0xAF, 0x0B, 0xA7, 0x70}};
static const GUID CLSID_CutScene = {0x52C7E9A7, 0x30D0, 0x443A, {0x99, 0x07, 0xCE, 0x85, 0x46, 0xC4, 0xC0, 0xDA}};
static const GUID IID_ICutScene = {0x52C7E9A5, 0x30D0, 0x443A, {0x99, 0x07, 0xCE, 0x85, 0x46, 0xC4, 0xC0, 0xDA}};
static const GUID CLSID_DigitProbe = {0x466C5F5C, 0xDC1D, 0x11E8, {0x9C, 0x7F, 0x02, 0x35, 0xD2, 0xB3, 0x89, 0x28}};
static const GUID IID_IDigitProbe = {0x466C5F5A, 0xDC1D, 0x11E8, {0x9C, 0x7F, 0x02, 0x35, 0xD2, 0xB3, 0x89, 0x28}};

typedef struct
{
    void **vtbl;
    uint32_t refs;
    const GUID *iid;
    uint32_t needCut;
    int32_t top, left, width, height;
    float length;
    int32_t skip, posX, posY, fontH, fontW;
    uint8_t color[3], border[3];
    int8_t borderShown, started;
    char font[64];
} Filter;

static int same(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static uint32_t AddRef(Filter *self) { return ++self->refs; }

static uint32_t Release(Filter *self)
{
    uint32_t refs = --self->refs;
    if (refs == 0) free(self);
    return refs;
}

static HRESULT QueryInterface(Filter *self, const GUID *riid, void **out)
{
    if (!same(riid, &IID_IUnknown) && !same(riid, self->iid) && !same(riid, &IID_IBaseFilter))
    {
        *out = NULL;
        return E_NOINTERFACE;
    }
    *out = self;
    AddRef(self);
    return S_OK;
}

static HRESULT SetCutScene(Filter *self, uint32_t needCut, int32_t top, int32_t left, int32_t width, int32_t height)
{
    self->needCut = needCut;
    self->top = top;
    self->left = left;
    self->width = width;
    self->height = height;
    return S_OK;
}

static HRESULT GetCutScene(Filter *self, uint32_t *needCut, int32_t *top, int32_t *left, int32_t *width, int32_t *height)
{
    *needCut = self->needCut;
    *top = self->top;
    *left = self->left;
    *width = self->width;
    *height = self->height;
    return S_OK;
}

static HRESULT Set_ProbeLength(Filter *self, float length)
{
    fprintf(stderr, "Set_ProbeLength(%g)\n", length);
    self->length = length;
    return S_OK;
}

static HRESULT Set_SkipFrame(Filter *self, int32_t skip)
{
    fprintf(stderr, "Set_SkipFrame(%d)\n", skip);
    self->skip = skip;
    return S_OK;
}

static HRESULT StartWork(Filter *self, int8_t start)
{
    self->started = start;
    return S_OK;
}

static HRESULT Set_DigitColor(Filter *self, uint8_t r, uint8_t g, uint8_t b)
{
    fprintf(stderr, "Set_DigitColor(%u, %u, %u)\n", r, g, b);
    self->color[0] = r;
    self->color[1] = g;
    self->color[2] = b;
    return S_OK;
}

static HRESULT Set_DigitPosition(Filter *self, int32_t x, int32_t y)
{
    fprintf(stderr, "Set_DigitPosition(%d, %d)\n", x, y);
    self->posX = x;
    self->posY = y;
    return S_OK;
}

static HRESULT Set_DigitFont(Filter *self, const char *font, int32_t h, int32_t w)
{
    snprintf(self->font, sizeof self->font, "%s", font);
    fprintf(stderr, "Set_DigitFont(\"%s\", %d, %d)\n", self->font, h, w);
    self->fontH = h;
    self->fontW = w;
    return S_OK;
}

static HRESULT Set_ProbeBoderColor(Filter *self, int8_t shown, uint8_t r, uint8_t g, uint8_t b)
{
    fprintf(stderr, "Set_ProbeBoderColor(%d, %u, %u, %u)\n", shown, r, g, b);
    self->borderShown = shown;
    self->border[0] = r;
    self->border[1] = g;
    self->border[2] = b;
    return S_OK;
}

static HRESULT Get_DeepValue(Filter *self, float *deep)
{
    *deep = self->started ? self->length : 0;
    return S_OK;
}

static void *cutSceneVtbl[] = {(void *)QueryInterface, (void *)AddRef, (void *)Release,
    (void *)SetCutScene, (void *)GetCutScene};

static void *digitProbeVtbl[] = {(void *)QueryInterface, (void *)AddRef, (void *)Release,
    (void *)Set_ProbeLength, (void *)Set_SkipFrame, (void *)StartWork, (void *)Set_DigitColor,
    (void *)Set_DigitPosition, (void *)Set_DigitFont, (void *)Set_ProbeBoderColor, (void *)Get_DeepValue};

HRESULT CoCreateInstance(const GUID *rclsid, void *outer, uint32_t context, const GUID *riid, void **out)
{
    Filter *filter;
    HRESULT hr;
    (void)outer;
    (void)context;
    *out = NULL;
    if (!same(rclsid, &CLSID_CutScene) && !same(rclsid, &CLSID_DigitProbe)) return REGDB_E_CLASSNOTREG;
    filter = calloc(1, sizeof(Filter));
    if (same(rclsid, &CLSID_CutScene))
    {
        filter->vtbl = cutSceneVtbl;
        filter->iid = &IID_ICutScene;
    }
    else
    {
        filter->vtbl = digitProbeVtbl;
        filter->iid = &IID_IDigitProbe;
    }
    hr = QueryInterface(filter, riid, out);
    if (hr != S_OK) free(filter);
    return hr;
}
