/*
 * Stand-in for FFmpeg's five shared libraries (libavutil, libswscale, libavcodec, libavformat,
 * libavdevice), which cannot be had here with the struct layout that part 005 binds.
 * Written from the C# callers only (005 AvNative.cs, Capture/AvDeviceNative.cs and the files that
 * read and write these structs): each struct below holds the fields the C# touches at the offsets
 * it uses; every other field and every number (pixel formats, codec ids) is this stand-in's own.
 * x11grab reads the display through libX11, v4l2 is a stand-in camera (a test pattern), the libvpx
 * encoder hands on to libvpx, swscale converts yuv420p, nv12, bgra and bgr0.
 */
#ifndef FFSTUB_H
#define FFSTUB_H

#include <stddef.h>
#include <stdint.h>
#include <stdarg.h>
#include <errno.h>

#define FFAPI __attribute__((visibility("default")))
#define FFSTUB_AT(type, field, offset) _Static_assert(offsetof(type, field) == (offset), #type "." #field)

/* Errors: negated errno values, and tags for the rest. */
#define AVERROR(e) (-(e))
#define FFERRTAG(a, b, c, d) (-(int)((unsigned)(a) | ((unsigned)(b) << 8) | ((unsigned)(c) << 16) | ((unsigned)(d) << 24)))
#define AVERROR_EOF FFERRTAG('E', 'O', 'F', ' ')
#define AVERROR_EXIT FFERRTAG('E', 'X', 'I', 'T')
#define AVERROR_OPTION_NOT_FOUND FFERRTAG(0xF8, 'O', 'P', 'T')
#define AVERROR_STREAM_NOT_FOUND FFERRTAG(0xF8, 'S', 'T', 'R')
#define AVERROR_EXTERNAL FFERRTAG('E', 'X', 'T', ' ')

#define AV_LOG_QUIET -8
#define AV_LOG_ERROR 16
#define AV_LOG_WARNING 24
#define AV_LOG_INFO 32
#define AV_LOG_DEBUG 48

#define AV_DICT_IGNORE_SUFFIX 2

/* The stand-in's own numbers; the C# asks for them by name. */
enum AVPixelFormat { AV_PIX_FMT_NONE = -1, AV_PIX_FMT_YUV420P = 0, AV_PIX_FMT_NV12 = 1, AV_PIX_FMT_BGRA = 2, AV_PIX_FMT_BGR0 = 3 };
enum AVCodecID { AV_CODEC_ID_NONE = 0, AV_CODEC_ID_RAWVIDEO = 1, AV_CODEC_ID_VP8 = 2 };
enum AVMediaType { AVMEDIA_TYPE_VIDEO = 0 };

typedef struct AVRational { int num, den; } AVRational;

/* Options that av_opt_set finds through an object's class (its first field). */
enum { FFSTUB_OPT_INT, FFSTUB_OPT_INT64, FFSTUB_OPT_IMAGE_SIZE, FFSTUB_OPT_PIXEL_FMT, FFSTUB_OPT_RATIONAL };
typedef struct AVOption { const char *name; int offset; int type; } AVOption; /* ends with a NULL name */
/* A log context starts with a pointer to its class, whose first field is the name. */
typedef struct AVClass { const char *class_name; const AVOption *option; } AVClass;

typedef struct AVDictionaryEntry { char *key; char *value; } AVDictionaryEntry;
typedef struct AVDictionary AVDictionary;

typedef struct AVBufferRef { void *buffer; uint8_t *data; size_t size; } AVBufferRef;

