/*
 * libavutil of the FFmpeg stand-in (see ffstub.h): logging, errors, pixel formats, frames,
 * dictionaries and options, the state every other stand-in library shares.
 */
#include "ffstub.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

#define AV_NOPTS_VALUE INT64_MIN
#define STANDIN_VERSION ((0u << 16) | (1u << 8) | 0u)

/* ---- logging ---- */

static void default_callback(void *avcl, int level, const char *fmt, va_list vl);

static volatile int log_level = AV_LOG_INFO;
static void (*volatile log_callback)(void *, int, const char *, va_list) = default_callback;

FFAPI void av_log_set_level(int level) { log_level = level; }
FFAPI int av_log_get_level(void) { return log_level; }
FFAPI void av_log_set_callback(void (*callback)(void *, int, const char *, va_list)) { log_callback = callback; }

/* Lines above the level set are dropped here, whichever callback is installed. */
FFAPI void av_vlog(void *avcl, int level, const char *fmt, va_list vl)
{
    void (*callback)(void *, int, const char *, va_list) = log_callback;
    if (level > log_level || !callback)
        return;
    callback(avcl, level, fmt, vl);
}

FFAPI void av_log(void *avcl, int level, const char *fmt, ...)
{
    va_list vl;
    va_start(vl, fmt);
    av_vlog(avcl, level, fmt, vl);
    va_end(vl);
}

/* "[name @ 0x…] text": the prefix names the context's class, once per line. */
FFAPI void av_log_format_line(void *avcl, int level, const char *fmt, va_list vl, char *line, int line_size, int *print_prefix)
{
    (void)level;
    if (!line || line_size <= 0)
        return;
    int used = 0;
    const AVClass *cls = avcl ? *(const AVClass **)avcl : NULL;
    if (print_prefix && *print_prefix && cls && cls->class_name)
        used = snprintf(line, (size_t)line_size, "[%s @ %p] ", cls->class_name, avcl);
    if (used < 0 || used >= line_size)
        used = line_size - 1;
    va_list copy;
    va_copy(copy, vl);
    vsnprintf(line + used, (size_t)(line_size - used), fmt, copy);
    va_end(copy);
    line[line_size - 1] = 0;
    size_t length = strlen(line);
    if (print_prefix)
        *print_prefix = length > 0 && line[length - 1] == '\n';
}

static void default_callback(void *avcl, int level, const char *fmt, va_list vl)
{
    char line[1024];
    int print_prefix = 1;
    av_log_format_line(avcl, level, fmt, vl, line, sizeof line, &print_prefix);
    fputs(line, stderr);
}

/* ---- errors and versions ---- */

FFAPI int av_strerror(int errnum, char *errbuf, size_t errbuf_size)
{
    const char *text = NULL;
    if (errnum == AVERROR_EOF)
        text = "End of file";
    else if (errnum == AVERROR_EXIT)
        text = "Immediate exit requested";
    else if (errnum == AVERROR_OPTION_NOT_FOUND)
        text = "Option not found";
    else if (errnum == AVERROR_STREAM_NOT_FOUND)
        text = "Stream not found";
    else if (errnum == AVERROR_EXTERNAL)
        text = "Generic error in an external library";
    int known = text != NULL || (errnum < 0 && errnum > -4096);
    if (errbuf && errbuf_size > 0) {
        if (text)
            snprintf(errbuf, errbuf_size, "%s", text);
        else if (known)
            snprintf(errbuf, errbuf_size, "%s", strerror(-errnum));
        else
            snprintf(errbuf, errbuf_size, "Error number %d occurred", errnum);
    }
    return known ? 0 : AVERROR(EINVAL);
}

FFAPI unsigned avutil_version(void) { return STANDIN_VERSION; }
FFAPI const char *av_version_info(void) { return "stand-in 0.1.0 (stubs/FFmpeg)"; }

FFAPI int64_t av_gettime_relative(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (int64_t)now.tv_sec * 1000000 + now.tv_nsec / 1000;
}

/* ---- pixel formats ---- */

static const char *const pix_names[] = { "yuv420p", "nv12", "bgra", "bgr0" };
#define PIX_COUNT ((int)(sizeof pix_names / sizeof pix_names[0]))

FFAPI int av_get_pix_fmt(const char *name)
{
    for (int format = 0; name && format < PIX_COUNT; format++)
        if (strcmp(name, pix_names[format]) == 0)
            return format;
    return AV_PIX_FMT_NONE;
}

FFAPI const char *av_get_pix_fmt_name(int pix_fmt)
{
    return pix_fmt >= 0 && pix_fmt < PIX_COUNT ? pix_names[pix_fmt] : NULL;
}

