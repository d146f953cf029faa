/*
 * Stands in for Windows' ole32.dll CoCreateInstance and for the native COM component
 * behind CppSpeechComp01_iop.cs, which is not in the repository. Built, with
 * speech.c, mci.c and postmessage.c, as libole32.so; Mono looks for it on LD_LIBRARY_PATH
 * when the program does `new` of a [ComImport] class.
 *
 *   CoCreateInstance   CSpeechClsClass (speech.c) and CMCIClsClass (mci.c), by CLSID.
 *   IUnknown           QueryInterface, AddRef, Release of both.
 *
 * Sounds go to the sound device; with STUBS_WAV_DIR set they are written as .wav files in
 * that folder instead (see wav_out_path), and end when their playing time has passed (see
 * com_wait_played).
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <spawn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>
#include "comstub.h"
#include "postmessage.h"

extern char **environ;

static const GUID IID_IUnknown  = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IDispatch = { 0x00020400, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

int guid_equal(const GUID *a, const GUID *b)
{
	return memcmp(a, b, sizeof(GUID)) == 0;
}

EXPORT HRESULT CoCreateInstance(const GUID *rclsid, void *pUnkOuter, uint32_t dwClsContext, const GUID *riid, void **ppv)
{
	struct com_object *object;
	HRESULT result;

	(void)pUnkOuter;
	(void)dwClsContext;
	if (ppv == NULL)
		return E_POINTER;
	*ppv = NULL;
	if (guid_equal(rclsid, &CLSID_CSpeechClsClass))
		object = speech_create();
	else if (guid_equal(rclsid, &CLSID_CMCIClsClass))
		object = mci_create();
	else
		return REGDB_E_CLASSNOTREG;
	if (object == NULL)
		return E_OUTOFMEMORY;
	result = com_query_interface(object, riid, ppv);
	com_release(object);
	return result;
}

void com_init(struct com_object *self, const void *const *vtable, const GUID *iid)
{
	pthread_condattr_t attributes;

	self->vtable = vtable;
	self->refs = 1;
	self->iid = iid;
	pthread_mutex_init(&self->lock, NULL);
	pthread_condattr_init(&attributes);
	pthread_condattr_setclock(&attributes, CLOCK_MONOTONIC);
	pthread_cond_init(&self->stopped, &attributes);
	pthread_condattr_destroy(&attributes);
}

HRESULT com_query_interface(struct com_object *self, const GUID *iid, void **out)
{
	if (out == NULL)
		return E_POINTER;
	if (guid_equal(iid, &IID_IUnknown) || guid_equal(iid, &IID_IDispatch) || guid_equal(iid, self->iid)) {
		com_add_ref(self);
		*out = self;
		return S_OK;
	}
	*out = NULL;
	return E_NOINTERFACE;
}

uint32_t com_add_ref(struct com_object *self)
{
	return (uint32_t)__atomic_add_fetch(&self->refs, 1, __ATOMIC_SEQ_CST);
}

/* A worker thread holds a reference of its own until it has posted its message. */
uint32_t com_release(struct com_object *self)
{
	int refs = __atomic_sub_fetch(&self->refs, 1, __ATOMIC_SEQ_CST);

	if (refs == 0) {
		pthread_cond_destroy(&self->stopped);
		pthread_mutex_destroy(&self->lock);
		free(self);
	}
	return (uint32_t)refs;
}

/* IDispatch's four and the methods the program never calls (Stop, SpeekXml). */
HRESULT com_not_implemented(void)
{
	return E_NOTIMPL;
}

void com_stop_work(struct com_object *self)
{
	self->generation++;
	pthread_cond_broadcast(&self->stopped);
	if (self->child > 0)
		kill(self->child, SIGTERM);
}

int com_run_program(struct com_object *self, unsigned generation, char *const argv[])
{
	posix_spawn_file_actions_t actions;
	posix_spawnattr_t attributes;
	sigset_t no_signals;
	pid_t pid = 0;
	int status, started;

	posix_spawn_file_actions_init(&actions);
	posix_spawn_file_actions_addopen(&actions, 0, "/dev/null", O_RDONLY, 0);
	posix_spawn_file_actions_addopen(&actions, 1, "/dev/null", O_WRONLY, 0);
	posix_spawn_file_actions_addopen(&actions, 2, "/dev/null", O_WRONLY, 0);
	posix_spawn_file_actions_addclosefrom_np(&actions, 3);
	posix_spawnattr_init(&attributes);
	sigemptyset(&no_signals);
	posix_spawnattr_setsigmask(&attributes, &no_signals);
	posix_spawnattr_setflags(&attributes, POSIX_SPAWN_SETSIGMASK);

	pthread_mutex_lock(&self->lock);
	started = generation == self->generation
		&& posix_spawnp(&pid, argv[0], &actions, &attributes, argv, environ) == 0;
	if (started)
		self->child = pid;
	pthread_mutex_unlock(&self->lock);
	posix_spawn_file_actions_destroy(&actions);
	posix_spawnattr_destroy(&attributes);
	if (!started)
		return 0;

	/* Mono may reap the child itself (ECHILD): it has ended then too. */
	while (waitpid(pid, &status, 0) < 0 && errno == EINTR)
		;
	pthread_mutex_lock(&self->lock);
	if (self->child == pid)
		self->child = 0;
	pthread_mutex_unlock(&self->lock);
	return 1;
}

