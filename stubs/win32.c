/*
 * Stand-in for the Windows DLLs the program imports, which these machines lack: one native
 * library that Mono loads for kernel32.dll, user32.dll and avicap32.dll.
 *  - kernel32: CreateFileW, CloseHandle, WriteFile, ReadFile and SetCommTimeouts over the POSIX
 *    file calls; a handle is a file descriptor, and 0, as NULL on Windows, is no handle.
 *  - avicap32/user32: capture windows with one capture driver, index 0, whose frames are a
 *    generated test picture that changes with each grab. Preview is accepted and nothing is drawn.
 */
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u
#define MAXDWORD 0xFFFFFFFFu

#define WM_CAP_DRIVER_CONNECT 0x40a
#define WM_CAP_SET_PREVIEW 0x432
#define WM_CAP_GRAB_FRAME_NOYIELD 0x43c
#define WM_CAP_FILE_SAVEDIBW 0x47d

/* UTF-16 to UTF-8, for the paths the program passes */
static char *utf8(const uint16_t *text)
{
    size_t length = 0;
    while (text[length])
        length++;
    char *out = malloc(length * 3 + 1), *p = out;
    for (size_t i = 0; i < length; i++) {
        unsigned c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < length)
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80) {
            *p++ = c;
        } else if (c < 0x800) {
            *p++ = 0xC0 | c >> 6;
            *p++ = 0x80 | (c & 0x3F);
        } else if (c < 0x10000) {
            *p++ = 0xE0 | c >> 12;
            *p++ = 0x80 | (c >> 6 & 0x3F);
            *p++ = 0x80 | (c & 0x3F);
        } else {
            *p++ = 0xF0 | c >> 18;
            *p++ = 0x80 | (c >> 12 & 0x3F);
            *p++ = 0x80 | (c >> 6 & 0x3F);
            *p++ = 0x80 | (c & 0x3F);
        }
    }
    *p = 0;
    return out;
}

/* ---- kernel32 ---- */

/* Handles are pointer-sized on Windows; the program keeps them as 32-bit ints. */
intptr_t CreateFileW(const uint16_t *name, uint32_t access, uint32_t share, void *security,
                     uint32_t disposition, uint32_t flags, void *template_file)
{
    static const int creation[] = {0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC};
    int mode = (access & GENERIC_READ) && (access & GENERIC_WRITE) ? O_RDWR
             : (access & GENERIC_WRITE) ? O_WRONLY : O_RDONLY;
    char *path = utf8(name);
    int fd = open(path, mode | O_NOCTTY | (disposition <= 5 ? creation[disposition] : 0), 0666);
    free(path);
    if (fd >= 0 && isatty(fd))
        tcflush(fd, TCIFLUSH); /* a serial port opens with its input buffer empty */
    if (fd >= 0 && fd < 3) {
        /* 0 means closed to the program: keep clear of the standard descriptors */
        int moved = fcntl(fd, F_DUPFD, 3);
        close(fd);
        fd = moved;
    }
    return fd < 0 ? -1 : fd;
}

/* The descriptor behind a handle; NULL (0) is never one, so calls on it fail as on Windows. */
static int fd_of(intptr_t handle)
{
    return handle == 0 ? -1 : (int)handle;
}

int CloseHandle(intptr_t handle)
{
    return close(fd_of(handle)) == 0;
}

int WriteFile(intptr_t handle, const void *buffer, uint32_t count, uint32_t *written, void *overlapped)
{
    uint32_t done = 0;
    while (done < count) {
        ssize_t n = write(fd_of(handle), (const char *)buffer + done, count - done);
        if (n < 0)
            break;
        done += n;
    }
    if (written)
        *written = done;
    return done == count;
}

/* With the read timeouts set to return at once, nothing having arrived is a read of 0 bytes. */
int ReadFile(intptr_t handle, void *buffer, uint32_t count, uint32_t *read_count, void *overlapped)
{
    ssize_t n = read(fd_of(handle), buffer, count);
    if (read_count)
        *read_count = n < 0 ? 0 : n;
    return n >= 0 || (fcntl(fd_of(handle), F_GETFL) & O_NONBLOCK);
}

