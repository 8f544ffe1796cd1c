/*
 * Stand-in for user32, which Mono does not have: the three entry points that LedStudioConfig and LedStudio
 * call through DllImport. The programs' .exe.config maps "user32" and "USER32.dll" to this library.
 * - RegisterWindowMessage gives each name the same id in every process (a hash into the range Windows
 *   uses for registered messages, 0xC000-0xFFFF), as the single-instance message needs.
 * - PostMessage and SendMessage reach no window here: there is no Win32 message queue under Mono, so they
 *   deliver nothing and return 0 (a broadcast is not seen; EM_FORMATRANGE draws nothing).
 */
#include <stdint.h>

int RegisterWindowMessage(const char *name)
{
    uint32_t hash = 2166136261u;
    while (*name) {
        hash = (hash ^ (unsigned char)*name++) * 16777619u;
    }
    return (int)(0xC000 + hash % 0x4000);
}

int RegisterWindowMessageA(const char *name)
{
    return RegisterWindowMessage(name);
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}

int PostMessageA(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}

void *SendMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}

void *SendMessageA(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 0;
}
