// Stands in for the Elance and oDesk job search APIs: answers the app's two searches from the jobs in jobs.json beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;

namespace JobSites
{
	public class Program
	{
		public static void Main(string[] args)
		{
			var sites = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "jobs.json")));
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "5080") + "/");
			listener.Start();
			while (true)
			{
				var context = listener.GetContext();
				var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
				JsonObject answer = null;
				if (context.Request.Url.AbsolutePath == "/api/search/jobs")
				{
					var page = Find(sites["elance"], query["keywords"]).Skip(20 * (int.Parse(query["page"]) - 1)).Take(20).ToList();
					var pageResults = new JsonObject();
					for (int i = 0; i < page.Count; i++)
						pageResults[i.ToString()] = new JsonObject {
							["name"] = (string)page[i]["title"],
							["description"] = (string)page[i]["description"],
							["startDate"] = Posted(page[i]).ToUnixTimeSeconds(),
							["jobURL"] = "https://www.elance.com/j/" + (string)page[i]["id"] + "/",
							["category"] = (string)page[i]["category"]
						};
					answer = new JsonObject { ["data"] = new JsonObject { ["numResults"] = page.Count, ["pageResults"] = pageResults } };
				}
				else if (context.Request.Url.AbsolutePath == "/api/profiles/v1/search/jobs.json")
				{
					var range = query["page"].Split(';');
					var jobs = new JsonArray(Find(sites["odesk"], query["q"]).Skip(int.Parse(range[0])).Take(int.Parse(range[1])).Select(job => new JsonObject {
						["op_title"] = (string)job["title"],
						["op_description"] = (string)job["description"],
						["date_posted"] = Posted(job).ToString("yyyy-MM-dd"),
						["op_time_posted"] = Posted(job).ToString("HH:mm:ss"),
						["ciphertext"] = (string)job["id"],
						["job_category_level_one"] = (string)job["category"]
					}).ToArray<JsonNode>());
					answer = new JsonObject { ["jobs"] = new JsonObject {
						["lister"] = new JsonObject { ["paging"] = new JsonObject { ["count"] = jobs.Count.ToString() } },
						["job"] = jobs
					} };
				}
				context.Response.StatusCode = answer == null ? 404 : 200;
				context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer?.ToJsonString() ?? ""));
				context.Response.Close();
			}
		}

		static IEnumerable<JsonNode> Find(JsonNode site, string keyword)
		{
			return site.AsArray().Where(job => new[] { "title", "description", "category" }
				.Any(field => ((string)job[field]).Contains(keyword ?? "", StringComparison.OrdinalIgnoreCase)));
		}

		static DateTimeOffset Posted(JsonNode job) { return DateTimeOffset.Parse((string)job["posted"]); }
	}
}
