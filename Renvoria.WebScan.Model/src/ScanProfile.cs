/*
 * Named scan profile with an enabled flag, its ScanSetting, and a lock map keyed by ScanSetting
 * property name.
 */
using System.Collections.Generic;
using RENVORIA.ImagingService.Model;

namespace Renvoria.WebScan.Model
{
	public class ScanProfile
	{
		public string Id { get; set; }

		public string Name { get; set; }

        public Dictionary<string, bool> Lock { get; set; }

        public ScanSetting Settings { get; set; }

		public bool Enabled { get; set; }

		public ScanProfile()
        {
            Settings = new ScanSetting();

            // Initialize lock
            var settingProperties = typeof(ScanSetting).GetProperties();
            this.Lock = new Dictionary<string, bool>();
            foreach(var p in settingProperties)
            {
                this.Lock.Add(p.Name, false);
            }
		}
    }
}
