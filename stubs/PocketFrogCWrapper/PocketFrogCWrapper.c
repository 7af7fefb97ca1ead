/* Plain stand-in for the handheld's native renderer library PocketFrogCWrapper.dll that pfNet
 * imports (pfNet/src/PF.cs), written from pfNet's calls: 5-6-5 surfaces, rects, points,
 * rasterizers, images through stb_image, and displays that show their back buffer in an X window.
 * Build: gcc -shared -fPIC -O2 -o bin/libPocketFrogCWrapper.so \
 *            stubs/PocketFrogCWrapper/PocketFrogCWrapper.c -lX11 -lm
 */
#define _POSIX_C_SOURCE 200809L
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <math.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#define STB_IMAGE_IMPLEMENTATION
#define STB_IMAGE_STATIC
#include <stb/stb_image.h>
#define STB_IMAGE_WRITE_IMPLEMENTATION
#define STB_IMAGE_WRITE_STATIC
#include <stb/stb_image_write.h>

/* A handle is index+1 into one table of objects; 0 is none or failure. pfNet reads handles with
 * IntPtr.ToInt32(), so they must stay small numbers, never pointers. */
typedef intptr_t H;
#define NOKEY (-1) /* "no colour key": no 16-bit pixel equals it */
#define AT(p) Pt *q = pt(p); if (q)  /* point forms: hand the point's q->x, q->y on */
#define DRAW Ctx c; if (ctx(h, &c))  /* draw calls: run if rasterizer h has a target */

typedef struct { int32_t l, t, r, b; } RectI; /* right and bottom exclusive */
typedef struct { int32_t x, y; } Pt;
typedef struct { int w, h; int32_t key; uint16_t *px; } Surf;
typedef struct { Display *dpy; Window win; GC gc; H back; } DispX;
typedef struct { int32_t target, alpha; RectI clip; DispX *disp; } Rast; /* disp set for a display */

enum { T_FREE, T_SURF, T_RECT, T_POINT, T_RAST };
typedef struct { int type; union { Surf s; RectI rc; Pt p; Rast r; } u; } Obj;

static Obj *tab;
static intptr_t ntab, captab;
static H freed; /* the last destroyed object, whose slot is taken first; each keeps the one before in u.p.x */

/* New object; the table may move, so pointers into it are stale after this. */
static Obj *add(int type, H *h)
{
    *h = 0;
    if (freed) {
        Obj *o = &tab[freed - 1];
        *h = freed;
        freed = o->u.p.x;
        memset(o, 0, sizeof *o);
        o->type = type;
        return o;
    }
    if (ntab == captab) {
        intptr_t nc = captab ? captab * 2 : 256;
        Obj *nt = realloc(tab, nc * sizeof(Obj));
        if (!nt) return NULL;
        tab = nt; captab = nc;
    }
    Obj *o = &tab[ntab++];
    memset(o, 0, sizeof *o);
    o->type = type;
    *h = ntab;
    return o;
}

static Obj *get(H h, int type) { return h > 0 && h <= ntab && tab[h - 1].type == type ? &tab[h - 1] : NULL; }
static void release(H h) { tab[h - 1].type = T_FREE; tab[h - 1].u.p.x = (int32_t)freed; freed = h; }
static Surf *surf(H h) { Obj *o = get(h, T_SURF); return o ? &o->u.s : NULL; }
static RectI *rct(H h) { Obj *o = get(h, T_RECT); return o ? &o->u.rc : NULL; }
static Pt *pt(H h) { Obj *o = get(h, T_POINT); return o ? &o->u.p : NULL; }
static Rast *rast(H h) { Obj *o = get(h, T_RAST); return o ? &o->u.r : NULL; }
static int imin(int a, int b) { return a < b ? a : b; }
static int imax(int a, int b) { return a > b ? a : b; }

static char *slashes(const char *name)
{
    char *s = strdup(name ? name : "");
    for (char *c = s; c && *c; c++) if (*c == '\\') *c = '/';
    return s;
}

/* ---------------------------------------------------------------- surfaces (5-6-5 pixels) */

