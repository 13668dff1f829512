/*
 * Stand-in for the native HvDeviceVideo library (an RTSP H.264 player drawing into a window),
 * called by HvDeviceDemo.HvPlayer. Built by src/TestWinform/TestWinform.csproj with gcc into
 * libHvDeviceVideo.so beside TestWinform.exe. It keeps one player per opened url and remembers the
 * window it is asked to play into; it fetches no stream and renders nothing.
 */
#include <stdlib.h>
#include <string.h>

typedef struct
{
    char *url;
    void *hwnd;
} player;

/* A player for an rtsp:// url, or NULL (the caller's "creation failed"). */
void *open_player(const char *url)
{
    player *p;
    if (url == NULL || strncmp(url, "rtsp://", 7) != 0)
        return NULL;
    p = calloc(1, sizeof(player));
    if (p != NULL && (p->url = strdup(url)) == NULL)
    {
        free(p);
        p = NULL;
    }
    return p;
}

/* 1 when the player takes the window, 0 otherwise. */
int play_player(void *handle, void *hwnd)
{
    player *p = handle;
    if (p == NULL || hwnd == NULL)
        return 0;
    p->hwnd = hwnd;
    return 1;
}

int close_player(void *handle)
{
    player *p = handle;
    if (p == NULL)
        return 0;
    free(p->url);
    free(p);
    return 1;
}
