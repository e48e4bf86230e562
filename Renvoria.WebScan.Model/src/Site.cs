/*
 * Builds a tree of sites: each Site holds its level, its parent's id, its child sites, and its
 * users and profiles as id and name pairs.
 */
using System.Collections.Generic;

namespace Renvoria.WebScan.Model
{
	public class SiteUserProfile
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}

    public class Site
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public int Level { get; set; }

		/// <summary>
		/// These defaults mean a new Site has an empty parent id and empty lists, not nulls.
		/// </summary>
		public string ParentSiteId { get; set; } = string.Empty;

		public List<Site> SubSites { get; set; } = new List<Site>();

		public List<SiteUserProfile> Users { get; set; } = new List<SiteUserProfile>();

		public List<SiteUserProfile> Profiles { get; set; } = new List<SiteUserProfile>();
	}
}
