/*
 * Launcher screen drawn with the splash theme that starts HomeActivity at once; NoHistory keeps it
 * off the back stack.
 */
using Android.App;
using Android.OS;
using Android.Util;

namespace FreelanceToolKit.Activities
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
