/*
 * Ties the shared selection panel to the current slide's background record. It reads that record's
 * type ID and parameter string to pick the matching thumbnail, and writes a picked thumbnail back
 * into the same record. For a type that BaseBackground reports as available, it builds the
 * settings control by reflection. The last digit of a type ID splits each family of ten: 0 to 4 is
 * the base form, and 5 to 9 is the form the code's comments call customizable.
 */
using System.Reflection;
using System.Collections.Generic;
using GalleNia.DataHandling;
using GalleNia.Tools;
using SEForms.Forms;
using GalleNia.tabs.common;
using GalleNia.Backgrounds;

namespace GalleNia.tabs.background
{
    class BackgroundSelectionPanel
        : BaseSelectionPanelEx
    {
        public BackgroundSelectionPanel()
            : base(Properties.Resources.TitleBackgroundChoice, Properties.Resources.TitleBackgroundProperties, Properties.Resources.background)
        {
        }

        /// <summary>
        /// Writes the item's type and parameters into the slide's background, then builds the
        /// settings control. Its class is the BG_ class in GalleNia.Backgrounds whose static int
        /// BASE_BACKGROUND_ID equals the ID rounded down to tens, e.g. 47 gives 40. Each such class
        /// needs that field and a constructor taking the background.
        /// </summary>
        protected override SEControl OnSelectionChange(BackgroundList.BGThumbnail item)
        {
            // The slide stores only a background ID, so the SEBackground object is fetched and
            // changed in place; the settings control built below gets this same object.
            SEBackground bg = CurrentFile.getBackground(CurrentFile.Slides[CurrentSlide].BackgroundID);
            bg.TypeID = item.ID;
            bg.Parameters = "";
            bg.Parameters = item.paramString;

            // Types that are not available get no settings control, and the null return makes the
            // base panel hide the properties box.
            if (BaseBackground.IsAvailable(item.ID))
            {
                SEFactory factory = new SEFactory();
                factory.Path = "GalleNia.Backgrounds";
                factory.ClassStart = "BG_";
                List<string> classes = factory.getClasses();
                for (int i = 0; i < classes.Count; i++)
                {
                    // Reads the static field with a null target. A BG_ class that lacks
                    // BASE_BACKGROUND_ID makes GetField return null, so this line throws.
                    int base_id = (int)Assembly.GetExecutingAssembly().GetType(factory.Path + "." + classes[i]).GetField("BASE_BACKGROUND_ID").GetValue(null);
                    if (base_id == item.ID / 10 * 10)
                    {
                        object[] parameters = new object[1] { bg };
                        Log.Reset();
                        Log.Write("Calling InvokeMethod...");
                        Log.Write("Name: " + factory.Path + "." + classes[i]);
                        Log.Write("current id:" + base_id);
                        Log.Write("Parameters:" + bg.Parameters);
                        // Finds a public constructor that takes the one SEBackground argument, so
                        // the control edits the record changed above.
                        SEControl o = (SEControl)Assembly.GetExecutingAssembly().CreateInstance(factory.Path + "." + classes[i], false, BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, parameters, null, null);
                        Log.Reset();
                        // The control is built for every family member, but only base forms return
                        // it. For example, 47 gives 47 - 40 = 7, so it returns null; 42 gives 2,
                        // so the control is returned.
                        if (item.ID - ((item.ID / 10) * 10) >= 5)
                        {
                            return null;
                        }
                        else
                        {
                            return o;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the stored type and parameters unchanged so the list can look for an exact match
        /// first.
        /// </summary>
        protected override BackgroundList.BGThumbnail GetSelectedType()
        {
            SEBackground bg = CurrentFile.getBackground(CurrentFile.Slides[CurrentSlide].BackgroundID);
            BackgroundList.BGThumbnail item = new BackgroundList.BGThumbnail();
            item.ID = bg.TypeID;
            item.paramString = bg.Parameters;

            return item;
        }

        protected override BackgroundList.BGThumbnail GetBaseSelectedType()
        {
            SEBackground bg = CurrentFile.getBackground(CurrentFile.Slides[CurrentSlide].BackgroundID);

            BackgroundList.BGThumbnail item = new BackgroundList.BGThumbnail();
            int typeID = bg.TypeID;
            // Used after an exact match fails. It drops a customizable ID to its base form in the
            // stored record itself, for example 47 becomes 42, so the slide keeps the base type
            // from then on.
            if (typeID - ((typeID / 10) * 10) >= 5)
            {
                bg.TypeID = bg.TypeID - 5;
            }

            item.ID = bg.TypeID;
            item.paramString = bg.Parameters;

            return item;
        }
    }
}
