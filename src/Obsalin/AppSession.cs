/*
 * Keeps the mutable state of one run as public properties, which the constructor fills with
 * defaults and SetData later replaces in part. Every list starts empty rather than null, so
 * callers can add to them right away.
 */
using System;
using System.Collections.Generic;
namespace Obsalin;

public class AppSession
{
	public string Code { get; set; }
	public string Name { get; set; }
	public string LastProcess { get; set; }
	public string SearchKeyword { get; set; }
	public string Category { get; set; }
	public int TargetLimit { get; set; }
	public bool IsDebug { get; set; }
	public bool IsLoadImage { get; set; }
	public int Page { get; set; }
	public int ScrollKe { get; set; }
	public bool IsProcessing { get; set; }
	public bool IsStopScroll { get; set; }
	public AppSettings Cfg { get; set; }

	public List<LeadTarget> Targets { get; set; }
	public List<Lead> Results { get; set; }
	public List<Log> Logs { get; set; }

	public List<string> ListIds { get; set; }

	public List<string> ListIdsStr { get; set; }

	public int JmlInsert { get; set; }
	public int JmlUpdate { get; set; }
	public int JmlIgnored { get; set; }

	public DateTime LastUpdate { get; set; }
	/// <summary>
	/// Counters and Page start at zero and TargetLimit at 6. LastUpdate is stamped in UTC, the same
	/// clock SetData uses.
	/// </summary>
	public AppSession(string code ,string name, AppSettings cfg) 
	{
		this.Code = code;
		this.Name = name;
		LastProcess = "";
		SearchKeyword = "";
		Category = "";
		TargetLimit = 6;
		IsDebug = false;
		IsLoadImage = false;
		Page = 0;
		ScrollKe = 0;
		IsProcessing = false;
		IsStopScroll = false;
		Cfg = cfg;
		Targets = new List<LeadTarget>();
		Results = new List<Lead>();
	
		Logs = new List<Log>();

		ListIds = new List<string>();
		ListIdsStr = new List<string>();
	
		JmlInsert = 0; 
		JmlUpdate = 0; 
		JmlIgnored=0;

		LastUpdate = DateTime.UtcNow;
	}
	/// <summary>
	/// Stores the caller's lists by reference, so later changes to them show here. Counters, paging
	/// and the other fields stay as they were.
	/// </summary>
	public void SetData(List<Lead> results,List<Log> logs)
	{
		this.Results = results;
		this.Logs = logs;
		this.LastUpdate = DateTime.UtcNow;
	}
}
