/* Stand-in for the MetaTrader terminal's expert: a native program named "terminal" (the name
 * InputHandler.IsMetatraderRunning looks for). It connects to the program's pipe, which Mono
 * keeps as the Unix socket $TMPDIR/CoreFxPipe_RalneTia, decodes each 8-byte SendData and prints
 * the command on a line of its own. It connects again whenever the pipe goes away. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/un.h>
#include <unistd.h>

int main(void)
{
    const char *tmp = getenv("TMPDIR");
    struct sockaddr_un addr;
    memset(&addr, 0, sizeof addr);
    addr.sun_family = AF_UNIX;
    snprintf(addr.sun_path, sizeof addr.sun_path, "%s/CoreFxPipe_RalneTia",
             tmp && *tmp ? tmp : "/tmp");
    for (;;) {
        int fd = socket(AF_UNIX, SOCK_STREAM, 0);
        if (fd < 0 || connect(fd, (struct sockaddr *)&addr, sizeof addr) < 0) {
            if (fd >= 0)
                close(fd);
            usleep(200000);
            continue;
        }
        unsigned char buf[8];
        size_t have = 0;
        ssize_t n;
        while ((n = read(fd, buf + have, sizeof buf - have)) > 0) {
            have += n;
            if (have < sizeof buf)
                continue;
            have = 0;
            uint64_t info = 0;
            for (int i = 7; i >= 0; i--) /* little-endian, as the struct lies in memory */
                info = info << 8 | buf[i];
            char command[11];
            int len = 0;
            /* six bits a character, first character lowest; 0 ends the command */
            while (len < 10 && (info >> (6 * len) & 63) != 0) {
                command[len] = (char)((info >> (6 * len) & 63) + 32);
                len++;
            }
            command[len] = 0;
            printf("%s\n", command);
            fflush(stdout);
        }
        close(fd);
        usleep(200000);
    }
}
