/*
 * Records one property whose old, new and user-entered values differ, along with its category,
 * element name and GUID, and the property's earlier state.
 */
namespace MProbe
{
    public class Conflict
    {
        public string categoryName = "";
        public string categoryIFCName = "";
        public string elementName = "";
        public string elementGUID = "";
        public string pptyName = "";
        public string oldValue = "";
        public string newValue = "";
        public string userValue = "";
        /// <summary>
        /// Starts at the enum's zero value until the full constructor assigns it.
        /// </summary>
        public property.propertyState oldstate = new property.propertyState();

        /// <summary>
        /// Leaves every field at its initializer, so string fields are empty rather than null.
        /// </summary>
        public Conflict()
        {
        }

        public Conflict(string category, string ifc, string element, string elementguid, string ppty, string oldVal, string newVal, string userVal, property.propertyState state)
        {
            categoryName = category;
            categoryIFCName = ifc;
            elementName = element;
            elementGUID = elementguid;
            pptyName = ppty;
            oldValue = oldVal;
            newValue = newVal;
            userValue = userVal;
            oldstate = state;
        }

    }
}
