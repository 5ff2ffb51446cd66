/* Stand-in for Windows CE's coredll.dll: only PlaySound, which CUHFHost calls to sound a success or a failure.
   It plays nothing: it writes the name of the file that it was asked to play to standard error. */
#include <stdint.h>
#include <stdio.h>

int PlaySound(const uint16_t *szSound, void *hModule, int flags)
{
	fputs("PlaySound: ", stderr);
	while (szSound && *szSound)
		fputc(*szSound < 128 ? *szSound : '?', stderr), szSound++;
	fputc('\n', stderr);
	return 1;
}
