/*
 * Splits a '!'-joined section, number, revision and action record; with fewer than four fields,
 * every field stays null.
 */
using System;

namespace NMSContents {
  class History {
    public string section, update, revision, action;
    public History(string s) {
      string[] ss = s.Split('!');  //$"{Section}!{Number}!{Revision}!{Action}";
      if (ss.Length >= 4) {
        section = ss[0]; update = ss[1]; revision = ss[2];
        action = (ss[3] == null) ? "null" :ss[3].Trim();
      }
    }
  }
}
