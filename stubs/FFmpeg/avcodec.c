/*
 * libavcodec of the FFmpeg stand-in (see ffstub.h): packets, codec contexts, a raw video decoder
 * and the "libvpx" VP8 encoder, which hands on to Debian's libvpx.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <vpx/vpx_encoder.h>
#include <vpx/vp8cx.h>

#include "ffstub.h"

struct AVCodec {
    const char *name;
    int id;
    int is_encoder;
};

static const AVCodec vp8_encoder = { "libvpx", AV_CODEC_ID_VP8, 1 };
static const AVCodec raw_decoder = { "rawvideo", AV_CODEC_ID_RAWVIDEO, 0 };

/* The options av_opt_set (avutil) finds on a codec context. */
static const AVOption context_options[] = {
    { "video_size", offsetof(AVCodecContext, width), FFSTUB_OPT_IMAGE_SIZE },
    { "pixel_format", offsetof(AVCodecContext, pix_fmt), FFSTUB_OPT_PIXEL_FMT },
    { "b", offsetof(AVCodecContext, bit_rate), FFSTUB_OPT_INT64 },
    { "bf", offsetof(AVCodecContext, max_b_frames), FFSTUB_OPT_INT },
    { "time_base", offsetof(AVCodecContext, time_base), FFSTUB_OPT_RATIONAL },
    { NULL, 0, 0 },
};
static const AVClass context_class = { "AVCodecContext", context_options };

/* ---- packets ---- */

FFAPI AVPacket *av_packet_alloc(void)
{
    return calloc(1, sizeof(AVPacket));
}

FFAPI void av_packet_unref(AVPacket *pkt)
{
    if (!pkt)
        return;
    free(pkt->buf);
    memset(pkt, 0, sizeof(*pkt));
}

FFAPI void av_packet_free(AVPacket **pkt)
{
    if (!pkt || !*pkt)
        return;
    av_packet_unref(*pkt);
    free(*pkt);
    *pkt = NULL;
}

/* ---- codec state ---- */

typedef struct QueuedPacket {
    struct QueuedPacket *next;
    uint8_t *data; /* malloc'd, handed to the AVPacket */
    int size;
    int64_t pts;
    int64_t duration;
    int flags;
} QueuedPacket;

typedef struct Vp8State {
    vpx_codec_ctx_t vpx;
    unsigned long deadline;     /* VPX_DL_* */
    unsigned long frame_ticks;  /* one frame in time_base units */
    QueuedPacket *head, *tail;
    int flushed;
} Vp8State;

typedef struct RawState {
    uint8_t *data; /* copy of the pending packet's pixels, NULL when none */
    int64_t pts;
    int plane_bytes[4], plane_rows[4], planes;
    int flushed;
} RawState;

static void vp8_close(Vp8State *st)
{
    vpx_codec_destroy(&st->vpx);
    while (st->head) {
        QueuedPacket *q = st->head;
        st->head = q->next;
        free(q->data);
        free(q);
    }
    free(st);
}

static void close_codec(AVCodecContext *ctx)
{
    if (ctx->opened && ctx->codec == &vp8_encoder) {
        vp8_close(ctx->priv);
    } else if (ctx->opened && ctx->codec == &raw_decoder) {
        RawState *st = ctx->priv;
        free(st->data);
        free(st);
    }
    ctx->priv = NULL;
    ctx->opened = 0;
}

FFAPI const AVCodec *avcodec_find_encoder_by_name(const char *name)
{
    /* Only the software VP8 encoder exists here; no GPU encoders. */
    return name && strcmp(name, vp8_encoder.name) == 0 ? &vp8_encoder : NULL;
}

FFAPI const AVCodec *avcodec_find_decoder(int id)
{
    return id == AV_CODEC_ID_RAWVIDEO ? &raw_decoder : NULL;
}

FFAPI AVCodecContext *avcodec_alloc_context3(const AVCodec *codec)
{
    AVCodecContext *ctx = calloc(1, sizeof(AVCodecContext));
    if (!ctx)
        return NULL;
    ctx->av_class = &context_class;
    ctx->pix_fmt = AV_PIX_FMT_NONE; /* unset until pixel_format or the stream parameters say */
    if (codec) {
        ctx->codec = codec;
        ctx->codec_id = codec->id;
    }
    return ctx;
}

FFAPI void avcodec_free_context(AVCodecContext **pctx)
{
    if (!pctx || !*pctx)
        return;
    close_codec(*pctx);
    free(*pctx);
    *pctx = NULL;
}

