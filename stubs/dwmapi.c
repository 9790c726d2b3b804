/* Stand-in for Windows' Desktop Window Manager (dwmapi.dll), for running under Mono on Linux.
 * It exports the one call the module makes, DwmSetWindowAttribute, and accepts it (S_OK)
 * without doing anything: there is no DWM title bar to style. Built as libdwmapi.so. */
int DwmSetWindowAttribute(void *hwnd, int attribute, const void *value, int size)
{
    return 0;
}
