/*
 * Stand-in for the Windows USER32.DLL functions PelleNia calls (MainForm, ChatForm,
 * IdleTracker). Built as libuser32.so and mapped to "USER32.DLL" by the dllmap in
 * PelleNia.exe.config. FindWindow finds no other window, the window calls succeed, and
 * GetLastInputInfo reports the X server's idle time (screen-saver extension) against
 * the clock of Mono's Environment.TickCount (CLOCK_MONOTONIC_COARSE, in milliseconds).
 */
#include <time.h>
#include <X11/Xlib.h>
#include <X11/extensions/scrnsaver.h>

typedef struct {
	unsigned int cbSize;
	unsigned int dwTime;
} LASTINPUTINFO;

unsigned int FindWindow(const char *lpClassName, const char *lpWindowName)
{
	return 0;
}

unsigned int ShowWindow(unsigned int hwnd, int showCommand)
{
	return 1;
}

unsigned int SetForegroundWindow(unsigned int hwnd)
{
	return 1;
}

unsigned int FlashWindow(unsigned int hwnd, int bInvert)
{
	return 1;
}

int GetLastInputInfo(LASTINPUTINFO *plii)
{
	struct timespec ts;
	unsigned long idle = 0;
	int event_base, error_base;
	Display *display = XOpenDisplay(NULL);

	if (display != NULL) {
		if (XScreenSaverQueryExtension(display, &event_base, &error_base)) {
			XScreenSaverInfo *info = XScreenSaverAllocInfo();
			if (XScreenSaverQueryInfo(display, DefaultRootWindow(display), info))
				idle = info->idle;
			XFree(info);
		}
		XCloseDisplay(display);
	}
	clock_gettime(CLOCK_MONOTONIC_COARSE, &ts);
	plii->dwTime = (unsigned int)((unsigned long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000 - idle);
	return 1;
}
