using System;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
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
}
