/*
 * Stand-in for the Windows window-manager calls (user32) that the editor makes through DllImport
 * in SEForms/Forms/SEApplication.cs and SEForms/Clipboard/SEClipboard.cs. Linux has no user32:
 * this small library lets the code run under mono. A registered message gets a stable number per
 * name in the application range; there are no other top-level windows to find, show, bring
 * forward or post to, and X has no enhanced metafiles, so none is ever on the clipboard.
 */
static unsigned int hash(const char *s)
{
	unsigned int h = 5381;
	while (s && *s)
		h = h * 33 + (unsigned char)*s++;
	return h;
}

/* Registered message numbers lie in 0xC000..0xFFFF, the same for the same name in every process. */
int RegisterWindowMessage(const char *name) { return 0xC000 + (int)(hash(name) % 0x4000); }
void *FindWindow(const char *cls, const char *title) { return 0; }
int ShowWindow(void *hwnd, int cmd) { return 0; }
int SetForegroundWindow(void *hwnd) { return 0; }
int PostMessage(void *hwnd, int msg, void *wparam, void *lparam) { return 0; }
int IsClipboardFormatAvailable(unsigned int format) { return 0; }