typedef struct AVFrame {
    uint8_t *data[8];
    int linesize[8];
    uint8_t reserved0[8];
    int width, height;
    int nb_samples;
    int format;
    int key_frame;        /* 1: the encoder makes a key frame */
    uint8_t reserved1[12];
    int64_t pts;
    uint8_t reserved2[132];
    int flags;            /* AV_FRAME_FLAG_KEY: the encoder makes a key frame */
    uint8_t reserved3[200];
    void *owned;          /* the one allocation behind data[], freed by av_frame_unref */
    uint8_t reserved4[24];
} AVFrame;
#define AV_FRAME_FLAG_KEY 2
FFSTUB_AT(AVFrame, linesize, 64);
FFSTUB_AT(AVFrame, width, 104);
FFSTUB_AT(AVFrame, height, 108);
FFSTUB_AT(AVFrame, format, 116);
FFSTUB_AT(AVFrame, key_frame, 120);
FFSTUB_AT(AVFrame, pts, 136);
FFSTUB_AT(AVFrame, flags, 276);
_Static_assert(sizeof(AVFrame) == 512, "AVFrame size");

typedef struct AVPacket {
    void *buf;            /* the allocation behind data, freed by av_packet_unref */
    int64_t pts;
    int64_t dts;
    uint8_t *data;
    int size;
    int stream_index;
    int flags;            /* AV_PKT_FLAG_KEY */
    int reserved;
    int64_t duration;
} AVPacket;
#define AV_PKT_FLAG_KEY 1
FFSTUB_AT(AVPacket, pts, 8);
FFSTUB_AT(AVPacket, data, 24);
FFSTUB_AT(AVPacket, size, 32);
FFSTUB_AT(AVPacket, flags, 40);

typedef struct AVCodec AVCodec;
typedef struct AVCodecContext {
    const AVClass *av_class;
    const AVCodec *codec;
    int codec_id;
    int width, height;    /* option video_size */
    int pix_fmt;          /* option pixel_format */
    int64_t bit_rate;     /* option b */
    int max_b_frames;     /* option bf */
    AVRational time_base; /* option time_base */
    uint8_t reserved0[48];
    AVRational framerate;
    uint8_t reserved1[444];
    AVBufferRef *hw_frames_ctx;
    AVBufferRef *hw_device_ctx;
    void *priv;           /* the codec's own state */
    int opened;
} AVCodecContext;
FFSTUB_AT(AVCodecContext, width, 20);
FFSTUB_AT(AVCodecContext, framerate, 100);
FFSTUB_AT(AVCodecContext, hw_frames_ctx, 552);
FFSTUB_AT(AVCodecContext, hw_device_ctx, 560);

typedef struct AVCodecParameters {
    int codec_type;
    int codec_id;
    int width, height;
    int format;
    AVRational framerate;
} AVCodecParameters;
FFSTUB_AT(AVCodecParameters, codec_id, 4);

typedef struct AVStream {
    const AVClass *av_class;
    int index;
    int id;
    AVCodecParameters *codecpar;
} AVStream;
FFSTUB_AT(AVStream, codecpar, 16);

typedef struct AVDeviceInfo {
    char *device_name;
    char *device_description;
    enum AVMediaType *media_types;
    int nb_media_types;
} AVDeviceInfo;
FFSTUB_AT(AVDeviceInfo, media_types, 16);
FFSTUB_AT(AVDeviceInfo, nb_media_types, 24);

typedef struct AVDeviceInfoList {
    AVDeviceInfo **devices;
    int nb_devices;
    int default_device;
} AVDeviceInfoList;
FFSTUB_AT(AVDeviceInfoList, nb_devices, 8);

typedef struct AVFormatContext AVFormatContext;

/* An input format: avdevice's x11grab and v4l2, registered with avformat by avdevice_register_all. */
typedef struct AVInputFormat {
    const char *name;
    const char *long_name;
    size_t priv_data_size;
    /* Opens url into s (adds its stream), removing the options it takes from *options. */
    int (*read_header)(AVFormatContext *s, const char *url, AVDictionary **options);
    /* Blocks for the next packet; AVERROR_EXIT once s's interrupt callback answers 1. */
    int (*read_packet)(AVFormatContext *s, AVPacket *pkt);
    void (*read_close)(AVFormatContext *s);
    /* Fills list (may be NULL: no listing). */
    int (*get_device_list)(AVFormatContext *s, AVDeviceInfoList *list);
} AVInputFormat;

