/* libswscale part of the FFmpeg stand-in (see ffstub.h): converts and scales between yuv420p, nv12,
 * bgra and bgr0; bilinear when enlarging, area average when shrinking, BT.601 limited range. */
#include <stdlib.h>
#include <string.h>
#include "ffstub.h"

#define WBITS 14 /* the weights of one output sample sum to 1 << WBITS */

/* Precomputed resampling of one axis: output i = sum over k < size of w[i*size+k] * in[pos[i]+k]. */
typedef struct Filter {
    int src_len, dst_len;
    int size;
    int *pos;
    int16_t *w;
} Filter;

/* One colour component of a picture: the sample (x, y) is at p[y * stride + x * step]. */
typedef struct Comp {
    uint8_t *p;
    ptrdiff_t stride;
    int step;
} Comp;

typedef struct SwsContext {
    int src_w, src_h, src_fmt, dst_w, dst_h, dst_fmt;
    Filter luma_h, luma_v;     /* Y or B/G/R: source size to destination size */
    Filter chroma_h, chroma_v; /* source U/V to destination U/V (YUV out) or to full size (RGB out) */
    uint16_t *row;             /* one vertically filtered source row, 8.8 fixed point */
    uint8_t *tmp[3];           /* destination-size pictures between scaling and colour conversion */
} SwsContext;

FFAPI SwsContext *sws_getContext(int srcW, int srcH, int srcFormat, int dstW, int dstH, int dstFormat,
                                 int flags, void *srcFilter, void *dstFilter, const double *param);
FFAPI int sws_scale(SwsContext *c, const uint8_t *const srcSlice[], const int srcStride[], int srcSliceY,
                    int srcSliceH, uint8_t *const dst[], const int dstStride[]);
FFAPI void sws_freeContext(SwsContext *c);

static int is_yuv(int fmt) { return fmt == AV_PIX_FMT_YUV420P || fmt == AV_PIX_FMT_NV12; }
static int half(int len) { return (len + 1) / 2; } /* 4:2:0 chroma size, as avutil lays it out */

static int build_filter(Filter *f, int src_len, int dst_len)
{
    int size;
    if (src_len == dst_len)
        size = 1;
    else if (dst_len > src_len)
        size = 2;                                         /* bilinear */
    else
        size = (src_len + dst_len - 1) / dst_len + 1;     /* area: ceil(ratio) + 1 source samples */
    if (size > src_len)
        size = src_len;
    f->src_len = src_len, f->dst_len = dst_len, f->size = size;
    f->pos = malloc(sizeof(int) * dst_len);
    f->w = calloc((size_t)dst_len * size, sizeof(int16_t));
    if (!f->pos || !f->w)
        return -1;
    for (int i = 0; i < dst_len; i++) {
        int16_t *w = f->w + (size_t)i * size;
        if (size == 1) {
            f->pos[i] = src_len == dst_len ? i : 0;
            w[0] = 1 << WBITS;
        } else if (dst_len > src_len) {
            /* The centre of output i lies at source (i + 0.5) * src / dst - 0.5. */
            int64_t num = (int64_t)(2 * i + 1) * src_len - dst_len;
            int64_t at = num <= 0 ? 0 : (num << WBITS) / (2 * (int64_t)dst_len);
            int x0 = (int)(at >> WBITS), frac = (int)(at & ((1 << WBITS) - 1));
            if (x0 >= src_len - 1)
                x0 = src_len - 2, frac = 1 << WBITS;
            f->pos[i] = x0;
            w[0] = (1 << WBITS) - frac;
            w[1] = frac;
        } else {
            /* Output i covers source [i * src / dst, (i + 1) * src / dst); counted here in units
             * of 1 / dst source samples, each source sample weighs by its overlap. */
            int64_t a = (int64_t)i * src_len, b = a + src_len;
            int start = (int)(a / dst_len), total = 0, big = 0;
            if (start > src_len - size)
                start = src_len - size;
            for (int k = 0; k < size; k++) {
                int64_t lo = (int64_t)(start + k) * dst_len, hi = lo + dst_len;
                if (lo < a) lo = a;
                if (hi > b) hi = b;
                w[k] = hi > lo ? (int16_t)((((hi - lo) << WBITS) + src_len / 2) / src_len) : 0;
                total += w[k];
                if (w[k] > w[big])
                    big = k;
            }
            w[big] += (1 << WBITS) - total; /* rounding leftovers, so the weights sum exactly */
            f->pos[i] = start;
        }
    }
    return 0;
}

