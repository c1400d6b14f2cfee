/*
 * Plain data filled in by FrmYalwaCn.Start: a listing to fetch, the lead kept from it, and a
 * time-stamped log line.
 */
using System;
namespace Obsalin;

public class LeadTarget
{
    public string Id { get; set; }
    public string Url { get; set; }
}

public class Lead
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Phone { get; set; }
    public string Address { get; set; }
    public string Url { get; set; }
}

public class Log
{
    public DateTime Time { get; set; }
    public string Message { get; set; }
}
