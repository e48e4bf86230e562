/*
 * Plain data holders passed between the scanning, importing and request-handling code. They
 * describe a page with its detected barcodes, per-page processing and import job details, scan
 * state, request parameters and result envelopes. They carry no logic beyond constructors that set
 * defaults. ScanInfo and ImportFileInfo each bundle a WSPage with a ScanSetting. ScanInfo creates
 * both up front, while ImportFileInfo leaves them null until a caller assigns them.
 */
using System;

namespace RENVORIA.WebScanShare
{
    /// <summary>
    /// Holds one detected barcode's text, its numeric type code and its bounding box as a left/top
    /// position plus width and height.
    /// </summary>
    public class Barcode
    {
        public string Value { get; set; }
        public int Type { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public Barcode()
        {

        }
    }
    /// <summary>
    /// Describes a single page. The constructor sets ID to an empty string rather than null, while
    /// Barcodes and FileName stay null and the remaining flags stay false.
    /// </summary>
    public class WSPage
    {
        public string ID { get; set; }
        public int ProcessingTime { get; set; }
        public Barcode[] Barcodes { get; set; }
        public bool IsBlank { get; set; }
        public bool IsLastPage { get; set; }
        public string FileName { get; set; }
        public bool Loaded { get; set; }
        public WSPage()
        {
            ID = "";
            IsLastPage = false;
        }
    }
    public class ProcessImageInfo
    {
        public string BatchID { get; set; }
        public string PageID { get; set; }
        public string PageFileName { get; set; }
        public bool RotateLeft { get; set; }
    }
    /// <summary>
    /// Tracks the import of one file across its pages. There is no constructor, so wsPage and
    /// scanSetting start null and must be assigned before use.
    /// </summary>
    public class ImportFileInfo
    {
        public string BatchID { get; set; }
        public string FilePath { get; set; }
        public int FileID { get; set; }
        public int PageCount { get; set; }
        public int CurrentPage { get; set; }
        public bool IsPDF { get; set; }
        public bool Failed { get; set; }
        public string Message { get; set; }

        public WSPage wsPage { get; set; }
        public ScanSetting scanSetting { get; set; }
    }
    public class ScanInfo
    {
        public string Token { get; set; }
        public string BatchID { get; set; }
        public string ScanSourceName { get; set; }
        public string LastError { get; set; }
        public bool NeedInitialize { get; set; }
        public bool Stopped { get; set; }
        public bool Async { get; set; }
        public ScanSetting scanSetting { get; set; }
        public WSPage wsPage { get; set; }

        /// <summary>
        /// Creating both nested objects here means code that reads wsPage or scanSetting on a fresh
        /// ScanInfo gets default values rather than a null reference.
        /// </summary>
        public ScanInfo()
        {
            wsPage = new WSPage();
            scanSetting = new ScanSetting();
        }
    }
    public class WebScanServerInfo
    {
        public string URL { get; set; }
        public string Token { get; set; }
    }
    public class RequestParam
    {
        public string Token { get; set; }
        public int HTTPSPort { get; set; }
        public string BatchID { get; set; }
        public string BatchName { get; set; }
        public string PageID { get; set; }
        public string PageFileName { get; set; }
        public string Content { get; set; }
        public bool Async { get; set; }
        public string PrintText { get; set; }
        public int PrintPosisionLeft { get; set; }
        public int PrintPosisionTop { get; set; }
    }
    public class ResponseResult
    {
        public int Status { get; set; }
        public string Result { get; set; }

        /// <summary>
        /// The default constructor uses an empty string so Result is not null on a fresh instance.
        /// </summary>
        public ResponseResult()
        {
            Status = 0;
            Result = "";
        }

        public ResponseResult(int status, string message)
        {
            Status = status;
            Result = message;
        }
    }
    public class ScanSession
    {
        public string ScanSessionID { get; set; }
        public string ScanSource { get; set; }
        public ScanSetting ScanSetting { get; set; }
    }
    /// <summary>
    /// Per-page scan output with paths to the image, its thumbnail and a shadow copy. Only ID gets
    /// a non-null default, so Barcodes and every path start null.
    /// </summary>
    public class ScanData
    {
        public string ID { get; set; }
        public string ReplacementID { get; set; }
        public Barcode[] Barcodes;
        public string ImagePath { get; set; }
        public string ThumbnailPath { get; set; }
        public string ShadowImagePath { get; set; }
        public int ProcessingTime { get; set; }
        public bool IsLastPage { get; set; }
        public string LastErrorMessage { get; set; }
        public bool IsBlankPage { get; set; }

        public ScanData()
        {
            ID = "";
        }
    }
    public class ScanSessionResult
    {
        public int ErrorCode { get; set; }
        public string LastErrorMessage { get; set; }
        public string FilePath { get; set; }
        public int PageCount { get; set; }
        /// <summary>
        /// FilePath stays null and PageCount stays 0 until they are assigned.
        /// </summary>
        public ScanSessionResult()
        {
            ErrorCode = 0;
            LastErrorMessage = "";
        }
        public ScanSessionResult(int code, string msg)
        {
            ErrorCode = code;
            LastErrorMessage = msg;
        }
    }
}
