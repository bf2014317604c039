/* Stand-in for the Windows user32 clipboard viewer calls that ClipboardUtils makes; Mono
   has no user32 on Linux. It joins no real viewer chain: SetClipboardViewer returns no next
   viewer, and SendMessage and ChangeClipboardChain do nothing. */
#include <stddef.h>

void *SetClipboardViewer(void *hWndNewViewer)
{
	return NULL;
}

int SendMessage(void *hWnd, int msg, void *wParam, void *lParam)
{
	return 0;
}

int ChangeClipboardChain(void *hWndRemove, void *hWndNewNext)
{
	return 1;
}
