/*
 * Stands in for the native COM speech/MCI component behind CppSpeechComp01_iop (see ole32.c): what
 * ole32.c, speech.c and mci.c share.
 */
#ifndef STUBS_COMSTUB_H
#define STUBS_COMSTUB_H

#include <pthread.h>
#include <stdint.h>
#include <sys/types.h>
#include <X11/Xlib.h>

/* The libraries are built with -fvisibility=hidden: only what Windows exports is seen. */
#define EXPORT __attribute__((visibility("default")))

typedef int32_t HRESULT;
#define S_OK              ((HRESULT)0)
#define E_NOTIMPL         ((HRESULT)0x80004001)
#define E_NOINTERFACE     ((HRESULT)0x80004002)
#define E_POINTER         ((HRESULT)0x80004003)
#define E_FAIL            ((HRESULT)0x80004005)
#define E_OUTOFMEMORY     ((HRESULT)0x8007000E)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

#define VARIANT_TRUE  ((int16_t)-1)
#define VARIANT_FALSE ((int16_t)0)

/* Laid out as .NET's Guid. */
typedef struct {
	uint32_t data1;
	uint16_t data2, data3;
	uint8_t data4[8];
} GUID;

/* What both coclasses start with. Mono takes the first field as the pointer to the
   interface's table of functions: IUnknown's three, IDispatch's four, then the
   interface's methods in the order CppSpeechComp01_iop declares them, each answering an HRESULT. */
struct com_object {
	const void *const *vtable;
	int refs;
	const GUID *iid;          /* the coclass's default interface */
	pthread_mutex_t lock;
	Window hwnd;              /* gets the completion messages */
	unsigned generation;      /* Release/Close/a new Play move it on: older work then posts nothing */
	pid_t child;              /* the speaker or player running now, or 0 */
	pthread_cond_t stopped;   /* signalled when the generation moves on */
};

/* IUnknown and IDispatch for both coclasses (ole32.c). */
HRESULT com_query_interface(struct com_object *self, const GUID *iid, void **out);
uint32_t com_add_ref(struct com_object *self);
uint32_t com_release(struct com_object *self);
HRESULT com_not_implemented(void);
void com_init(struct com_object *self, const void *const *vtable, const GUID *iid);

/* With the lock held: ends the running program and lets no older work post. */
void com_stop_work(struct com_object *self);
/* Runs argv (found on PATH) to its end unless the generation has moved on; 0 if it did not run. */
int com_run_program(struct com_object *self, unsigned generation, char *const argv[]);
/* For a sound written to STUBS_WAV_DIR: waits as long as the .wav file would play (its data
   size / byte rate), or until the generation moves on. */
void com_wait_played(struct com_object *self, unsigned generation, const char *wav);
/* Posts msg to the window unless the generation has moved on. */
void com_post_if_current(struct com_object *self, unsigned generation, long msg, long wparam, long lparam);

int find_program(const char *name);
char *utf16_to_utf8(const uint16_t *text);
/* With STUBS_WAV_DIR set: a new file name there for this sound ("speech" or "play"); else NULL. */
char *wav_out_path(const char *kind);

int guid_equal(const GUID *a, const GUID *b);

extern const GUID CLSID_CSpeechClsClass, CLSID_CMCIClsClass;
struct com_object *speech_create(void);
struct com_object *mci_create(void);

#endif
