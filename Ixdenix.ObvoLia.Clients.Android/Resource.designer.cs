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
			
			// aapt resource value: 0x7f020010
			public const int blue = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int loader404 = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int noimage = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int start = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int stop = 2130837524;
			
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
			
			// aapt resource value: 0x7f060021
			public const int about_organization = 2131099681;
			
			// aapt resource value: 0x7f060022
			public const int ArchiveButton = 2131099682;
			
			// aapt resource value: 0x7f060023
			public const int btnLogout = 2131099683;
			
			// aapt resource value: 0x7f060024
			public const int btnSearch = 2131099684;
			
			// aapt resource value: 0x7f060025
			public const int call_button = 2131099685;
			
			// aapt resource value: 0x7f060026
			public const int date = 2131099686;
			
			// aapt resource value: 0x7f060027
			public const int DateFlagCaption = 2131099687;
			
			// aapt resource value: 0x7f060028
			public const int desc_organization = 2131099688;
			
			// aapt resource value: 0x7f060029
			public const int DisableButton = 2131099689;
			
			// aapt resource value: 0x7f06002a
			public const int discount = 2131099690;
			
			// aapt resource value: 0x7f06002b
			public const int emptyresult = 2131099691;
			
			// aapt resource value: 0x7f06002c
			public const int fullprice = 2131099692;
			
			// aapt resource value: 0x7f06002d
			public const int fullPrice = 2131099693;
			
			// aapt resource value: 0x7f06002e
			public const int header = 2131099694;
			
			// aapt resource value: 0x7f06002f
			public const int img = 2131099695;
			
			// aapt resource value: 0x7f060030
			public const int insertButton = 2131099696;
			
			// aapt resource value: 0x7f060031
			public const int list_image = 2131099697;
			
			// aapt resource value: 0x7f060032
			public const int listprovision = 2131099698;
			
			// aapt resource value: 0x7f060033
			public const int mainmenu_feeds = 2131099699;
			
			// aapt resource value: 0x7f060034
			public const int mainmenu_notifications = 2131099700;
			
			// aapt resource value: 0x7f060035
			public const int mainmenu_offers = 2131099701;
			
			// aapt resource value: 0x7f060036
			public const int mainmenu_provisions = 2131099702;
			
			// aapt resource value: 0x7f060037
			public const int MessageText = 2131099703;
			
			// aapt resource value: 0x7f060038
			public const int NewFlagCaption = 2131099704;
			
			// aapt resource value: 0x7f060039
			public const int offersEmptyResult = 2131099705;
			
			// aapt resource value: 0x7f06003a
			public const int offersListView = 2131099706;
			
			// aapt resource value: 0x7f06003b
			public const int offersLoader = 2131099707;
			
			// aapt resource value: 0x7f06003c
			public const int offersSearchButton = 2131099708;
			
			// aapt resource value: 0x7f06003d
			public const int offersSearchText = 2131099709;
			
			// aapt resource value: 0x7f06003e
			public const int organization_image = 2131099710;
			
			// aapt resource value: 0x7f06003f
			public const int organizationimg = 2131099711;
			
			// aapt resource value: 0x7f060040
			public const int organizations = 2131099712;
			
			// aapt resource value: 0x7f060041
			public const int phone_number_text = 2131099713;
			
			// aapt resource value: 0x7f060042
			public const int price = 2131099714;
			
			// aapt resource value: 0x7f060043
			public const int product_image = 2131099715;
			
			// aapt resource value: 0x7f060044
			public const int product_name = 2131099716;
			
			// aapt resource value: 0x7f060045
			public const int products_list = 2131099717;
			
			// aapt resource value: 0x7f060046
			public const int provisionText = 2131099718;
			
			// aapt resource value: 0x7f060047
			public const int purchase_name = 2131099719;
			
			// aapt resource value: 0x7f060048
			public const int purchase_price = 2131099720;
			
			// aapt resource value: 0x7f060049
			public const int refresher1 = 2131099721;
			
			// aapt resource value: 0x7f06004a
			public const int search_button = 2131099722;
			
			// aapt resource value: 0x7f06004b
			public const int searchProduct = 2131099723;
			
			// aapt resource value: 0x7f06004c
			public const int searchProductFavorite = 2131099724;
			
			// aapt resource value: 0x7f06004d
			public const int searchShop = 2131099725;
			
			// aapt resource value: 0x7f06004e
			public const int searchShopFavorite = 2131099726;
			
			// aapt resource value: 0x7f06004f
			public const int searchText = 2131099727;
			
			// aapt resource value: 0x7f060050
			public const int status_text = 2131099728;
			
			// aapt resource value: 0x7f060051
			public const int text_search = 2131099729;
			
			// aapt resource value: 0x7f060052
			public const int total_desc = 2131099730;
			
			// aapt resource value: 0x7f060053
			public const int txt = 2131099731;
			
			// aapt resource value: 0x7f060054
			public const int txtcity = 2131099732;
			
			// aapt resource value: 0x7f060055
			public const int txtdescription = 2131099733;
			
			// aapt resource value: 0x7f060056
			public const int txtDescription = 2131099734;
			
			// aapt resource value: 0x7f060057
			public const int txtname = 2131099735;
			
			// aapt resource value: 0x7f060058
			public const int wb = 2131099736;
			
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
			
			// aapt resource value: 0x7f03000f
			public const int feed = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int FeedsActivity = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int Login = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int Logout = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int Notification = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int Notifications = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int Offers = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int organization_feed = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int OrganizationOffer = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int ProductContent = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int ProductOffer = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int productsfavorite_list = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int Provision = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int ProvisionDetailsContent = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int ProvisionListItem = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int ShopContent = 2130903070;

			// aapt resource value: 0x7f03001f
			public const int Home = 2130903071;

			// aapt resource value: 0x7f030020
			public const int Main = 2130903072;

			// aapt resource value: 0x7f030021
			public const int Organization = 2130903073;

			// aapt resource value: 0x7f030022
			public const int OrganizationListItem = 2130903074;

			// aapt resource value: 0x7f030023
			public const int Product1 = 2130903075;

			// aapt resource value: 0x7f030024
			public const int Purchase = 2130903076;

			// aapt resource value: 0x7f030025
			public const int PurchaseListItem = 2130903077;

			// aapt resource value: 0x7f030026
			public const int Purchases = 2130903078;

			// aapt resource value: 0x7f030027
			public const int SearchShops = 2130903079;
			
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
			
			// aapt resource value: 0x7f050001
			public const int MainMenu = 2131034113;
			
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
