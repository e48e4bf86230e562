/*
 * Checks three model rules on their own: the defaults and the per-setting lock map that a new
 * ScanProfile starts with, how Json.NET writes enums and a user's password, and that the shared
 * date-time format round-trips a time.
 */
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RENVORIA.ImagingService.Model;
using Renvoria.WebScan.Model;
using Xunit;

namespace RenvoriaWebScan.Tests
{
    public class ModelTests
    {
        [Fact]
        public void NewScanProfileHoldsDefaultsAndOneUnlockedLockPerSetting()
        {
            var profile = new ScanProfile();

            Assert.Equal(200, profile.Settings.Resolution);
            Assert.Equal(PaperSizeEnum.A4, profile.Settings.PaperSize);
            Assert.Equal(ScanSetting.CompressionRateEnum.MediumLight, profile.Settings.CompressionRate);
            Assert.True(profile.Settings.AutoBrightness);
            // Reflection lists every public ScanSetting property, so adding a setting without a
            // matching lock entry makes this test fail.
            var names = typeof(ScanSetting).GetProperties().Select(p => p.Name).OrderBy(n => n);
            Assert.Equal(names, profile.Lock.Keys.OrderBy(n => n));
            Assert.All(profile.Lock.Values, locked => Assert.False(locked));
        }

        [Fact]
        public void JsonWritesEnumsByNameAndNeverThePassword()
        {
            var field = JObject.Parse(JsonConvert.SerializeObject(new Field { DataType = DataType.Picklist }));
            var session = JObject.Parse(JsonConvert.SerializeObject(new ScanSession { State = ScanSessionState.Upload }));
            var user = JObject.Parse(JsonConvert.SerializeObject(new User { UserName = "ann", Password = "secret" }));

            Assert.Equal("Picklist", (string)field["DataType"]);
            Assert.Equal("Upload", (string)session["State"]);
            Assert.Equal("ann", (string)user["UserName"]);
            // With a JObject, a null result means the key is absent; a written null would come
            // back as a JValue instead.
            Assert.Null(user["Password"]);
        }

        [Fact]
        public void SharedDateTimeFormatReadsBackAnAfternoonTime()
        {
            // An afternoon hour is used so that a 12-hour hour field in the format would show up
            // here.
            var afternoon = new DateTime(2020, 3, 5, 14, 7, 9);

            // Invariant culture makes the '/' and ':' separators in the custom format literal.
            string text = afternoon.ToString(Constant.DATE_TIME_FORMAT, CultureInfo.InvariantCulture);

            Assert.Equal("2020/03/05-14:07:09", text);
            Assert.Equal(afternoon, DateTime.ParseExact(text, Constant.DATE_TIME_FORMAT, CultureInfo.InvariantCulture));
        }
    }
}
