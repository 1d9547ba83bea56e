#pragma warning disable 1591

namespace FreelanceToolKit {
	
	
	/// <summary>
	///  Fallback for cases where Xamarin Studio cannot locate your designer file.
	/// </summary>
	public partial class Resource {
		
		public partial class Attribute {
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int CustomSelector = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int Elance = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int Icon = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int Odesk = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int Splash = 2130837508;
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f080002
			public const int MyButton = 2131099650;
			
			// aapt resource value: 0x7f080003
			public const int Text1 = 2131099651;
			
			// aapt resource value: 0x7f080004
			public const int Text2 = 2131099652;
			
			// aapt resource value: 0x7f080005
			public const int Text3 = 2131099653;
			
			// aapt resource value: 0x7f080000
			public const int gridview = 2131099648;
			
			// aapt resource value: 0x7f080001
			public const int keywordEditText = 2131099649;
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int Home = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int JobSearch = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Result = 2130903042;
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f050002
			public const int ApplicationName = 2130968578;
			
			// aapt resource value: 0x7f050000
			public const int Keyword = 2130968576;
			
			// aapt resource value: 0x7f050001
			public const int Search = 2130968577;
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f060000
			public const int Theme_Splash = 2131034112;
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
