/*
 * Stand-in for the two functions of Windows' user32.dll that the wizard window calls to grey
 * out its close box (GetSystemMenu, EnableMenuItem). This machine has no user32; the GUI
 * project builds this file into libuser32.so beside the program, which is the name Mono
 * tries for DllImport("user32.dll").
 *
 * Each window gets one system menu holding the standard commands, all enabled at first.
 * EnableMenuItem keeps each command's new state and returns the one it had before, or -1
 * when the menu or the command does not exist, as user32 does.
 */
#include <stddef.h>

#define MF_BYPOSITION 0x0400
#define MF_STATE_MASK 0x0003 /* MF_GRAYED | MF_DISABLED */
#define MAX_WINDOWS 16

static const int system_commands[] = {
    0xF120, /* SC_RESTORE */
    0xF010, /* SC_MOVE */
    0xF000, /* SC_SIZE */
    0xF020, /* SC_MINIMIZE */
    0xF030, /* SC_MAXIMIZE */
    0xF060  /* SC_CLOSE */
};
#define ITEM_COUNT ((int)(sizeof(system_commands) / sizeof(system_commands[0])))

typedef struct {
    void *window;
    int state[ITEM_COUNT];
} system_menu;

static system_menu menus[MAX_WINDOWS];
static int menu_count;

/* bRevert puts the window's menu back to its first state and, as in user32, returns NULL. */
void *GetSystemMenu(void *hWnd, int bRevert)
{
    system_menu *menu = NULL;
    int i;

    for (i = 0; i < menu_count; i++)
        if (menus[i].window == hWnd)
            menu = &menus[i];

    if (menu == NULL) {
        if (menu_count == MAX_WINDOWS)
            return NULL;
        menu = &menus[menu_count++];
        menu->window = hWnd;
        for (i = 0; i < ITEM_COUNT; i++)
            menu->state[i] = 0;
    } else if (bRevert) {
        for (i = 0; i < ITEM_COUNT; i++)
            menu->state[i] = 0;
    }

    return bRevert ? NULL : menu;
}

int EnableMenuItem(void *hMenu, unsigned int uIDEnableItem, unsigned int uEnable)
{
    system_menu *menu = hMenu;
    int previous;
    int i = -1;

    if (menu < &menus[0] || menu >= &menus[menu_count])
        return -1;

    if (uEnable & MF_BYPOSITION) {
        if (uIDEnableItem < ITEM_COUNT)
            i = (int)uIDEnableItem;
    } else {
        int k;
        for (k = 0; k < ITEM_COUNT; k++)
            if ((unsigned int)system_commands[k] == uIDEnableItem)
                i = k;
    }
    if (i < 0)
        return -1;

    previous = menu->state[i];
    menu->state[i] = (int)(uEnable & MF_STATE_MASK);
    return previous;
}
