/* Stand-in for the handheld's system library coredll.dll: a waveOut device that takes every
   buffer and plays nothing (no callbacks), PlaySound likewise, one capture window, and
   GetAsyncKeyState answered from the X keyboard. As nothing plays, a written buffer stays queued
   until waveOutReset returns it; as on the handheld, a handle with a queued buffer can't be
   unprepared or closed, and a closed handle is invalid. */
#include <stdint.h>
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>

enum { NOERROR = 0, INVALHANDLE = 5, STILLPLAYING = 33 };

static intptr_t next_hwo = 1;
static int *queued; /* by handle: -1 closed, else the buffers queued */
static void *capture = 0;
static Display *display = 0;

static int *device(void *hwo)
{
	intptr_t h = (intptr_t)hwo;
	return h > 0 && h < next_hwo && queued[h] >= 0 ? &queued[h] : NULL;
}

int waveOutGetNumDevs(void) { return 1; }

int waveOutOpen(void **phwo, unsigned dev, void *wfx, void *callback, unsigned instance, unsigned flags)
{
	int *grown = realloc(queued, (next_hwo + 1) * sizeof(int));
	if (!grown)
		return 7; /* no memory */
	queued = grown;
	queued[next_hwo] = 0;
	*phwo = (void *)next_hwo++;
	return NOERROR;
}

int waveOutPrepareHeader(void *hwo, void *hdr, unsigned size) { return device(hwo) ? NOERROR : INVALHANDLE; }

int waveOutWrite(void *hwo, void *hdr, unsigned size)
{
	int *d = device(hwo);
	if (!d)
		return INVALHANDLE;
	++*d;
	return NOERROR;
}

int waveOutUnprepareHeader(void *hwo, void *hdr, unsigned size)
{
	int *d = device(hwo);
	return !d ? INVALHANDLE : *d ? STILLPLAYING : NOERROR;
}

int waveOutClose(void *hwo)
{
	int *d = device(hwo);
	if (!d)
		return INVALHANDLE;
	if (*d)
		return STILLPLAYING;
	*d = -1;
	return NOERROR;
}

int waveOutReset(void *hwo)
{
	int *d = device(hwo);
	if (!d)
		return INVALHANDLE;
	*d = 0;
	return NOERROR;
}

int waveOutPause(void *hwo) { return device(hwo) ? NOERROR : INVALHANDLE; }
int waveOutRestart(void *hwo) { return device(hwo) ? NOERROR : INVALHANDLE; }

int PlaySound(void *sound, void *module, int flags) { return 1; }

void *GetCapture(void) { return capture; }

void *SetCapture(void *hwnd)
{
	void *previous = capture;
	capture = hwnd;
	return previous;
}

short GetAsyncKeyState(int vkey)
{
	KeySym sym;
	switch (vkey) {
	case 37: sym = XK_Left; break;
	case 38: sym = XK_Up; break;
	case 39: sym = XK_Right; break;
	case 40: sym = XK_Down; break;
	case 134: sym = XK_Return; break;
	case 193: sym = XK_z; break;
	case 194: sym = XK_x; break;
	default: return 0;
	}
	if (!display)
		display = XOpenDisplay(NULL);
	if (!display)
		return 0;
	char keys[32];
	XQueryKeymap(display, keys);
	KeyCode code = XKeysymToKeycode(display, sym);
	if (code && (keys[code / 8] & (1 << (code % 8))))
		return (short)0x8000;
	return 0;
}
