/*
 * Stand-in for the Windows API calls of TorteRo.Common's EventWait: kernel32 CreateEvent,
 * SetEvent, ResetEvent, CloseHandle and user32 MsgWaitForMultipleObjects, on POSIX threads.
 * Mono maps kernel32.dll and user32.dll to this library (TorteRo.Common.dll.config).
 * There is no message queue here, so the wake mask is ignored.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>
#include <errno.h>

#define WAIT_OBJECT_0 0x00000000u
#define WAIT_TIMEOUT 258u
#define WAIT_FAILED 0xFFFFFFFFu

typedef struct {
    int manual_reset;
    int signaled;
    int closed;
} event_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;

void *CreateEvent(void *attributes, int manual_reset, int initial_state, void *name)
{
    event_t *event = calloc(1, sizeof(event_t));
    if (event) {
        event->manual_reset = manual_reset;
        event->signaled = initial_state;
    }
    return event;
}

int SetEvent(void *handle)
{
    event_t *event = handle;
    if (!event) return 0;
    pthread_mutex_lock(&lock);
    event->signaled = 1;
    pthread_cond_broadcast(&changed);
    pthread_mutex_unlock(&lock);
    return 1;
}

int ResetEvent(void *handle)
{
    event_t *event = handle;
    if (!event) return 0;
    pthread_mutex_lock(&lock);
    event->signaled = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* The event is marked closed rather than freed, so a wait still running on it fails cleanly. */
int CloseHandle(void *handle)
{
    event_t *event = handle;
    if (!event) return 0;
    pthread_mutex_lock(&lock);
    event->closed = 1;
    pthread_cond_broadcast(&changed);
    pthread_mutex_unlock(&lock);
    return 1;
}

/* Waits until any one of the events is signaled: returns WAIT_OBJECT_0 + its index, and an
 * auto-reset event is reset by the wait. A negative timeout waits forever. */
uint32_t MsgWaitForMultipleObjects(uint32_t count, void **handles, int wait_all, int32_t milliseconds, uint32_t wake_mask)
{
    struct timespec deadline;
    uint32_t result = WAIT_TIMEOUT;
    clock_gettime(CLOCK_REALTIME, &deadline);
    if (milliseconds >= 0) {
        deadline.tv_sec += milliseconds / 1000;
        deadline.tv_nsec += (long)(milliseconds % 1000) * 1000000L;
        if (deadline.tv_nsec >= 1000000000L) {
            deadline.tv_sec += 1;
            deadline.tv_nsec -= 1000000000L;
        }
    }
    pthread_mutex_lock(&lock);
    for (;;) {
        uint32_t i;
        for (i = 0; i < count; i++) {
            event_t *event = handles[i];
            if (!event || event->closed) {
                result = WAIT_FAILED;
                goto done;
            }
            if (event->signaled) {
                if (!event->manual_reset) event->signaled = 0;
                result = WAIT_OBJECT_0 + i;
                goto done;
            }
        }
        if (milliseconds == 0) break;
        if (milliseconds < 0) {
            pthread_cond_wait(&changed, &lock);
        } else if (pthread_cond_timedwait(&changed, &lock, &deadline) == ETIMEDOUT) {
            result = WAIT_TIMEOUT;
            for (i = 0; i < count; i++) {
                event_t *event = handles[i];
                if (event && !event->closed && event->signaled) break;
            }
            if (i == count) break;
        }
    }
done:
    pthread_mutex_unlock(&lock);
    return result;
}
