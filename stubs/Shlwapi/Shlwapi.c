/*
 * Stand-in for shlwapi.dll, the Windows shell path library, which Mono on Linux does not have. It holds
 * the one entry point the program calls: PathCompactPathEx, with which 074's FileMruMenuController
 * shortens each path of the File menu's recent-files list. Built with gcc by 074's project into
 * libShlwapi.so beside TeltaTro.Windows.Commands.dll, whose dll.config maps shlwapi.dll to it for Mono.
 * Mono hands CharSet.Auto strings to native code as UTF-8 here, so lengths count bytes (as the ANSI
 * form counts its chars) and a cut never splits a UTF-8 sequence.
 */
#include <string.h>

/* Moves n back to the start of the UTF-8 sequence it falls in. */
static size_t boundary(const char *s, size_t n)
{
	while (n > 0 && ((unsigned char)s[n] & 0xC0) == 0x80)
		n--;
	return n;
}

/*
 * Fits szPath into pszOut, at most cchMax chars with the terminating null. A path that fits is copied
 * whole; else as much of its start as fits is kept, then "...", then the file name with the separator
 * before it. A file name too long for that is itself cut and ends in "...". dwFlags is reserved.
 */
int PathCompactPathEx(char *pszOut, const char *szPath, unsigned int cchMax, unsigned int dwFlags)
{
	size_t room, length, keep, dots;
	const char *name;

	(void)dwFlags;
	if (pszOut == NULL || szPath == NULL || cchMax == 0)
		return 0;
	room = cchMax - 1;
	length = strlen(szPath);
	if (length <= room)
	{
		memcpy(pszOut, szPath, length + 1);
		return 1;
	}

	name = szPath;
	for (const char *p = szPath; *p; p++)
		if (*p == '\\' || *p == '/')
			name = p;
	/* Where the separator does not fit too, "..." stands before the file name alone. */
	if (name != szPath && strlen(name) + 3 > room)
		name++;
	if (name != szPath && strlen(name) + 3 <= room)
	{
		/* The folders give way: the start of the path, "...", then the separator and file name. */
		keep = boundary(szPath, room - 3 - strlen(name));
		memcpy(pszOut, szPath, keep);
		memcpy(pszOut + keep, "...", 3);
		strcpy(pszOut + keep + 3, name);
		return 1;
	}

	/* The file name alone does not fit: its start, then as much of "..." as there is room for. */
	keep = room > 3 ? boundary(name, room - 3) : 0;
	dots = room > 3 ? 3 : room;
	memcpy(pszOut, name, keep);
	memcpy(pszOut + keep, "...", dots);
	pszOut[keep + dots] = '\0';
	return 1;
}
