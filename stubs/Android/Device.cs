// Stands in for the Android device: starts the app's launcher activity, keeps its activity stack and UI thread,
// inflates its layouts, prints the top screen as text and takes typed commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public static class Device
	{
		static readonly Assembly app = typeof(Device).Assembly;
		static readonly Dictionary<string, string> strings = XElement.Load(app.GetManifestResourceStream("Strings.xml"))
			.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		static readonly Stack<Activity> stack = new Stack<Activity>();
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

		public static void Main()
		{
			Start(new Intent(null, app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
			new Thread(() => {
				for (string line; (line = Console.ReadLine()) != null; )
				{
					var command = line;
					queue.Add(() => Run(command));
				}
				queue.Add(stack.Clear);
			}) { IsBackground = true }.Start();
			Show();
			while (true)
			{
				queue.Take()();
				if (stack.Count == 0)
					return;
				Show();
			}
		}

		internal static void Post(Action action) { queue.Add(action); }

		/// <summary>
		/// Creates the activity and runs its OnCreate before StartActivity returns, where Android
		/// starts the activity later on the main thread; view intents are only printed, not handed
		/// to another app.
		/// </summary>
		internal static void Start(Intent intent)
		{
			if (intent.Action == Intent.ActionView)
			{
				Console.WriteLine("VIEW " + intent.Data);
				return;
			}
			var activity = (Activity)Activator.CreateInstance(intent.Component);
			if (stack.Count > 0 && stack.Peek().GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
				stack.Pop();
			stack.Push(activity);
			activity.Create(intent);
		}

		static Type Resource(string kind) { return app.GetTypes().First(t => t.FullName.EndsWith(".Resource+" + kind)); }

		static string Name(string kind, int id) { return Resource(kind).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name; }

		internal static View Inflate(int layout) { return Build(XElement.Load(app.GetManifestResourceStream(Name("Layout", layout) + ".axml"))); }

		static View Build(XElement element)
		{
			var view = (View)Activator.CreateInstance(Type.GetType("Android.Widget." + element.Name.LocalName));
			var id = (string)element.Attribute(android + "id");
			if (id != null)
				view.Id = (int)Resource("Id").GetField(id.Substring(id.IndexOf('/') + 1)).GetValue(null);
			if (view is TextView text)
			{
				text.Text = Text((string)element.Attribute(android + "text")) ?? "";
				text.Hint = Text((string)element.Attribute(android + "hint"));
			}
			foreach (var child in element.Elements())
				((ViewGroup)view).Children.Add(Build(child));
			return view;
		}

		static string Text(string value) { return value != null && value.StartsWith("@string/") ? strings[value.Substring(8)] : value; }

		static void Show()
		{
			var top = stack.Peek();
			Console.WriteLine("== " + (top.GetType().GetCustomAttribute<ActivityAttribute>()?.Label ?? strings["ApplicationName"]) + " ==");
			foreach (var view in top.Content.Tree())
			{
				if (view is TextView text)
					Console.WriteLine(Name("Id", view.Id) + ": " + (string.IsNullOrEmpty(text.Text) ? text.Hint : text.Text));
				var adapter = (view as AdapterView)?.Adapter;
				for (int i = 0; i < adapter?.Count; i++)
					Console.WriteLine(i + ". " + Describe(adapter.GetView(i, null, (ViewGroup)view)));
			}
			if (top.Dialog != null)
				Console.WriteLine(top.Dialog.Title + ": " + top.Dialog.Message);
			Console.WriteLine();
		}

		static string Describe(View view)
		{
			if (view is ImageView image)
				return Name("Drawable", image.Drawable);
			return string.Join(" | ", view.Tree().OfType<TextView>().Select(text => text.Text));
		}

		static void Run(string line)
		{
			var words = line.Split(' ', 2);
			var argument = words.Length > 1 ? words[1] : "";
			var views = stack.Peek().Content.Tree().ToList();
			var list = views.OfType<AdapterView>().FirstOrDefault(view => view.Adapter != null);
			var edit = views.OfType<EditText>().FirstOrDefault();
			var button = views.OfType<Button>().FirstOrDefault();
			if (words[0] == "back")
				stack.Pop();
			else if (words[0] == "type" && edit != null)
				edit.Text = argument;
			else if (words[0] == "click" && button != null)
				button.PerformClick();
			else if ((words[0] == "tap" || words[0] == "hold") && list != null && int.TryParse(argument, out int position) && position >= 0 && position < list.Adapter.Count)
				list.PerformItemClick(position, words[0] == "hold");
			else
				Console.WriteLine("Commands: tap N, hold N, type TEXT, click, back");
		}
	}
}
