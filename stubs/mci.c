/*
 * Stands in for the native component's MCI coclass CMCIClsClass (interface IMCICls,
 * CppSpeechComp01_iop.cs), part of libole32.so (see ole32.c). Only the methods the
 * program calls (MCIMain):
 *
 *   Open(fileName)  opens a .wav file (relative to the current folder; `\` separates
 *                   folders as on Windows). Fails when it is missing or not a .wav file.
 *   Play(hwnd)      asynchronous: plays the file from its start with aplay (alsa-utils),
 *                   or sox's play, then posts MM_MCINOTIFY (953, wParam MCI_NOTIFY_SUCCESSFUL)
 *                   to the window. A new Play cuts the one running short; that one posts
 *                   nothing.
 *   Close()         stops playing (nothing is posted) and closes the file.
 *
 * With STUBS_WAV_DIR set, each play writes a copy of the file to that folder instead of
 * going to the sound device; MM_MCINOTIFY follows once the file's playing time has passed.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "comstub.h"

#define MM_MCINOTIFY          0x3B9
#define MCI_NOTIFY_SUCCESSFUL 1
#define DEVICE_ID             1

const GUID CLSID_CMCIClsClass = { 0xD84AFA9A, 0xB964, 0x40B9, { 0xAD, 0x27, 0x23, 0x0B, 0xEB, 0x32, 0x9E, 0x65 } };
static const GUID IID_IMCICls = { 0xE4E3C162, 0x353E, 0x40B1, { 0xBD, 0x20, 0x26, 0x41, 0xCF, 0xF0, 0x70, 0xDA } };

struct mci {
	struct com_object com;
	char *file;
};

struct play_job {
	struct mci *self;
	unsigned generation;
	char *file, *out_path;
};

static int copy_file(const char *from, const char *to)
{
	FILE *in = fopen(from, "rb"), *out = in != NULL ? fopen(to, "wb") : NULL;
	char buffer[65536];
	size_t count;
	int ok = out != NULL;

	while (ok && (count = fread(buffer, 1, sizeof buffer, in)) > 0)
		ok = fwrite(buffer, 1, count, out) == count;
	if (in != NULL)
		fclose(in);
	if (out != NULL && fclose(out) != 0)
		ok = 0;
	return ok;
}

static void *play(void *arg)
{
	struct play_job *job = arg;
	struct mci *self = job->self;
	char *argv[] = { "aplay", "-q", job->file, NULL };

	if (job->out_path != NULL) {
		if (copy_file(job->file, job->out_path))
			com_wait_played(&self->com, job->generation, job->out_path);
	} else if (!com_run_program(&self->com, job->generation, argv)) {
		argv[0] = "play";
		com_run_program(&self->com, job->generation, argv);
	}
	com_post_if_current(&self->com, job->generation, MM_MCINOTIFY, MCI_NOTIFY_SUCCESSFUL, DEVICE_ID);

	free(job->file);
	free(job->out_path);
	free(job);
	com_release(&self->com);
	return NULL;
}

static HRESULT Play(struct mci *self, int32_t hwnd)
{
	struct play_job *job = calloc(1, sizeof *job);
	pthread_t thread;
	pthread_attr_t attributes;
	HRESULT result = S_OK;

	if (job == NULL)
		return E_OUTOFMEMORY;
	job->self = self;
	job->out_path = wav_out_path("play");

	pthread_mutex_lock(&self->com.lock);
	if (self->file == NULL || (job->file = strdup(self->file)) == NULL) {
		result = E_FAIL;
	} else {
		com_stop_work(&self->com);
		self->com.hwnd = (Window)(uint32_t)hwnd;
		job->generation = self->com.generation;
		com_add_ref(&self->com);
		pthread_attr_init(&attributes);
		pthread_attr_setdetachstate(&attributes, PTHREAD_CREATE_DETACHED);
		if (pthread_create(&thread, &attributes, play, job) == 0) {
			job = NULL;
		} else {
			com_release(&self->com);
			result = E_FAIL;
		}
		pthread_attr_destroy(&attributes);
	}
	pthread_mutex_unlock(&self->com.lock);
	if (job != NULL) {
		free(job->file);
		free(job->out_path);
		free(job);
	}
	return result;
}

static HRESULT Open(struct mci *self, const uint16_t *fileName)
{
	char *path = utf16_to_utf8(fileName), *p, header[12];
	FILE *file;
	int is_wave = 0;

	if (path == NULL)
		return E_OUTOFMEMORY;
	for (p = path; *p != '\0'; p++)
		if (*p == '\\')
			*p = '/';
	file = fopen(path, "rb");
	if (file != NULL) {
		is_wave = fread(header, 1, sizeof header, file) == sizeof header
			&& memcmp(header, "RIFF", 4) == 0 && memcmp(header + 8, "WAVE", 4) == 0;
		fclose(file);
	}
	if (!is_wave) {
		free(path);
		return E_FAIL;
	}
	pthread_mutex_lock(&self->com.lock);
	free(self->file);
	self->file = path;
	pthread_mutex_unlock(&self->com.lock);
	return S_OK;
}

static HRESULT Close(struct mci *self)
{
	pthread_mutex_lock(&self->com.lock);
	com_stop_work(&self->com);
	free(self->file);
	self->file = NULL;
	pthread_mutex_unlock(&self->com.lock);
	return S_OK;
}

static const void *const mci_vtable[] = {
	(void *)com_query_interface, (void *)com_add_ref, (void *)com_release,
	(void *)com_not_implemented, (void *)com_not_implemented,   /* IDispatch */
	(void *)com_not_implemented, (void *)com_not_implemented,
	(void *)Play, (void *)Open, (void *)Close,
};

struct com_object *mci_create(void)
{
	struct mci *self = calloc(1, sizeof *self);

	if (self == NULL)
		return NULL;
	com_init(&self->com, mci_vtable, &IID_IMCICls);
	return &self->com;
}
