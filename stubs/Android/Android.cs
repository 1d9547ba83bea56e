// Stands in for Mono.Android: the Android types that the app calls, with only the members that it calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Java.Lang
{
	public class Object
	{
	}
}

namespace Android.Runtime
{
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Net
{
	public class Uri
	{
		string text;

		public static Uri Parse(string uriString) { return new Uri { text = uriString }; }

		public override string ToString() { return text; }
	}
}

namespace Android.Graphics
{
	public struct Color
	{
		public int R, G, B;

		public Color(int r, int g, int b) { R = r; G = g; B = b; }
	}
}

namespace Android.Util
{
	public enum LogPriority { Debug }

	public static class Log
	{
		public static void WriteLine(LogPriority priority, string tag, string msg)
		{
			// Writes the entry to standard error as the priority's first letter, a slash, the tag
			// and the message, where Android's Log sends it to logcat.
			Console.Error.WriteLine(priority.ToString()[0] + "/" + tag + ": " + msg);
		}
	}
}

namespace Android.Content
{
	public class Context
	{
	}

	public class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";
		internal Type Component;
		internal string Action;
		internal Android.Net.Uri Data;
		Dictionary<string, string> extras = new Dictionary<string, string>();

		public Intent(Context packageContext, Type type) { Component = type; }

		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

		public void PutExtra(string name, string value) { extras[name] = value; }

		public string GetStringExtra(string name) { return extras.TryGetValue(name, out var value) ? value : null; }
	}
}

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label, Theme;
		public bool MainLauncher, NoHistory;
	}

	public class Activity : Context
	{
		internal View Content;
		internal ProgressDialog Dialog;

		public Intent Intent { get; set; }

		public LayoutInflater LayoutInflater { get { return new LayoutInflater(); } }

		internal void Create(Intent intent)
		{
			Intent = intent;
			OnCreate(null);
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public void SetContentView(int layoutResID) { Content = Device.Inflate(layoutResID); }

		public T FindViewById<T>(int id) where T : View { return Content.FindViewById<T>(id); }

		public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }

		public void StartActivity(Intent intent) { Device.Start(intent); }

		/// <summary>
		/// Always queues the action for the device loop, even when called on the UI thread, where
		/// Android's RunOnUiThread runs it at once in that case.
		/// </summary>
		public void RunOnUiThread(Action action) { Device.Post(action); }
	}

	public class ListActivity : Activity
	{
		public ListActivity() { Content = new ListView(); }

		public ListView ListView { get { return (ListView)Content; } }

		public BaseAdapter ListAdapter { get { return ListView.Adapter; } set { ListView.Adapter = value; } }
	}

	public class ProgressDialog
	{
		internal string Title, Message;
		Activity owner;

		public static ProgressDialog Show(Context context, string title, string message)
		{
			var dialog = new ProgressDialog { Title = title, Message = message, owner = (Activity)context };
			return dialog.owner.Dialog = dialog;
		}

		public void Dismiss() { owner.Dialog = null; }
	}
}

namespace Android.Views
{
	public class View : Java.Lang.Object
	{
		public int Id;
		public Color Background;
		public int[] Padding;

		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		public event EventHandler Click;

		internal void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }

		internal virtual IEnumerable<View> Tree() { yield return this; }

		public T FindViewById<T>(int id) where T : View { return Tree().OfType<T>().FirstOrDefault(view => view.Id == id); }

		public void SetBackgroundColor(Color color) { Background = color; }

		public void SetPadding(int left, int top, int right, int bottom) { Padding = new[] { left, top, right, bottom }; }
	}

	public class ViewGroup : View
	{
		internal List<View> Children = new List<View>();

		internal override IEnumerable<View> Tree() { return Children.SelectMany(child => child.Tree()).Prepend(this); }

		public class LayoutParams
		{
			public int Width, Height;

			public LayoutParams(int width, int height) { Width = width; Height = height; }
		}
	}

	public class LayoutInflater
	{
		public View Inflate(int resource, ViewGroup root)
		{
			var view = Android.App.Device.Inflate(resource);
			root?.Children.Add(view);
			return view;
		}
	}
}

namespace Android.Widget
{
	public class TextView : View
	{
		public string Text { get; set; } = "";
		internal string Hint;
	}

	public class EditText : TextView
	{
	}

	public class Button : TextView
	{
	}

	public class LinearLayout : ViewGroup
	{
	}

	public class ImageView : View
	{
		public enum ScaleType { FitStart }

		internal Context Context;
		internal ScaleType Scale;
		internal int Drawable;

		public ImageView(Context context) { Context = context; }

		public void SetScaleType(ScaleType scaleType) { Scale = scaleType; }

		public void SetImageResource(int resId) { Drawable = resId; }
	}

	public class AdapterView : ViewGroup
	{
		public BaseAdapter Adapter { get; set; }

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

		internal void PerformItemClick(int position, bool longClick)
		{
			if (longClick)
				ItemLongClick?.Invoke(this, new ItemLongClickEventArgs { Position = position });
			else
				ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });
		}

		public class ItemClickEventArgs : EventArgs
		{
			public int Position { get; set; }
		}

		public class ItemLongClickEventArgs : ItemClickEventArgs
		{
		}
	}

	public class AbsListView : AdapterView
	{
		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int w, int h) : base(w, h) { }
		}
	}

	public class GridView : AbsListView
	{
	}

	public class ListView : AbsListView
	{
	}

	public abstract class BaseAdapter : Java.Lang.Object
	{
		public abstract int Count { get; }

		public abstract Java.Lang.Object GetItem(int position);

		public abstract long GetItemId(int position);

		public abstract View GetView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position) { return null; }
	}

	public enum ToastLength { Short }

	public class Toast
	{
		string text;

		/// <summary>
		/// The context and duration are ignored, and Show prints the text once to standard output,
		/// where Android shows the toast on screen for a short time.
		/// </summary>
		public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast { text = text }; }

		public void Show() { Console.WriteLine("Toast: " + text); }
	}
}
