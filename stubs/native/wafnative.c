/* Stand-in for the user32/kernel32 functions that the product code P/Invokes (Windows only):
   mapped in for Mono by <dllmap> in MinoVo.dll.config. There are no native windows under
   Mono's WinForms, so no window is enumerated and none is disabled or enabled. */
#define _GNU_SOURCE
#include <unistd.h>
#include <sys/syscall.h>

typedef int (*EnumThreadWindowsCallback)(void *hwnd, void *lParam);

int GetCurrentThreadId(void) { return (int)syscall(SYS_gettid); }
int IsWindow(void *hWnd) { return hWnd != 0; }
int IsWindowVisible(void *hWnd) { return 0; }
int IsWindowEnabled(void *hWnd) { return 0; }
int EnableWindow(void *hWnd, int bEnable) { return 0; }
int AllowSetForegroundWindow(int dwProcessId) { return 1; }
int EnumThreadWindows(int dwThreadId, EnumThreadWindowsCallback lpfn, void *lParam) { return 1; }
