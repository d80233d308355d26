/*
 * ptyfix - LD_PRELOAD helper that lets Mono open a pseudo-terminal as a serial port.
 *
 * Mono's SerialPort.Open() sets DTR/RTS through TIOCMGET/TIOCMSET (and TIOCMBIS/TIOCMBIC), and for
 * baud rates without a B-constant (250000) it sets a custom divisor through TIOCGSERIAL/TIOCSSERIAL.
 * A pseudo-terminal has no modem lines or UART, so these calls fail with ENOTTY and Open() throws
 * "Inappropriate ioctl for device". This wrapper lets exactly those requests succeed when the
 * device answers ENOTTY: TIOCMGET reports DTR, RTS, CTS, DSR and CD set, TIOCGSERIAL reports a
 * plain UART with a 24 MHz base; every other request and every real serial port is untouched.
 *
 * Build: gcc -shared -fPIC -o stubs/ptyfix/libptyfix.so stubs/ptyfix/ptyfix.c -ldl
 * Use:   LD_PRELOAD=/path/to/libptyfix.so mono IxneRio.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <linux/serial.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = NULL;
    va_list ap;
    void *argp;
    int result;

    va_start(ap, request);
    argp = va_arg(ap, void *);
    va_end(ap);

    if (real_ioctl == NULL)
    {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    result = real_ioctl(fd, request, argp);
    if (result != -1 || errno != ENOTTY)
    {
        return result;
    }

    switch (request)
    {
        case TIOCMGET:
            *(int *)argp = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
            return 0;
        case TIOCGSERIAL:
            memset(argp, 0, sizeof(struct serial_struct));
            ((struct serial_struct *)argp)->type = PORT_16550A;
            ((struct serial_struct *)argp)->baud_base = 24000000;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
        case TIOCSSERIAL:
            return 0;
        default:
            return result;
    }
}
