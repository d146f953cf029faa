/*
 * Stands in for the native component's speech coclass CSpeechClsClass (interface
 * ISpeechCls, CppSpeechComp01_iop.cs), part of libole32.so (see ole32.c). Only the
 * methods the program calls (SpeechMain, MainForm):
 *
 *   Init(hwnd)         binds to the window that gets WM_USER when a speech has ended.
 *   Speek(text)        asynchronous: speaks the text with espeak-ng at the rate and volume
 *                      set, then posts WM_USER to that window. Speeches asked for while one
 *                      is running follow in turn.
 *   IsSteamEndEvent()  for the WM_USER that reports it: true once the last speech asked for
 *                      has ended (and then not again until another has).
 *   SetRate(-10..10)   10 is three times as fast as 0, -10 a third as fast.
 *   SetVolume(0..100)
 *   ReleaseSpeech()    stops speaking; no WM_USER follows. Init works again afterwards.
 *   CheckForSpeech()   whether speech can be had: espeak-ng is on PATH.
 *
 * With STUBS_WAV_DIR set, each speech is written to a .wav file in that folder
 * (espeak-ng -w) instead of going to the sound device; WM_USER follows once the file's
 * playing time has passed.
 */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include "comstub.h"

#define WM_USER 0x400

const GUID CLSID_CSpeechClsClass = { 0xF2B2D425, 0xDEBB, 0x45BD, { 0xB2, 0xA1, 0x43, 0x9F, 0xAD, 0x17, 0x81, 0x32 } };
static const GUID IID_ISpeechCls = { 0xDF064CB3, 0xE3EB, 0x4BB2, { 0x8E, 0x42, 0xD8, 0x1A, 0x9A, 0x7A, 0x0E, 0xCE } };

struct speech {
	struct com_object com;
	int initialized;
	int rate;
	unsigned volume;
	unsigned next_ticket, now_serving;   /* speeches take their turn in the order asked */
	int end_unreported;
	pthread_cond_t turn;
};

struct speech_job {
	struct speech *self;
	unsigned generation, ticket;
	char words_per_minute[16], amplitude[16];
	char *text, *out_path;
};

static void *speak(void *arg)
{
	struct speech_job *job = arg;
	struct speech *self = job->self;
	char *argv[10];
	int argc = 0, last;

	pthread_mutex_lock(&self->com.lock);
	while (self->now_serving != job->ticket)
		pthread_cond_wait(&self->turn, &self->com.lock);
	pthread_mutex_unlock(&self->com.lock);

	argv[argc++] = "espeak-ng";
	argv[argc++] = "-s";
	argv[argc++] = job->words_per_minute;
	argv[argc++] = "-a";
	argv[argc++] = job->amplitude;
	if (job->out_path != NULL) {
		argv[argc++] = "-w";
		argv[argc++] = job->out_path;
	}
	argv[argc++] = "--";
	argv[argc++] = job->text;
	argv[argc] = NULL;
	if (com_run_program(&self->com, job->generation, argv) && job->out_path != NULL)
		com_wait_played(&self->com, job->generation, job->out_path);

	pthread_mutex_lock(&self->com.lock);
	self->now_serving++;
	pthread_cond_broadcast(&self->turn);
	last = self->now_serving == self->next_ticket;
	if (last && job->generation == self->com.generation)
		self->end_unreported = 1;
	pthread_mutex_unlock(&self->com.lock);
	com_post_if_current(&self->com, job->generation, WM_USER, 0, 0);

	free(job->text);
	free(job->out_path);
	free(job);
	com_release(&self->com);
	return NULL;
}