static H mksurf(int w, int h)
{
    H hd;
    uint16_t *px = calloc((size_t)imax(w, 1) * imax(h, 1), sizeof(uint16_t));
    Obj *o = px ? add(T_SURF, &hd) : NULL;
    if (!o) { free(px); return 0; }
    o->u.s.w = w; o->u.s.h = h; o->u.s.key = NOKEY; o->u.s.px = px;
    return hd;
}

H surface_create(uint32_t width, uint32_t height) { return mksurf((int)width, (int)height); }
void surface_destroy(H h) { Surf *s = surf(h); if (s) { free(s->px); release(h); } }
uint32_t surface_getwidth(H h) { Surf *s = surf(h); return s ? s->w : 0; }
uint32_t surface_getheight(H h) { Surf *s = surf(h); return s ? s->h : 0; }
void surface_setcolormask(H h, int32_t mask) { Surf *s = surf(h); if (s) s->key = mask; }
int32_t surface_getcolormask(H h) { Surf *s = surf(h); return s ? s->key : NOKEY; }
int surface_unlock(H h, int discard) { (void)h; (void)discard; return 1; }

H surface_clone(H h)
{
    Surf *s = surf(h);
    H c = s ? mksurf(s->w, s->h) : 0;
    if (!c) return 0;
    s = surf(h);
    memcpy(surf(c)->px, s->px, (size_t)s->w * s->h * sizeof(uint16_t));
    surf(c)->key = s->key;
    return c;
}

/* ---------------------------------------------------------------- points */

static H mkpoint(int x, int y)
{
    H h;
    Obj *o = add(T_POINT, &h);
    if (o) { o->u.p.x = x; o->u.p.y = y; }
    return h;
}

H point_create(void) { return mkpoint(0, 0); }
H point_createfromcoords(int32_t x, int32_t y) { return mkpoint(x, y); }
void point_set(H h, int32_t x, int32_t y) { Pt *p = pt(h); if (p) { p->x = x; p->y = y; } }
void point_translate(H h, int32_t dx, int32_t dy) { Pt *p = pt(h); if (p) { p->x += dx; p->y += dy; } }
H point_opoverrideplus(H a, H b)
{ Pt *p = pt(a), *q = pt(b); return p && q ? mkpoint(p->x + q->x, p->y + q->y) : 0; }

/* ---------------------------------------------------------------- rects */

static H mkrect(int l, int t, int r, int b)
{
    H h;
    Obj *o = add(T_RECT, &h);
    if (o) { RectI v = { l, t, r, b }; o->u.rc = v; }
    return h;
}

static int empty(const RectI *r) { return r->r <= r->l || r->b <= r->t; }

static RectI inter(RectI a, RectI b)
{
    RectI c = { imax(a.l, b.l), imax(a.t, b.t), imin(a.r, b.r), imin(a.b, b.b) };
    return c;
}

H rect_create(void) { return mkrect(0, 0, 0, 0); }
H rect_createfromcoords(int32_t l, int32_t t, int32_t r, int32_t b) { return mkrect(l, t, r, b); }
H rect_createfrompointwidthheight(H p, int32_t w, int32_t h)
{ Pt *q = pt(p); return q ? mkrect(q->x, q->y, q->x + w, q->y + h) : 0; }
H rect_createfrompoints(H p1, H p2)
{ Pt *a = pt(p1), *b = pt(p2); return a && b ? mkrect(a->x, a->y, b->x, b->y) : 0; }
int32_t rect_getwidth(H h) { RectI *r = rct(h); return r ? r->r - r->l : 0; }
int32_t rect_getheight(H h) { RectI *r = rct(h); return r ? r->b - r->t : 0; }
int rect_isempty(H h) { RectI *r = rct(h); return r ? empty(r) : 1; }
void rect_intersect(H h, H o) { RectI *r = rct(h), *s = rct(o); if (r && s) *r = inter(*r, *s); }
void rect_set(H h, int32_t l, int32_t t, int32_t r, int32_t b)
{ RectI *x = rct(h); if (x) { RectI v = { l, t, r, b }; *x = v; } }