FFAPI int avcodec_parameters_to_context(AVCodecContext *ctx, const AVCodecParameters *par)
{
    if (!ctx || !par)
        return AVERROR(EINVAL);
    ctx->codec_id = par->codec_id;
    ctx->width = par->width;
    ctx->height = par->height;
    ctx->pix_fmt = par->format;
    return 0;
}

FFAPI int avcodec_get_supported_config(const AVCodecContext *ctx, const AVCodec *codec, int config,
                                       unsigned flags, const void **out_configs, int *out_num_configs)
{
    static const int vp8_formats[] = { AV_PIX_FMT_YUV420P, AV_PIX_FMT_NONE };
    (void)flags;
    if (!codec && ctx)
        codec = ctx->codec;
    if (!codec || config != 0 /* pixel formats */ || !out_configs)
        return AVERROR(EINVAL);
    if (codec == &vp8_encoder) {
        *out_configs = vp8_formats;
        if (out_num_configs)
            *out_num_configs = 1;
    } else {
        /* The raw decoder takes whatever its stream says: no fixed list. */
        *out_configs = NULL;
        if (out_num_configs)
            *out_num_configs = 0;
    }
    return 0;
}

/* ---- libvpx VP8 encoder ---- */

/* One integer option of the dictionary; 0 when absent, 1 when read, <0 when not an integer in [lo, hi]. */
static int int_option(AVCodecContext *ctx, AVDictionary **dict, const char *key, int64_t lo, int64_t hi,
                      int64_t *out)
{
    char value[64];
    if (!ffstub_take_option(dict, key, value, sizeof value))
        return 0;
    if (ffstub_parse_int64(value, out) < 0 || *out < lo || *out > hi) {
        av_log(ctx, AV_LOG_ERROR, "Invalid value '%s' for option '%s'\n", value, key);
        return AVERROR(EINVAL);
    }
    return 1;
}

static int vp8_fail(AVCodecContext *ctx, Vp8State *st, const char *what)
{
    const char *detail = vpx_codec_error_detail(&st->vpx);
    av_log(ctx, AV_LOG_ERROR, "libvpx %s failed: %s%s%s\n", what, vpx_codec_error(&st->vpx),
           detail ? ": " : "", detail ? detail : "");
    return AVERROR_EXTERNAL;
}

#define UNSET INT64_MIN

