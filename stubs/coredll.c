/*
 * Stand-in for sndPlaySoundW of the phone's coredll.dll (Windows CE), which AnimateCtl calls
 * to play coinflip.wav. The phone's sound device is not rebuilt here: this plays nothing. It
 * writes one line to stderr naming the file and the flags it was handed, and returns 1 when
 * that file can be opened, 0 otherwise. Mono loads it as libcoredll.so from the exe's folder.
 */
#include <stdio.h>

int sndPlaySoundW(const char *file, unsigned int flags)
{
	FILE *f = fopen(file, "rb");

	fprintf(stderr, "coredll stand-in: sndPlaySoundW(\"%s\", 0x%x)\n", file, flags);
	if (f == NULL)
		return 0;
	fclose(f);
	return 1;
}
