/*
 * Stand-in for winmm.dll's mciSendString, built as libwinmm.so beside LuckLottery.exe off Windows,
 * where there is no MCI device. It plays no sound. It handles only the commands that
 * Play.mciMusicPlayer sends: "open "file" ... alias A" fails for a missing file; play, pause, stop,
 * close and "status A mode" keep and report each alias's mode. Errors are MCI's error numbers.
 */
#include <stdio.h>
#include <string.h>

#define MCIERR_UNRECOGNIZED_COMMAND 261
#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_MISSING_PARAMETER 273
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_DUPLICATE_ALIAS 289

static struct { char alias[64]; const char *mode; } devices[64];

static int find(const char *alias)
{
    for (int i = 0; i < 64; i++)
        if (strcmp(devices[i].alias, alias) == 0) return i;
    return -1;
}

static int open_file(const char *command)
{
    char file[4096], alias[64];
    const char *start = strchr(command, '"'), *end = start ? strchr(start + 1, '"') : NULL;
    const char *as = strstr(command, " alias ");
    if (!end || !as || sscanf(as + 7, "%63s", alias) != 1 || end - start - 1 >= (long)sizeof file)
        return MCIERR_MISSING_PARAMETER;
    memcpy(file, start + 1, end - start - 1);
    file[end - start - 1] = 0;
    FILE *f = fopen(file, "rb");
    if (!f) return MCIERR_FILE_NOT_FOUND;
    fclose(f);
    if (find(alias) >= 0) return MCIERR_DUPLICATE_ALIAS;
    int i = find("");
    if (i < 0) return MCIERR_INVALID_DEVICE_NAME;
    strcpy(devices[i].alias, alias);
    devices[i].mode = "stopped";
    return 0;
}

int mciSendString(const char *command, char *ret, int retlen, void *hwnd)
{
    char verb[16], alias[64];
    int i;
    (void)hwnd;
    if (sscanf(command, "%15s", verb) != 1) return MCIERR_UNRECOGNIZED_COMMAND;
    if (strcmp(verb, "open") == 0) return open_file(command);
    if (sscanf(command, "%*s %63s", alias) != 1 || (i = find(alias)) < 0) return MCIERR_INVALID_DEVICE_NAME;
    if (strcmp(verb, "play") == 0) devices[i].mode = "playing";
    else if (strcmp(verb, "pause") == 0) { if (strcmp(devices[i].mode, "playing") == 0) devices[i].mode = "paused"; }
    else if (strcmp(verb, "stop") == 0) devices[i].mode = "stopped";
    else if (strcmp(verb, "close") == 0) devices[i].alias[0] = 0;
    else if (strcmp(verb, "status") == 0 && strstr(command, " mode")) { if (ret && retlen > 0) snprintf(ret, retlen, "%s", devices[i].mode); }
    else return MCIERR_UNRECOGNIZED_COMMAND;
    return 0;
}