static int vp8_open(AVCodecContext *ctx, AVDictionary **dict)
{
    /* Values of the dictionary keys this encoder takes; UNSET when not given. */
    int64_t cpu_used = UNSET, minrate = UNSET, maxrate = UNSET, bufsize = UNSET, threads = UNSET,
            error_resilient = UNSET, lag = UNSET, alt_ref = UNSET, gop = UNSET, screen = UNSET, max_intra = UNSET,
            b = UNSET;
    unsigned long deadline = VPX_DL_GOOD_QUALITY;
    char value[64];
    int r;

    if (ffstub_take_option(dict, "deadline", value, sizeof value)) {
        if (strcmp(value, "realtime") == 0)
            deadline = VPX_DL_REALTIME;
        else if (strcmp(value, "good") == 0)
            deadline = VPX_DL_GOOD_QUALITY;
        else if (strcmp(value, "best") == 0)
            deadline = VPX_DL_BEST_QUALITY;
        else {
            av_log(ctx, AV_LOG_ERROR, "Invalid value '%s' for option 'deadline'\n", value);
            return AVERROR(EINVAL);
        }
    }
    if ((r = int_option(ctx, dict, "cpu-used", -16, 16, &cpu_used)) < 0 ||
        (r = int_option(ctx, dict, "b", 0, INT64_MAX, &b)) < 0 ||
        (r = int_option(ctx, dict, "minrate", 0, INT64_MAX, &minrate)) < 0 ||
        (r = int_option(ctx, dict, "maxrate", 0, INT64_MAX, &maxrate)) < 0 ||
        (r = int_option(ctx, dict, "bufsize", 0, INT64_MAX, &bufsize)) < 0 ||
        (r = int_option(ctx, dict, "threads", 0, 64, &threads)) < 0 ||
        (r = int_option(ctx, dict, "error-resilient", 0, 3, &error_resilient)) < 0 ||
        (r = int_option(ctx, dict, "lag-in-frames", 0, 25, &lag)) < 0 ||
        (r = int_option(ctx, dict, "auto-alt-ref", 0, 1, &alt_ref)) < 0 ||
        (r = int_option(ctx, dict, "g", 0, INT32_MAX, &gop)) < 0 ||
        (r = int_option(ctx, dict, "screen-content-mode", 0, 2, &screen)) < 0 ||
        (r = int_option(ctx, dict, "max-intra-rate", 0, UINT32_MAX, &max_intra)) < 0)
        return r;
    if (b != UNSET)
        ctx->bit_rate = b;

    if (ctx->width <= 0 || ctx->height <= 0) {
        av_log(ctx, AV_LOG_ERROR, "No picture size set\n");
        return AVERROR(EINVAL);
    }
    if (ctx->pix_fmt != AV_PIX_FMT_YUV420P) {
        av_log(ctx, AV_LOG_ERROR, "libvpx takes yuv420p only\n");
        return AVERROR(EINVAL);
    }
    /* time_base, else the inverse of the frame rate. */
    AVRational tb = ctx->time_base;
    if (tb.num <= 0 || tb.den <= 0)
        tb = (AVRational){ ctx->framerate.den, ctx->framerate.num };
    if (tb.num <= 0 || tb.den <= 0) {
        av_log(ctx, AV_LOG_ERROR, "No time base or frame rate set\n");
        return AVERROR(EINVAL);
    }

    vpx_codec_enc_cfg_t cfg;
    if (vpx_codec_enc_config_default(vpx_codec_vp8_cx(), &cfg, 0) != VPX_CODEC_OK) {
        av_log(ctx, AV_LOG_ERROR, "libvpx has no default VP8 configuration\n");
        return AVERROR_EXTERNAL;
    }
    cfg.g_w = ctx->width;
    cfg.g_h = ctx->height;
    cfg.g_timebase.num = tb.num;
    cfg.g_timebase.den = tb.den;
    if (ctx->bit_rate > 0)
        cfg.rc_target_bitrate = ctx->bit_rate / 1000 > 0 ? ctx->bit_rate / 1000 : 1; /* kbit/s */
    /* minrate equal to maxrate asks for a constant rate. */
    if (minrate > 0 && minrate == maxrate)
        cfg.rc_end_usage = VPX_CBR;
    if (bufsize > 0) {
        /* libvpx counts the buffer in milliseconds at the target rate. */
        int64_t rate = (int64_t)cfg.rc_target_bitrate * 1000;
        int64_t ms = bufsize * 1000 / rate;
        cfg.rc_buf_sz = ms > 0 ? ms : 1;
        if (cfg.rc_buf_initial_sz > cfg.rc_buf_sz)
            cfg.rc_buf_initial_sz = cfg.rc_buf_sz;
        if (cfg.rc_buf_optimal_sz > cfg.rc_buf_sz)
            cfg.rc_buf_optimal_sz = cfg.rc_buf_sz;
    }
    if (threads != UNSET)
        cfg.g_threads = threads;
    if (error_resilient != UNSET)
        cfg.g_error_resilient = error_resilient;
    if (lag != UNSET)
        cfg.g_lag_in_frames = lag;
    if (gop != UNSET) {
        cfg.kf_mode = VPX_KF_AUTO;
        cfg.kf_max_dist = gop;
    }

    Vp8State *st = calloc(1, sizeof(Vp8State));
    if (!st)
        return AVERROR(ENOMEM);
    st->deadline = deadline;
    /* One frame lasts time_base^-1 / framerate ticks. */
    st->frame_ticks = 1;
    if (ctx->framerate.num > 0 && ctx->framerate.den > 0) {
        int64_t ticks = (int64_t)tb.den * ctx->framerate.den / ((int64_t)tb.num * ctx->framerate.num);
        if (ticks > 1)
            st->frame_ticks = ticks;
    }
    if (vpx_codec_enc_init(&st->vpx, vpx_codec_vp8_cx(), &cfg, 0) != VPX_CODEC_OK) {
        r = vp8_fail(ctx, st, "encoder init");
        free(st);
        return r;
    }
    if ((cpu_used != UNSET && vpx_codec_control(&st->vpx, VP8E_SET_CPUUSED, (int)cpu_used) != VPX_CODEC_OK) ||
        (alt_ref != UNSET && vpx_codec_control(&st->vpx, VP8E_SET_ENABLEAUTOALTREF, (unsigned)alt_ref) != VPX_CODEC_OK) ||
        (screen != UNSET && vpx_codec_control(&st->vpx, VP8E_SET_SCREEN_CONTENT_MODE, (unsigned)screen) != VPX_CODEC_OK) ||
        (max_intra != UNSET &&
         vpx_codec_control(&st->vpx, VP8E_SET_MAX_INTRA_BITRATE_PCT, (unsigned)max_intra) != VPX_CODEC_OK)) {
        r = vp8_fail(ctx, st, "control");
        vp8_close(st);
        return r;
    }
    ctx->priv = st;
    return 0;
}

