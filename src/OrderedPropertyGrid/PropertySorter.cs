using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace OrderedPropertyGrid
{
    /// <summary>
    /// Expandable converter that lists an object's properties ordered by PropertyOrderAttribute,
    /// then by name.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Sort the properties based upon the PropertyOrder attribute value.
            PropertyDescriptorCollection moreProperites =
                TypeDescriptor.GetProperties(value, attributes);

            // Sort the properties in a custom order.
            ArrayList sortProperites = new ArrayList();

            // Cycle thru the properties - and for each,
            // get order number from the associated
            // ordered attribute. Then store both in a
            // collection.
            foreach (PropertyDescriptor propertyDescriptor in moreProperites)
            {
                // Properties without the attribute count as order 0, so negative orders come
                // before them.
                Attribute attribute = propertyDescriptor.Attributes[typeof(PropertyOrderAttribute)];

                // Use the order supplied by the attribute; otherwise
                // assume a zero (0) order.
                if (attribute != null)
                {
                    PropertyOrderAttribute orderAttribute
                        = (PropertyOrderAttribute)attribute;
                    sortProperites.Add(new PropertyOrderPair(
                        propertyDescriptor.Name, orderAttribute.Order));
                }
                else
                {
                    // Default.
                    sortProperites.Add(new PropertyOrderPair(
                        propertyDescriptor.Name, 0));
                }
            }

            // Sort the collection, using the routine built
            // into the PropertyOrderPair class.
            sortProperites.Sort();

            // Create a string list of the property names - in the sorted order.
            ArrayList propertyNames = new ArrayList();
            // Every name is listed, so PropertyDescriptorCollection.Sort(string[]) puts the whole
            // collection in this order.
            foreach (PropertyOrderPair pair in sortProperites)
                propertyNames.Add(pair.Name);


            // Pass in the ordered list for the PropertyDescriptorCollection
            // to sort by.
			return moreProperites.Sort((string[])propertyNames.ToArray(typeof(string)));
        }
    }

    [AttributeUsage(AttributeTargets.Property)] // Can apply only to properties
    public class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute(int order)
        {
            this._order = order;
        }

        public int Order
        {
            get
            {
                return this._order;
            }
        }

        private int _order;

    }

    /// <summary>
    /// This helper class is used for sorting
    /// the properties by their order and name.
    /// </summary>
    public class PropertyOrderPair : IComparable
    {
        public string Name
        {
            get
            {
                return this._name;
            }
        }

        public PropertyOrderPair(string name, int order)
        {
            this._order = order;
            this._name = name;
        }

        /// <summary>
        /// Lower Order comes first, and ties are broken by the culture-sensitive string.Compare.
        /// Comparing with any other type throws InvalidCastException at the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Used to set sorting order for system.array.
            int objOrder = ((PropertyOrderPair)obj)._order;
            if (objOrder == this._order)
            {
                // If have same order, then sort alphabetically.
                string name =
                    ((PropertyOrderPair)obj)._name;
                return string.Compare(this._name, name);
            }
            else
            {
                // Comparing instead of subtracting avoids overflow with extreme orders such as
                // int.MinValue.
                if (objOrder > this._order)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }

        private int _order;
        private string _name;
    }
}
