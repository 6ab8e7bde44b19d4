/*
 * Pairs a title with a Category and displays as a localized suggestion prefix followed by the
 * category's current-language name.
 */
namespace MProbe
{
    public class CategorySuggestion
    {
        public Category category;
        public string title = "none";

        public CategorySuggestion(string t, Category c)
        {
            title = t;
            category = c;
        }

        public override string ToString()
        {
            return BRIVIRENLogger.getString("suggestCategory") + category.ToString();
        }
    }
}