FFAPI int ffstub_pix_layout(int pix_fmt, int width, int height, int align, int linesize[4], int plane_height[4])
{
    int bytes[4] = { 0 }, rows[4] = { 0 }, planes;
    if (width <= 0 || height <= 0)
        return AVERROR(EINVAL);
    switch (pix_fmt) {
    case AV_PIX_FMT_YUV420P:
        planes = 3;
        bytes[0] = width, rows[0] = height;
        bytes[1] = bytes[2] = (width + 1) / 2, rows[1] = rows[2] = (height + 1) / 2;
        break;
    case AV_PIX_FMT_NV12:
        planes = 2;
        bytes[0] = width, rows[0] = height;
        bytes[1] = (width + 1) / 2 * 2, rows[1] = (height + 1) / 2;
        break;
    case AV_PIX_FMT_BGRA:
    case AV_PIX_FMT_BGR0:
        planes = 1;
        bytes[0] = width * 4, rows[0] = height;
        break;
    default:
        return AVERROR(EINVAL);
    }
    if (align < 1)
        align = 1;
    for (int plane = 0; plane < 4; plane++) {
        linesize[plane] = (bytes[plane] + align - 1) / align * align;
        plane_height[plane] = rows[plane];
    }
    return planes;
}

/* ---- frames ---- */

static void frame_defaults(AVFrame *frame)
{
    memset(frame, 0, sizeof *frame);
    frame->format = AV_PIX_FMT_NONE;
    frame->pts = AV_NOPTS_VALUE;
}

FFAPI AVFrame *av_frame_alloc(void)
{
    AVFrame *frame = malloc(sizeof *frame);
    if (frame)
        frame_defaults(frame);
    return frame;
}

FFAPI void av_frame_unref(AVFrame *frame)
{
    if (!frame)
        return;
    free(frame->owned);
    frame_defaults(frame);
}

FFAPI void av_frame_free(AVFrame **frame)
{
    if (!frame || !*frame)
        return;
    av_frame_unref(*frame);
    free(*frame);
    *frame = NULL;
}

/* One allocation for all planes, from the width, height and format already set on the frame. */
FFAPI int av_frame_get_buffer(AVFrame *frame, int align)
{
    int linesize[4], rows[4];
    if (!frame || frame->owned)
        return AVERROR(EINVAL);
    if (align <= 0)
        align = 32;
    int planes = ffstub_pix_layout(frame->format, frame->width, frame->height, align, linesize, rows);
    if (planes < 0)
        return planes;
    size_t total = 0;
    for (int plane = 0; plane < planes; plane++)
        total += (size_t)linesize[plane] * rows[plane];
    void *memory = NULL;
    if (posix_memalign(&memory, 64, total + 64) != 0)
        return AVERROR(ENOMEM);
    memset(memory, 0, total + 64);
    uint8_t *next = memory;
    for (int plane = 0; plane < planes; plane++) {
        frame->data[plane] = next;
        frame->linesize[plane] = linesize[plane];
        next += (size_t)linesize[plane] * rows[plane];
    }
    frame->owned = memory;
    return 0;
}

/* ---- dictionaries ---- */

struct AVDictionary {
    int count;
    AVDictionaryEntry *entries;
};

FFAPI AVDictionaryEntry *av_dict_get(const AVDictionary *m, const char *key, const AVDictionaryEntry *prev, int flags)
{
    if (!m || !key)
        return NULL;
    int start = prev ? (int)(prev - m->entries) + 1 : 0;
    size_t key_length = strlen(key);
    for (int index = start; index < m->count; index++) {
        const char *name = m->entries[index].key;
        if ((flags & AV_DICT_IGNORE_SUFFIX) ? strncasecmp(name, key, key_length) == 0 : strcasecmp(name, key) == 0)
            return &m->entries[index];
    }
    return NULL;
}

/* Sets, replaces or (value NULL) removes key. */
FFAPI int av_dict_set(AVDictionary **pm, const char *key, const char *value, int flags)
{
    (void)flags;
    if (!pm || !key)
        return AVERROR(EINVAL);
    AVDictionary *m = *pm;
    AVDictionaryEntry *found = av_dict_get(m, key, NULL, 0);
    if (!value) {
        if (found) {
            free(found->key);
            free(found->value);
            *found = m->entries[--m->count];
        }
        return 0;
    }
    char *copy = strdup(value);
    if (!copy)
        return AVERROR(ENOMEM);
    if (found) {
        free(found->value);
        found->value = copy;
        return 0;
    }
    if (!m && !(m = *pm = calloc(1, sizeof *m))) {
        free(copy);
        return AVERROR(ENOMEM);
    }
    AVDictionaryEntry *entries = realloc(m->entries, sizeof *entries * (size_t)(m->count + 1));
    char *name = strdup(key);
    if (entries)
        m->entries = entries;
    if (!entries || !name) {
        free(copy);
        free(name);
        return AVERROR(ENOMEM);
    }
    m->entries[m->count++] = (AVDictionaryEntry){ name, copy };
    return 0;
}