static void free_filter(Filter *f)
{
    free(f->pos);
    free(f->w);
}

/* Resamples component s (fh->src_len x fv->src_len) into d (fh->dst_len x fv->dst_len):
 * each output row is first filtered vertically into c->row, then horizontally. */
static void scale_comp(SwsContext *c, const Filter *fh, const Filter *fv, Comp s, Comp d)
{
    int sw = fh->src_len, dw = fh->dst_len, dh = fv->dst_len;
    int same_w = fh->src_len == dw, same_h = fv->src_len == dh;
    uint16_t *row = c->row;
    for (int y = 0; y < dh; y++) {
        const uint8_t *in = s.p + fv->pos[y] * s.stride;
        uint8_t *out = d.p + y * d.stride;
        if (same_w && same_h) {
            if (s.step == 1 && d.step == 1)
                memcpy(out, in, dw);
            else
                for (int x = 0; x < dw; x++)
                    out[x * d.step] = in[x * s.step];
            continue;
        }
        if (fv->size == 1) {
            for (int x = 0; x < sw; x++)
                row[x] = in[x * s.step] << 8;
        } else {
            const int16_t *wv = fv->w + (size_t)y * fv->size;
            for (int x = 0; x < sw; x++) {
                const uint8_t *p = in + x * s.step;
                int sum = 0;
                for (int k = 0; k < fv->size; k++)
                    sum += wv[k] * p[k * s.stride];
                row[x] = (sum + (1 << (WBITS - 9))) >> (WBITS - 8);
            }
        }
        if (same_w) {
            for (int x = 0; x < dw; x++)
                out[x * d.step] = (row[x] + 128) >> 8;
        } else {
            for (int x = 0; x < dw; x++) {
                const int16_t *wh = fh->w + (size_t)x * fh->size;
                const uint16_t *r = row + fh->pos[x];
                int sum = 0;
                for (int k = 0; k < fh->size; k++)
                    sum += wh[k] * r[k];
                out[x * d.step] = (sum + (1 << (WBITS + 7))) >> (WBITS + 8);
            }
        }
    }
}

/* BT.601 limited range, coefficients scaled by 1 << 16. */
static inline uint8_t luma(int r, int g, int b)
{
    return (16829 * r + 33039 * g + 6416 * b + (16 << 16) + (1 << 15)) >> 16;
}

/* Packed B,G,R(,x) w x h into Y, U, V; each chroma sample is the average of its 2x2 block. */
static void rgb_to_yuv(const uint8_t *src, ptrdiff_t stride, int w, int h, Comp yc, Comp uc, Comp vc)
{
    for (int y = 0; y < h; y += 2) {
        const uint8_t *r0 = src + y * stride, *r1 = y + 1 < h ? r0 + stride : r0;
        uint8_t *y0 = yc.p + y * yc.stride, *y1 = y0 + yc.stride;
        uint8_t *u = uc.p + (y / 2) * uc.stride, *v = vc.p + (y / 2) * vc.stride;
        for (int x = 0; x < w; x += 2) {
            int x1 = x + 1 < w ? x + 1 : x;
            const uint8_t *p0 = r0 + 4 * x, *p1 = r0 + 4 * x1, *p2 = r1 + 4 * x, *p3 = r1 + 4 * x1;
            y0[x * yc.step] = luma(p0[2], p0[1], p0[0]);
            if (x + 1 < w)
                y0[x1 * yc.step] = luma(p1[2], p1[1], p1[0]);
            if (y + 1 < h) {
                y1[x * yc.step] = luma(p2[2], p2[1], p2[0]);
                if (x + 1 < w)
                    y1[x1 * yc.step] = luma(p3[2], p3[1], p3[0]);
            }
            int b = p0[0] + p1[0] + p2[0] + p3[0];
            int g = p0[1] + p1[1] + p2[1] + p3[1];
            int r = p0[2] + p1[2] + p2[2] + p3[2];
            /* Sums of four samples: shift by 18 instead of 16. */
            u[(x / 2) * uc.step] = ((-9714 * r - 19070 * g + 28784 * b + (1 << 17)) >> 18) + 128;
            v[(x / 2) * vc.step] = ((28784 * r - 24103 * g - 4681 * b + (1 << 17)) >> 18) + 128;
        }
    }
}