/* Queues every compressed frame libvpx has ready; returns how many, or a negative error. */
static int vp8_collect(Vp8State *st)
{
    vpx_codec_iter_t iter = NULL;
    const vpx_codec_cx_pkt_t *p;
    int n = 0;
    while ((p = vpx_codec_get_cx_data(&st->vpx, &iter))) {
        if (p->kind != VPX_CODEC_CX_FRAME_PKT)
            continue;
        QueuedPacket *q = calloc(1, sizeof(QueuedPacket));
        uint8_t *data = malloc(p->data.frame.sz ? p->data.frame.sz : 1);
        if (!q || !data) {
            free(q);
            free(data);
            return AVERROR(ENOMEM);
        }
        memcpy(data, p->data.frame.buf, p->data.frame.sz);
        q->data = data;
        q->size = p->data.frame.sz;
        q->pts = p->data.frame.pts;
        q->duration = p->data.frame.duration;
        q->flags = (p->data.frame.flags & VPX_FRAME_IS_KEY) ? AV_PKT_FLAG_KEY : 0;
        if (st->tail)
            st->tail->next = q;
        else
            st->head = q;
        st->tail = q;
        n++;
    }
    return n;
}

FFAPI int avcodec_send_frame(AVCodecContext *ctx, const AVFrame *frame)
{
    if (!ctx || !ctx->opened || ctx->codec != &vp8_encoder)
        return AVERROR(EINVAL);
    Vp8State *st = ctx->priv;
    if (st->flushed)
        return AVERROR_EOF;

    if (!frame) {
        /* Flush: encode nothing until libvpx gives nothing more. */
        st->flushed = 1;
        int n;
        do {
            if (vpx_codec_encode(&st->vpx, NULL, 0, 0, 0, st->deadline) != VPX_CODEC_OK)
                return vp8_fail(ctx, st, "flush");
            n = vp8_collect(st);
            if (n < 0)
                return n;
        } while (n > 0);
        return 0;
    }

    if (frame->format != AV_PIX_FMT_YUV420P || frame->width != ctx->width || frame->height != ctx->height ||
        !frame->data[0] || !frame->data[1] || !frame->data[2]) {
        av_log(ctx, AV_LOG_ERROR, "Frame %dx%d format %d does not match the encoder's %dx%d yuv420p\n",
               frame->width, frame->height, frame->format, ctx->width, ctx->height);
        return AVERROR(EINVAL);
    }
    /* Wrap the frame's own planes: no copy. */
    vpx_image_t img;
    vpx_img_wrap(&img, VPX_IMG_FMT_I420, frame->width, frame->height, 1, frame->data[0]);
    for (int i = 0; i < 3; i++) {
        img.planes[i] = frame->data[i];
        img.stride[i] = frame->linesize[i];
    }
    vpx_enc_frame_flags_t flags = 0;
    if (frame->key_frame == 1 || (frame->flags & AV_FRAME_FLAG_KEY))
        flags |= VPX_EFLAG_FORCE_KF;
    if (vpx_codec_encode(&st->vpx, &img, frame->pts, st->frame_ticks, flags, st->deadline) != VPX_CODEC_OK)
        return vp8_fail(ctx, st, "encode");
    int n = vp8_collect(st);
    return n < 0 ? n : 0;
}

FFAPI int avcodec_receive_packet(AVCodecContext *ctx, AVPacket *pkt)
{
    if (!ctx || !pkt || !ctx->opened || ctx->codec != &vp8_encoder)
        return AVERROR(EINVAL);
    Vp8State *st = ctx->priv;
    QueuedPacket *q = st->head;
    if (!q)
        return st->flushed ? AVERROR_EOF : AVERROR(EAGAIN);
    st->head = q->next;
    if (!st->head)
        st->tail = NULL;

    av_packet_unref(pkt);
    pkt->buf = pkt->data = q->data;
    pkt->size = q->size;
    pkt->pts = pkt->dts = q->pts;
    pkt->duration = q->duration;
    pkt->flags = q->flags;
    free(q);
    return 0;
}

/* ---- raw video decoder ---- */

