/*
 * Stores a refresh token record: its id, client id, user name, UTC issue and expiry times, the
 * token value and its ticket text.
 */
using System;

namespace Renvoria.WebScan.Model
{
	public class RefreshToken
	{
		public string Id { get; set; }

		public string ClientId { get; set; }

		public string UserName { get; set; }

		public DateTime IssuedUTC { get; set; }

		public DateTime ExpiresUTC { get; set; }

		public string Value { get; set; }

		public string Ticket { get; set; }
	}
}
