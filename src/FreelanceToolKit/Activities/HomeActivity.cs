/*
 * Home screen showing a grid of platform icons supplied by HomeAdapter. A tap opens the matching
 * search screen and a long press shows a short hint, both chosen by grid position.
 */
using System.Linq;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;


namespace FreelanceToolKit.Activities
{
	[Activity(Label = "Freelance ToolKit")]
	public class HomeActivity : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Set our view from the "Home" layout resource
			SetContentView(Resource.Layout.Home);

		
			//Use Gridview to help achieve mutiple item base on available screen estate 
            GridView gridview = FindViewById<GridView>(Resource.Id.gridview);
            gridview.Adapter = new HomeAdapter(this);
			gridview.ItemClick += GridviewItemClick;
			gridview.ItemLongClick += GridviewItemLongClick;
            
       
			
		}

		private void GridviewItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
		{
			// Positions follow the order of HomeAdapter's icon array: 0 is Elance and 1 is Odesk;
			// any other position does nothing.
			switch(e.Position)
			{
				case 0:
					Toast.MakeText(this, "Search for jobs on Elance", ToastLength.Short).Show();
					break;
				case 1:
					Toast.MakeText(this, "Search for jobs on Odesk", ToastLength.Short).Show();
					break;
				default:
					break;
			}
		}

		private void GridviewItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// Uses the same position mapping as the long-click handler, so adding an icon needs a
			// new case in both.
			switch(e.Position)
			{
				case 0:
					StartActivity(typeof(ElanceSearchActivity));
					break;
				case 1:
					//open Odesk search
					StartActivity(typeof(OdeskSearchActivity));
					break;
					default:
					break;
			}
		}
		

	}
}