int rect_contains(H h, H p)
{
    RectI *r = rct(h); Pt *q = pt(p);
    return r && q && r->l <= q->x && q->x < r->r && r->t <= q->y && q->y < r->b;
}

void rect_extendusingpoint(H h, H p)
{
    RectI *r = rct(h); Pt *q = pt(p);
    if (!r || !q) return;
    r->l = imin(r->l, q->x); r->t = imin(r->t, q->y);
    r->r = imax(r->r, q->x + 1); r->b = imax(r->b, q->y + 1);
}

void rect_extendusingrect(H h, H o)
{
    RectI *r = rct(h), *s = rct(o);
    if (!r || !s || empty(s)) return;
    r->l = imin(r->l, s->l); r->t = imin(r->t, s->t);
    r->r = imax(r->r, s->r); r->b = imax(r->b, s->b);
}

void rect_movetocoords(H h, int32_t x, int32_t y)
{
    RectI *r = rct(h);
    if (r) { r->r += x - r->l; r->b += y - r->t; r->l = x; r->t = y; }
}

void rect_translateusingdeltas(H h, int32_t dx, int32_t dy)
{
    RectI *r = rct(h);
    if (r) { r->l += dx; r->r += dx; r->t += dy; r->b += dy; }
}

void rect_movetopoint(H h, H p) { AT(p) rect_movetocoords(h, q->x, q->y); }
void rect_translateusingpoint(H h, H p) { AT(p) rect_translateusingdeltas(h, q->x, q->y); }

/* ---------------------------------------------------------------- drawing core */

typedef struct { Surf *s; RectI clip; int alpha; } Ctx;

/* A rasterizer's (or display's) target, clip and alpha for one draw call; 0 if it has none. */
static int ctx(H h, Ctx *c)
{
    Rast *r = rast(h);
    if (!r || !(c->s = surf(r->target))) return 0;
    c->clip = r->clip; c->alpha = r->alpha;
    return 1;
}

static uint16_t blend(uint16_t d, uint16_t s, int a)
{
    int dr = d >> 11, dg = (d >> 5) & 63, db = d & 31;
    dr += ((s >> 11) - dr) * a / 255; dg += (((s >> 5) & 63) - dg) * a / 255; db += ((s & 31) - db) * a / 255;
    return (uint16_t)(dr << 11 | dg << 5 | db);
}

static void put(Ctx *c, int x, int y, uint16_t col)
{
    if (x < c->clip.l || x >= c->clip.r || y < c->clip.t || y >= c->clip.b) return;
    uint16_t *d = &c->s->px[(size_t)y * c->s->w + x];
    *d = c->alpha >= 255 ? col : blend(*d, col, c->alpha);
}

static void hline(Ctx *c, int x, int y, int len, uint16_t col) { for (int i = 0; i < len; i++) put(c, x + i, y, col); }
static void vline(Ctx *c, int x, int y, int len, uint16_t col) { for (int i = 0; i < len; i++) put(c, x, y + i, col); }

static void fill(Ctx *c, int x1, int y1, int x2, int y2, uint16_t col)
{
    for (int y = y1; y < y2; y++) hline(c, x1, y, x2 - x1, col);
}

static void line(Ctx *c, int x1, int y1, int x2, int y2, uint16_t col)
{
    int dx = abs(x2 - x1), sx = x1 < x2 ? 1 : -1, dy = -abs(y2 - y1), sy = y1 < y2 ? 1 : -1, err = dx + dy;
    for (;;) {
        put(c, x1, y1, col);
        if (x1 == x2 && y1 == y2) break;
        int e2 = 2 * err;
        if (e2 >= dy) { err += dy; x1 += sx; }
        if (e2 <= dx) { err += dx; y1 += sy; }
    }
}

static void outline(Ctx *c, int x1, int y1, int x2, int y2, uint16_t col)
{
    int w = x2 - x1, h = y2 - y1;
    if (w <= 0 || h <= 0) return;
    hline(c, x1, y1, w, col);
    if (h > 1) hline(c, x1, y2 - 1, w, col);
    for (int y = y1 + 1; y < y2 - 1; y++) { put(c, x1, y, col); if (w > 1) put(c, x2 - 1, y, col); }
}