static uint32_t little_endian(const unsigned char *bytes)
{
	return bytes[0] | bytes[1] << 8 | bytes[2] << 16 | (uint32_t)bytes[3] << 24;
}

/* Seconds a .wav file plays: the size of its data chunk / the byte rate of its fmt chunk. */
static double wav_seconds(const char *wav)
{
	FILE *file = fopen(wav, "rb");
	unsigned char chunk[16];
	uint32_t size, byte_rate = 0, data_size = 0;

	if (file == NULL)
		return 0;
	if (fread(chunk, 1, 12, file) == 12 && memcmp(chunk, "RIFF", 4) == 0 && memcmp(chunk + 8, "WAVE", 4) == 0) {
		while (fread(chunk, 1, 8, file) == 8) {
			size = little_endian(chunk + 4);
			if (memcmp(chunk, "data", 4) == 0) {
				data_size = size;
				break;
			}
			if (memcmp(chunk, "fmt ", 4) == 0 && size >= 16) {
				if (fread(chunk, 1, 16, file) != 16)
					break;
				byte_rate = little_endian(chunk + 8);
				size -= 16;
			}
			if (fseek(file, (long)size + (size & 1), SEEK_CUR) != 0)
				break;
		}
	}
	fclose(file);
	return byte_rate > 0 ? (double)data_size / byte_rate : 0;
}

void com_wait_played(struct com_object *self, unsigned generation, const char *wav)
{
	double seconds = wav_seconds(wav);
	struct timespec until;

	clock_gettime(CLOCK_MONOTONIC, &until);
	until.tv_sec += (time_t)seconds;
	until.tv_nsec += (long)((seconds - (time_t)seconds) * 1e9);
	if (until.tv_nsec >= 1000000000) {
		until.tv_sec++;
		until.tv_nsec -= 1000000000;
	}
	pthread_mutex_lock(&self->lock);
	while (generation == self->generation
	       && pthread_cond_timedwait(&self->stopped, &self->lock, &until) != ETIMEDOUT)
		;
	pthread_mutex_unlock(&self->lock);
}

void com_post_if_current(struct com_object *self, unsigned generation, long msg, long wparam, long lparam)
{
	Window hwnd;
	int current;

	pthread_mutex_lock(&self->lock);
	current = generation == self->generation;
	hwnd = self->hwnd;
	pthread_mutex_unlock(&self->lock);
	if (current && hwnd != 0)
		stub_post_message(hwnd, msg, wparam, lparam);
}

int find_program(const char *name)
{
	const char *path = getenv("PATH");
	char candidate[4096];
	size_t length;

	while (path != NULL && *path != '\0') {
		length = strcspn(path, ":");
		if (length > 0 && length < sizeof candidate - strlen(name) - 2) {
			snprintf(candidate, sizeof candidate, "%.*s/%s", (int)length, path, name);
			if (access(candidate, X_OK) == 0)
				return 1;
		}
		path += length;
		if (*path == ':')
			path++;
	}
	return 0;
}

/* A BSTR arrives as a pointer to its UTF-16 characters. */
char *utf16_to_utf8(const uint16_t *text)
{
	size_t count = 0, i;
	char *result, *out;
	uint32_t c;

	while (text != NULL && text[count] != 0)
		count++;
	result = out = malloc(count * 3 + 1);
	if (result == NULL)
		return NULL;
	for (i = 0; i < count; i++) {
		c = text[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < count && text[i + 1] >= 0xDC00 && text[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
		if (c < 0x80) {
			*out++ = (char)c;
		} else if (c < 0x800) {
			*out++ = (char)(0xC0 | (c >> 6));
			*out++ = (char)(0x80 | (c & 0x3F));
		} else if (c < 0x10000) {
			*out++ = (char)(0xE0 | (c >> 12));
			*out++ = (char)(0x80 | ((c >> 6) & 0x3F));
			*out++ = (char)(0x80 | (c & 0x3F));
		} else {
			*out++ = (char)(0xF0 | (c >> 18));
			*out++ = (char)(0x80 | ((c >> 12) & 0x3F));
			*out++ = (char)(0x80 | ((c >> 6) & 0x3F));
			*out++ = (char)(0x80 | (c & 0x3F));
		}
	}
	*out = '\0';
	return result;
}

/* STUBS_WAV_DIR names a folder (made if missing) that gets each utterance and each play,
   in the order they were asked for, as <process id>-<number>-speech.wav / -play.wav. */
char *wav_out_path(const char *kind)
{
	static unsigned counter;
	const char *folder = getenv("STUBS_WAV_DIR");
	char *path;

	if (folder == NULL || *folder == '\0')
		return NULL;
	mkdir(folder, 0777);
	path = malloc(strlen(folder) + strlen(kind) + 40);
	if (path != NULL)
		sprintf(path, "%s/%d-%04u-%s.wav", folder, (int)getpid(),
			__atomic_add_fetch(&counter, 1, __ATOMIC_SEQ_CST), kind);
	return path;
}
