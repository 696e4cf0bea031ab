/*
 * Holds the state of one account's collecting runs: the search input, the paging position, the
 * settings, the collected leads and logs, and counts of inserted, updated and ignored companies.
 * The worker window's background run writes it, and the window's UI timer reads it. LastUpdate
 * marks changes: SetData stamps it each time new lists are swapped in, so a reader can tell a new
 * snapshot from the one it already shows. The lists are replaced whole rather than edited, and
 * nothing here takes a lock.
 */
using System;
using System.Collections.Generic;
using Obsalin.Shared.Application;

namespace Obsalin
{
	public class AppSession
	{
		private string code;
		private string name;
		private string lastProcess;
		private string searchKeyword;
		private string category;
		private int targetLimit;
		private bool isDebug;
		private bool isLoadImage;
		private int page;
		private int scrollKe;
		private bool isProcessing;
		private bool isStopScroll;
		private AppSettings cfg;
		private List<LeadTarget> targets;
		private List<Lead> results;
		private List<Log> logs;
		/// <summary>
		/// Ids of the leads in Results, in the same order: Collect takes an id's position here as
		/// the position of its lead in the results list, so the two must grow together.
		/// </summary>
		private List<string> listIds;
		private List<string> listIdsStr;
		/// <summary>
		/// The three counters add up across runs and drop to zero only through the window's
		/// ResetCount.
		/// </summary>
		private int jmlInsert;
		private int jmlUpdate;
		private int jmlIgnored;
		private DateTime lastUpdate;

		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string LastProcess
		{
			get
			{
				return lastProcess;
			}
			set
			{
				lastProcess = value;
			}
		}

		public string SearchKeyword
		{
			get
			{
				return searchKeyword;
			}
			set
			{
				searchKeyword = value;
			}
		}

		public string Category
		{
			get
			{
				return category;
			}
			set
			{
				category = value;
			}
		}

		public int TargetLimit
		{
			get
			{
				return targetLimit;
			}
			set
			{
				targetLimit = value;
			}
		}

		public bool IsDebug
		{
			get
			{
				return isDebug;
			}
			set
			{
				isDebug = value;
			}
		}

		public bool IsLoadImage
		{
			get
			{
				return isLoadImage;
			}
			set
			{
				isLoadImage = value;
			}
		}

		public int Page
		{
			get
			{
				return page;
			}
			set
			{
				page = value;
			}
		}

		public int ScrollKe
		{
			get
			{
				return scrollKe;
			}
			set
			{
				scrollKe = value;
			}
		}

		public bool IsProcessing
		{
			get
			{
				return isProcessing;
			}
			set
			{
				isProcessing = value;
			}
		}

		public bool IsStopScroll
		{
			get
			{
				return isStopScroll;
			}
			set
			{
				isStopScroll = value;
			}
		}

		public AppSettings Cfg
		{
			get
			{
				return cfg;
			}
			set
			{
				cfg = value;
			}
		}

		public List<LeadTarget> Targets
		{
			get
			{
				return targets;
			}
			set
			{
				targets = value;
			}
		}

		public List<Lead> Results
		{
			get
			{
				return results;
			}
			set
			{
				this.results = value;
			}
		}

		public List<Log> Logs
		{
			get
			{
				return logs;
			}
			set
			{
				this.logs = value;
			}
		}

		public List<string> ListIds
		{
			get
			{
				return listIds;
			}
			set
			{
				listIds = value;
			}
		}

		public List<string> ListIdsStr
		{
			get
			{
				return listIdsStr;
			}
			set
			{
				listIdsStr = value;
			}
		}

		public int JmlInsert
		{
			get
			{
				return jmlInsert;
			}
			set
			{
				jmlInsert = value;
			}
		}

		public int JmlUpdate
		{
			get
			{
				return jmlUpdate;
			}
			set
			{
				jmlUpdate = value;
			}
		}

		public int JmlIgnored
		{
			get
			{
				return jmlIgnored;
			}
			set
			{
				jmlIgnored = value;
			}
		}

		public DateTime LastUpdate
		{
			get
			{
				return lastUpdate;
			}
			set
			{
				lastUpdate = value;
			}
		}

		public AppSession(string code, string name, AppSettings cfg)
		{
			Code = code;
			Name = name;
			LastProcess = "";
			SearchKeyword = "";
			Category = Module1.SERT("", 1373959668);
			// Default limit of saved companies per run; the worker window puts it in its text box
			// on creation.
			TargetLimit = 10;
			IsDebug = false;
			IsLoadImage = false;
			// Page numbers are 1-based; Collect also restarts Page at 1 on each run.
			Page = 1;
			ScrollKe = 1;
			IsProcessing = false;
			IsStopScroll = false;
			Cfg = cfg;
			Targets = new List<LeadTarget>();
			Results = new List<Lead>();
			Logs = new List<Log>();
			ListIds = new List<string>();
			ListIdsStr = new List<string>();
			JmlInsert = 0;
			JmlUpdate = 0;
			JmlIgnored = 0;
			// Starts at the creation time rather than the DateTime default, so the window's first
			// timer tick sees a change and binds the grid.
			LastUpdate = DateTime.UtcNow;
		}

		/// <summary>
		/// Keeps the given lists by reference and stamps LastUpdate so the window rebinds its grid.
		/// Collect passes fresh copies each time, so the bound list is never one the worker is
		/// still adding to.
		/// </summary>
		public void SetData(List<Lead> results, List<Log> logs)
		{
			Results = results;
			Logs = logs;
			LastUpdate = DateTime.UtcNow;
		}
	}
}
