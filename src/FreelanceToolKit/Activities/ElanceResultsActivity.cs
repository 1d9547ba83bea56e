/*
 * Fetches Elance job search results for the keyword in the launching intent and lists them newest
 * first. OnCreate shows a progress dialog and calls GetElanceJobs, which requests the URL built by
 * FormUri and parses the JSON on a background callback. The resulting _jobs list backs both the
 * ResultsAdapter rows and the click handler, which opens the tapped job's URL.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Json;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Net;
using Android.Util;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FreelanceToolKit.BL;
using Android.Runtime;
using System.Web;



namespace FreelanceToolKit.Activities
{
	[Activity(Label="Elance Jobs Results")]
	public class ElanceResultsActivity : ListActivity {
		private const string ElanceConsumerKey = "YOUR_ELANCE_CONSUMER_KEY";

		private List<Job> _jobs;
		private ProgressDialog _mDialog;
	
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			ListView.SetBackgroundColor(new Color(255,255,255));
			string keyword =  Intent.GetStringExtra("keyword");
			
			// Kept in a field so both the success path and the WebException path can dismiss it
			// from the UI thread.
			_mDialog = ProgressDialog.Show(this, "Elance Job Search", "Loading ...");
			
			GetElanceJobs(keyword);
		}
		
		protected void GetElanceJobs(string keyword)
		{
			var uri = FormUri(keyword, 1);
			var request = (HttpWebRequest)HttpWebRequest.Create(new System.Uri(uri));
			
			request.BeginGetResponse(ar => {
				HttpWebRequest webrequest = (HttpWebRequest) ar.AsyncState;
				try
				{
				using( var response = (HttpWebResponse) webrequest.EndGetResponse(ar))
				{
					using(var stream = response.GetResponseStream())
					{
					    var json = (JsonObject)JsonValue.Load(stream);
						JsonObject data = json["data"] as JsonObject;
						int recordCount = data["numResults"];
						JsonObject pageResults = (JsonObject)data["pageResults"];
						_jobs = new List<Job>();
						// Results are keyed by index strings, so with numResults 3 the entries
						// "0", "1" and "2" are read.
						for(int i = 0; i < recordCount; i++)
						{
							JsonObject job = (JsonObject)pageResults[i.ToString()];
							Job newJob = new Job();
							newJob.Platform = "Elance";
							newJob.Keyword = keyword;
							newJob.Title = job["name"];
							newJob.Description = job["description"];
							int startTimestamp = job["startDate"];
							newJob.TimePosted = ParseElanceTimestamp(startTimestamp);
							newJob.uri = job["jobURL"];
							newJob.Category = job["category"];
							_jobs.Add(newJob);
						
						}
						
						//make them in order now
						_jobs.Sort(( x , y)=> DateTime.Compare( x.TimePosted , y.TimePosted));
						// Sorting ascending and then reversing puts the most recent TimePosted
						// first.
						_jobs.Reverse();
						//We need to update UI stuff 
						RunOnUiThread( () => { 
							_mDialog.Dismiss();
							ListAdapter = new ResultsAdapter(this, _jobs);
							ListView.ItemClick += ListView_ItemClick;
						});
					}
				}
				}
				catch (WebException ex)
				{
					RunOnUiThread( () => {
						_mDialog.Dismiss();
						Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
					});
				}
			}, request);
			
		}
		
		private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			string uri = _jobs[e.Position].uri;
			
			var myIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
           StartActivity(myIntent);
		}

		public static void Write2Log(string message)
        {
            Android.Util.Log.WriteLine (Android.Util.LogPriority.Debug, "Debugging Manually", message);
        }
		
		/// <summary>
		/// Treats the value as seconds since the Unix epoch in UTC, so 86400 gives midnight of
		/// 1970-01-02.
		/// </summary>
		private DateTime ParseElanceTimestamp(int timestamp)
		{
			return DateTime.UnixEpoch.AddSeconds(timestamp);
		}
		
		protected string FormUri(string keyword, int page)
		{
			var encodedKeyword = HttpUtility.UrlEncode(keyword);

            // The base URL can be overridden with ELANCE_API_URL; the keyword is URL-encoded, so
            // "c# dev" becomes "c%23+dev".
            var uri = (System.Environment.GetEnvironmentVariable("ELANCE_API_URL") ?? "https://api.elance.com") + "/api/search/jobs?eauth_consumer_key=" + ElanceConsumerKey + "&keywords=" + encodedKeyword + "&page=" + page;
           
			// The consumer key is masked before the URL reaches the debug log.
			Write2Log(uri.Replace(ElanceConsumerKey, "****"));
			return uri;
		}
		
	}
}