/* The points (+-a, +-b) around cx, cy, each once. */
static void plot4(Ctx *c, int cx, int cy, int a, int b, uint16_t col)
{
    put(c, cx + a, cy + b, col);
    if (a) put(c, cx - a, cy + b, col);
    if (b) put(c, cx + a, cy - b, col);
    if (a && b) put(c, cx - a, cy - b, col);
}

static void circle(Ctx *c, int cx, int cy, int r, uint16_t col)
{
    int x = r, y = 0, err = 1 - r;
    while (x >= y) {
        plot4(c, cx, cy, x, y, col);
        if (x != y) plot4(c, cx, cy, y, x, col);
        y++;
        if (err < 0) err += 2 * y + 1;
        else { x--; err += 2 * (y - x) + 1; }
    }
}

/* The source rect named by handle h (0: the whole surface), limited to the surface. */
static RectI srcrect(Surf *s, H h)
{
    RectI all = { 0, 0, s->w, s->h }, *r = rct(h);
    return r ? inter(*r, all) : all;
}

static uint16_t at(Surf *s, int x, int y) { return s->px[(size_t)y * s->w + x]; }

static void blit(Ctx *c, int dx, int dy, Surf *s, RectI sr)
{
    for (int y = sr.t; y < sr.b; y++)
        for (int x = sr.l; x < sr.r; x++)
            if ((int32_t)at(s, x, y) != s->key) put(c, dx + x - sr.l, dy + y - sr.t, at(s, x, y));
}

/* Nearest-neighbour scale of sr of s into w x h, written through put (c) or into surface d. */
static void stretch(Ctx *c, Surf *d, int dx, int dy, int w, int h, Surf *s, RectI sr)
{
    int sw = sr.r - sr.l, sh = sr.b - sr.t;
    if (w <= 0 || h <= 0 || sw <= 0 || sh <= 0) return;
    for (int y = 0; y < h; y++)
        for (int x = 0; x < w; x++) {
            uint16_t p = at(s, sr.l + x * sw / w, sr.t + y * sh / h);
            if (d) d->px[(size_t)y * d->w + x] = p;
            else if ((int32_t)p != s->key) put(c, dx + x, dy + y, p);
        }
}

/* s turned counter-clockwise by ang radians about its centre pixel (w/2, h/2), which lands on
 * cx, cy; each target pixel takes the source pixel it comes from (nearest neighbour). */
static void rotated(Ctx *c, int cx, int cy, float ang, Surf *s, int32_t key)
{
    double co = cos(ang), si = sin(ang);
    int ext = (int)ceil(sqrt((double)s->w * s->w + (double)s->h * s->h) / 2) + 1;
    for (int v = -ext; v <= ext; v++)
        for (int u = -ext; u <= ext; u++) {
            int sx = (int)floor(u * co - v * si + 0.5) + s->w / 2, sy = (int)floor(u * si + v * co + 0.5) + s->h / 2;
            if (sx >= 0 && sy >= 0 && sx < s->w && sy < s->h && (int32_t)at(s, sx, sy) != key)
                put(c, cx + u, cy + v, at(s, sx, sy));
        }
}

/* ---------------------------------------------------------------- rasterizers */

static H mkrast(H target, DispX *disp)
{
    H h;
    Surf *s = surf(target);
    RectI all = { 0, 0, s ? s->w : 0, s ? s->h : 0 };
    Obj *o = s ? add(T_RAST, &h) : NULL;
    if (!o) return 0;
    o->u.r.target = (int32_t)target; o->u.r.alpha = 255; o->u.r.clip = all; o->u.r.disp = disp;
    return h;
}

