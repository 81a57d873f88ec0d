/*
 * Stand-in for Windows' user32.dll under Mono on X11: only BringWindowToTop, the one function
 * that ReplAceUtility.CloseChildWindow imports. Mono looks for it as libuser32.so beside the
 * assembly; the build compiles this file there.
 *
 * It raises the X window behind the handle (under Mono a form's Handle is its X window) through
 * libX11.so.6, which comes with Mono, and returns nonzero when X accepted it. A handle that X
 * refuses gives zero instead of Xlib's default error handler, which would end the process.
 */
#include <dlfcn.h>
#include <stddef.h>

typedef int (*XErrorHandlerFunc)(void *pDisplay, void *pEvent);

static int sFailed;

static int OnXError(void *pDisplay, void *pEvent)
{
    sFailed = 1;
    return 0;
}

int BringWindowToTop(void *hWnd)
{
    void *(*pXOpenDisplay)(const char *);
    int (*pXRaiseWindow)(void *, unsigned long);
    int (*pXSync)(void *, int);
    int (*pXCloseDisplay)(void *);
    XErrorHandlerFunc (*pXSetErrorHandler)(XErrorHandlerFunc);
    XErrorHandlerFunc oldHandler;
    void *lib;
    void *display;

    lib = dlopen("libX11.so.6", RTLD_LAZY);
    if (lib == NULL)
    {
        return 0;
    }
    pXOpenDisplay = (void *(*)(const char *))dlsym(lib, "XOpenDisplay");
    pXRaiseWindow = (int (*)(void *, unsigned long))dlsym(lib, "XRaiseWindow");
    pXSync = (int (*)(void *, int))dlsym(lib, "XSync");
    pXCloseDisplay = (int (*)(void *))dlsym(lib, "XCloseDisplay");
    pXSetErrorHandler = (XErrorHandlerFunc (*)(XErrorHandlerFunc))dlsym(lib, "XSetErrorHandler");

    display = pXOpenDisplay(NULL);
    if (display == NULL)
    {
        return 0;
    }
    sFailed = 0;
    oldHandler = pXSetErrorHandler(OnXError);
    pXRaiseWindow(display, (unsigned long)hWnd);
    pXSync(display, 0);
    pXSetErrorHandler(oldHandler);
    pXCloseDisplay(display);
    return !sFailed;
}
