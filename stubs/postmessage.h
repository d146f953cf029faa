/*
 * Stands in for Windows' PostMessage (posting a message to a window's queue) for the
 * other stand-ins: see postmessage.c.
 */
#ifndef STUBS_POSTMESSAGE_H
#define STUBS_POSTMESSAGE_H

#include <X11/Xlib.h>

/* Queues msg/wparam/lparam for the window so that its WndProc sees them; 0 on failure. */
int stub_post_message(Window hwnd, long msg, long wparam, long lparam);

/* A connection of the calling thread's own to the display ($DISPLAY), or NULL. Xlib errors
   on it (a window that has gone away) pass quietly and are counted. */
Display *stub_x_open(void);

/* Closes what stub_x_open gave; 1 when no Xlib error came on it. */
int stub_x_close(Display *display);

#endif