static inline uint8_t clamp8(int v) { return v < 0 ? 0 : v > 255 ? 255 : v; }

/* Y, U, V all w x h into packed B, G, R, 255. */
static void yuv_to_rgb(Comp yc, Comp uc, Comp vc, uint8_t *dst, ptrdiff_t stride, int w, int h)
{
    for (int y = 0; y < h; y++) {
        const uint8_t *py = yc.p + y * yc.stride, *pu = uc.p + y * uc.stride, *pv = vc.p + y * vc.stride;
        uint8_t *out = dst + y * stride;
        for (int x = 0; x < w; x++) {
            int l = 76309 * (py[x * yc.step] - 16) + (1 << 15);
            int cu = pu[x * uc.step] - 128, cv = pv[x * vc.step] - 128;
            out[4 * x + 0] = clamp8((l + 132201 * cu) >> 16);
            out[4 * x + 1] = clamp8((l - 25675 * cu - 53279 * cv) >> 16);
            out[4 * x + 2] = clamp8((l + 104597 * cv) >> 16);
            out[4 * x + 3] = 255;
        }
    }
}

/* The components of a picture: Y, U, V or B, G, R. -1 when a needed plane is missing. */
static int get_comps(int fmt, uint8_t *const data[], const int stride[], Comp out[3])
{
    switch (fmt) {
    case AV_PIX_FMT_YUV420P:
        if (!data[0] || !data[1] || !data[2])
            return -1;
        for (int i = 0; i < 3; i++)
            out[i] = (Comp){ data[i], stride[i], 1 };
        return 0;
    case AV_PIX_FMT_NV12:
        if (!data[0] || !data[1])
            return -1;
        out[0] = (Comp){ data[0], stride[0], 1 };
        out[1] = (Comp){ data[1], stride[1], 2 };
        out[2] = (Comp){ data[1] + 1, stride[1], 2 };
        return 0;
    default: /* bgra, bgr0 */
        if (!data[0])
            return -1;
        for (int i = 0; i < 3; i++)
            out[i] = (Comp){ data[0] + i, stride[0], 4 };
        return 0;
    }
}

FFAPI SwsContext *sws_getContext(int srcW, int srcH, int srcFormat, int dstW, int dstH, int dstFormat,
                                 int flags, void *srcFilter, void *dstFilter, const double *param)
{
    (void)flags, (void)srcFilter, (void)dstFilter, (void)param; /* one filter choice for all flags */
    if (srcW <= 0 || srcH <= 0 || dstW <= 0 || dstH <= 0 ||
        srcFormat < AV_PIX_FMT_YUV420P || srcFormat > AV_PIX_FMT_BGR0 ||
        dstFormat < AV_PIX_FMT_YUV420P || dstFormat > AV_PIX_FMT_BGR0)
        return NULL;
    SwsContext *c = calloc(1, sizeof(*c));
    if (!c)
        return NULL;
    c->src_w = srcW, c->src_h = srcH, c->src_fmt = srcFormat;
    c->dst_w = dstW, c->dst_h = dstH, c->dst_fmt = dstFormat;
    int ok = build_filter(&c->luma_h, srcW, dstW) == 0 && build_filter(&c->luma_v, srcH, dstH) == 0;
    if (ok && is_yuv(srcFormat)) {
        int cw = is_yuv(dstFormat) ? half(dstW) : dstW, ch = is_yuv(dstFormat) ? half(dstH) : dstH;
        ok = build_filter(&c->chroma_h, half(srcW), cw) == 0 && build_filter(&c->chroma_v, half(srcH), ch) == 0;
    }
    if (ok)
        ok = (c->row = malloc(sizeof(uint16_t) * srcW)) != NULL;
    size_t pixels = (size_t)dstW * dstH;
    int same_size = srcW == dstW && srcH == dstH;
    if (ok && !is_yuv(srcFormat) && is_yuv(dstFormat) && !same_size)
        ok = (c->tmp[0] = malloc(pixels * 4)) != NULL; /* scaled B,G,R,x before conversion */
    if (ok && is_yuv(srcFormat) && !is_yuv(dstFormat)) {
        for (int i = same_size ? 1 : 0; ok && i < 3; i++) /* scaled Y (unless same size), full-size U, V */
            ok = (c->tmp[i] = malloc(pixels)) != NULL;
    }
    if (!ok) {
        sws_freeContext(c);
        return NULL;
    }
    return c;
}

