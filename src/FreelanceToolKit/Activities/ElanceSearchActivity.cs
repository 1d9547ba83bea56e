/*
 * Screen with a keyword box and a search button; each click starts ElanceResultsActivity with the
 * current text under the "keyword" extra, which that activity reads in OnCreate.
 */
using Android.App;
using Android.Content;

using Android.OS;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Runtime;

namespace FreelanceToolKit.Activities
{
	[Activity(Label="Elance Jobs Search")]
	public class ElanceSearchActivity : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			SetContentView(Resource.Layout.JobSearch);
			
			
			// Both views come from the JobSearch layout shared with the Odesk search screen.
			Button searchButton = FindViewById<Button>(Resource.Id.MyButton);
			EditText keywordEditText = FindViewById<EditText>(Resource.Id.keywordEditText);
			
			searchButton.Click += delegate { 
				
			var myIntent = new Intent(this, typeof(ElanceResultsActivity));
			myIntent.PutExtra("keyword", keywordEditText.Text);
           	this.StartActivity(myIntent);
			};

			
		}

		
	}
}
