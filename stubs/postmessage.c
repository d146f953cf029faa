/*
 * Stands in for Windows' PostMessage: how the other stand-ins (user32.c for another
 * process's window, speech.c and mci.c for their completion messages) put a message in
 * a Mono Windows Forms window's queue, so that the form's WndProc later sees it with
 * m.Msg, m.WParam and m.LParam.
 *
 * Mono's X11 driver takes an X ClientMessage of type _SWF_PostMessageAtom, format 32,
 * data.l[0..3] = handle, message, wparam, lparam, sent to the window that Control.Handle
 * names. Any process on the same display can send it.
 */
#include <pthread.h>
#include <string.h>
#include "postmessage.h"

/* Each thread opens its own connection, so the stand-ins never share one with Mono's
   Windows Forms or with each other. Xlib's error handler is one for the whole process:
   ours keeps errors on our connections quiet and hands the others on. */
static __thread Display *own_display;
static __thread int own_errors;
static XErrorHandler previous_handler;
static pthread_mutex_t handler_lock = PTHREAD_MUTEX_INITIALIZER;

static int error_handler(Display *display, XErrorEvent *error)
{
	if (display == own_display) {
		own_errors++;
		return 0;
	}
	return previous_handler ? previous_handler(display, error) : 0;
}

/* Mono's Windows Forms sets its own handler when it starts, maybe after us: ours goes
   back in front of it each time. */
static void install_handler(void)
{
	XErrorHandler current;

	pthread_mutex_lock(&handler_lock);
	current = XSetErrorHandler(error_handler);
	if (current != error_handler)
		previous_handler = current;
	pthread_mutex_unlock(&handler_lock);
}

Display *stub_x_open(void)
{
	install_handler();
	own_errors = 0;
	own_display = XOpenDisplay(NULL);
	return own_display;
}

int stub_x_close(Display *display)
{
	int ok;

	XSync(display, False);
	ok = own_errors == 0;
	XCloseDisplay(display);
	own_display = NULL;
	return ok;
}

int stub_post_message(Window hwnd, long msg, long wparam, long lparam)
{
	Display *display = stub_x_open();
	XEvent event;
	Status sent;

	if (display == NULL)
		return 0;
	memset(&event, 0, sizeof event);
	event.xclient.type = ClientMessage;
	event.xclient.window = hwnd;
	event.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", False);
	event.xclient.format = 32;
	event.xclient.data.l[0] = (long)hwnd;
	event.xclient.data.l[1] = msg;
	event.xclient.data.l[2] = wparam;
	event.xclient.data.l[3] = lparam;
	sent = XSendEvent(display, hwnd, False, NoEventMask, &event);
	return stub_x_close(display) && sent != 0;
}
