/*
 * Stands in for Windows' Kernel32.dll (built as libKernel32.so, which Mono loads for
 * DllImport("Kernel32.dll") from the program's folder). Only the function the program calls:
 *
 *   Beep(frequency, duration)
 *       BeepMain sounds the PC speaker on its worker thread. These machines have no
 *       sound device: the stand-in takes the tone's duration, silently, and succeeds.
 */
#include <errno.h>
#include <stdint.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

EXPORT int32_t Beep(uint32_t dwFreq, uint32_t dwDuration)
{
	struct timespec left = { dwDuration / 1000, (long)(dwDuration % 1000) * 1000000L };

	(void)dwFreq;
	while (nanosleep(&left, &left) != 0 && errno == EINTR)
		;
	return 1;
}
