/*
 * Byte values for test patterns, with NONE at 0xff, and two command codes.
 */
namespace LorleDex {
    public enum VcsTestMode : byte {
        RED, GREEN, BLUE, WHITE, BLACK, HLINE, VLINE, SLASH0, SLASH1, TIME, ADDR, NONE = 0xff
    }

    public enum MST_COMMAND : byte {
        FILE_LIST = 0xAA,
        CURRENT_FILE = 0xA7,
    };
}
