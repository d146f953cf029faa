/*
 * Stands in for Windows' user32.dll (built as libuser32.so, which Mono loads for
 * DllImport("user32.dll") from the program's folder). Only the functions the program calls:
 *
 *   GetDesktopWindow, GetWindow (GW_CHILD, GW_HWNDNEXT), GetWindowText
 *       MainCls walks the display's top-level windows to find a running copy by title.
 *   SendMessage
 *       MainCls sends WM_USER+1 to the running copy (another process);
 *       WorldClockFormBase, ListClockCtrl and LocationSelector send mouse messages
 *       to their own controls; SingleClock and CombinedClock pass theirs on to
 *       their parent.
 *   ShowWindow (SW_RESTORE)
 *       MultiClockManager and ListClockForm restore a minimised window.
 *
 * A window handle here is an X window id, as Mono's Windows Forms uses for Control.Handle.
 * The desktop window is the X root window; the top-level windows are its children, and a
 * Form's Handle is the first child of its top-level window, whose name is the Form's Text.
 */
#include <X11/Xlib.h>
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>
#include "postmessage.h"

/* Built with -fvisibility=hidden: only what Windows exports is seen. */
#define EXPORT __attribute__((visibility("default")))

#define GW_HWNDNEXT 2
#define GW_CHILD    5
#define SW_RESTORE  9

EXPORT void *GetDesktopWindow(void)
{
	Display *display = stub_x_open();
	Window root;

	if (display == NULL)
		return NULL;
	root = DefaultRootWindow(display);
	stub_x_close(display);
	return (void *)root;
}

/* Windows lists child windows from the top of the stacking order down; XQueryTree lists
   them from the bottom up. */
EXPORT void *GetWindow(void *hWnd, uint32_t uCmd)
{
	Display *display = stub_x_open();
	Window root, parent, *children = NULL, *siblings = NULL, found = 0;
	unsigned int count = 0, sibling_count = 0, i;

	if (display == NULL)
		return NULL;
	if (uCmd == GW_CHILD) {
		if (XQueryTree(display, (Window)hWnd, &root, &parent, &children, &count) && count > 0)
			found = children[count - 1];
	} else if (uCmd == GW_HWNDNEXT) {
		if (XQueryTree(display, (Window)hWnd, &root, &parent, &children, &count)
		    && XQueryTree(display, parent, &root, &parent, &siblings, &sibling_count)) {
			for (i = 1; i < sibling_count; i++)
				if (siblings[i] == (Window)hWnd)
					found = siblings[i - 1];
		}
	}
	if (children != NULL)
		XFree(children);
	if (siblings != NULL)
		XFree(siblings);
	if (!stub_x_close(display))
		found = 0;
	return (void *)found;
}

/* ANSI: Mono hands a StringBuilder over as a byte buffer of nMaxCount bytes. */
EXPORT int GetWindowText(void *hWnd, char *lpString, int nMaxCount)
{
	Display *display = stub_x_open();
	char *name = NULL;
	int length = 0;

	if (nMaxCount > 0)
		lpString[0] = '\0';
	if (display == NULL)
		return 0;
	if (XFetchName(display, (Window)hWnd, &name) && name != NULL && nMaxCount > 0) {
		length = (int)strlen(name);
		if (length > nMaxCount - 1)
			length = nMaxCount - 1;
		memcpy(lpString, name, length);
		lpString[length] = '\0';
	}
	if (name != NULL)
		XFree(name);
	if (!stub_x_close(display)) {
		length = 0;
		if (nMaxCount > 0)
			lpString[0] = '\0';
	}
	return length;
}

/* ---- SendMessage ------------------------------------------------------------------- */

/* A window of this process gets the message at once, through Mono's own Windows Forms
   (XplatUI.SendMessage runs the control's WndProc and gives back its result), as Windows
   does. Whether the window is ours is asked of Mono's Hwnd.ObjectFromHandle. Both are
   internal to Mono's System.Windows.Forms; the Mono runtime's embedding functions that
   call them are found in the running process. */
typedef void *(*image_loaded_fn)(const char *name);
typedef void *(*class_from_name_fn)(void *image, const char *name_space, const char *name);
typedef void *(*method_from_name_fn)(void *klass, const char *name, int param_count);
typedef void *(*runtime_invoke_fn)(void *method, void *obj, void **params, void **exc);
typedef void *(*object_unbox_fn)(void *obj);