H rasterizer_create(H target) { return mkrast(target, NULL); }
void rasterizer_setblending(H h, uint8_t alpha) { Rast *r = rast(h); if (r) r->alpha = alpha; }
void rasterizer_setdefaultshader(H h) { Rast *r = rast(h); if (r) r->alpha = 255; }
H rasterizer_getclipping(H h)
{ Rast *r = rast(h); return r ? mkrect(r->clip.l, r->clip.t, r->clip.r, r->clip.b) : 0; }

/* Returns the previous target; the clip becomes the whole new target. */
H rasterizer_setrendertarget(H h, H target)
{
    Rast *r = rast(h);
    if (r && !target && r->disp) target = r->disp->back;
    Surf *s = surf(target);
    if (!r || !s) return 0;
    H old = r->target;
    RectI all = { 0, 0, s->w, s->h };
    r->target = (int32_t)target; r->clip = all;
    return old;
}

void rasterizer_setclipping(H h, H rect)
{
    Rast *r = rast(h);
    Surf *s = r ? surf(r->target) : NULL;
    if (s) r->clip = srcrect(s, rect);
}

void rasterizer_clear(H h, uint16_t col) { DRAW fill(&c, c.clip.l, c.clip.t, c.clip.r, c.clip.b, col); }
void rasterizer_setpixelusingcoords(H h, int32_t x, int32_t y, uint16_t col) { DRAW put(&c, x, y, col); }
void rasterizer_setpixelusingpoint(H h, H p, uint16_t col)
{ AT(p) rasterizer_setpixelusingcoords(h, q->x, q->y, col); }

uint16_t rasterizer_getpixel(H h, int32_t x, int32_t y)
{
    Ctx c;
    return ctx(h, &c) && x >= 0 && y >= 0 && x < c.s->w && y < c.s->h ? at(c.s, x, y) : 0;
}

void rasterizer_drawlineusingcoords(H h, int32_t x1, int32_t y1, int32_t x2, int32_t y2, uint16_t col)
{ DRAW line(&c, x1, y1, x2, y2, col); }

void rasterizer_drawlineusingpoints(H h, H p1, H p2, uint16_t col)
{
    Pt *a = pt(p1), *b = pt(p2);
    if (a && b) rasterizer_drawlineusingcoords(h, a->x, a->y, b->x, b->y, col);
}

void rasterizer_drawhlineusingcoords(H h, int32_t x, int32_t y, int32_t len, uint16_t col)
{ DRAW hline(&c, x, y, len, col); }
void rasterizer_drawhlineusingpoint(H h, H p, int32_t len, uint16_t col)
{ AT(p) rasterizer_drawhlineusingcoords(h, q->x, q->y, len, col); }
void rasterizer_drawvlineusingcoords(H h, int32_t x, int32_t y, int32_t len, uint16_t col)
{ DRAW vline(&c, x, y, len, col); }
void rasterizer_drawvlineusingpoint(H h, H p, int32_t len, uint16_t col)
{ AT(p) rasterizer_drawvlineusingcoords(h, q->x, q->y, len, col); }

void rasterizer_drawrectusingcoords(H h, int32_t x1, int32_t y1, int32_t x2, int32_t y2, uint16_t col)
{ DRAW outline(&c, x1, y1, x2, y2, col); }

void rasterizer_fillrectusingcoords(H h, int32_t x1, int32_t y1, int32_t x2, int32_t y2, uint16_t col)
{ DRAW fill(&c, x1, y1, x2, y2, col); }

void rasterizer_drawrectusingrect(H h, H rect, uint16_t col)
{
    RectI *r = rct(rect);
    if (r) rasterizer_drawrectusingcoords(h, r->l, r->t, r->r, r->b, col);
}

void rasterizer_fillrectusingrect(H h, H rect, uint16_t col)
{
    RectI *r = rct(rect);
    if (r) rasterizer_fillrectusingcoords(h, r->l, r->t, r->r, r->b, col);
}

void rasterizer_drawcircleusingcoords(H h, int32_t x, int32_t y, int32_t radius, uint16_t col)
{ DRAW circle(&c, x, y, radius, col); }
void rasterizer_drawcircleusingpoints(H h, H p, int32_t radius, uint16_t col)
{ AT(p) rasterizer_drawcircleusingcoords(h, q->x, q->y, radius, col); }

