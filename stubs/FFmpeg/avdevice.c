/*
 * libavdevice part of the FFmpeg stand-in (see ffstub.h): device listing and the two Linux input
 * formats, x11grab (the X screen, read through libX11) and v4l2 (a stand-in camera: a test pattern).
 */
#include "ffstub.h"
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

/* ---- helpers shared by both formats ---- */

/* "N" or "N/D", both positive. */
static int parse_rate(const char *text, AVRational *rate)
{
    char *end;
    long num = strtol(text, &end, 10), den = 1;
    if (*end == '/') den = strtol(end + 1, &end, 10);
    if (*end || num <= 0 || den <= 0 || num > 1000 || den > 1000000) return -1;
    rate->num = (int)num;
    rate->den = (int)den;
    return 0;
}

/* Takes the framerate option (default 30). */
static int framerate_option(AVFormatContext *s, AVDictionary **options, AVRational *rate)
{
    char buf[64];
    *rate = (AVRational){ 30, 1 };
    if (ffstub_take_option(options, "framerate", buf, sizeof(buf)) && parse_rate(buf, rate) < 0) {
        av_log(s, AV_LOG_ERROR, "Invalid framerate '%s'\n", buf);
        return AVERROR(EINVAL);
    }
    return 0;
}

static int64_t frame_interval(AVRational rate) { return 1000000LL * rate.den / rate.num; }

/* Waits for the next frame time at rate; *next_us is 0 before the first frame. */
static int pace(AVFormatContext *s, int64_t *next_us, AVRational rate)
{
    if (*next_us == 0) *next_us = av_gettime_relative();
    int ret = ffstub_wait_until(s, *next_us);
    if (ret < 0) return ret;
    int64_t now = av_gettime_relative();
    *next_us += frame_interval(rate);
    if (*next_us < now) *next_us = now;   /* fell behind: go on from now rather than burst */
    return 0;
}

static AVStream *add_video_stream(AVFormatContext *s, int width, int height, int format, AVRational rate)
{
    AVStream *st = avformat_new_stream(s, NULL);
    if (!st) return NULL;
    st->codecpar->codec_type = AVMEDIA_TYPE_VIDEO;
    st->codecpar->codec_id = AV_CODEC_ID_RAWVIDEO;
    st->codecpar->width = width;
    st->codecpar->height = height;
    st->codecpar->format = format;
    st->codecpar->framerate = rate;
    return st;
}

/* A key packet of size bytes for stream 0 in one malloc'd block, stamped with the time now in µs. */
static int new_packet(AVPacket *pkt, int size, AVRational rate)
{
    uint8_t *data = malloc(size);
    if (!data) return AVERROR(ENOMEM);
    pkt->buf = data;
    pkt->data = data;
    pkt->size = size;
    pkt->pts = pkt->dts = av_gettime_relative();
    pkt->duration = frame_interval(rate);
    pkt->stream_index = 0;
    pkt->flags = AV_PKT_FLAG_KEY;
    return 0;
}

/* ---- x11grab: the whole X screen as bgr0 ---- */

typedef struct X11GrabContext {
    Display *dpy;
    Window root;
    int width, height;
    AVRational rate;
    int64_t next_us;
} X11GrabContext;

/* 32 bits per pixel, blue in the low byte, as XGetImage returns a ZPixmap of this screen. */
static int x11_is_bgr0(Display *dpy, int screen)
{
    Visual *visual = DefaultVisual(dpy, screen);
    int depth = DefaultDepth(dpy, screen), bpp = 0, count = 0;
    if (visual->class != TrueColor || (depth != 24 && depth != 32)) return 0;
    if (visual->red_mask != 0xff0000 || visual->green_mask != 0xff00 || visual->blue_mask != 0xff) return 0;
    XPixmapFormatValues *formats = XListPixmapFormats(dpy, &count);
    for (int i = 0; i < count; i++)
        if (formats[i].depth == depth) bpp = formats[i].bits_per_pixel;
    if (formats) XFree(formats);
    return bpp == 32 && ImageByteOrder(dpy) == LSBFirst;
}

