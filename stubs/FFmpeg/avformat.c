/*
 * libavformat part of the FFmpeg stand-in (see ffstub.h): the registry of input formats (filled by
 * avdevice_register_all), and opening, reading and closing an input through its format's callbacks.
 */
#include "ffstub.h"
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

static const AVClass format_context_class = { "AVFormatContext", NULL };

/* ---- registry ---- */

#define MAX_INPUT_FORMATS 8
static const AVInputFormat *input_formats[MAX_INPUT_FORMATS];
static int nb_input_formats;
static pthread_mutex_t registry_lock = PTHREAD_MUTEX_INITIALIZER;

FFAPI void ffstub_register_input_format(const AVInputFormat *format)
{
    pthread_mutex_lock(&registry_lock);
    int known = 0;
    for (int i = 0; i < nb_input_formats; i++)
        if (input_formats[i] == format) known = 1;
    if (!known && nb_input_formats < MAX_INPUT_FORMATS)
        input_formats[nb_input_formats++] = format;
    pthread_mutex_unlock(&registry_lock);
}

FFAPI const AVInputFormat *av_find_input_format(const char *short_name)
{
    const AVInputFormat *found = NULL;
    if (!short_name) return NULL;
    pthread_mutex_lock(&registry_lock);
    for (int i = 0; i < nb_input_formats && !found; i++)
        if (strcmp(input_formats[i]->name, short_name) == 0) found = input_formats[i];
    pthread_mutex_unlock(&registry_lock);
    return found;
}

/* ---- contexts and streams ---- */

FFAPI AVStream *avformat_new_stream(AVFormatContext *s, const void *codec)
{
    (void)codec;
    AVStream **streams = realloc(s->streams, (s->nb_streams + 1) * sizeof(*streams));
    if (!streams) return NULL;
    s->streams = streams;
    AVStream *st = calloc(1, sizeof(*st));
    if (!st) return NULL;
    st->codecpar = calloc(1, sizeof(*st->codecpar));
    if (!st->codecpar) { free(st); return NULL; }
    st->index = (int)s->nb_streams;
    st->id = st->index;
    s->streams[s->nb_streams++] = st;
    return st;
}

static void free_context(AVFormatContext *s)
{
    for (unsigned i = 0; i < s->nb_streams; i++) {
        free(s->streams[i]->codecpar);
        free(s->streams[i]);
    }
    free(s->streams);
    free(s->priv_data);
    free(s->url);
    free(s);
}

FFAPI int avformat_open_input(AVFormatContext **ps, const char *url, const AVInputFormat *fmt, AVDictionary **options)
{
    *ps = NULL;
    if (!fmt || !fmt->read_header) return AVERROR(EINVAL);
    AVFormatContext *s = calloc(1, sizeof(*s));
    if (!s) return AVERROR(ENOMEM);
    s->av_class = &format_context_class;
    s->iformat = fmt;
    s->url = strdup(url ? url : "");
    if (fmt->priv_data_size) s->priv_data = calloc(1, fmt->priv_data_size);
    if (!s->url || (fmt->priv_data_size && !s->priv_data)) { free_context(s); return AVERROR(ENOMEM); }

    /* read_header cleans up what it made itself when it fails; streams and priv_data go here. */
    int ret = fmt->read_header(s, s->url, options);
    if (ret < 0) { free_context(s); return ret; }
    *ps = s;
    return 0;
}

FFAPI int avformat_find_stream_info(AVFormatContext *ic, AVDictionary **options)
{
    (void)options;
    /* The device formats describe their streams completely in read_header. */
    return ic && ic->nb_streams > 0 ? 0 : AVERROR_STREAM_NOT_FOUND;
}

FFAPI int av_find_best_stream(AVFormatContext *ic, int type, int wanted_stream_nb, int related_stream, const AVCodec **decoder_ret, int flags)
{
    (void)wanted_stream_nb; (void)related_stream; (void)decoder_ret; (void)flags;
    for (unsigned i = 0; i < ic->nb_streams; i++)
        if (ic->streams[i]->codecpar->codec_type == type) return (int)i;
    return AVERROR_STREAM_NOT_FOUND;
}

FFAPI int av_read_frame(AVFormatContext *s, AVPacket *pkt)
{
    av_packet_unref(pkt);
    return s->iformat->read_packet(s, pkt);
}

FFAPI void avformat_close_input(AVFormatContext **ps)
{
    if (!ps || !*ps) return;
    AVFormatContext *s = *ps;
    if (s->iformat->read_close) s->iformat->read_close(s);
    free_context(s);
    *ps = NULL;
}

/* ---- pacing for the device formats ---- */

FFAPI int ffstub_wait_until(AVFormatContext *s, int64_t deadline_us)
{
    for (;;) {
        /* Asked before the clock, so a stop is seen even when the deadline has already passed. */
        if (s->interrupt_callback.callback && s->interrupt_callback.callback(s->interrupt_callback.opaque))
            return AVERROR_EXIT;
        int64_t left = deadline_us - av_gettime_relative();
        if (left <= 0) return 0;
        if (left > 10000) left = 10000;
        struct timespec ts = { 0, (long)left * 1000 };
        nanosleep(&ts, NULL);
    }
}