typedef struct {
    uint32_t ReadIntervalTimeout, ReadTotalTimeoutMultiplier, ReadTotalTimeoutConstant;
    uint32_t WriteTotalTimeoutMultiplier, WriteTotalTimeoutConstant;
} COMMTIMEOUTS;

/* MAXDWORD with no read totals: a read returns at once with what has arrived. */
int SetCommTimeouts(intptr_t handle, const COMMTIMEOUTS *timeouts)
{
    int flags = fcntl(fd_of(handle), F_GETFL);
    if (flags < 0)
        return 0;
    if (timeouts->ReadIntervalTimeout == MAXDWORD && !timeouts->ReadTotalTimeoutMultiplier
        && !timeouts->ReadTotalTimeoutConstant)
        flags |= O_NONBLOCK;
    else
        flags &= ~O_NONBLOCK;
    return fcntl(fd_of(handle), F_SETFL, flags) == 0;
}

/* ---- avicap32 and user32 ---- */

typedef struct window {
    struct window *next;
    int width, height;
    int connected;
    int frame; /* the last grabbed frame, 0 for none */
    int grabs;
} window;

static window *windows;

void *capCreateCaptureWindowW(const uint16_t *name, uint32_t style, int x, int y, int width,
                              int height, void *parent, int id)
{
    window *w = calloc(1, sizeof(window));
    w->width = width > 0 ? width : 1;
    w->height = height > 0 ? height : 1;
    w->next = windows;
    windows = w;
    return w;
}

int IsWindow(void *handle)
{
    for (window *w = windows; w; w = w->next)
        if (w == handle)
            return 1;
    return 0;
}

static void put32(unsigned char *p, uint32_t v)
{
    p[0] = v;
    p[1] = v >> 8;
    p[2] = v >> 16;
    p[3] = v >> 24;
}

/* The test picture: colour bars that move along with each frame, over a vertical gradient. */
static int save_bitmap(window *w, const char *path)
{
    static const unsigned char bars[8][3] = {{255, 255, 255}, {0, 255, 255}, {255, 255, 0}, {0, 255, 0},
                                             {255, 0, 255}, {0, 0, 255}, {255, 0, 0}, {0, 0, 0}};
    uint32_t row = (w->width * 3 + 3) & ~3u, size = 54 + row * w->height;
    unsigned char *bmp = calloc(1, size);
    bmp[0] = 'B';
    bmp[1] = 'M';
    put32(bmp + 2, size);
    put32(bmp + 10, 54);
    put32(bmp + 14, 40);
    put32(bmp + 18, w->width);
    put32(bmp + 22, w->height);
    bmp[26] = 1;
    bmp[28] = 24;
    put32(bmp + 34, row * w->height);
    for (int y = 0; y < w->height; y++) {
        for (int x = 0; x < w->width; x++) {
            const unsigned char *bar = bars[((x + w->frame * 8) * 8 / w->width) % 8];
            unsigned char *pixel = bmp + 54 + y * row + x * 3;
            for (int c = 0; c < 3; c++) /* blue, green, red */
                pixel[c] = bar[2 - c] * (y + w->height) / (2 * w->height);
        }
    }
    FILE *file = fopen(path, "wb");
    int ok = file && fwrite(bmp, 1, size, file) == size;
    if (file)
        ok = (fclose(file) == 0) && ok;
    free(bmp);
    return ok;
}

intptr_t SendMessageW(void *handle, uint32_t message, uintptr_t wparam, intptr_t lparam)
{
    window *w = handle;
    if (!IsWindow(handle))
        return 0;
    switch (message) {
    case WM_CAP_DRIVER_CONNECT:
        /* the one driver is index 0 */
        w->connected = (uint32_t)wparam == 0;
        return w->connected;
    case WM_CAP_SET_PREVIEW:
        return w->connected;
    case WM_CAP_GRAB_FRAME_NOYIELD:
        if (!w->connected)
            return 0;
        w->frame = ++w->grabs;
        return 1;
    case WM_CAP_FILE_SAVEDIBW: {
        if (!w->connected || !w->frame || !lparam)
            return 0;
        char *path = utf8((const uint16_t *)lparam);
        int ok = save_bitmap(w, path);
        free(path);
        return ok;
    }
    }
    return 0;
}
