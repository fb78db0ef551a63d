// Stands in for the user32.dll foreground window calls, on the X display the program's windows
// are on ($DISPLAY). A window handle of Windows Forms here is the X window of the form's client
// area, a child of the form's top-level X window.
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <cstdint>

static Display* display = NULL;

static Display* Open()
{
	if (display == NULL) display = XOpenDisplay(NULL);
	return display;
}

static int IgnoreErrors(Display*, XErrorEvent*)
{
	return 0;
}

// The top-level window (a child of the root) that holds the given window, or 0.
static Window TopLevel(Display* d, Window w)
{
	Window root, parent, *children;
	unsigned int count;
	while (w != 0)
	{
		if (!XQueryTree(d, w, &root, &parent, &children, &count)) return 0;
		if (children != NULL) XFree(children);
		if (parent == root) return w;
		w = parent;
	}
	return 0;
}

extern "C"
{
	// The client window of the top-level window that has the keyboard focus, 0 when none has.
	int32_t GetForegroundWindow()
	{
		Display* d = Open();
		if (d == NULL) return 0;
		XErrorHandler old = XSetErrorHandler(IgnoreErrors);
		Window top = 0;
		// A window manager names the active top-level window on the root window.
		Atom active = XInternAtom(d, "_NET_ACTIVE_WINDOW", True);
		if (active != None)
		{
			Atom type;
			int format;
			unsigned long count, after;
			unsigned char* data = NULL;
			if (XGetWindowProperty(d, DefaultRootWindow(d), active, 0, 1, False, XA_WINDOW, &type, &format, &count, &after, &data) == Success && data != NULL)
			{
				if (type == XA_WINDOW && count == 1) top = *(Window*)data;
				XFree(data);
			}
		}
		if (top == 0)
		{
			Window focus;
			int revert;
			XGetInputFocus(d, &focus, &revert);
			if (focus == PointerRoot)
			{
				// No window holds the focus (no window manager gives it out): the keys go to the
				// window under the pointer.
				Window root, child;
				int rootX, rootY, x, y;
				unsigned int mask;
				focus = XQueryPointer(d, DefaultRootWindow(d), &root, &child, &rootX, &rootY, &x, &y, &mask) ? child : None;
			}
			if (focus != None) top = TopLevel(d, focus);
		}
		Window result = top;
		Window root, parent, *children = NULL;
		unsigned int count = 0;
		if (top != 0 && XQueryTree(d, top, &root, &parent, &children, &count))
		{
			if (count > 0) result = children[0];
			if (children != NULL) XFree(children);
		}
		XSetErrorHandler(old);
		return (int32_t)result;
	}

	// Raises the top-level window holding the given window and gives it the keyboard focus;
	// non-zero when it was done.
	int32_t SetForegroundWindow(void* hwnd)
	{
		Display* d = Open();
		if (d == NULL || hwnd == NULL) return 0;
		XErrorHandler old = XSetErrorHandler(IgnoreErrors);
		Window top = TopLevel(d, (Window)(uintptr_t)hwnd);
		if (top != 0)
		{
			XRaiseWindow(d, top);
			XSetInputFocus(d, top, RevertToParent, CurrentTime);
			XSync(d, False);
		}
		XSetErrorHandler(old);
		return top != 0 ? 1 : 0;
	}
}
