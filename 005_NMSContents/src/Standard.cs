/*
 * A plain holder for a standard's code, id and title, all set by the constructor.
 */
namespace NMSContents
{
    class Standard
    {
        public string standard;
        public string title;
        public string id;
        public Standard(string s, string i, string t)
        {
            standard = s;
            id = i;
            title = t;
        }
    }
}
