/* Stand-in for Windows' User32.dll on Linux, not the real library: a desktop on which
   the IXVEVO External Control main application runs with its hidden window
   "HiddenEventWindow". Only FindWindow and SendMessage, as the Scheduler calls them.
   Build: gcc -shared -fPIC -o stubs/libUser32.dll.so stubs/user32.c */
#include <stdio.h>
#include <stdint.h>
#include <string.h>

#define WM_COPYDATA 0x004A
#define HIDDEN_EVENT_WINDOW 1

typedef struct {
    intptr_t dwData;
    int cbData;
    const char *lpData;
} COPYDATASTRUCT;

int FindWindow(const char *className, const char *windowName)
{
    (void)className;
    return windowName && strcmp(windowName, "HiddenEventWindow") == 0 ? HIDDEN_EVENT_WINDOW : 0;
}

/* the hidden window takes WM_COPYDATA: it prints what it received and returns TRUE */
int SendMessage(int hWnd, int msg, int wParam, COPYDATASTRUCT *cds)
{
    (void)wParam;
    if (hWnd != HIDDEN_EVENT_WINDOW || msg != WM_COPYDATA)
        return 0;
    printf("HiddenEventWindow: WM_COPYDATA dwData=%ld cbData=%d lpData=%s\n", (long)cds->dwData, cds->cbData, cds->lpData);
    fflush(stdout);
    return 1;
}