void rasterizer_blitusingcoords(H h, int32_t dx, int32_t dy, H source, H srcRect)
{
    Ctx c; Surf *s = surf(source);
    if (s && ctx(h, &c)) blit(&c, dx, dy, s, srcrect(s, srcRect));
}

void rasterizer_blitusingpoint(H h, H dest, H source, H srcRect)
{ AT(dest) rasterizer_blitusingcoords(h, q->x, q->y, source, srcRect); }

void rasterizer_blitstretch(H h, H dest, H source, H srcRect)
{
    Ctx c; Surf *s = surf(source); RectI *d = rct(dest);
    if (s && d && ctx(h, &c)) stretch(&c, NULL, d->l, d->t, d->r - d->l, d->b - d->t, s, srcrect(s, srcRect));
}

void rasterizer_blitrotated(H h, int32_t dx, int32_t dy, float *angle, H source)
{
    Ctx c; Surf *s = surf(source);
    if (s && ctx(h, &c)) rotated(&c, dx, dy, *angle, s, s->key);
}

/* srcRect of source is stretched into stretch_surface (its size is the stretched size), which is
 * then blitted rotated about dx, dy, skipping the source's colour key. */
void rasterizer_blitrotatedstretchusingcoords(H h, int32_t dx, int32_t dy, float *angle, H source,
                                              H stretch_surface, H srcRect)
{
    Ctx c; Surf *s = surf(source), *t = surf(stretch_surface);
    if (!s || !t || !ctx(h, &c)) return;
    stretch(NULL, t, 0, 0, t->w, t->h, s, srcrect(s, srcRect));
    rotated(&c, dx, dy, *angle, t, s->key);
}

void rasterizer_blitrotatedstretchusingpoint(H h, H p, float *angle, H source, H stretch_surface, H srcRect)
{ AT(p) rasterizer_blitrotatedstretchusingcoords(h, q->x, q->y, angle, source, stretch_surface, srcRect); }

/* ---------------------------------------------------------------- images */

static int x8(int v, int bits) { return bits == 5 ? (v << 3 | v >> 2) : (v << 2 | v >> 4); } /* 5 or 6 bits to 8 */

H image_loadimagefromfile(const char *name)
{
    int w, h, n;
    char *path = slashes(name);
    unsigned char *rgb = path ? stbi_load(path, &w, &h, &n, 3) : NULL;
    free(path);
    H hd = rgb ? mksurf(w, h) : 0;
    for (int i = 0; hd && i < w * h; i++)
        surf(hd)->px[i] = (uint16_t)((rgb[3 * i] >> 3) << 11 | (rgb[3 * i + 1] >> 2) << 5 | rgb[3 * i + 2] >> 3);
    stbi_image_free(rgb);
    return hd;
}

/* No resources exist here. */
H image_loadimagefromresource(uint32_t id, const char *resclass, H module) { (void)id; (void)resclass; (void)module; return 0; }

/* Format by extension: .bmp, .tga, .jpg, else png. */
int image_saveimage(H h, const char *name)
{
    Surf *s = surf(h);
    unsigned char *rgb = s && s->w > 0 && s->h > 0 ? malloc((size_t)s->w * s->h * 3) : NULL;
    char *path = rgb ? slashes(name) : NULL;
    if (!path) { free(rgb); return 0; }
    for (int i = 0; i < s->w * s->h; i++) {
        uint16_t p = s->px[i];
        rgb[3 * i] = x8(p >> 11, 5); rgb[3 * i + 1] = x8((p >> 5) & 63, 6); rgb[3 * i + 2] = x8(p & 31, 5);
    }
    const char *ext = strrchr(path, '.') ? strrchr(path, '.') : "";
    int ok = !strcasecmp(ext, ".bmp") ? stbi_write_bmp(path, s->w, s->h, 3, rgb)
           : !strcasecmp(ext, ".tga") ? stbi_write_tga(path, s->w, s->h, 3, rgb)
           : !strcasecmp(ext, ".jpg") || !strcasecmp(ext, ".jpeg") ? stbi_write_jpg(path, s->w, s->h, 3, rgb, 90)
           : stbi_write_png(path, s->w, s->h, 3, rgb, s->w * 3);
    free(path);
    free(rgb);
    return ok != 0;
}

