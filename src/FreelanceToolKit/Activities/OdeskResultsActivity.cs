/*
 * Fetches Odesk job search results for the keyword in the launching intent and lists them newest
 * first. OnCreate shows a progress dialog and calls GetOdeskJobs, which requests the URL from
 * FormUri and parses the JSON on a background callback into _jobs. That list backs both the
 * ResultsAdapter rows and the click handler, which opens the tapped job's page in a viewer picked
 * by the system.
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
	[Activity(Label="Odesk Jobs Results")]
	public class OdeskResultsActivity : ListActivity {
		private List<Job> _jobs;
		/// <summary>
		/// Dismissed from the UI thread on both the success path and the WebException path.
		/// </summary>
		private ProgressDialog _mDialog;
	
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			ListView.SetBackgroundColor(new Color(255,255,255));
			string keyword =  Intent.GetStringExtra("keyword");
			
			_mDialog = ProgressDialog.Show(this, "Odesk Job Search", "Loading ...");
			
			GetOdeskJobs(keyword);
		}
		
		protected void GetOdeskJobs(string keyword)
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
						JsonObject jobs = json["jobs"] as JsonObject;
						JsonObject lister = (JsonObject)jobs["lister"];
						JsonObject paging = (JsonObject)lister["paging"];
						// The count arrives as a string; if it does not parse, jobCount stays 0
						// and the list is empty.
						string sJobCount = paging["count"];
						int jobCount = 0;
						int.TryParse(sJobCount, out jobCount);
						
						JsonArray jobNode = (JsonArray)jobs["job"];
						
						_jobs = new List<Job>();
						
						
						// The loop runs up to the paging count and reads jobs from the job array
						// by the same index.
						for(int i = 0; i < jobCount; i++)
						{
							JsonObject job = (JsonObject)jobNode[i];
							Job newJob = new Job();
							newJob.Platform = "Odesk";
							newJob.Keyword = keyword;
							newJob.Title = job["op_title"];
							newJob.Description = job["op_description"];
							
							string sDate = job["date_posted"];
							string sTime = job["op_time_posted"];
							DateTime dt;
							// Date and time are joined with a space before parsing; on failure dt
							// is DateTime.MinValue, so that job sorts last after the reverse
							// below.
							DateTime.TryParse(sDate + " " + sTime, out dt);
							newJob.TimePosted = dt;
							
							string ciphertext = job["ciphertext"];
							newJob.uri = string.Format("https://www.odesk.com/o/jobs/job/_{0}/", ciphertext);
							newJob.Category = job["job_category_level_one"];
							
							_jobs.Add(newJob);
						
						}
						
						_jobs.Sort((x,y)=> DateTime.Compare(x.TimePosted,y.TimePosted));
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
		
		private DateTime ParseElanceTimestamp(int timestamp)
		{
			return DateTime.UnixEpoch.AddSeconds(timestamp);
		}
		
		protected string FormUri(string keyword, int page)
		{
			var encodedKeyword = HttpUtility.UrlEncode(keyword);

           // The base URL can be overridden with ODESK_API_URL; only the encoded keyword varies,
           // and the page parameter is fixed.
           var uri = (System.Environment.GetEnvironmentVariable("ODESK_API_URL") ?? "https://www.odesk.com") + "/api/profiles/v1/search/jobs.json?page=0;25&q=" + encodedKeyword;
           
			Write2Log(uri);
			return uri;
		}
		
	}
}
