/*
 * Pairs a search term with the sections found for it, starting empty.
 */
using System.Collections.Generic;

namespace NMSContents
{
    class SearchList
    {
        public string searchTerm;
        public List<Section> sections = new List<Section>();
        public SearchList(string t)
        {
            searchTerm = t;
        }
    }
}
