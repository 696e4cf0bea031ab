using System;
using System.Collections.Generic;
using System.Diagnostics;
using Obsalin.Shared.Application;

namespace Obsalin
{
	public class AppSession
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string code;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string lastProcess;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string searchKeyword;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string category;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int targetLimit;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isDebug;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isLoadImage;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int page;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int scrollKe;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isProcessing;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isStopScroll;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private AppSettings cfg;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<LeadTarget> targets;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<Lead> results;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<Log> logs;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<string> listIds;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<string> listIdsStr;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int jmlInsert;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int jmlUpdate;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int jmlIgnored;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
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
			TargetLimit = 10;
			IsDebug = false;
			IsLoadImage = false;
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
			LastUpdate = DateTime.UtcNow;
		}

		public void SetData(List<Lead> results, List<Log> logs)
		{
			Results = results;
			Logs = logs;
			LastUpdate = DateTime.UtcNow;
		}
	}
}
