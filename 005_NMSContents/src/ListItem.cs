/*
 * Pairs display text with any object; ToString returns the text.
 */
namespace NMSContents {
  class ListItem {
    public object tag; public string line;
    public ListItem(string l, object o) { line = l; tag = o; }
    public override string ToString() { return line; }
  }
}
