/*
 * Holds the options for one scan as settable properties; the constructor fills in defaults of
 * resolution 200, A4, black and white, contrast and brightness 50 with auto brightness on, and a
 * MediumLight compression rate.
 */
namespace RENVORIA.ImagingService.Model
{
    public class ScanSetting
    {
        public ScanSetting()
        {
            this.CompressionRate = CompressionRateEnum.MediumLight;
            this.Resolution = 200;
            this.PaperSize = PaperSizeEnum.A4;
            this.Contrast = 50;
            this.Brightness = 50;
            this.AutoBrightness = true;
            this.ColorMode = ColorModeEnum.BW;
        }
        public bool UseFeeder { get; set; }
        public int Resolution { get; set; }
        public PaperSizeEnum PaperSize { get; set; }
        public int Contrast { get; set; }
        public int Brightness { get; set; }
        public bool AutoBrightness { get; set; }
        public ColorModeEnum ColorMode { get; set; }
        public bool Duplex { get; set; }
        public bool ShowTWAINUI { get; set; }
        public bool RemoveIsolatedDots { get; set; }
        public bool RemoveBlackBorder { get; set; }
        public bool AutoDeskew { get; set; }
        public bool AutoDespecle { get; set; }
        public bool DetectBlank { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays 0; every flag except AutoBrightness likewise
        /// starts false.
        /// </summary>
        public int DetectBlankThreshold { get; set; }
        public bool Compression { get; set; }
        public CompressionRateEnum CompressionRate { get; set; }
        public bool DetectBarcode { get; set; }
        /// <summary>
        /// Starts at 0, which matches no named member, so no barcode type is selected until one is
        /// assigned.
        /// </summary>
        public BarcodeType BarcodeType { get; set; }
        /// <summary>
        /// Values run from Strongest at 0 to NoCompression at 5, so a larger value means lighter
        /// compression.
        /// </summary>
        public enum CompressionRateEnum
        {
            Strongest = 0,
            Strong = 1,
            Medium = 2,
            MediumLight = 3,
            Light = 4,
            NoCompression = 5
        }
    }
}
