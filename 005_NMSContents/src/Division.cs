/*
 * Builds one division from a database row by normalizing its section id, reading its division and
 * package bitmasks from binary-digit strings, and choosing titles. It then keeps its sections in a
 * map sorted by key. countUpdates flags and counts the members whose revision matches, and
 * isInPackage tests whether the package bits overlap.
 */
using System;
using System.Collections.Generic;

namespace NMSContents {
  class Division {
    public long key, packageKey;
    public string id = "";
    public string ETitle, FTitle;
    public int updated;
    public SortedDictionary<string, Section> members;
    
    public Division (System.Data.OleDb.OleDbDataReader r, int filter) {
      id = r["Section"] as string;
      if (NMSContents.Split0And1 && id == "00*01") { //Spec 3.0 special cse.
        id = filter==0 ? "00":"01";
      }
      // An id starting "00P" loses its first two characters, so "00PB1" becomes "PB1" and is named
      // as a Part.
      if (id.IndexOf("00P") == 0) id = id.Substring(2); //13 05 60 filed in Packages.

      string d = r["Division"] as string;
      // The column holds binary digits, so "101" gives 5.
      key = Convert.ToInt64(d, 2);
      string p = (r["Package"] as string) ?? "";
      if (p.Trim().Length > 0) packageKey = Convert.ToInt64(p, 2);
      else packageKey = 0;

      ETitle = r["ETitle"] as string;
      FTitle = r["FTitle"] as string;
      if (NMSContents.Split0And1) { //Map cover titles to Division 0 or 1.
        if (id == "00") { 
          ETitle = "Procurement and Contracting Requirements";
          FTitle = "Exigences relatives aux approvisionnements et aux contrats";
        } else if (id == "01") {
          ETitle = "General Requirements";
          FTitle = "Exigences générales";
        }
      }
      members = new SortedDictionary<string, Section>();
    }

    public string name {  //Asterisk to minus in MasterFormat 2016 split section names.
      get {
        string s = id.Replace('*', '-');
        // For example, "340000*1" becomes "340000-1" and then "34-1".
        if (s.Length > 7 && s.Substring(0, 6) == "340000") s = "34"+s.Substring(6);
        if (s.Substring(0, 2) == "PB") return "Part "+s;
        else return "Division "+s;
      }
    }

    /// <summary>
    /// This is true when any bit is shared, so a packageKey of 0 never matches.
    /// </summary>
    public bool isInPackage(Package p) 
      { return (this.packageKey & p.packageKey) != 0;  }
    public string Title 
      { get { return NMSContents.english ? ETitle : FTitle; } }

    public void countUpdates(string rev) {
      // Only the count is reset here; sections flagged true in an earlier call stay flagged.
      updated = 0;
      foreach (KeyValuePair<string, Section> s in members) {
        if (s.Value.revision == rev) { updated++; s.Value.updated = true; }
      }
    }
  }
}