/* ---------------------------------------------------------------- displays */
/* A display is a rasterizer on its back buffer, shown in an X window. */

typedef struct { uint32_t width, height; int32_t orientation, swapEffect; } DisplayParameters;

static H mkdisp(H hwnd, int w, int h)
{
    Display *dpy = hwnd && w > 0 && h > 0 ? XOpenDisplay(NULL) : NULL;
    if (!dpy) return 0;
    DispX *x = calloc(1, sizeof *x);
    H back = x ? mksurf(w, h) : 0, hd = back ? mkrast(back, x) : 0;
    if (!hd) { free(x); surface_destroy(back); XCloseDisplay(dpy); return 0; }
    XGCValues gv;
    gv.subwindow_mode = IncludeInferiors; /* Mono's form may have a child client window on top */
    x->dpy = dpy; x->win = (Window)hwnd; x->back = back;
    x->gc = XCreateGC(dpy, x->win, GCSubwindowMode, &gv);
    return hd;
}

static DispX *disp(H h) { Rast *r = rast(h); return r ? r->disp : NULL; }

H display_createdefault(H hwnd) { return mkdisp(hwnd, 240, 320); }
H display_createwidthheight(H hwnd, uint32_t w, uint32_t h) { return mkdisp(hwnd, (int)w, (int)h); }
H display_create(H hwnd, DisplayParameters *p) { return p ? mkdisp(hwnd, (int)p->width, (int)p->height) : 0; }
H display_getbackbuffer(H h) { DispX *x = disp(h); return x ? x->back : 0; }
int32_t display_getwidth(H h) { DispX *x = disp(h); return x && surf(x->back) ? surf(x->back)->w : 0; }
int32_t display_getheight(H h) { DispX *x = disp(h); return x && surf(x->back) ? surf(x->back)->h : 0; }
H display_setrendertarget(H h, H target) { return disp(h) ? rasterizer_setrendertarget(h, target) : 0; }

void display_destroy(H h)
{
    DispX *x = disp(h);
    if (!x) return;
    surface_destroy(x->back);
    XFreeGC(x->dpy, x->gc);
    XCloseDisplay(x->dpy);
    free(x);
    release(h);
}

static unsigned long chan(unsigned long mask, int v8)
{
    int shift = 0;
    while (mask && !(mask & 1)) { mask >>= 1; shift++; }
    return ((unsigned long)v8 * mask / 255) << shift;
}

/* Copies rect (clipped to the back buffer; 0: all of it) into the window at the same place. */
void display_update(H h, H rect)
{
    DispX *x = disp(h);
    Surf *s = x ? surf(x->back) : NULL;
    XWindowAttributes wa;
    if (!s || !XGetWindowAttributes(x->dpy, x->win, &wa)) return;
    RectI r = srcrect(s, rect);
    int w = r.r - r.l, hh = r.b - r.t;
    char *data = w > 0 && hh > 0 ? malloc((size_t)w * hh * 4) : NULL;
    XImage *img = data ? XCreateImage(x->dpy, wa.visual, wa.depth, ZPixmap, 0, data, w, hh, 32, 0) : NULL;
    if (!img) { free(data); return; }
    for (int y = 0; y < hh; y++)
        for (int i = 0; i < w; i++) {
            uint16_t p = at(s, r.l + i, r.t + y);
            XPutPixel(img, i, y, chan(wa.visual->red_mask, x8(p >> 11, 5)) |
                                 chan(wa.visual->green_mask, x8((p >> 5) & 63, 6)) |
                                 chan(wa.visual->blue_mask, x8(p & 31, 5)));
        }
    XPutImage(x->dpy, x->win, x->gc, img, 0, 0, r.l, r.t, w, hh);
    XDestroyImage(img); /* frees data too */
    XFlush(x->dpy);
}
