namespace MeetingTools {
	using System;
	using System.IO;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using AddinExpress.MSO;
	using AddinExpress.OL;
	using Microsoft.Office.Interop.Outlook;
	
	[ProgId("MeetingTools.AddinModule")]
	[GuidAttribute("54DFA77A-9E2E-402E-B1CD-1B036CDCF749")]
	public class AddinModule : ADXAddinModule {
		
		private AddinExpress.MSO.ADXOlInspectorCommandBar meetingCommandBar;
		private AddinExpress.MSO.ADXCommandBarButton followupButton;
		private System.Windows.Forms.ImageList imgList;
		private AddinExpress.MSO.ADXRibbonTab followupRibbonTab;
		private AddinExpress.MSO.ADXRibbonGroup actionRibbonGroup;
		private AddinExpress.MSO.ADXRibbonButton followupRibbonButton;
		private AddinExpress.MSO.ADXRibbonButton sortRibbonButton;
		private AddinExpress.MSO.ADXOutlookAppEvents adxOutlookEvents;
		private AddinExpress.MSO.ADXCommandBarButton recipientListButton;
		private AddinExpress.MSO.ADXCommandBarButton trackingCommandBarButton;
		private AddinExpress.MSO.ADXRibbonButton trackingButton;
		private System.Windows.Forms.ImageList imageList2;
		private AddinExpress.OL.ADXOlFormsManager formsManager;
		private AddinExpress.MSO.ADXRibbonTab meetingToolsRibbonTab;
		private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup1;
		private AddinExpress.MSO.ADXRibbonButton explorerSettingsRibbonButton;
		private AddinExpress.MSO.ADXRibbonGroup adxRibbonGroup2;
		private AddinExpress.MSO.ADXRibbonButton explorerProgramInfoRibbonButton;
		private AddinExpress.MSO.ADXRibbonButton explorerOnlineInfoRibbonButton;
		private System.Windows.Forms.ImageList imageList3;
		private AddinExpress.MSO.ADXRibbonGroup questionRibbonGroup;
		private AddinExpress.MSO.ADXRibbonButton questionRibbonButton;
		private AddinExpress.MSO.ADXRibbonButton answerStatisticsButton;
		private System.ComponentModel.IContainer components;
		
		public AddinModule() {
			System.Windows.Forms.Application.EnableVisualStyles();
			InitializeComponent();
		}
		
		#region Add-in Express automatic code
		