typedef struct AVIOInterruptCB { int (*callback)(void *); void *opaque; } AVIOInterruptCB;

struct AVFormatContext {
    const AVClass *av_class;
    const AVInputFormat *iformat;
    void *priv_data;
    uint8_t reserved0[20];
    unsigned int nb_streams;
    AVStream **streams;
    char *url;
    uint8_t reserved1[152];
    AVIOInterruptCB interrupt_callback;
};
FFSTUB_AT(AVFormatContext, nb_streams, 44);
FFSTUB_AT(AVFormatContext, streams, 48);
FFSTUB_AT(AVFormatContext, interrupt_callback, 216);
FFSTUB_AT(AVFormatContext, interrupt_callback.opaque, 224);

/* ---- libavutil ---- */
FFAPI void av_log(void *avcl, int level, const char *fmt, ...) __attribute__((format(printf, 3, 4)));
FFAPI void av_vlog(void *avcl, int level, const char *fmt, va_list vl);
FFAPI void av_log_set_level(int level);
FFAPI int av_log_get_level(void);
FFAPI void av_log_set_callback(void (*callback)(void *, int, const char *, va_list));
FFAPI void av_log_format_line(void *avcl, int level, const char *fmt, va_list vl, char *line, int line_size, int *print_prefix);
FFAPI int av_strerror(int errnum, char *errbuf, size_t errbuf_size);
FFAPI unsigned avutil_version(void);
FFAPI const char *av_version_info(void);

FFAPI int av_get_pix_fmt(const char *name);
FFAPI const char *av_get_pix_fmt_name(int pix_fmt);
/* Plane layout of a width x height picture of pix_fmt, each linesize rounded up to align:
 * fills linesize[4] and plane_height[4] (0 past the last plane); returns the plane count or a negative error. */
FFAPI int ffstub_pix_layout(int pix_fmt, int width, int height, int align, int linesize[4], int plane_height[4]);

FFAPI AVFrame *av_frame_alloc(void);
FFAPI void av_frame_free(AVFrame **frame);
FFAPI void av_frame_unref(AVFrame *frame);
FFAPI int av_frame_get_buffer(AVFrame *frame, int align);

FFAPI AVDictionaryEntry *av_dict_get(const AVDictionary *m, const char *key, const AVDictionaryEntry *prev, int flags);
FFAPI int av_dict_set(AVDictionary **pm, const char *key, const char *value, int flags);
FFAPI int av_dict_count(const AVDictionary *m);
FFAPI void av_dict_free(AVDictionary **m);

FFAPI int av_opt_set(void *obj, const char *name, const char *val, int search_flags);
/* A whole decimal integer: 0, or AVERROR(EINVAL). */
FFAPI int ffstub_parse_int64(const char *text, int64_t *value);
/* Takes key out of *options: its value into value (1), or 0 when absent. */
FFAPI int ffstub_take_option(AVDictionary **options, const char *key, char *value, size_t value_size);

FFAPI int64_t av_gettime_relative(void);   /* microseconds, monotonic */

/* ---- libavcodec ---- */
FFAPI AVPacket *av_packet_alloc(void);
FFAPI void av_packet_unref(AVPacket *pkt);
FFAPI void av_packet_free(AVPacket **pkt);

/* ---- libavformat ---- */
FFAPI void ffstub_register_input_format(const AVInputFormat *format);
FFAPI AVStream *avformat_new_stream(AVFormatContext *s, const void *codec);
/* Sleeps until deadline_us (av_gettime_relative) in short slices: 0, or AVERROR_EXIT once s's
 * interrupt callback answers 1. */
FFAPI int ffstub_wait_until(AVFormatContext *s, int64_t deadline_us);

#endif