FFAPI int sws_scale(SwsContext *c, const uint8_t *const srcSlice[], const int srcStride[], int srcSliceY,
                    int srcSliceH, uint8_t *const dst[], const int dstStride[])
{
    Comp s[3], d[3];
    /* Only the whole picture in one call. */
    if (!c || !srcSlice || !srcStride || !dst || !dstStride || srcSliceY != 0 || srcSliceH != c->src_h)
        return AVERROR(EINVAL);
    if (get_comps(c->src_fmt, (uint8_t *const *)srcSlice, srcStride, s) < 0 ||
        get_comps(c->dst_fmt, dst, dstStride, d) < 0)
        return AVERROR(EINVAL);
    int w = c->dst_w, h = c->dst_h;
    int src_yuv = is_yuv(c->src_fmt), dst_yuv = is_yuv(c->dst_fmt);
    int same_size = c->src_w == w && c->src_h == h;

    if (src_yuv && dst_yuv) {
        scale_comp(c, &c->luma_h, &c->luma_v, s[0], d[0]);
        scale_comp(c, &c->chroma_h, &c->chroma_v, s[1], d[1]);
        scale_comp(c, &c->chroma_h, &c->chroma_v, s[2], d[2]);
    } else if (!src_yuv && !dst_yuv) {
        for (int i = 0; i < 3; i++)
            scale_comp(c, &c->luma_h, &c->luma_v, s[i], d[i]);
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
                dst[0][y * (ptrdiff_t)dstStride[0] + 4 * x + 3] = 255;
    } else if (dst_yuv) {
        const uint8_t *rgb = srcSlice[0];
        ptrdiff_t stride = srcStride[0];
        if (!same_size) {
            for (int i = 0; i < 3; i++)
                scale_comp(c, &c->luma_h, &c->luma_v, s[i], (Comp){ c->tmp[0] + i, (ptrdiff_t)w * 4, 4 });
            rgb = c->tmp[0], stride = (ptrdiff_t)w * 4;
        }
        rgb_to_yuv(rgb, stride, w, h, d[0], d[1], d[2]);
    } else {
        Comp t[3];
        for (int i = 0; i < 3; i++)
            t[i] = (Comp){ c->tmp[i], w, 1 };
        if (same_size)
            t[0] = s[0];
        else
            scale_comp(c, &c->luma_h, &c->luma_v, s[0], t[0]);
        scale_comp(c, &c->chroma_h, &c->chroma_v, s[1], t[1]);
        scale_comp(c, &c->chroma_h, &c->chroma_v, s[2], t[2]);
        yuv_to_rgb(t[0], t[1], t[2], dst[0], dstStride[0], w, h);
    }
    return h;
}

FFAPI void sws_freeContext(SwsContext *c)
{
    if (!c)
        return;
    free_filter(&c->luma_h);
    free_filter(&c->luma_v);
    free_filter(&c->chroma_h);
    free_filter(&c->chroma_v);
    free(c->row);
    for (int i = 0; i < 3; i++)
        free(c->tmp[i]);
    free(c);
}
