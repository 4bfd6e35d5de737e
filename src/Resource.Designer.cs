#pragma warning disable 1591

namespace HuntGame
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
		}
		
		public partial class Attribute
		{
			
			// aapt resource value: 0x7f010003
			public const int adSize = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int adSizes = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int adUnitId = 2130771973;
			
			// aapt resource value: 0x7f010002
			public const int circleCrop = 2130771970;
			
			// aapt resource value: 0x7f010001
			public const int imageAspectRatio = 2130771969;
			
			// aapt resource value: 0x7f010000
			public const int imageAspectRatioAdjust = 2130771968;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Color
		{
			
			// aapt resource value: 0x7f040009
			public const int common_action_bar_splitter = 2130968585;
			
			// aapt resource value: 0x7f040000
			public const int common_signin_btn_dark_text_default = 2130968576;
			
			// aapt resource value: 0x7f040002
			public const int common_signin_btn_dark_text_disabled = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int common_signin_btn_dark_text_focused = 2130968579;
			
			// aapt resource value: 0x7f040001
			public const int common_signin_btn_dark_text_pressed = 2130968577;
			
			// aapt resource value: 0x7f040008
			public const int common_signin_btn_default_background = 2130968584;
			
			// aapt resource value: 0x7f040004
			public const int common_signin_btn_light_text_default = 2130968580;
			
			// aapt resource value: 0x7f040006
			public const int common_signin_btn_light_text_disabled = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int common_signin_btn_light_text_focused = 2130968583;
			
			// aapt resource value: 0x7f040005
			public const int common_signin_btn_light_text_pressed = 2130968581;
			
			// aapt resource value: 0x7f04000a
			public const int common_signin_btn_text_dark = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int common_signin_btn_text_light = 2130968587;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int common_full_open_on_phone = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int common_ic_googleplayservices = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int icon = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int splash = 2130837507;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f070000
			public const int adjust_height = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int adjust_width = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int none = 2131165186;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Integer
		{
			
			// aapt resource value: 0x7f050000
			public const int google_play_services_version = 2131034112;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f030026
			public const int ApplicationName = 2130903078;
			
			// aapt resource value: 0x7f030022
			public const int accept = 2130903074;
			
			// aapt resource value: 0x7f03002b
			public const int add_contact = 2130903083;
			
			// aapt resource value: 0x7f030001
			public const int auth_google_play_services_client_facebook_display_name = 2130903041;
			
			// aapt resource value: 0x7f030000
			public const int auth_google_play_services_client_google_display_name = 2130903040;
			
			// aapt resource value: 0x7f03002f
			public const int back = 2130903087;
			
			// aapt resource value: 0x7f03002e
			public const int camera_unavailable = 2130903086;
			
			// aapt resource value: 0x7f030004
			public const int common_android_wear_notification_needs_update_text = 2130903044;
			
			// aapt resource value: 0x7f030011
			public const int common_android_wear_update_text = 2130903057;
			
			// aapt resource value: 0x7f03000f
			public const int common_android_wear_update_title = 2130903055;
			
			// aapt resource value: 0x7f03001d
			public const int common_google_play_services_api_unavailable_text = 2130903069;
			
			// aapt resource value: 0x7f03000d
			public const int common_google_play_services_enable_button = 2130903053;
			
			// aapt resource value: 0x7f03000c
			public const int common_google_play_services_enable_text = 2130903052;
			
			// aapt resource value: 0x7f03000b
			public const int common_google_play_services_enable_title = 2130903051;
			
			// aapt resource value: 0x7f030006
			public const int common_google_play_services_error_notification_requested_by_msg = 2130903046;
			
			// aapt resource value: 0x7f03000a
			public const int common_google_play_services_install_button = 2130903050;
			
			// aapt resource value: 0x7f030008
			public const int common_google_play_services_install_text_phone = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int common_google_play_services_install_text_tablet = 2130903049;
			
			// aapt resource value: 0x7f030007
			public const int common_google_play_services_install_title = 2130903047;
			
			// aapt resource value: 0x7f030017
			public const int common_google_play_services_invalid_account_text = 2130903063;
			
			// aapt resource value: 0x7f030016
			public const int common_google_play_services_invalid_account_title = 2130903062;
			
			// aapt resource value: 0x7f030005
			public const int common_google_play_services_needs_enabling_title = 2130903045;
			
			// aapt resource value: 0x7f030015
			public const int common_google_play_services_network_error_text = 2130903061;
			
			// aapt resource value: 0x7f030014
			public const int common_google_play_services_network_error_title = 2130903060;
			
			// aapt resource value: 0x7f030003
			public const int common_google_play_services_notification_needs_update_title = 2130903043;
			
			// aapt resource value: 0x7f030002
			public const int common_google_play_services_notification_ticker = 2130903042;
			
			// aapt resource value: 0x7f03001f
			public const int common_google_play_services_sign_in_failed_text = 2130903071;
			
			// aapt resource value: 0x7f03001e
			public const int common_google_play_services_sign_in_failed_title = 2130903070;
			
			// aapt resource value: 0x7f030018
			public const int common_google_play_services_unknown_issue = 2130903064;
			
			// aapt resource value: 0x7f03001a
			public const int common_google_play_services_unsupported_text = 2130903066;
			
			// aapt resource value: 0x7f030019
			public const int common_google_play_services_unsupported_title = 2130903065;
			
			// aapt resource value: 0x7f03001b
			public const int common_google_play_services_update_button = 2130903067;
			
			// aapt resource value: 0x7f030010
			public const int common_google_play_services_update_text = 2130903056;
			
			// aapt resource value: 0x7f03000e
			public const int common_google_play_services_update_title = 2130903054;
			
			// aapt resource value: 0x7f030013
			public const int common_google_play_services_updating_text = 2130903059;
			
			// aapt resource value: 0x7f030012
			public const int common_google_play_services_updating_title = 2130903058;
			
			// aapt resource value: 0x7f03001c
			public const int common_open_on_phone = 2130903068;
			
			// aapt resource value: 0x7f03002a
			public const int contacts_empty = 2130903082;
			
			// aapt resource value: 0x7f03002d
			public const int contacts_intro = 2130903085;
			
			// aapt resource value: 0x7f030029
			public const int contacts_none = 2130903081;
			
			// aapt resource value: 0x7f030028
			public const int contacts_string = 2130903080;
			
			// aapt resource value: 0x7f030025
			public const int create_calendar_message = 2130903077;
			
			// aapt resource value: 0x7f030024
			public const int create_calendar_title = 2130903076;
			
			// aapt resource value: 0x7f030023
			public const int decline = 2130903075;
			
			// aapt resource value: 0x7f030032
			public const int main_introduction = 2130903090;
			
			// aapt resource value: 0x7f030027
			public const int ok = 2130903079;
			
			// aapt resource value: 0x7f030033
			public const int permision_available_camera = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int permision_available_contacts = 2130903092;
			
			// aapt resource value: 0x7f030036
			public const int permission_camera_rationale = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int permission_contacts_rationale = 2130903095;
			
			// aapt resource value: 0x7f030035
			public const int permissions_not_granted = 2130903093;
			
			// aapt resource value: 0x7f030030
			public const int show_camera = 2130903088;
			
			// aapt resource value: 0x7f03002c
			public const int show_contact = 2130903084;
			
			// aapt resource value: 0x7f030031
			public const int show_contacts = 2130903089;
			
			// aapt resource value: 0x7f030021
			public const int store_picture_message = 2130903073;
			
			// aapt resource value: 0x7f030020
			public const int store_picture_title = 2130903072;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f060000
			public const int Theme_IAPTheme = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int Theme_Splash = 2131099649;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Styleable
		{
			
			// aapt resource id: 0x7f010003, 0x7f010004, 0x7f010005
			public static int[] AdsAttrs = new int[] {
				2130771971,
				2130771972,
				2130771973};
			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			// aapt resource id: 0x7f010000, 0x7f010001, 0x7f010002
			public static int[] LoadingImageView = new int[] {
				2130771968,
				2130771969,
				2130771970};
			
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;
			
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			
			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
