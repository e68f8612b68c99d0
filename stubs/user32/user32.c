/* Stand-in for the user32.dll functions that InputHandler calls, built as libuser32.so beside
 * the program so that Mono finds it for DllImport("user32.dll"). */

/* No window manager runs here, so there is no foreground window. */
void *GetForegroundWindow(void)
{
    return 0;
}

/* Type 2 maps a virtual key to its character; keys without one give 0. */
int MapVirtualKey(unsigned int code, unsigned int type)
{
    if (type != 2)
        return 0;
    if (code >= 0x60 && code <= 0x69) /* NUMPAD0-NUMPAD9 */
        return '0' + (code - 0x60);
    switch (code) {
    case 0x1B: return 0x1B; /* ESCAPE */
    case 0x6A: return '*';  /* MULTIPLY */
    case 0x6E: return '.';  /* DECIMAL */
    case 0x6F: return '/';  /* DIVIDE */
    }
    return 0;
}
