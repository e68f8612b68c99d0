/* Stand-in for the external address service that NetworkingUtils asks. It listens on
 * 127.0.0.1 at the port given as its argument and answers any GET with the caller's address,
 * in the page's own form. The program reaches it as its HTTP proxy (http_proxy). */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    int port = argc > 1 ? atoi(argv[1]) : 8245;
    int server = socket(AF_INET, SOCK_STREAM, 0);
    int on = 1;
    setsockopt(server, SOL_SOCKET, SO_REUSEADDR, &on, sizeof on);
    struct sockaddr_in addr;
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_port = htons(port);
    addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (bind(server, (struct sockaddr *)&addr, sizeof addr) < 0 || listen(server, 8) < 0) {
        perror("checkip");
        return 1;
    }
    for (;;) {
        struct sockaddr_in peer;
        socklen_t peerlen = sizeof peer;
        int fd = accept(server, (struct sockaddr *)&peer, &peerlen);
        if (fd < 0)
            continue;
        /* read the request up to the blank line that ends its head */
        char request[4096];
        size_t have = 0;
        ssize_t n;
        while (have < sizeof request - 1 && (n = read(fd, request + have, sizeof request - 1 - have)) > 0) {
            have += n;
            request[have] = 0;
            if (strstr(request, "\r\n\r\n"))
                break;
        }
        char body[256], response[512];
        snprintf(body, sizeof body,
                 "<html><head><title>Current IP Check</title></head><body>Current IP Address: %s</body></html>",
                 inet_ntoa(peer.sin_addr));
        int len = snprintf(response, sizeof response,
                           "HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: %zu\r\nConnection: close\r\n\r\n%s",
                           strlen(body), body);
        write(fd, response, len);
        close(fd);
    }
}
