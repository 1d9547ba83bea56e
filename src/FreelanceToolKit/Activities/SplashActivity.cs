using Android.App;
using Android.OS;
using Android.Util;
using FreelanceToolKit.Activities;

namespace FreelanceToolkit.Activities
{
	[Activity (MainLauncher = true, Theme = "@style/Theme.Splash", NoHistory = true)]
    public class SplashActivity : Activity
    {
       
        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
            
			StartActivity(typeof(HomeActivity));
        }
	}
}