FFAPI int av_dict_count(const AVDictionary *m) { return m ? m->count : 0; }

FFAPI void av_dict_free(AVDictionary **pm)
{
    if (!pm || !*pm)
        return;
    for (int index = 0; index < (*pm)->count; index++) {
        free((*pm)->entries[index].key);
        free((*pm)->entries[index].value);
    }
    free((*pm)->entries);
    free(*pm);
    *pm = NULL;
}

FFAPI int ffstub_take_option(AVDictionary **options, const char *key, char *value, size_t value_size)
{
    AVDictionaryEntry *entry = options ? av_dict_get(*options, key, NULL, 0) : NULL;
    if (!entry)
        return 0;
    snprintf(value, value_size, "%s", entry->value);
    av_dict_set(options, key, NULL, 0);
    return 1;
}

/* ---- options, found through the object's class ---- */

FFAPI int ffstub_parse_int64(const char *text, int64_t *value)
{
    char *end;
    errno = 0;
    long long parsed = strtoll(text, &end, 10);
    if (errno || end == text || *end)
        return AVERROR(EINVAL);
    *value = parsed;
    return 0;
}

FFAPI int av_opt_set(void *obj, const char *name, const char *val, int search_flags)
{
    (void)search_flags;
    const AVClass *cls = obj ? *(const AVClass **)obj : NULL;
    if (!cls || !cls->option || !name || !val)
        return AVERROR_OPTION_NOT_FOUND;
    const AVOption *option = cls->option;
    while (option->name && strcmp(option->name, name) != 0)
        option++;
    if (!option->name)
        return AVERROR_OPTION_NOT_FOUND;
    uint8_t *field = (uint8_t *)obj + option->offset;
    int64_t first, second;
    char *end;
    switch (option->type) {
    case FFSTUB_OPT_INT:
    case FFSTUB_OPT_INT64:
        if (ffstub_parse_int64(val, &first) < 0)
            return AVERROR(EINVAL);
        if (option->type == FFSTUB_OPT_INT)
            *(int *)field = (int)first;
        else
            *(int64_t *)field = first;
        return 0;
    case FFSTUB_OPT_IMAGE_SIZE:
        first = strtol(val, &end, 10);
        if (end == val || *end != 'x' || (second = strtol(end + 1, &end, 10)) <= 0 || *end || first <= 0)
            return AVERROR(EINVAL);
        ((int *)field)[0] = (int)first;
        ((int *)field)[1] = (int)second;
        return 0;
    case FFSTUB_OPT_PIXEL_FMT:
        if ((first = av_get_pix_fmt(val)) < 0)
            return AVERROR(EINVAL);
        *(int *)field = (int)first;
        return 0;
    case FFSTUB_OPT_RATIONAL:
        first = strtol(val, &end, 10);
        second = 1;
        if (end != val && (*end == '/' || *end == ':'))
            second = strtol(end + 1, &end, 10);
        if (end == val || *end || second == 0)
            return AVERROR(EINVAL);
        ((AVRational *)field)->num = (int)first;
        ((AVRational *)field)->den = (int)second;
        return 0;
    }
    return AVERROR(EINVAL);
}

/* ---- hardware: no device here ---- */

FFAPI int av_hwdevice_find_type_by_name(const char *name) { (void)name; return AVERROR(ENOSYS); }
FFAPI int av_hwdevice_ctx_create(AVBufferRef **device, int type, const char *name, AVDictionary *opts, int flags)
{
    (void)type, (void)name, (void)opts, (void)flags;
    if (device)
        *device = NULL;
    return AVERROR(ENOSYS);
}
FFAPI AVBufferRef *av_hwframe_ctx_alloc(AVBufferRef *device) { (void)device; return NULL; }
FFAPI int av_hwframe_ctx_init(AVBufferRef *ref) { (void)ref; return AVERROR(ENOSYS); }
FFAPI int av_hwframe_get_buffer(AVBufferRef *frames, AVFrame *frame, int flags) { (void)frames, (void)frame, (void)flags; return AVERROR(ENOSYS); }
FFAPI int av_hwframe_transfer_data(AVFrame *dst, const AVFrame *src, int flags) { (void)dst, (void)src, (void)flags; return AVERROR(ENOSYS); }
