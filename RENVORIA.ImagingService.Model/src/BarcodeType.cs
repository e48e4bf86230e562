/*
 * Defines barcode symbologies as bit flags: each member is a distinct power of two, so several
 * types can be combined in one value with bitwise OR.
 */
using System;

namespace RENVORIA.ImagingService.Model
{
    [Flags]
    public enum BarcodeType
    {
        Industrial2of5 = 1,
        Inverted2of5 = 2,
        Interleaved2of5 = 4,
        Iata2of5 = 8,
        Matrix2of5 = 16,
        Code39 = 32,
        Codeabar = 64,
        BcdMatrix = 128,
        DataLogic2of5 = 256,
        Code128 = 4096,
        CodeE93 = 16384,
        EAN13 = 32768,
        UPCA = 65536,
        EAN8 = 131072,
        UPCE = 262144,
        ADD5 = 524288,
        ADD2 = 1048576,
        /// <summary>
        /// Any1D is a bit of its own, not the OR of the 1D members above.
        /// </summary>
        Any1D = 4194304,
        QRCode = 8388608,
        DataMatrix = 16777216,
        MicroQR = 33554432,
        PDF417 = 67108864
    }
}