static int raw_open(AVCodecContext *ctx)
{
    int linesize[4], rows[4];
    if (ctx->width <= 0 || ctx->height <= 0) {
        av_log(ctx, AV_LOG_ERROR, "No picture size for the raw video stream\n");
        return AVERROR(EINVAL);
    }
    int planes = ffstub_pix_layout(ctx->pix_fmt, ctx->width, ctx->height, 1, linesize, rows);
    if (planes <= 0) {
        av_log(ctx, AV_LOG_ERROR, "Unsupported raw pixel format %d\n", ctx->pix_fmt);
        return planes < 0 ? planes : AVERROR(EINVAL);
    }
    RawState *st = calloc(1, sizeof(RawState));
    if (!st)
        return AVERROR(ENOMEM);
    st->planes = planes;
    for (int i = 0; i < planes; i++) {
        st->plane_bytes[i] = linesize[i];
        st->plane_rows[i] = rows[i];
    }
    ctx->priv = st;
    return 0;
}

FFAPI int avcodec_send_packet(AVCodecContext *ctx, const AVPacket *pkt)
{
    if (!ctx || !ctx->opened || ctx->codec != &raw_decoder)
        return AVERROR(EINVAL);
    RawState *st = ctx->priv;
    if (st->flushed)
        return AVERROR_EOF;
    if (!pkt || !pkt->data) {
        st->flushed = 1;
        return 0;
    }
    if (st->data)
        return AVERROR(EAGAIN); /* the last frame was not taken yet */

    size_t need = 0;
    for (int i = 0; i < st->planes; i++)
        need += (size_t)st->plane_bytes[i] * st->plane_rows[i];
    if (pkt->size < 0 || (size_t)pkt->size < need) {
        av_log(ctx, AV_LOG_ERROR, "Raw packet of %d bytes is too small for %dx%d (%zu bytes)\n", pkt->size,
               ctx->width, ctx->height, need);
        return AVERROR(EINVAL);
    }
    st->data = malloc(need);
    if (!st->data)
        return AVERROR(ENOMEM);
    memcpy(st->data, pkt->data, need);
    st->pts = pkt->pts;
    return 0;
}

FFAPI int avcodec_receive_frame(AVCodecContext *ctx, AVFrame *frame)
{
    if (!ctx || !frame || !ctx->opened || ctx->codec != &raw_decoder)
        return AVERROR(EINVAL);
    RawState *st = ctx->priv;
    if (!st->data)
        return st->flushed ? AVERROR_EOF : AVERROR(EAGAIN);

    av_frame_unref(frame);
    frame->width = ctx->width;
    frame->height = ctx->height;
    frame->format = ctx->pix_fmt;
    int r = av_frame_get_buffer(frame, 32);
    if (r < 0)
        return r;
    const uint8_t *src = st->data;
    for (int i = 0; i < st->planes; i++) {
        for (int y = 0; y < st->plane_rows[i]; y++)
            memcpy(frame->data[i] + (size_t)y * frame->linesize[i], src + (size_t)y * st->plane_bytes[i],
                   st->plane_bytes[i]);
        src += (size_t)st->plane_bytes[i] * st->plane_rows[i];
    }
    frame->pts = st->pts;
    free(st->data);
    st->data = NULL;
    return 0;
}

/* ---- opening ---- */

FFAPI int avcodec_open2(AVCodecContext *ctx, const AVCodec *codec, AVDictionary **options)
{
    if (!ctx)
        return AVERROR(EINVAL);
    if (!codec)
        codec = ctx->codec;
    if (!codec || ctx->opened || (ctx->codec && ctx->codec != codec))
        return AVERROR(EINVAL);
    ctx->codec = codec;
    ctx->codec_id = codec->id;
    int r = codec == &vp8_encoder ? vp8_open(ctx, options) : raw_open(ctx);
    if (r < 0)
        return r;
    ctx->opened = 1;
    return 0;
}

/* ---- version ---- */

#define STANDIN_MAJOR 0
#define STANDIN_MINOR 1
#define STANDIN_MICRO 0

FFAPI unsigned avcodec_version(void)
{
    return STANDIN_MAJOR << 16 | STANDIN_MINOR << 8 | STANDIN_MICRO;
}

static char configuration[256];
static pthread_once_t configuration_once = PTHREAD_ONCE_INIT;

static void build_configuration(void)
{
    snprintf(configuration, sizeof configuration,
             "FFmpeg stand-in libavcodec %d.%d.%d: rawvideo decoder; libvpx VP8 encoder via Debian's libvpx %s",
             STANDIN_MAJOR, STANDIN_MINOR, STANDIN_MICRO, vpx_codec_version_str());
}

FFAPI const char *avcodec_configuration(void)
{
    pthread_once(&configuration_once, build_configuration);
    return configuration;
}
