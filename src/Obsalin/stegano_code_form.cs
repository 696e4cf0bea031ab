using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsalin.Shared.Application;
using Sunny.UI;

namespace Obsalin
{
	public partial class FrmIndonetworkCoIdSetting : UIEditForm
	{
		private void InitializeComponent()
		{
			Tab1 = new UITabControl { Dock = DockStyle.Fill };
			TabOptions = new TabPage();
			TabFilters = new TabPage();
			LblLogin = new UILabel();
			LblUsername = new UILabel();
			Username = new UITextBox { Width = 200 };
			LblPassword = new UILabel();
			Password = new UITextBox { Width = 200, UseSystemPasswordChar = true };
			LblOptions = new UILabel();
			IsSaveOnlyHasPhone = new UICheckBox { Width = 300 };
			LblPhoneFormat = new UILabel { Text = "Phone format" };
			PhoneFormat = new UIComboBox { Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
			PhoneFormat.Items.Add(new AppSettings().PhoneFormat);
			LblFilterPhoneInitial = new UILabel { Text = "Phone initials" };
			FilterPhoneInitial = new UITextBox { Width = 200 };
			FilterPhoneInitialInfo = new UILabel { Width = 420 };
			LblInterval = new UILabel();
			LblIntervalList = new UILabel();
			IntervalListMin = new UITextBox { Width = 50 };
			uiLabel11 = new UILabel { Text = "-", Width = 15 };
			IntervalListMax = new UITextBox { Width = 50 };
			LblSecond1 = new UILabel();
			LblIntervalNextPage = new UILabel();
			IntervalNextPageMin = new UITextBox { Width = 50 };
			uiLabel7 = new UILabel { Text = "-", Width = 15 };
			IntervalNextPageMax = new UITextBox { Width = 50 };
			LblSecond2 = new UILabel();
			LblIntervalDetail = new UILabel();
			IntervalDetailMin = new UITextBox { Width = 50 };
			uiLabel1 = new UILabel { Text = "-", Width = 15 };
			IntervalDetailMax = new UITextBox { Width = 50 };
			LblSecond3 = new UILabel();
			BtnReset = new UISymbolButton { Width = 150 };
			LblFilterUrls = new UILabel { Width = 300 };
			FilterUrls = new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Width = 440, Height = 300 };

			void Row(TabPage page, int y, params Control[] controls)
			{
				int x = 10;
				foreach (var c in controls)
				{
					c.Location = new System.Drawing.Point(x, y);
					x += c.Width + 5;
					page.Controls.Add(c);
				}
			}
			Row(TabOptions, 10, LblLogin);
			Row(TabOptions, 40, LblUsername, Username);
			Row(TabOptions, 70, LblPassword, Password);
			Row(TabOptions, 110, LblOptions);
			Row(TabOptions, 140, IsSaveOnlyHasPhone);
			Row(TabOptions, 170, LblPhoneFormat, PhoneFormat);
			Row(TabOptions, 200, LblFilterPhoneInitial, FilterPhoneInitial);
			Row(TabOptions, 230, FilterPhoneInitialInfo);
			Row(TabOptions, 270, LblInterval);
			Row(TabOptions, 300, LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1);
			Row(TabOptions, 330, LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2);
			Row(TabOptions, 360, LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3);
			Row(TabOptions, 400, BtnReset);
			Row(TabFilters, 10, LblFilterUrls);
			Row(TabFilters, 40, FilterUrls);
			Tab1.TabPages.Add(TabOptions);
			Tab1.TabPages.Add(TabFilters);
			Controls.Add(Tab1);
			Tab1.BringToFront();
			ClientSize = new System.Drawing.Size(480, 500);

			Load += FrmIndonetworkCoIdSetting_Load;
			btnOK.Click += btnOK_Click;
			BtnReset.Click += BtnReset_Click;
			PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
			FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
			IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
		}
	}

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
