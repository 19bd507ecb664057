/*
 * Stand-in for the receipt printer driver Help\TxWJPrnMod.dll (loaded through a dllmap in the
 * kiosk's App.config). The printer is simulated by files in the devices folder (PELDEZA_DEVICES,
 * else "devices" under the current directory): the status is the number in "printer-status"
 * (16, ready, when there is none), printed text is appended to "printer.out" and a cut appends a
 * line of dashes. The other calls do nothing.
 */
#include <stdio.h>
#include <stdlib.h>

/* TxDoFunction's function number for a paper cut. */
#define TX_FUNCTION_CUT 1

static void device_path(char *path, size_t size, const char *name)
{
    const char *folder = getenv("PELDEZA_DEVICES");
    snprintf(path, size, "%s/%s", folder && *folder ? folder : "devices", name);
}

static void print_text(const char *text, const char *end)
{
    char path[4096];
    FILE *out;
    device_path(path, sizeof path, "printer.out");
    out = fopen(path, "a");
    if (out == NULL)
        return;
    fputs(text ? text : "", out);
    fputs(end, out);
    fclose(out);
}

int TxOpenPrinter(int type, int idx) { return 1; }

long TxGetStatus(void)
{
    char path[4096];
    long status = 16;
    FILE *in;
    device_path(path, sizeof path, "printer-status");
    in = fopen(path, "r");
    if (in != NULL) {
        if (fscanf(in, "%ld", &status) != 1)
            status = 16;
        fclose(in);
    }
    return status;
}

int TxGetStatus2(void) { return (int)TxGetStatus(); }
void TxClosePrinter(void) {}
void TxInit(void) {}
void TxOutputString(const char *text) { print_text(text, ""); }
void TxNewline(void) { print_text("", "\n"); }
void TxOutputStringLn(const char *text) { print_text(text, "\n"); }
void TxResetFont(void) {}
int TxPrintImage(const char *path) { return 1; }
void TxSetupSerial(int attr) {}
int TxPrintBarcode(int type, unsigned char *data) { return 1; }

void TxDoFunction(int func, int param1, int param2)
{
    if (func == TX_FUNCTION_CUT)
        print_text("--------------------------------", "\n");
}

int TxWritePrinter(const char *buffer, int func)
{
    print_text(buffer, "");
    return 1;
}
