/*
 * Lists paper sizes as sequential values from 0; A4 is ScanSetting's default.
 */
namespace RENVORIA.ImagingService.Model
{
    public enum PaperSizeEnum
    {
        A0 = 0,
        A1 = 1,
        A2 = 2,
        A3 = 3,
        A4 = 4,
        A5 = 5,
        A6 = 6,
        B4 = 7,
        B5LETTER = 8,
        USLETTER = 9,
        USLEGAL = 10,
        USLEDGER = 11
    }
}
