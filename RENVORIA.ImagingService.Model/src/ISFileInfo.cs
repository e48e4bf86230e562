/*
 * Holds a file's name, version string and creation and last-modified timestamps.
 */
using System;

namespace RENVORIA.ImagingService.Model
{
    public class ISFileInfo
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModifiedDate { get; set; }
    }
}
