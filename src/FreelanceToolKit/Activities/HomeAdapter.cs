/*
 * Supplies one square ImageView per icon resource for the home grid; the number of cells is the
 * length of thumbIds.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace FreelanceToolKit.Activities
{
    public class HomeAdapter : BaseAdapter 
    {
        private Context context;
        private int[] thumbIds = {
            Resource.Drawable.Elance,Resource.Drawable.Odesk
                };

        public HomeAdapter(Context c) {
        	context = c;
    	}

        public override int Count
        {
			get { return thumbIds.Length; }
        }

        /// <summary>
        /// Items are identified only by position, so no item object or stable id is returned.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
			return null;
		}

        public override long GetItemId(int position)
        {
			return 0;
		}

		// create a new ImageView for each item referenced by the Adapter
    	public override View GetView(int position, View convertView, ViewGroup parent) {
			ImageView imageView;
			// Recycled views already carry the size, scale type and padding, so only the image is
			// reset below.
			if (convertView == null) {  // if it's not recycled, initialize some attributes
				imageView = new ImageView(context);
				// Each cell is 300 by 300 pixels with 25 pixels of padding on every side.
				imageView.LayoutParameters = new AbsListView.LayoutParams(300, 300);
				imageView.SetScaleType(ImageView.ScaleType.FitStart);
				imageView.SetPadding(25,25,25,25);
			} else {
				imageView = (ImageView) convertView;
			}
	
			imageView.SetImageResource(thumbIds[position]);
			return imageView;
		}

       
        
    }
}
