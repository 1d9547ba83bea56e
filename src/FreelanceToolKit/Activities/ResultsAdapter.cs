/*
 * Adapter that shows a list of Job objects as rows with title, category and posting date.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.App;
using FreelanceToolKit.BL;

namespace FreelanceToolKit.Activities
{
	public class ResultsAdapter : BaseAdapter<Job>
	{
		List<Job> jobs;
		Activity context;
		
		public ResultsAdapter(Activity context, List<Job> items) : base () {
			this.context = context;
			// Keeps the caller's list itself, so row positions match indexes in that list.
			jobs = items; 
		}
		
		/// <summary>
		/// The row position doubles as the id.
		/// </summary>
		public override long GetItemId(int position)
        {
            return position;
        }

		public override Job this[int position] {  get { return jobs[position]; }}

		public override int Count {
			get { return jobs.Count; }
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{

			View view = convertView;

			// A recycled row is reused; otherwise the Result layout is inflated, and either way
			// all three texts are set.
			if (view == null) // no view to re-use, create new
				view = context.LayoutInflater.Inflate(Resource.Layout.Result, null);
            var txtName = view.FindViewById<TextView>(Resource.Id.Text1);
			var txtCategory = view.FindViewById<TextView>(Resource.Id.Text2);
			var txtTime = view.FindViewById<TextView>(Resource.Id.Text3);
            txtName.Text = jobs[position].Title;
			txtCategory.Text = jobs[position].Category;
			txtTime.Text = jobs[position].TimePosted.ToShortDateString();

			return view;
		}
	}
}
