/* Stand-in for the modem-control lines of a real serial port, for Mono's SerialPort on a pty.
 * Mono's SerialPort.Open (and RtsEnable/DtrEnable) set DTR/RTS with ioctl TIOCMGET/TIOCMSET/
 * TIOCMBIS/TIOCMBIC; a Linux pty has no modem lines and answers ENOTTY, so Open throws
 * "Inappropriate ioctl for device". Preloaded into the program, this lets those four calls
 * succeed on a pty (TIOCMGET reports DSR, CTS and CD up); every other call goes to the C library.
 * Build: gcc -shared -fPIC -o /tmp/ptyserial.so stubs/devices/ptyserial.c -ldl
 * Use:   LD_PRELOAD=/tmp/ptyserial.so mono EasyMonitor.exe   (with stubs/devices/loggers.py --rtu ...) */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int r;
    va_start(ap, req);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real(fd, req, arg);
    if (r == -1 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET)
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
        return 0;
    }
    return r;
}
