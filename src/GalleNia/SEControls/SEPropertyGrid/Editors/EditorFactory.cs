/*
 * Chooses and builds the property-grid editor for an item from its Editor number, and returns null
 * when no editor matches. A nonzero number selects an editor directly, while zero means the number
 * is first inferred from the property's runtime type name.
 */
using System;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    class EditorFactory
    {
        public static BaseEditor Create(SEPropertyItem item)
        {
            int editor = item.Editor;
            // The inference compares only Type.Name, so a type with one of these short names in
            // any namespace matches. A property of another type, such as double, leaves editor at
            // 0, and the method returns null.
            if (editor == 0)
            {
                Type what = SEAttributeReflection.GetType(item.Object, item.Name);
                if (what.Name == "String") editor = 1;
                if (what.Name == "Int32") editor = 2;
                if (what.Name == "Color") editor = ColorEditor.ID;
                if (what.Name == "Boolean") editor = BoolEditor.ID;
                if (what.Name == "Single") editor = FloatEditor.ID;
            }
            
            // Ids 1, 2, 5, 6, 8, 10 to 13 and 16 to 23 are written as literals, and the rest come
            // from each editor's ID constant. These numbers have to stay in step with those
            // constants.
            if (editor == 1)
                return new StringEditor(item);
            if (editor == 2)
                return new IntEditor(item);
            if (editor == ColorEditor.ID)
                return new ColorEditor(item);
            if (editor == BoolEditor.ID)
                return new BoolEditor(item);
            if (editor == 5)
                return new IntComboEditor(item);
            if (editor == 6)
                return new IntListEditor(item);
            if (editor == FloatEditor.ID)
                return new FloatEditor(item);
            if (editor == 8)
                return new StartTimeEditor(item);
            if (editor == EndTimeEditor.ID)
                return new EndTimeEditor(item);
            if (editor == 10)
                return new StringComboEditor(item);
            if (editor == 11)
                return new ImageEditor(item);
            if (editor == 12)
                return new MultiLineStringEditor(item);
            if (editor == 13)
                return new JustifyEditor(item);
            if (editor == AngleEditor.ID)
                return new AngleEditor(item);
            if (editor == GradientEditor.ID)
                return new GradientEditor(item);
            if (editor == 16)
                return new OutlineWidthEditor(item);
            if (editor == 17)
                return new OutlineColorEditor(item);
            if (editor == 18)
                return new CubeAnimEffectEditor(item);
            if (editor == 19)
                return new TextStyleEditor(item);
            if (editor == 20)
                return new EffectEditor(item);
            if (editor == 21)
                return new PercentEditor(item);
            if (editor == 22)
                return new ClickEditor(item);
            if (editor == 23)
                return new FontEditor(item);
            // Any other number, such as 24 or a negative one, reaches this line, and the caller
            // gets null.
            return null;
        }
    }
}
