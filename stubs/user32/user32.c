/* Stand-in for user32.dll, which Mono on Linux does not have: Game_Screen's window calls.
   No foreground window is found, so the window is neither looked up nor moved; the cursor clip
   is accepted and does nothing. Built with gcc into libuser32.so, mapped by BDF2007.exe.config. */
#include <string.h>

typedef struct { int left, top, right, bottom; } RECT;

void *GetForegroundWindow(void) { return 0; }
void *GetDesktopWindow(void) { return 0; }
int GetWindowText(void *hwnd, void *text, int len) { return 0; }
int GetWindowTextLength(void *hwnd) { return 0; }
int GetWindowRect(void *hwnd, RECT *r) { memset(r, 0, sizeof *r); return 0; }
int GetClientRect(void *hwnd, RECT *r) { memset(r, 0, sizeof *r); return 0; }
int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, unsigned flags) { return 1; }
int ClipCursor(RECT *r) { return 1; }