static HRESULT Speek(struct speech *self, const uint16_t *text)
{
	struct speech_job *job;
	pthread_t thread;
	pthread_attr_t attributes;
	HRESULT result = S_OK;

	job = calloc(1, sizeof *job);
	if (job == NULL)
		return E_OUTOFMEMORY;
	job->self = self;
	job->text = utf16_to_utf8(text);
	job->out_path = wav_out_path("speech");

	pthread_mutex_lock(&self->com.lock);
	if (!self->initialized || job->text == NULL) {
		result = E_FAIL;
	} else {
		snprintf(job->words_per_minute, sizeof job->words_per_minute, "%d",
			 (int)lround(175 * pow(3.0, self->rate / 10.0)));
		snprintf(job->amplitude, sizeof job->amplitude, "%u", self->volume);
		job->generation = self->com.generation;
		job->ticket = self->next_ticket;
		com_add_ref(&self->com);
		pthread_attr_init(&attributes);
		pthread_attr_setdetachstate(&attributes, PTHREAD_CREATE_DETACHED);
		if (pthread_create(&thread, &attributes, speak, job) == 0) {
			self->next_ticket++;
			job = NULL;
		} else {
			com_release(&self->com);
			result = E_FAIL;
		}
		pthread_attr_destroy(&attributes);
	}
	pthread_mutex_unlock(&self->com.lock);
	if (job != NULL) {
		free(job->text);
		free(job->out_path);
		free(job);
	}
	return result;
}

static HRESULT Init(struct speech *self, int32_t hwnd)
{
	if (!find_program("espeak-ng"))
		return E_FAIL;
	pthread_mutex_lock(&self->com.lock);
	self->com.hwnd = (Window)(uint32_t)hwnd;
	self->initialized = 1;
	pthread_mutex_unlock(&self->com.lock);
	return S_OK;
}

static HRESULT IsSteamEndEvent(struct speech *self, int16_t *result)
{
	if (result == NULL)
		return E_POINTER;
	pthread_mutex_lock(&self->com.lock);
	*result = self->end_unreported ? VARIANT_TRUE : VARIANT_FALSE;
	self->end_unreported = 0;
	pthread_mutex_unlock(&self->com.lock);
	return S_OK;
}

static HRESULT SetVolume(struct speech *self, uint32_t volume)
{
	if (volume > 100)
		return E_FAIL;
	pthread_mutex_lock(&self->com.lock);
	self->volume = volume;
	pthread_mutex_unlock(&self->com.lock);
	return S_OK;
}

static HRESULT SetRate(struct speech *self, int32_t rate)
{
	if (rate < -10 || rate > 10)
		return E_FAIL;
	pthread_mutex_lock(&self->com.lock);
	self->rate = rate;
	pthread_mutex_unlock(&self->com.lock);
	return S_OK;
}

static HRESULT ReleaseSpeech(struct speech *self)
{
	pthread_mutex_lock(&self->com.lock);
	com_stop_work(&self->com);
	self->initialized = 0;
	self->end_unreported = 0;
	pthread_mutex_unlock(&self->com.lock);
	return S_OK;
}

static HRESULT CheckForSpeech(struct speech *self, int16_t *result)
{
	(void)self;
	if (result == NULL)
		return E_POINTER;
	*result = find_program("espeak-ng") ? VARIANT_TRUE : VARIANT_FALSE;
	return S_OK;
}

static const void *const speech_vtable[] = {
	(void *)com_query_interface, (void *)com_add_ref, (void *)com_release,
	(void *)com_not_implemented, (void *)com_not_implemented,   /* IDispatch */
	(void *)com_not_implemented, (void *)com_not_implemented,
	(void *)Speek, (void *)Init, (void *)IsSteamEndEvent, (void *)SetVolume, (void *)SetRate,
	(void *)ReleaseSpeech,
	(void *)com_not_implemented,                                /* Stop */
	(void *)com_not_implemented,                                /* SpeekXml */
	(void *)CheckForSpeech,
};

struct com_object *speech_create(void)
{
	struct speech *self = calloc(1, sizeof *self);

	if (self == NULL)
		return NULL;
	com_init(&self->com, speech_vtable, &IID_ISpeechCls);
	self->volume = 100;
	pthread_cond_init(&self->turn, NULL);
	return &self->com;
}
