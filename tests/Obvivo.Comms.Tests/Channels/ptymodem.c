/* Test-only, preloaded by .ci/run into the test process: a pseudo-terminal has no modem lines, so the
   modem-control ioctls (TIOCMGET/SET/BIS/BIC) fail with ENOTTY and SerialPort.Open (which raises DTR/RTS)
   fails. Where the real call fails so, the lines are kept per descriptor instead. Everything else is untouched. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
static int bits[1024];
int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap; va_start(ap, req); void *arg = va_arg(ap, void *); va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r == 0 || errno != ENOTTY || fd < 0 || fd >= 1024) return r;
    int *p = arg;
    switch (req) {
    case TIOCMGET: *p = bits[fd]; return 0;
    case TIOCMSET: bits[fd] = *p; return 0;
    case TIOCMBIS: bits[fd] |= *p; return 0;
    case TIOCMBIC: bits[fd] &= ~*p; return 0;
    }
    return r;
}