static int x11grab_read_header(AVFormatContext *s, const char *url, AVDictionary **options)
{
    X11GrabContext *x = s->priv_data;
    char buf[64];
    int ret = framerate_option(s, options, &x->rate);
    if (ret < 0) return ret;
    ffstub_take_option(options, "draw_mouse", buf, sizeof(buf));   /* accepted; the cursor is not drawn */

    x->dpy = XOpenDisplay(url[0] ? url : NULL);
    if (!x->dpy) {
        av_log(s, AV_LOG_ERROR, "Cannot open display %s\n", url[0] ? url : "(default)");
        return AVERROR(EIO);
    }
    int screen = DefaultScreen(x->dpy);
    if (!x11_is_bgr0(x->dpy, screen)) {
        av_log(s, AV_LOG_ERROR, "Display %s is not a 24/32-bit TrueColor screen of 32-bit pixels\n", url);
        XCloseDisplay(x->dpy);
        x->dpy = NULL;
        return AVERROR(ENOSYS);
    }
    x->root = RootWindow(x->dpy, screen);
    x->width = DisplayWidth(x->dpy, screen);
    x->height = DisplayHeight(x->dpy, screen);
    if (!add_video_stream(s, x->width, x->height, AV_PIX_FMT_BGR0, x->rate)) {
        XCloseDisplay(x->dpy);
        x->dpy = NULL;
        return AVERROR(ENOMEM);
    }
    return 0;
}

static int x11grab_read_packet(AVFormatContext *s, AVPacket *pkt)
{
    X11GrabContext *x = s->priv_data;
    int ret = pace(s, &x->next_us, x->rate);
    if (ret < 0) return ret;

    XImage *image = XGetImage(x->dpy, x->root, 0, 0, x->width, x->height, AllPlanes, ZPixmap);
    if (!image) {
        av_log(s, AV_LOG_ERROR, "XGetImage of the screen failed\n");
        return AVERROR(EIO);
    }
    int row = x->width * 4;
    ret = new_packet(pkt, row * x->height, x->rate);
    if (ret == 0)
        for (int y = 0; y < x->height; y++)
            memcpy(pkt->data + (size_t)y * row, image->data + (size_t)y * image->bytes_per_line, row);
    XDestroyImage(image);
    return ret;
}

static void x11grab_read_close(AVFormatContext *s)
{
    X11GrabContext *x = s->priv_data;
    if (x->dpy) XCloseDisplay(x->dpy);
    x->dpy = NULL;
}

static const AVInputFormat x11grab_format = {
    .name = "x11grab",
    .long_name = "X11 screen capture",
    .priv_data_size = sizeof(X11GrabContext),
    .read_header = x11grab_read_header,
    .read_packet = x11grab_read_packet,
    .read_close = x11grab_read_close,
};

/* ---- v4l2: one stand-in camera, /dev/video0, drawing a moving test pattern in yuv420p ---- */

#define CAMERA_NAME "/dev/video0"

typedef struct CameraContext {
    int width, height;
    AVRational rate;
    int64_t next_us;
    int64_t frame;
} CameraContext;

static int v4l2_get_device_list(AVFormatContext *s, AVDeviceInfoList *list)
{
    (void)s;
    AVDeviceInfo *d = calloc(1, sizeof(*d));
    list->devices = calloc(1, sizeof(*list->devices));
    if (!d || !list->devices) { free(d); return AVERROR(ENOMEM); }
    list->devices[0] = d;
    list->nb_devices = 1;
    list->default_device = 0;
    d->device_name = strdup(CAMERA_NAME);
    d->device_description = strdup("Stand-in camera (test pattern)");
    d->media_types = malloc(sizeof(*d->media_types));
    if (!d->device_name || !d->device_description || !d->media_types) return AVERROR(ENOMEM);
    d->media_types[0] = AVMEDIA_TYPE_VIDEO;
    d->nb_media_types = 1;
    return 0;
}

static int v4l2_read_header(AVFormatContext *s, const char *url, AVDictionary **options)
{
    CameraContext *c = s->priv_data;
    char buf[64];
    if (strcmp(url, CAMERA_NAME) != 0) {
        av_log(s, AV_LOG_ERROR, "Cannot open video device %s: No such file or directory\n", url);
        return AVERROR(ENOENT);
    }
    int ret = framerate_option(s, options, &c->rate);
    if (ret < 0) return ret;
    c->width = 640;
    c->height = 480;
    if (ffstub_take_option(options, "video_size", buf, sizeof(buf))) {
        char *end;
        long w = strtol(buf, &end, 10), h = *end == 'x' ? strtol(end + 1, &end, 10) : 0;
        /* Even sizes only, so the chroma planes are exactly a quarter of the luma plane. */
        if (*end || w <= 0 || h <= 0 || w > 8192 || h > 8192 || w % 2 || h % 2) {
            av_log(s, AV_LOG_ERROR, "Invalid video_size '%s'\n", buf);
            return AVERROR(EINVAL);
        }
        c->width = (int)w;
        c->height = (int)h;
    }
    ffstub_take_option(options, "rtbufsize", buf, sizeof(buf));   /* accepted; nothing is buffered */
    if (!add_video_stream(s, c->width, c->height, AV_PIX_FMT_YUV420P, c->rate)) return AVERROR(ENOMEM);
    return 0;
}

