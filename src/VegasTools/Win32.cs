/*
 * Win32 window message numbers for keyboard and character input, for comparison with the message
 * identifier of incoming Windows messages.
 */
namespace VegasTools
{
    class Win32
    {
        public const int WM_KEYDOWN = 0x100;
        public const int WM_KEYUP = 0x101;
        public const int WM_CHAR = 0x102;
        public const int WM_SYSCHAR = 0x106;
        public const int WM_SYSKEYDOWN = 0x104;
        public const int WM_SYSKEYUP = 0x105;
        public const int WM_IME_CHAR = 0X286;
    }
}
