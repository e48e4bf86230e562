/*
 * Holds a user's id, name, password, type and data string.
 */
using System;
using Newtonsoft.Json;

namespace Renvoria.WebScan.Model
{
	public class User
    {
		public string Id { get; set; }

		public string UserName { get; set; }

		/// <summary>
		/// JsonIgnore leaves Password out when Json.NET writes or reads a User.
		/// </summary>
		[JsonIgnore]
		public string Password { get; set; }

		public string Type { get; set; }

		public string Data { get; set; }
	}
}
