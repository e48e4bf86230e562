/*
 * Holds one set of scanner options: device and image parameters, clean-up filters, barcode and
 * blank detection, and compression. The constructor supplies defaults for compression, resolution,
 * paper size, contrast, brightness and colour mode, and every other boolean starts false.
 */
using RENVORIA.ImagingService.Model;

namespace RENVORIA.WebScanShare
{
    public class ScanSetting
    {
        /// <summary>
        /// The explicit values run from 0 for the heaviest compression to 5 for none, so the
        /// numeric order follows the strength.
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

        public bool UseFeeder { get; set; }
        public int Resolution { get; set; }
        public int PaperSize { get; set; }
        public int Contrast { get; set; }
        public int Brightness { get; set; }
        public bool AutoBrightness { get; set; }
        public int ColorMode { get; set; }
        public bool Duplex { get; set; }
        public bool ShowTWAINUI { get; set; }

        public bool RemoveIsolatedDots { get; set; }
        public bool RemoveBlackBorder { get; set; }
        public bool AutoDeskew { get; set; }
        public bool AutoDespecle { get; set; }

        public bool DetectAll1DBarcode { get; set; }
        public int Detect1DBarcodeType { get; set; }
        public bool DetectQRBarcode { get; set; }
        public bool DetectBlank { get; set; }
        public int DetectBlankThreshold { get; set; }
        public bool Compression { get; set; }

        public CompressionRateEnum CompressionRate { get; set; }
        public bool DetectBarcode { get; set; }
        public BarcodeType BarcodeType { get; set; }

        /// <summary>
        /// AutoBrightness starts on, and integers not set here, such as DetectBlankThreshold, start
        /// at 0.
        /// </summary>
        public ScanSetting()
        {
            CompressionRate = CompressionRateEnum.MediumLight;
            Resolution = 200;
            PaperSize = 4;
            Contrast = 50;
            Brightness = 50;
            AutoBrightness = true;
            ColorMode = 0;
        }
    }
}
