/*
 * Lists the three colour modes a scan can use.
 */
namespace RENVORIA.ImagingService.Model
{
    public enum ColorModeEnum
    {
        BW = 0,
        GrayScale = 1,
        Color = 2
    }
}