		// Required by Add-in Express - do not modify
		// the methods within this region
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
			this.meetingCommandBar = new AddinExpress.MSO.ADXOlInspectorCommandBar(this.components);
			this.trackingCommandBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.followupButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
			this.recipientListButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
			this.followupRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
			this.actionRibbonGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.trackingButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.followupRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.sortRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.imageList3 = new System.Windows.Forms.ImageList(this.components);
			this.questionRibbonGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.questionRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.answerStatisticsButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
			this.formsManager = new AddinExpress.OL.ADXOlFormsManager(this.components);
			this.meetingToolsRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
			this.adxRibbonGroup1 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.explorerSettingsRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.adxRibbonGroup2 = new AddinExpress.MSO.ADXRibbonGroup(this.components);
			this.explorerProgramInfoRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			this.explorerOnlineInfoRibbonButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
			resources.ApplyResources(this.meetingCommandBar, "meetingCommandBar");
			this.meetingCommandBar.CommandBarTag = "e75510a6-1f6c-46f6-a4b6-6a3bd1598e1d";
			((AddinExpress.MSO.ADXBaseControlCollection)(this.meetingCommandBar.Controls)).Add(this.trackingCommandBarButton);
			((AddinExpress.MSO.ADXBaseControlCollection)(this.meetingCommandBar.Controls)).Add(this.followupButton);
			((AddinExpress.MSO.ADXBaseControlCollection)(this.meetingCommandBar.Controls)).Add(this.recipientListButton);
			this.meetingCommandBar.ItemTypes = ((AddinExpress.MSO.ADXOlInspectorItemTypes)(6));
			this.meetingCommandBar.Temporary = true;
			this.meetingCommandBar.UpdateCounter = 13;
			resources.ApplyResources(this.trackingCommandBarButton, "trackingCommandBarButton");
			this.trackingCommandBarButton.ControlTag = "11232fdb-735d-45ff-ba8d-464dc9c4d015";
			this.trackingCommandBarButton.Image = 2;
			this.trackingCommandBarButton.ImageList = this.imgList;
			this.trackingCommandBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.trackingCommandBarButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
			this.trackingCommandBarButton.Temporary = true;
			this.trackingCommandBarButton.UpdateCounter = 12;
			this.trackingCommandBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.trackingCommandBarButton_Click);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList.Images.SetKeyName(0, "followup");
			this.imgList.Images.SetKeyName(1, "sort");
			this.imgList.Images.SetKeyName(2, "EventSearch");
			resources.ApplyResources(this.followupButton, "followupButton");
			this.followupButton.ControlTag = "fa2e0c2d-cc95-4211-bcff-43150a40bd05";
			this.followupButton.Image = 0;
			this.followupButton.ImageList = this.imgList;
			this.followupButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.followupButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
			this.followupButton.Temporary = true;
			this.followupButton.UpdateCounter = 15;
			this.followupButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.followupButton_Click);
			resources.ApplyResources(this.recipientListButton, "recipientListButton");
			this.recipientListButton.ControlTag = "766d3c40-30e4-4f28-a228-f2cde73bc5e4";
			this.recipientListButton.Image = 1;
			this.recipientListButton.ImageList = this.imgList;
			this.recipientListButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.recipientListButton.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
			this.recipientListButton.Temporary = true;
			this.recipientListButton.UpdateCounter = 8;
			this.recipientListButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.recipientListButton_Click);
			resources.ApplyResources(this.followupRibbonTab, "followupRibbonTab");
			this.followupRibbonTab.Controls.Add(this.actionRibbonGroup);
			this.followupRibbonTab.Controls.Add(this.questionRibbonGroup);
			this.followupRibbonTab.Id = "followupRibbonTab";
			this.followupRibbonTab.Ribbons = ((AddinExpress.MSO.ADXRibbons)(28));
			resources.ApplyResources(this.actionRibbonGroup, "actionRibbonGroup");
			this.actionRibbonGroup.Controls.Add(this.trackingButton);
			this.actionRibbonGroup.Controls.Add(this.followupRibbonButton);
			this.actionRibbonGroup.Controls.Add(this.sortRibbonButton);
			this.actionRibbonGroup.Id = "adxRibbonGroup_bf8775071d1049179d9391225c01a715";
			this.actionRibbonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.actionRibbonGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)(28));
			resources.ApplyResources(this.trackingButton, "trackingButton");
			this.trackingButton.Id = "adxRibbonButton_b6fb0795fea448a5982cf856881addec";
			this.trackingButton.Image = 2;
			this.trackingButton.ImageList = this.imgList;
			this.trackingButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.trackingButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(28));
			this.trackingButton.Visible = false;
			this.trackingButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.trackingButton_OnClick);
			resources.ApplyResources(this.followupRibbonButton, "followupRibbonButton");
			this.followupRibbonButton.Id = "followupRibbonButton";
			this.followupRibbonButton.Image = 0;
			this.followupRibbonButton.ImageList = this.imgList;
			this.followupRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.followupRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(28));
			this.followupRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.followupRibbonButton_OnClick);
			resources.ApplyResources(this.sortRibbonButton, "sortRibbonButton");
			this.sortRibbonButton.Id = "adxRibbonButton_48aa2f8db96b419aa1b3865ae3b4c0da";
			this.sortRibbonButton.Image = 0;
			this.sortRibbonButton.ImageList = this.imageList3;
			this.sortRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.sortRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(28));
			this.sortRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.sortRibbonButton_OnClick);
			this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
			this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList3.Images.SetKeyName(0, "paste");
			this.imageList3.Images.SetKeyName(1, "questions");
			this.imageList3.Images.SetKeyName(2, "questions2");
			this.imageList3.Images.SetKeyName(3, "history");
			this.imageList3.Images.SetKeyName(4, "schema");
			this.imageList3.Images.SetKeyName(5, "analysis");
			resources.ApplyResources(this.questionRibbonGroup, "questionRibbonGroup");
			this.questionRibbonGroup.Controls.Add(this.questionRibbonButton);
			this.questionRibbonGroup.Controls.Add(this.answerStatisticsButton);
			this.questionRibbonGroup.Id = "adxRibbonGroup_9139a5179a464226ad3c9ddfedccbf9a";
			this.questionRibbonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.questionRibbonGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)(28));
			resources.ApplyResources(this.questionRibbonButton, "questionRibbonButton");
			this.questionRibbonButton.Id = "adxRibbonButton_b017978cdf3f43b48694ffef30b27714";
			this.questionRibbonButton.Image = 2;
			this.questionRibbonButton.ImageList = this.imageList3;
			this.questionRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.questionRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(28));
			this.questionRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.questionRibbonButton_OnClick);
			resources.ApplyResources(this.answerStatisticsButton, "answerStatisticsButton");
			this.answerStatisticsButton.Id = "adxRibbonButton_6a6b0f450b50450c967385a022e01a9f";
			this.answerStatisticsButton.Image = 5;
			this.answerStatisticsButton.ImageList = this.imageList3;
			this.answerStatisticsButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.answerStatisticsButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(28));
			this.answerStatisticsButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.answerStatisticsButton_OnClick);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "info");
			this.imageList2.Images.SetKeyName(1, "settings");
			this.imageList2.Images.SetKeyName(2, "globe");
			this.adxOutlookEvents.ItemSend += new AddinExpress.MSO.ADXOlItemSend_EventHandler(this.adxOutlookEvents_ItemSend);
			this.adxOutlookEvents.NewInspector += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.adxOutlookEvents_NewInspector);
			this.adxOutlookEvents.InspectorActivate += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.adxOutlookEvents_InspectorActivate);
			this.adxOutlookEvents.NewMailEx += new AddinExpress.MSO.ADXOlNewMailEx_EventHandler(this.adxOutlookEvents_NewMailEx);
			this.formsManager.SetOwner(this);
			resources.ApplyResources(this.meetingToolsRibbonTab, "meetingToolsRibbonTab");
			this.meetingToolsRibbonTab.Controls.Add(this.adxRibbonGroup1);
			this.meetingToolsRibbonTab.Controls.Add(this.adxRibbonGroup2);
			this.meetingToolsRibbonTab.Id = "adxRibbonTab_e1f4ecfb9f374e7bb0d1aaa6c748e957";
			this.meetingToolsRibbonTab.Ribbons = ((AddinExpress.MSO.ADXRibbons)(16777216));
			resources.ApplyResources(this.adxRibbonGroup1, "adxRibbonGroup1");
			this.adxRibbonGroup1.Controls.Add(this.explorerSettingsRibbonButton);
			this.adxRibbonGroup1.Id = "adxRibbonGroup_ebec8457b1074ef385cde0da08919948";
			this.adxRibbonGroup1.Image = 1;
			this.adxRibbonGroup1.ImageList = this.imageList2;
			this.adxRibbonGroup1.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroup1.Ribbons = ((AddinExpress.MSO.ADXRibbons)(16777216));
			resources.ApplyResources(this.explorerSettingsRibbonButton, "explorerSettingsRibbonButton");
			this.explorerSettingsRibbonButton.Id = "adxRibbonButton_278b13f55e6d4c12b9372e64bc9aff45";
			this.explorerSettingsRibbonButton.Image = 1;
			this.explorerSettingsRibbonButton.ImageList = this.imageList2;
			this.explorerSettingsRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.explorerSettingsRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(16777216));
			this.explorerSettingsRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.explorerSettingsRibbonButton_OnClick);
			resources.ApplyResources(this.adxRibbonGroup2, "adxRibbonGroup2");
			this.adxRibbonGroup2.Controls.Add(this.explorerProgramInfoRibbonButton);
			this.adxRibbonGroup2.Controls.Add(this.explorerOnlineInfoRibbonButton);
			this.adxRibbonGroup2.Id = "adxRibbonGroup_e3a24bb5756a45db97a75a09b06fee9b";
			this.adxRibbonGroup2.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.adxRibbonGroup2.Ribbons = ((AddinExpress.MSO.ADXRibbons)(16777216));
			resources.ApplyResources(this.explorerProgramInfoRibbonButton, "explorerProgramInfoRibbonButton");
			this.explorerProgramInfoRibbonButton.Id = "adxRibbonButton_998b5fe11bef4ec68abc0d52f778077f";
			this.explorerProgramInfoRibbonButton.Image = 0;
			this.explorerProgramInfoRibbonButton.ImageList = this.imageList2;
			this.explorerProgramInfoRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.explorerProgramInfoRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(16777216));
			this.explorerProgramInfoRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.explorerProgramInfoRibbonButton_OnClick);
			resources.ApplyResources(this.explorerOnlineInfoRibbonButton, "explorerOnlineInfoRibbonButton");
			this.explorerOnlineInfoRibbonButton.Id = "adxRibbonButton_5364a2b567d74e6793099bb88bc92217";
			this.explorerOnlineInfoRibbonButton.Image = 2;
			this.explorerOnlineInfoRibbonButton.ImageList = this.imageList2;
			this.explorerOnlineInfoRibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.explorerOnlineInfoRibbonButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(16777216));
			this.explorerOnlineInfoRibbonButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.explorerOnlineInfoRibbonButton_OnClick);
			resources.ApplyResources(this, "$this");
			this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
			this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
			this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
			this.AddinBeginShutdown += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);
		}
		
		public override System.ComponentModel.IContainer GetContainer() {
			if ((this.components == null)) {
				this.components = new System.ComponentModel.Container();
			}
			return this.components;
		}
		
		[ComRegisterFunction()]
		public static void AddinRegister(System.Type t) {
			ADXAddinModule.ADXRegister(t);
		}
		
		[ComUnregisterFunction()]
		public static void AddinUnregister(System.Type t) {
			ADXAddinModule.ADXUnregister(t);
		}
		
		public override void UninstallControls() {
			base.UninstallControls();
		}
		#endregion Add-in Express automatic code
		
		
		public static AddinModule CurrentInstance {
			get {
				return (ADXAddinModule.CurrentInstance as AddinModule);
			}
		}
		
		public Microsoft.Office.Interop.Outlook._Application OutlookApp {
			get {
				return (base.HostApplication as Microsoft.Office.Interop.Outlook._Application);
			}
		}
		
		private void followupButton_Click(object sender) {
			if (Globals.CanUseFeature()) {
				if (!Globals.ContainDistList()) {
					FollowUpForm followup = new FollowUpForm();
					followup.Show();
				}
			}
			else {
				MessageBox.Show(GlobalResoures.Resources.FollowUpOnlyIfPermissionExist);
			}
		}

		private void followupRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			if (Globals.CanUseFeature())
			{
				if (!Globals.ContainDistList())
				{
					FollowUpForm followup = new FollowUpForm();
					followup.Show();
				}
			}
			else
			{
				MessageBox.Show(GlobalResoures.Resources.FollowUpOnlyIfPermissionExist);
			}
		}
		
		private void sortRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			if (Globals.CanUseFeature())
			{
				if (!Globals.ContainDistList())
				{
					SortForm sort = new SortForm();
					sort.Show();
				}
			}
			else
			{
				MessageBox.Show(GlobalResoures.Resources.FollowUpOnlyIfPermissionExist);
			}
		}
		
		private void adxOutlookEvents_ItemSend(object sender, AddinExpress.MSO.ADXOlItemSendEventArgs e) {
		}
		
		#region pagtigaran ang settings from registry and load database files from the startup location
		private void AddinModule_AddinStartupComplete(object sender, System.EventArgs e) {
            
			try {
				LoadData();

				Globals.outApp = this.OutlookApp;
				Globals.currentUser = Globals.outApp.Session.CurrentUser.AddressEntry;

				if(OutlookApp.Version.Split('.')[0] == "15") {
					followupRibbonTab.Caption = followupRibbonTab.Caption.ToUpper();                    
					meetingToolsRibbonTab.Caption = meetingToolsRibbonTab.Caption.ToUpper();
				}
				Utilities.GetRegistrySettings();

				Utilities.GetLicenseInformation();

                Utilities.GrapIncomingCommentsSinceLastRun();

				if(!Globals.IsLicensed)
				{
					if (Globals.TrialDaysLeft < Convert.ToDecimal(1.00))
					{
						followupRibbonTab.Visible = false;
						meetingToolsRibbonTab.Visible = false;
						meetingCommandBar.Visible = false;
					}
					else
					{
						new SplashForm { TopMost = true }.Show();
					}
				}
                switch (Globals.ThisVersionType)
                {
                    case Globals.VersionType.Entry:
                    case Globals.VersionType.Basic:
						trackingButton.Visible = false;
						questionRibbonGroup.Visible = false;
                        break;
                    case Globals.VersionType.Pro:
                        break;
                    case Globals.VersionType.Full:
                        break;
				}
            }
			catch (System.Exception x) {
				MessageBox.Show(x.Message + Environment.NewLine + x.StackTrace, "Meeting Tools startup Error");
			}
		}

		private void LoadData()
        {
			try
			{
				Globals.IsDatabaseActive = false;
				var appLocation = Utilities.GetThisAppLocation();
				if (!String.IsNullOrEmpty(appLocation))
				{
					var newLocation = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
					if (File.Exists(newLocation + "\\mt_data.xml") == false)
					{
						File.Delete(newLocation + "\\mt_data.xml");
						File.Copy(appLocation + "\\mt_data.xml", newLocation + "\\mt_data.xml");
					}
					Globals.IsDatabaseActive = true;
					Globals.DatabaseLocation = newLocation + "\\mt_data.xml";

					Globals.DbSet = new System.Data.DataSet();
					Globals.DbSet.ReadXml(Globals.DatabaseLocation);

					Globals.DbComments = Globals.DbSet.Tables["Comment"];
					Globals.DbSettings = Globals.DbSet.Tables["Property"];
					// A filtered DataView: Mono has no EnumerableRowCollection.AsDataView.
					var ResultSet = new DataView(Globals.DbSettings, "Key = 'LastCollectCommentsDateTime'", "", DataViewRowState.CurrentRows).ToTable();
					if (!(ResultSet.Rows.Count > 0))
					{
						System.Data.DataRow dbrow = Globals.DbSettings.NewRow();
						dbrow["Key"] = "LastCollectCommentsDateTime";
						dbrow["Value"] = DateTime.Now.AddMonths(-6);
						Globals.DbSettings.Rows.Add(dbrow);
						Globals.DbSettings.AcceptChanges();
						Globals.DbSet.WriteXml(Globals.DatabaseLocation, XmlWriteMode.WriteSchema);
					}



				}
			}
			
			catch(System.Exception e)
			{
				MessageBox.Show(e.Message + Environment.NewLine + e.StackTrace, GlobalResoures.Resources.ErrorOccurred);
			}
        }
		#endregion
		
		#region check if current appointment is not empty
		private void adxOutlookEvents_NewInspector(object sender, object inspector, string folderName) {

			Inspector insp = (Inspector)inspector;
			if (insp.CurrentItem is AppointmentItem) {
				Globals.currentItem = (AppointmentItem)insp.CurrentItem;
			}
		}
		#endregion
		
		private void adxOutlookEvents_InspectorActivate(object sender, object inspector, string folderName) {
			adxOutlookEvents_NewInspector(sender, inspector, folderName);
		}
		
		private void recipientListButton_Click(object sender) {
			if (Globals.CanUseFeature())
			{
				if (!Globals.ContainDistList())
				{
					SortForm sort = new SortForm();
					sort.ShowDialog();
				}
			}
			else
			{
				MessageBox.Show(GlobalResoures.Resources.FollowUpOnlyIfPermissionExist);
			}
		}
		
		private void trackingCommandBarButton_Click(object sender) {
			if (Globals.CanUseFeature())
			{
				if (!Globals.ContainDistList())
				{
					DirectSearchForm trackSearch = new DirectSearchForm();
					trackSearch.Show();
				}
			}
			else
			{
				MessageBox.Show(GlobalResoures.Resources.FollowUpOnlyIfPermissionExist);
			}
		}
		
		private void trackingButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			if (Globals.CanUseFeature())
			{
				if (!Globals.ContainDistList())
				{
					DirectSearchForm trackSearch = new DirectSearchForm();
					trackSearch.Show();
				}
			}
			else
			{
				MessageBox.Show(GlobalResoures.Resources.FollowUpOnlyIfPermissionExist);
			}
		}
		
		#region pagsave sa settings sa registry
		private void AddinModule_AddinBeginShutdown(object sender, System.EventArgs e) {
			try {
				Utilities.SetRegistrySettings();
				Globals.outApp = null;
			}
			catch (System.Exception x) {
				MessageBox.Show(x.Message, "Shutdown Error");
			}
		}
		#endregion
		
		private void AddinModule_AddinInitialize(object sender, System.EventArgs e)
		{
			Globals.SetLCID(OutlookApp);
			Utilities.SetLanguage("");
		}
		
		private void infoRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			AboutForm about = new AboutForm();
			about.Show();
		}
		
		private void settingsRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			OptionsForm settings = new OptionsForm();
			settings.ShowDialog();
		}
		
		private void adxOutlookEvents_NewMailEx(object sender, string entryIDCollection) {
			Utilities.CollectComments(entryIDCollection);
		}
		
		private void explorerProgramInfoRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			AboutForm about = new AboutForm();
			about.Show();
		}
		
		private void explorerSettingsRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			OptionsForm settings = new OptionsForm();
			settings.ShowDialog();
		}
		
		private void explorerOnlineInfoRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			Utilities.OpenSite("http://www.agenda-helper.example");
		}
		
		private void questionRibbonButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			if(!Globals.CanUseFeature())
			{
				MessageBox.Show(GlobalResoures.Resources.UseOnlyIfOrganizer);
				return;
			}
			string conversationIndex = "";
			if(Globals.currentItem != null)
			{
				var conIndex = Globals.currentItem.ConversationIndex;
				if(!String.IsNullOrWhiteSpace(conIndex))
				conversationIndex = conIndex.Substring(0, 44);
			}
			Globals.answerLink = "";
			BrowserForm browser = new BrowserForm();
			string lang = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Split('-')[0];
			browser.URLstring = "http://www.agenda-helper.example/" + lang + "/home/questionlist?meetingid=" + conversationIndex;
			browser.ShowDialog();
			browser.Dispose();
			if(!string.IsNullOrWhiteSpace(Globals.answerLink))
			{
				Globals.currentItem.Body = Globals.currentItem.Body + Globals.answerLink;
			}
		}
		
		private void answerStatisticsButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed) {
			if(!Globals.CanUseFeature())
			{
				MessageBox.Show(GlobalResoures.Resources.UseOnlyIfOrganizer);
				return;
			}
			string conversationIndex = "";
			if(Globals.currentItem != null)
			{
				var conIndex = Globals.currentItem.ConversationIndex;
				if(!String.IsNullOrWhiteSpace(conIndex))
				conversationIndex = conIndex.Substring(0, 44);
			}
			Globals.answerLink = "";
			BrowserForm browser = new BrowserForm();
			string lang = System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Split('-')[0];
			browser.URLstring = "http://www.agenda-helper.example/" + lang + "/home/answerstatistics?meetingid=" + conversationIndex;
			browser.ShowDialog();
			browser.Dispose();
		}
	}
}
