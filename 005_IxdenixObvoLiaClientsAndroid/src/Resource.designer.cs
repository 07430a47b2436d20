#pragma warning disable 1591

namespace Ixdenix.ObvoLia.Clients.Android {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}

		public partial class Drawable 
		{
			
			// aapt resource value: 0x7f020000
			public const int ic_action = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ic_disablenotifiction = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int ic_doneprovision = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ic_home = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int ic_notification = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ic_offers = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Icon = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int notificationoff = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int notificationon = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int offer = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int offers = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int offersFavorite = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int provisions = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int purchases = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int shops = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int shopsFavorite = 2130837519;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id 
		{
			
			// aapt resource value: 0x7f060008
			public const int Discount = 2131099656;
			
			// aapt resource value: 0x7f060001
			public const int NameText = 2131099649;
			
			// aapt resource value: 0x7f060005
			public const int NotesText = 2131099653;
			
			// aapt resource value: 0x7f060009
			public const int Price = 2131099657;
			
			// aapt resource value: 0x7f060007
			public const int PriceFull = 2131099655;
			
			// aapt resource value: 0x7f060017
			public const int ProvisionStatus = 2131099671;
			
			// aapt resource value: 0x7f060000
			public const int ProvisionText = 2131099648;
			
			// aapt resource value: 0x7f06001b
			public const int addProvisionButton = 2131099675;
			
			// aapt resource value: 0x7f06000c
			public const int buttonSearch = 2131099660;
			
			// aapt resource value: 0x7f060002
			public const int city = 2131099650;
			
			// aapt resource value: 0x7f060014
			public const int dateText = 2131099668;
			
			// aapt resource value: 0x7f060018
			public const int deleteProvisionButton = 2131099672;
			
			// aapt resource value: 0x7f060019
			public const int disableProvisionButton = 2131099673;
			
			// aapt resource value: 0x7f060004
			public const int distance = 2131099652;
			
			// aapt resource value: 0x7f06000e
			public const int emptyResult = 2131099662;
			
			// aapt resource value: 0x7f06001d
			public const int feed = 2131099677;
			
			// aapt resource value: 0x7f06000d
			public const int loader = 2131099661;
			
			// aapt resource value: 0x7f060010
			public const int loginWebView = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int logoutWebView = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int lstItemTask = 2131099666;
			
			// aapt resource value: 0x7f060015
			public const int notificationListView = 2131099669;
			
			// aapt resource value: 0x7f060013
			public const int notificationText = 2131099667;
			
			// aapt resource value: 0x7f060020
			public const int notifications = 2131099680;
			
			// aapt resource value: 0x7f06001e
			public const int offers = 2131099678;
			
			// aapt resource value: 0x7f060006
			public const int organizationImage = 2131099654;
			
			// aapt resource value: 0x7f060003
			public const int productImage = 2131099651;
			
			// aapt resource value: 0x7f06000f
			public const int productListView = 2131099663;
			
			// aapt resource value: 0x7f06001a
			public const int provisionDesc = 2131099674;
			
			// aapt resource value: 0x7f06001c
			public const int provisionListView = 2131099676;
			
			// aapt resource value: 0x7f06001f
			public const int provisions = 2131099679;
			
			// aapt resource value: 0x7f06000a
			public const int refresher = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int textSearch = 2131099659;
			
			// aapt resource value: 0x7f060016
			public const int webView = 2131099670;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout 
		{
			
			// aapt resource value: 0x7f030000
			public const int FeedsOrganizationListItemView = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int FeedsProductListItemView = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int FeedsView = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int LoginView = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int LogoutView = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int NotificationListItemView = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int NotificationsView = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int OffersOrganizationListItemView = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int OffersProductListItemView = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int OffersView = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int ProductView = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int ProvisionDetailsView = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int ProvisionListItemView = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int ProvisionsView = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int ShowcaseView = 2130903054;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu 
		{
			
			// aapt resource value: 0x7f050000
			public const int toolbar = 2131034112;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String 
		{
			
			// aapt resource value: 0x7f040001
			public const int app_name = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int hello = 2130968576;
			
			// aapt resource value: 0x7f040002
			public const int menu_close = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int menu_open = 2130968579;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