/* Colour of bar i (0..7: white, yellow, cyan, green, magenta, red, blue, black at 75%) as BT.601 limited-range YUV. */
static void bar_yuv(int i, uint8_t yuv[3])
{
    int r = i & 2 ? 0 : 191, g = i & 4 ? 0 : 191, b = i & 1 ? 0 : 191;
    yuv[0] = (uint8_t)(((66 * r + 129 * g + 25 * b + 128) >> 8) + 16);
    yuv[1] = (uint8_t)(((-38 * r - 74 * g + 112 * b + 128) >> 8) + 128);
    yuv[2] = (uint8_t)(((112 * r - 94 * g - 18 * b + 128) >> 8) + 128);
}

/* Eight vertical colour bars with a white box that moves right by 8 pixels a frame. */
static void draw_pattern(uint8_t *data, int w, int h, int64_t frame)
{
    int cw = w / 2, ch = h / 2;
    uint8_t *py = data, *pu = data + (size_t)w * h, *pv = pu + (size_t)cw * ch;
    for (int x = 0; x < w; x++) {
        uint8_t yuv[3];
        bar_yuv(x * 8 / w, yuv);
        py[x] = yuv[0];
        if (x % 2 == 0) { pu[x / 2] = yuv[1]; pv[x / 2] = yuv[2]; }
    }
    for (int y = 1; y < h; y++) memcpy(py + (size_t)y * w, py, w);
    for (int y = 1; y < ch; y++) {
        memcpy(pu + (size_t)y * cw, pu, cw);
        memcpy(pv + (size_t)y * cw, pv, cw);
    }

    int side = (h / 4) & ~1;
    if (side < 2 || side > w) return;
    int bx = (int)((frame * 8) % (w - side + 1)) & ~1, by = ((h - side) / 2) & ~1;
    for (int y = by; y < by + side; y++) memset(py + (size_t)y * w + bx, 235, side);
    for (int y = by / 2; y < (by + side) / 2; y++) {
        memset(pu + (size_t)y * cw + bx / 2, 128, side / 2);
        memset(pv + (size_t)y * cw + bx / 2, 128, side / 2);
    }
}

static int v4l2_read_packet(AVFormatContext *s, AVPacket *pkt)
{
    CameraContext *c = s->priv_data;
    int ret = pace(s, &c->next_us, c->rate);
    if (ret < 0) return ret;
    int size = c->width * c->height + 2 * (c->width / 2) * (c->height / 2);
    ret = new_packet(pkt, size, c->rate);
    if (ret < 0) return ret;
    draw_pattern(pkt->data, c->width, c->height, c->frame++);
    return 0;
}

static const AVInputFormat v4l2_format = {
    .name = "v4l2",
    .long_name = "Stand-in camera (test pattern)",
    .priv_data_size = sizeof(CameraContext),
    .read_header = v4l2_read_header,
    .read_packet = v4l2_read_packet,
    .get_device_list = v4l2_get_device_list,
};

/* ---- exports ---- */

static pthread_once_t x11_once = PTHREAD_ONCE_INIT;
static void x11_init(void) { XInitThreads(); }

FFAPI void avdevice_register_all(void)
{
    /* Xlib must be made thread-safe before its first use: x11grab reads on another thread than it opens. */
    pthread_once(&x11_once, x11_init);
    ffstub_register_input_format(&x11grab_format);
    ffstub_register_input_format(&v4l2_format);
}

FFAPI void avdevice_free_list_devices(AVDeviceInfoList **device_list)
{
    if (!device_list || !*device_list) return;
    AVDeviceInfoList *list = *device_list;
    for (int i = 0; i < list->nb_devices; i++) {
        AVDeviceInfo *d = list->devices[i];
        if (!d) continue;
        free(d->device_name);
        free(d->device_description);
        free(d->media_types);
        free(d);
    }
    free(list->devices);
    free(list);
    *device_list = NULL;
}

/* The format's own list; device_name and device_options are not used (the C# passes NULL). */
FFAPI int avdevice_list_input_sources(const AVInputFormat *device, const char *device_name,
                                      AVDictionary *device_options, AVDeviceInfoList **device_list)
{
    (void)device_name; (void)device_options;
    *device_list = NULL;
    if (!device || !device->get_device_list) return AVERROR(ENOSYS);
    AVDeviceInfoList *list = calloc(1, sizeof(*list));
    if (!list) return AVERROR(ENOMEM);
    int ret = device->get_device_list(NULL, list);
    if (ret < 0) {
        avdevice_free_list_devices(&list);
        return ret;
    }
    *device_list = list;
    return list->nb_devices;
}
