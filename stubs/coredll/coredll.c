/* Stand-in for the handheld's system library coredll.dll: a waveOut device that takes every
   buffer and plays nothing (no callbacks), PlaySound likewise, one capture window, and
   GetAsyncKeyState answered from the X keyboard. */
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>

static intptr_t next_hwo = 1;
static void *capture = 0;
static Display *display = 0;

int waveOutGetNumDevs(void) { return 1; }

int waveOutOpen(void **phwo, unsigned dev, void *wfx, void *callback, unsigned instance, unsigned flags)
{
	*phwo = (void *)next_hwo++;
	return 0;
}

int waveOutPrepareHeader(void *hwo, void *hdr, unsigned size) { return 0; }
int waveOutWrite(void *hwo, void *hdr, unsigned size) { return 0; }
int waveOutUnprepareHeader(void *hwo, void *hdr, unsigned size) { return 0; }
int waveOutClose(void *hwo) { return 0; }
int waveOutReset(void *hwo) { return 0; }
int waveOutPause(void *hwo) { return 0; }
int waveOutRestart(void *hwo) { return 0; }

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