static void *forms_method(const char *class_name, const char *method_name, int param_count)
{
	image_loaded_fn image_loaded = (image_loaded_fn)dlsym(RTLD_DEFAULT, "mono_image_loaded");
	class_from_name_fn class_from_name = (class_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_from_name");
	method_from_name_fn method_from_name = (method_from_name_fn)dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
	void *image, *klass;

	if (image_loaded == NULL || class_from_name == NULL || method_from_name == NULL)
		return NULL;
	image = image_loaded("System.Windows.Forms");
	if (image == NULL)
		return NULL;
	klass = class_from_name(image, "System.Windows.Forms", class_name);
	if (klass == NULL)
		return NULL;
	return method_from_name(klass, method_name, param_count);
}

static int send_in_process(Window hwnd, uint32_t msg, uint32_t wparam, uint32_t lparam, uint32_t *result)
{
	runtime_invoke_fn runtime_invoke = (runtime_invoke_fn)dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
	object_unbox_fn object_unbox = (object_unbox_fn)dlsym(RTLD_DEFAULT, "mono_object_unbox");
	void *object_from_handle = forms_method("Hwnd", "ObjectFromHandle", 1);
	void *send_message = forms_method("XplatUI", "SendMessage", 4);
	intptr_t handle = (intptr_t)hwnd, w = wparam, l = lparam;
	int32_t message = (int32_t)msg;
	void *args[4], *exc = NULL, *answer;

	if (runtime_invoke == NULL || object_unbox == NULL || object_from_handle == NULL || send_message == NULL)
		return 0;
	args[0] = &handle;
	if (runtime_invoke(object_from_handle, NULL, args, &exc) == NULL || exc != NULL)
		return 0;
	args[1] = &message;
	args[2] = &w;
	args[3] = &l;
	answer = runtime_invoke(send_message, NULL, args, &exc);
	*result = (answer != NULL && exc == NULL) ? (uint32_t)*(intptr_t *)object_unbox(answer) : 0;
	return 1;
}

/* Another process's window: the message is posted (Windows would wait for it to be
   handled; nothing here uses the answer). A top-level window stands for the Form it holds,
   whose Handle is its first child. */
static void post_to_other_process(Window hwnd, uint32_t msg, uint32_t wparam, uint32_t lparam)
{
	Display *display = stub_x_open();
	Window root, parent, *children = NULL, target = hwnd;
	unsigned int count = 0;

	if (display == NULL)
		return;
	if (XQueryTree(display, hwnd, &root, &parent, &children, &count) && parent == root && count > 0)
		target = children[0];
	if (children != NULL)
		XFree(children);
	stub_x_close(display);
	stub_post_message(target, msg, wparam, lparam);
}

EXPORT uint32_t SendMessage(void *hWnd, uint32_t Msg, uint32_t wParam, uint32_t lParam)
{
	uint32_t result = 0;

	if (!send_in_process((Window)hWnd, Msg, wParam, lParam, &result))
		post_to_other_process((Window)hWnd, Msg, wParam, lParam);
	return result;
}

/* ---- ShowWindow -------------------------------------------------------------------- */

static void send_to_window_manager(Display *display, Window window, const char *type, long l0, long l1, long l2)
{
	XEvent event;

	memset(&event, 0, sizeof event);
	event.xclient.type = ClientMessage;
	event.xclient.window = window;
	event.xclient.message_type = XInternAtom(display, type, False);
	event.xclient.format = 32;
	event.xclient.data.l[0] = l0;
	event.xclient.data.l[1] = l1;
	event.xclient.data.l[2] = l2;
	XSendEvent(display, DefaultRootWindow(display), False,
		   SubstructureRedirectMask | SubstructureNotifyMask, &event);
}

/* SW_RESTORE: shows and activates the window, bringing it back from minimised (mapping an
   iconic window asks the window manager to make it normal) or maximised. Answers whether
   the window was visible before. Other commands are not used by the program. */
EXPORT uint32_t ShowWindow(void *hWnd, int nCmdShow)
{
	Display *display;
	Window window = (Window)hWnd, top = window, root, parent, *children = NULL;
	unsigned int count;
	XWindowAttributes attributes;
	uint32_t was_visible = 0;

	if (nCmdShow != SW_RESTORE || (display = stub_x_open()) == NULL)
		return 0;
	if (XGetWindowAttributes(display, window, &attributes))
		was_visible = attributes.map_state == IsViewable;
	while (XQueryTree(display, top, &root, &parent, &children, &count) && parent != root && parent != 0) {
		XFree(children);
		children = NULL;
		top = parent;
	}
	if (children != NULL)
		XFree(children);
	XMapRaised(display, top);
	send_to_window_manager(display, top, "_NET_WM_STATE", 0 /* remove */,
			       (long)XInternAtom(display, "_NET_WM_STATE_MAXIMIZED_VERT", False),
			       (long)XInternAtom(display, "_NET_WM_STATE_MAXIMIZED_HORZ", False));
	send_to_window_manager(display, top, "_NET_ACTIVE_WINDOW", 2 /* from a pager */, CurrentTime, 0);
	stub_x_close(display);
	return was_visible;
}
