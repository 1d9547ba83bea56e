/*
 * Plain data record for one job listing; the results screens fill Platform, Keyword, Title,
 * Description, TimePosted, uri and Category.
 */
using System;
using System.Collections.Generic;

namespace FreelanceToolKit.BL
{
	public class Job
	{
		public DateTime TimePosted { get; set; }
		public string Title { get ; set; }
		public string Description { get; set; }
		public string Type { get; set;  }
		public string Budget { get ; set ; }
		public List<string> Skills { get; set; }
		public string Platform { get; set; }
		public string uri { get; set; }
		public string Keyword {get; set; }
		public string Category { get; set; }
		
	}
}
