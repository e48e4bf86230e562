/*
 * Reads the signed-in user, and reads or writes that user's settings by key, through the shared
 * GET and POST helpers.
 */
using System;
using System.Net.Http.Headers;
using Renvoria.WebScan.Core;
using Renvoria.WebScan.Model;

namespace Renvoria.WebScan.RestClient.Api
{
    public class UserApi : BaseAPIClient
    {
        public UserApi(Token token, string apiEndPoint, Func<AuthenticationHeaderValue> resolver) : base(token, apiEndPoint, resolver)
        {
        }

        public User GetCurrentUser()
        {
            var url = APIEndPoint + "/api/user/getcurrentuser";
            return Get<User>(url);
        }

        public UserSetting GetSettings(string userId, string key)
        {
            // userId and key are concatenated without escaping, so both must already be URL-safe.
            var url = APIEndPoint + "/api/user/getsetting?userId=" + userId+"&key="+key;
            return Get<UserSetting>(url);
        }

        public void SetSetting(string userId, UserSetting setting)
        {
            var url = APIEndPoint + "/api/user/setsetting?userid="+userId;
            Post<UserSetting>(url , setting);
        }
    }
}
